/*
 * Sealed event arguments that forward the host and file type to the base constructor unchanged.
 */
namespace RennoNo.Module.Loading.LoadingTask {
    public sealed class StartLoadingLogMessageEventArgs : MainLogMessageEventArgsBase {
        public StartLoadingLogMessageEventArgs(string host, LogFileType fileType) : base(host, fileType) {
        }
    }
}
