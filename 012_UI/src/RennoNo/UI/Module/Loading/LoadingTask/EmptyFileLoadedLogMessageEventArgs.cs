/*
 * Builds a warning-level log message for a loaded file that turned out to be empty. It copies the
 * file's name and its client and server sizes at construction, so formatting reads only these
 * captured values.
 */
using ServerProtocol.Structure;


namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public sealed class EmptyFileLoadedLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        private readonly string _fileName;
        private readonly int _fileSizeOnClient;
        private readonly int _fileSizeOnServer;


        public EmptyFileLoadedLogMessageEventArgs(string host, LogFileType fileType, BinaryFile binFile) : base(host, fileType)
        {
            Level = MessageLevel.Warning;
            _fileName = binFile.Name;
            _fileSizeOnClient = binFile.SizeOnClient;
            _fileSizeOnServer = binFile.SizeOnServer;
        }


        protected override string GetMessage()
        {
            // Placeholders 0, 1 and 2 receive the name, client size and server size, in that
            // order.
            return string.Format(FormatString, _fileName, _fileSizeOnClient, _fileSizeOnServer);
        }
    }
}
