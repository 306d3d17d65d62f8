namespace ServerProtocol.Structure
{
    /// <summary>
    /// Unknown = 0 is the default for a file whose kind was not determined.
    /// </summary>
    public enum FileType
    {
        Unknown = 0,

        SBin = 1,

        Bin = 2,

        Route = 3,
        
        Last = 4,

        // 004's server data reader: the old-format (16-byte record, .sbin) files it reads as BinFormatType.Old
        OldFormat = SBin,

        // the four kinds of file 012's local store reads back (by the extension each is written with)
        TechData = Bin,
        ErrorsCount = SBin,
        LoggingCommon = Route,
        LoggingDeviceIo = Last,
    }
}
