namespace RennoNo.Module
{
    /// <summary>
    /// The weight of a loading log message.
    /// </summary>
    public enum MessageLevel
    {
        Information,
        Warning,
        Error,
        // a message the online panel leaves out of a server's log
        None,
    }
}
