namespace ServerProtocol.Universal
{
    /// <summary>
    /// Перечисление типов файлов.
    /// </summary>
    public enum CommonFileType
    {
        /// <summary>
        /// Входящие конфигурации.
        /// </summary>
        DeviceIn        = 0,

        /// <summary>
        /// Исходящие конфигурации.
        /// </summary>
        DeviceOut       = 1,

        /// <summary>
        /// Конфигурации устройства.
        /// </summary>
        DeviceConf      = 2,

        /// <summary>
        /// Сообщения устройству.
        /// </summary>
        DeviceMessage   = 3,
    }
}
