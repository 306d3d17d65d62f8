namespace ZennoDor.Classes.Import
{
    /// <summary>
    /// One user or calculated field; id, name and value bind from the JSON keys of the same names,
    /// and value stays text.
    /// </summary>
    public class Field
    {
        /// <summary>
        /// id расчетного Датчика (от 800)object.getUserField().getId()
        /// </summary>
        public int id { get; set; } = 0;
        /// <summary>
        /// Название расчетного Датчика
        /// </summary>
        public string n { get; set; }
        /// <summary>
        /// Значение расчетного Датчика
        /// </summary>
        public string v { get; set; }
    }
}
