/*
 * Sealed event arguments adding no members, forwarding host and log file type unchanged to the
 * base constructor.
 */
namespace RennoNo.UI.Module.Loading.LoadingTask;

public sealed class GettingExclusiveAccessLogMessageEventArgs
    : MainLogMessageEventArgsBase
{
    public GettingExclusiveAccessLogMessageEventArgs(string host, LogFileType fileType)
        : base(host, fileType)
    {
    }
}
