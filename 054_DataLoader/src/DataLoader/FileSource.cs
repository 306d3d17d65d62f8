namespace DataLoader
{
    /// <summary>
    /// The file catalog a file belongs to, with the server's catalog codes (the V2 download
    /// catalogs of the protocol); None are the user's own files.
    /// </summary>
    public enum FileSource
    {
        None = 0,
        Photo = 1,
        DevFiles = 2,
        Conf = 4,
        Messages = 8,
        FromDevFiles = 16,
        // the chat's catalogs (008): messages both ways, files to and from the device
        Forne = Messages,
        ForneIn = Messages,
        Mis = DevFiles,
        MisIn = FromDevFiles,
        // the tachograph memories 040's .ddd loader lists (its own catalogs, which 069's file managers do not map)
        MemoryCartridge = 32,
        ExternalMemory = 64,
        IntrenalMemory = 128,
        UserRoutes = 256,
        // a photo the server lists, as 036's photo loader names its catalog (PhotoInfoExt)
        OnlineDBGet = Photo,
        // the sources 047's user manager lists: the selected user's own files (read by login), and the device
        // catalogs under its names (outbound and inbound telegrams, photos, configuration)
        CurrentUserFiles = 512,
        SentFiles = DevFiles,
        MergedFiles = FromDevFiles,
        ViewerFilter = Photo,
        ProposedFiles = Conf,
        // the photos a server holds, as 036's photo loader asks for their list
        OfflineServerR9x = Photo,
        // 041's tachograph panel and server form: all files, the file catalog, the server's data base, the tachograph files
        AllFiles = 1024,
        File = 2048,
        InDataBase = 4096,
        Tachograph = 8192,
    }
}
