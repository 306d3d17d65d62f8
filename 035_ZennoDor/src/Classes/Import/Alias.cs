namespace ZennoDor.Classes.Import
{
    /// <summary>
    /// JSON import record for one device alias; property names match the incoming JSON keys, so
    /// renaming one stops it binding.
    /// </summary>
    public class Alias
    {
        /// <summary>
        /// IMEI модема устройства или идентификатор устройства     
        /// </summary>
        public double a { get; set; } = 0;
        /// <summary>
        /// Single-letter properties are kept as they stand because the JSON keys use these exact
        /// names.
        /// </summary>
        public string c { get; set; }
        /// <summary>
        /// Флаги описывают состояние модема SRVC_MDM_EV 
        /// </summary>
        public double f { get; set; } = 0;
        /// <summary>
        /// id Объекта
        /// </summary>
        public double id { get; set; } = 0;
        /// <summary>
        /// Время последнего пакета     
        /// </summary>
        public string l { get; set; }
        /// <summary>
        /// Название объекта    
        /// </summary>
        public string n { get; set; }
        public string p { get; set; }
    }
}
