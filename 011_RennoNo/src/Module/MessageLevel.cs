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
    }
}
