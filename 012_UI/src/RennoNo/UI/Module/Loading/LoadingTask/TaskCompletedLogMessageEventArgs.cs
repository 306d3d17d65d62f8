namespace RennoNo.UI.Module.Loading.LoadingTask
{
    /// <summary>
    /// Класс с аргументами сообщения об успешном переносе файлов.
    /// </summary>
    public sealed class TaskCompletedLogMessageEventArgs : TaskEndedLogMessageEventArgs
    {
        /// <summary>
        /// Создает объект класса <see cref="TaskCompletedLogMessageEventArgs"/>.
        /// </summary>
        /// <param name="host">Сервер, с которого загружаются файлы текущей задачей.</param>
        /// <param name="fileType">Тип обрабатываемых файлов.</param>
        /// <param name="loadedFilesCount">Количество загруженных файлов.</param>
        public TaskCompletedLogMessageEventArgs(string host, LogFileType fileType, int loadedFilesCount) : base(host, fileType, loadedFilesCount)
        {
        }
    }
}
