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

        /// <summary>
        /// The tachograph memories and the user routes (040's .ddd loader): no file manager here maps them
        /// to a catalog of its protocol.
        /// </summary>
        MemoryCartridge = 4,
        ExternalFlash   = 5,
        InternalFlash   = 6,
        UserRoutes      = 7,

        // the device files 012's additional loading tasks fetch: tachograph files and device logs
        Tacho           = 8,

        Log             = 9,
    }
}
