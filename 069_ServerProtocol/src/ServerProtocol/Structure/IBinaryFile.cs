using System;

using System.ComponentModel;

namespace ServerProtocol.Structure
{
    /// <summary>
    /// Класс, описывающий бинарный файл.
    /// </summary>
    public interface IBinaryFile : INotifyPropertyChanged
    {
        /// <summary>
        /// Идентификатор устройства.
        /// </summary>
        int DeviceSerialNumber { get; set; }

        /// <summary>
        /// Имя файла.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Тип файла.
        /// </summary>
        FileType Type { get; set; }
        /// <summary>
        /// Дата файла.
        /// </summary>
        DateTime Date { get; set; }

        /// <summary>
        /// Статус файла.
        /// </summary>
        FileSizeStatus Status { get; }
        /// <summary>
        /// Размер файла на Клиенте в байтах.
        /// </summary>
        int SizeOnClient { get; set; }
        /// <summary>
        /// Размер файла на Сервере в байтах.
        /// </summary>
        int SizeOnServer { get; set; }
    }
}
