namespace ServerProtocol.Universal.Version4
{
    /// <summary>
    /// A request to read (a part of) a file of a user's or a device's catalog, or to write one:
    /// Content holds the Length bytes written at Offset, Completed marks the last part.
    /// </summary>
    internal class CommonFileRequestV4
    {
        public int SerialNumber { get; set; }

        public string Username { get; set; }

        public DownloadFilesV2CatalogType CatalogType { get; set; }

        public string Filename { get; set; }

        public int Offset { get; set; }

        public int Length { get; set; }

        public byte[] Content { get; set; }

        public bool Completed { get; set; }
    }
}
