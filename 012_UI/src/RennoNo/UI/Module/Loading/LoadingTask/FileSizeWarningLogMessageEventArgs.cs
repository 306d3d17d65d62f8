using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    /// <summary>
    /// Класс с аргументами сообщения о различных размерах переносимого бинарного файла на клиенте и сервере.
    /// </summary>
    public sealed class FileSizeWarningLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        /// <summary>
        /// The name and both sizes are copied out of the binary file when the message is built, so
        /// later changes to that file object do not alter the logged text.
        /// </summary>
        private readonly string _filename;
        private readonly int _sizeOnClient;
        private readonly int _sizeOnServer;
        /// <summary>
        /// Создает объект класса <see cref="FileSizeWarningLogMessageEventArgs"/>.
        /// </summary>
        /// <param name="host">Сервер, с которого загружаются файлы текущей задачей.</param>
        /// <param name="fileType">Тип обрабатываемых файлов.</param>
        /// <param name="binFile">Переносимый бинарный файл.</param>
        public FileSizeWarningLogMessageEventArgs(string host, LogFileType fileType, BinaryFile binFile) : base(host, fileType)
        {
            _filename = binFile.Name;
            _sizeOnClient = binFile.SizeOnClient;
            _sizeOnServer = binFile.SizeOnServer;
        }

        protected override string GetMessage()
        {
            // Argument order is name, client size, server size; FormatString must use {0}, {1} and
            // {2} in that sense.
            return string.Format(FormatString, _filename, _sizeOnClient, _sizeOnServer);
        }
    }
}
