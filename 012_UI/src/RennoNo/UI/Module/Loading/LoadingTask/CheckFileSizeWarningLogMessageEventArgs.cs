namespace RennoNo.UI.Module.Loading.LoadingTask
{
    /// <summary>
    /// Класс с аргументами сообщения о несоответствии размера обработанного бинарного файла и ожидаемого размера.
    /// </summary>
    public sealed class CheckFileSizeWarningLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        /// <summary>
        /// Expected and real sizes are kept as given; nothing here checks that they actually
        /// differ.
        /// </summary>
        private readonly string _filename;
        private readonly int _expectedSize;
        private readonly int _realSize;

        /// <summary>
        /// Создает объект класса <see cref="CheckFileSizeWarningLogMessageEventArgs"/>.
        /// </summary>
        /// <param name="host">Сервер, с которого загружаются файлы текущей задачей.</param>
        /// <param name="fileType">Тип обрабатываемых файлов.</param>
        /// <param name="filename">Имя обрабатываемого файла.</param>
        /// <param name="expectedSize">Ожадаемый размер файла.</param>
        /// <param name="realSize">Реальный размер файла.</param>
        public CheckFileSizeWarningLogMessageEventArgs(string host, LogFileType fileType, string filename, int expectedSize,
            int realSize) : base(host, fileType)
        {
            _filename = filename;
            _expectedSize = expectedSize;
            _realSize = realSize;
        }

        protected override string GetMessage()
        {
            // Argument order is file name, expected size, real size; FormatString must keep {1} as
            // the expected size and {2} as the real one, or the warning reads backwards.
            return string.Format(FormatString, _filename, _expectedSize, _realSize);
        }
    }
}
