namespace ServerProtocol.Universal.Version3
{
    /// <summary>
    /// One file request of a device: the file (its date as ddMMyy) from which the server is to
    /// answer, and how many bytes of it the client already holds.
    /// </summary>
    internal class DataRequest
    {
        public int SerialNumber { get; set; }

        public string Password { get; set; }

        public string LastFile { get; set; }

        public int LastFileSize { get; set; }
    }
}
