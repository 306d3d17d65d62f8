namespace RennoNo.UI.Module.Loading.LoadingTask
{
    /// <summary>
    /// Класс с аргументами сообщения об отмене переноса файлов.
    /// </summary>
    public sealed class TaskCancelledLogMessageEventArgs : TaskEndedLogMessageEventArgs
    {
        /// <summary>
        /// Создает объект класса <see cref="TaskCancelledLogMessageEventArgs"/>.
        /// </summary>
        /// <param name="host">Сервер, с которого загружаются файлы текущей задачей.</param>
        /// <param name="fileType">Тип обрабатываемых файлов.</param>
        /// <param name="loadedFilesCount">Количество загруженных файлов.</param>
        public TaskCancelledLogMessageEventArgs(string host, LogFileType fileType, int loadedFilesCount) : base(host, fileType, loadedFilesCount)
        {
          
        }
    }
}
