/*
 * Event arguments that pass a host and log file type straight to the base, adding no members.
 */
namespace RennoNo.Module.Loading.LoadingTask
{
    public sealed class GettingExclusiveAccessLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        public GettingExclusiveAccessLogMessageEventArgs(string host, LogFileType fileType)
            : base(host, fileType)
        {
        }
    }
}
