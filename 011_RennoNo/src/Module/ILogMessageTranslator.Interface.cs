namespace RennoNo.Module
{
    /// <summary>
    /// Gives a loading log message its translated format string; true when it took the message.
    /// </summary>
    public interface ILogMessageTranslator
    {
        bool Translate(LogMessageEventArgsBase logMessage);
    }
}
