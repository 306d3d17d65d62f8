namespace ServerProtocol.Universal.Version4
{
    /// <summary>
    /// The values are powers of two but there is no [Flags], so combined values print as numbers
    /// rather than names.
    /// </summary>
    internal enum DownloadFilesV2CatalogType
    {
        None = 0,

        /// <summary>
        /// Папка с фотографиями
        /// </summary>
        Photo = 1,

        /// <summary>
        /// Папка с файлами устройства
        /// </summary>
        DevFiles = 2,

        /// <summary>
        /// Папка с файлами конфигурации
        /// </summary>
        Conf = 4,

        /// <summary>
        /// Папка с сообщениями
        /// </summary>
        Messages = 8,

        /// <summary>
        /// Папка Из каталогов файлов устройства
        /// </summary>
        FromDevFiles = 16
    }
}
