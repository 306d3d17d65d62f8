using Maler;

namespace JallaDex
{
    /// <summary>
    /// Установка слоев
    /// </summary>
    public class SettingsVectorMapLayer
    {
        /// <summary>
        /// Смещение координат по оси х
        /// </summary>
        public int Dx { get; set; }

        /// <summary>
        /// Смещение координат по оси y
        /// </summary>
        public int Dy { get; set; }

        /// <summary>
        /// Масштаб
        /// </summary>
        public double Zoom { get; set; }

        /// <summary>
        /// Уровень детализации
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// Тип режима, 2D ландшафн, 2D 3D режим
        /// </summary>
        public TypeMode3D Type3D { get; set; }

        /// <summary>
        /// Высота ландшафта
        /// </summary>
        public double MnaSm { get; set; }

        /// <summary>
        /// Отображать или нет нажатие на кнопки
        /// </summary>
        public bool enabledPointers { get; set; }
    }
}
