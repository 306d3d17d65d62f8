namespace RennoNo.Module
{
    /// <summary>
    /// The kind of file a loading task fetches from a server.
    /// </summary>
    public enum LogFileType
    {
        Bin,
        Last,
        Log,
        Photo,
        Route,
        Tacho,
    }
}
