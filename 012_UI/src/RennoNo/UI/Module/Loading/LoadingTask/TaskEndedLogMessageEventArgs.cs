/*
 * Abstract base for end-of-task log messages. It adds the number of loaded files, fixed at
 * construction and read-only, to the host and file type.
 */
namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public abstract class TaskEndedLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        private readonly int _loadedFilesCount;


        public int LoadedFilesCount
        {
            get => _loadedFilesCount;
        }

        protected TaskEndedLogMessageEventArgs(string host, LogFileType fileType, int loadedFilesCount)
        : base(host, fileType)
        {
            _loadedFilesCount = loadedFilesCount;
        }
    }
}
