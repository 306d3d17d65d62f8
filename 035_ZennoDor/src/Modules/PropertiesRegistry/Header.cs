namespace ZennoDor.Modules.PropertiesRegistry
{
    /// <summary>
    /// The names of the regions that ImportSettings is given besides the element's own sections.
    /// </summary>
    internal static class Header
    {
        /// <summary>
        /// The whole downloaded scheme: its "download" section fills the registry (written from the import's caller,
        /// which reads that section for it).
        /// </summary>
        internal const string DownloadedScheme = "download";
    }
}
