using System;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    /// <summary>
    /// Информация о перенесенном на клиент файле.
    /// </summary>
    public class FileLoadedInfo
    {
        /// <summary>
        /// Серийный номер устройства, с которого был перенесен файл.
        /// </summary>
        public int DeviceSerialNumber { get; private set; }
        /// <summary>
        /// Дата и время переноса файла. 
        /// </summary>
        public DateTime Date { get; private set; }
        /// <summary>
        /// Тип перенесенного файла.
        /// </summary>
        public LogFileType Type { get; private set; }
        /// <summary>
        /// Имя перенесенного файла.
        /// </summary>
        public string FileName { get; private set; }
        /// <summary>
        /// Размер файла на клиенте.
        /// </summary>
        public int SizeOnClient { get; private set; }
        /// <summary>
        /// Размер файла на сервере.
        /// </summary>
        public int SizeOnServer { get; private set; }
        /// <summary>
        /// Количество переносимых байт.
        /// </summary>
        public int ReceivedBytes { get; private set; }
        /// <summary>
        /// Создает новый экзамепляр класса <see cref="FileLoadedInfo"/>.
        /// </summary>
        /// <param name="deviceSerialNumber">Серийный номер устройства, с которого был перенесен файл.</param>
        /// <param name="date">Дата и время переноса файла.</param>
        /// <param name="fileName">Имя перенесенного файла.</param>
        /// <param name="sizeOnClient">Размер файла на клиенте.</param>
        /// <param name="sizeOnServer">Размер файла на сервере.</param>
        /// <param name="receivedBytes">Количество переносимых байт.</param>
        /// <param name="type">Тип перенесенного файла.</param>
        public FileLoadedInfo(int deviceSerialNumber, DateTime date, string fileName, int sizeOnClient, int sizeOnServer, int receivedBytes, LogFileType type)
        {
            // Every value is set once here and the setters are private, so an instance stays fixed
            // after construction.
            DeviceSerialNumber = deviceSerialNumber;
            Date = date;
            Type = type;
            FileName = fileName;
            SizeOnClient = sizeOnClient;
            // The client and server sizes are stored as passed, with no check that they agree;
            // ReceivedBytes is a separate count and need not equal their difference or either
            // size.
            SizeOnServer = sizeOnServer;
            ReceivedBytes = receivedBytes;
        }
    }
}
