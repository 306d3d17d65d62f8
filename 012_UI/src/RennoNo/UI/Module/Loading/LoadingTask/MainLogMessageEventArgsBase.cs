/*
 * Base for main log messages that carry a host and a log file type. It sets Information as the
 * default level, which derived constructors may raise to Warning afterwards.
 */
namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public abstract class MainLogMessageEventArgsBase : LogMessageEventArgsBase
    {
        public string Host { get; }

        public LogFileType FileType { get; }


        protected MainLogMessageEventArgsBase(string host, LogFileType fileType)
        {
            Level = MessageLevel.Information;
            Host = host;
            FileType = fileType;
        }
    }
}
