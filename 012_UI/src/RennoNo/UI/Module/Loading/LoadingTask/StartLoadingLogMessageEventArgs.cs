/*
 * Sealed event arguments that forward host and file type straight to the base.
 */
namespace RennoNo.UI.Module.Loading.LoadingTask;

public sealed class StartLoadingLogMessageEventArgs : MainLogMessageEventArgsBase
{
    public StartLoadingLogMessageEventArgs(string host, LogFileType fileType) : base(host, fileType)
    {
    }
}
