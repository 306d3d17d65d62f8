using System;
using System.ComponentModel;
using ServerProtocol.Structure;

namespace RennoNo.Module.Form.ExplorerItems
{
    /// <summary>
    /// Предоставляет пользовательский интерфейс для информации о двоичном файле.
    /// Этот класс работает как декоратор для класса BinaryFile из модуля ServerProtocol
    /// </summary>
    public class BinaryFileItem : BaseViewData, INotifyPropertyChanged, IBinaryFile
    {
        
        #region Свойства

        /// <summary>
        /// Внутренний объект с информацией о двоичном файле.
        /// </summary>
        private readonly BinaryFile _binaryFile;

        /// <summary>
        /// Получает модель для информации о двоичном файле
        /// Этот класс работает как декоратор для класса BinaryFile из модуля ServerProtocol
        /// </summary>
        public BinaryFile BinaryFile => _binaryFile;

        /// <summary>
        /// Конструктор по умолчанию для класса,
        /// предоставляющего пользовательский интерфейс для информации о двоичном файле.
        /// Этот класс работает как декоратор для класса BinaryFile из модуля ServerProtocol
        /// </summary>
        public BinaryFileItem(BinaryFile binaryFile)
        {
            // The wrapper forwards every member to the wrapped file, so a null file would fail on
            // first access rather than here.
            if (binaryFile == null) 
            {
                throw new ArgumentNullException(nameof(binaryFile));
            }
            _binaryFile = binaryFile;
            // The subscription is never removed, so the wrapped file keeps this wrapper reachable
            // for as long as the file lives.
            binaryFile.PropertyChanged += HandlePropertyCnanged;
        }

        /// <summary>
        /// Возникает при изменении значения свойства.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        #region Методы, делегирующие вызовы внутреннему объекту класса BinaryFile

        /// <inheritdoc/> 
        public int DeviceSerialNumber
        {
            get => BinaryFile.DeviceSerialNumber;
            set => BinaryFile.DeviceSerialNumber = value;
        }

        /// <inheritdoc/>
        public string Name
        {
            get => BinaryFile.Name;
            // Assignments are silently discarded, so Name can change only through the wrapped
            // file.
            set { }
        }

        /// <inheritdoc/>
        public FileType Type
        {
            get => BinaryFile.Type;
            set => BinaryFile.Type = value;
        }

        /// <inheritdoc/>
        public DateTime Date
        {
            get => BinaryFile.Date;
            set => BinaryFile.Date = value;
        }

        /// <inheritdoc/>
        public FileSizeStatus Status => BinaryFile.Status;

        /// <inheritdoc/>
        public int SizeOnClient
        {
            get => BinaryFile.SizeOnClient;
            set => BinaryFile.SizeOnClient = value;
        }

        /// <inheritdoc/>
        public int SizeOnServer
        {
            get => BinaryFile.SizeOnServer;
            set => BinaryFile.SizeOnServer = value;
        }

        /// <inheritdoc/>
        public byte[] BinaryData
        {
            get => BinaryFile.BinaryData;
            set => BinaryFile.BinaryData = value;
        }

        /// <summary>
        /// Обработчик события PropertyChanged внутреннего объекта BinaryFile;
        /// пересылает событие подписчикам этого объекта
        /// </summary>
        private void HandlePropertyCnanged(object sender, PropertyChangedEventArgs e)
        {
            // Copying the delegate to a local keeps a concurrent unsubscribe from nulling it
            // between the check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            // The event is raised with this wrapper as sender, not the wrapped file, so bound
            // views see the item they display.
            handler?.Invoke(this, e);
        }

        #endregion

        #endregion
    }
}
