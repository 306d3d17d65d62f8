namespace Map.Extensions.Models
{
    /// <summary>
    /// Данные для отображения иконки
    /// </summary>
    public sealed class JStatusIcon
    {
        /// <summary>
        /// Значение
        /// </summary>
        public string value { get; }
        /// <summary>
        /// Имя файла
        /// </summary>
        public string image { get; }
        /// <summary>
        /// Описание
        /// </summary>
        public string text { get; }
        /// <summary>
        /// Every property is set only here, so an instance never changes after it is built.
        /// </summary>
        public JStatusIcon(string _value, string _image, string _text)
        {
            value = _value; image = _image; text = _text;
        }
    }
}
