using System;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version3;

namespace ServerClient
{
    /// <summary>
    ///     Продвинутый файл.
    /// </summary>
    internal class FileEntry
    {
        /// <summary>
        ///     Серийный номер устройства.
        /// </summary>
        public int SerialNumber { get; private set; }

        /// <summary>
        ///     Имя файла.
        /// </summary>
        public string Filename { get; private set; }

        /// <summary>
        ///     Исходный размер файла.
        /// </summary>
        public int SizeOld { get; private set; }

        /// <summary>
        ///     Новый размер файла.
        /// </summary>
        public int SizeNew { get; private set; }

        /// <summary>
        ///     Флаги передачи.
        /// </summary>
        public ResponseFlags Flags { get; private set; }

        /// <summary>
        ///     Состояние тарификации файла.
        /// </summary>
        public BillingState Billing => (Flags & ResponseFlags.DisabledByBillingSystem) == 0 ? BillingState.On : BillingState.Off;

        /// <summary>
        ///     Тип файла.
        /// </summary>
        public FileType Type { get; set; }

        /// <summary>
        ///     Если не было получено полное сообщение, то присутствует данное свойство, которое описывает недостающее сообщение.
        /// </summary>
        public byte[] MissingData { get; set; }

        /// <summary>
        ///     Инициализирует новый экземпляр класса <see cref="FileEntry" />.
        /// </summary>
        /// <param name="deviceHash">Серийный номер устройства.</param>
        /// <param name="filename">Имя файла.</param>
        /// <param name="sizeOld">Исходный размер файла.</param>
        /// <param name="sizeNew">Новый размер файла.</param>
        /// <param name="flags">Флаги передачи.</param>
        /// <param name="type">Тип файла.</param>
        public FileEntry(int deviceHash, string filename, int sizeOld, int sizeNew, ResponseFlags flags, FileType type)
        {
            // deviceHash is stored as SerialNumber. When SizeNew exceeds SizeOld, PacketReader
            // fills MissingData with exactly SizeNew - SizeOld bytes. Otherwise MissingData stays
            // null.
            SerialNumber = deviceHash;
            Filename = filename;
            SizeOld = sizeOld;
            SizeNew = sizeNew;
            // Billing derives from these flags: it is Off when DisabledByBillingSystem is set and On otherwise.
            Flags = flags;
            Type = type;
        }
    }
}
