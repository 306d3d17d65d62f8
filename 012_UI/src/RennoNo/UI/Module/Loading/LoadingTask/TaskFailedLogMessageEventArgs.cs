using System;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    /// <summary>
    /// Класс с аргументами сообщения об ошибке переноса файлов.
    /// </summary>
    public sealed class TaskFailedLogMessageEventArgs : TaskEndedLogMessageEventArgs
    {
        /// <summary>
        /// Held back from the base class and used only to fill FormatString, so the text shown in
        /// the log is this message rather than the exception's own text.
        /// </summary>
        private readonly string _errorMessage;
        /// <summary>
        /// Исключение.
        /// </summary>
        public Exception Exception { get; private set; }
        /// <summary>
        /// Создает объект класса <see cref="TaskFailedLogMessageEventArgs"/>.
        /// </summary>
        /// <param name="host">Сервер, с которого загружаются файлы текущей задачей.</param>
        /// <param name="fileType">Тип обрабатываемых файлов.</param>
        /// <param name="errorMessage">Сообщение об ошибке.</param>
        /// <param name="exception">Исключение.</param>
        /// <param name="loadedFilesCount">Количество загруженных файлов.</param>
        public TaskFailedLogMessageEventArgs(string host, LogFileType fileType, string errorMessage, Exception exception, int loadedFilesCount) : base(host, fileType, loadedFilesCount)
        {
            // The error level is set here after the base constructor runs, so a failed task is
            // reported as an error even though it carries the same loaded-files count as a
            // completed or cancelled one.
            Level = MessageLevel.Error;
            _errorMessage = errorMessage;
            Exception = exception;
        }

        protected override string GetMessage()
        {
            // FormatString gets a single argument, the error message; a format with more
            // placeholders would throw a FormatException.
            return string.Format(FormatString, _errorMessage);
        }
    }
}
