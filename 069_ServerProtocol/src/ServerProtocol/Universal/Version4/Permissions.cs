namespace ServerProtocol.Universal.Version4
{
    using System;

    /// <summary>
    /// Разрешения пользователя
    /// </summary>
    [Flags]
    internal enum Permissions : uint {
        /// <summary>
        /// Редактирование пользователей.
        /// </summary>
        EditUsers = 1 << 0,

        /// <summary>
        /// Прием файлов с клиентов.
        /// </summary>
        UploadFiles = 1 << 1,

        /// <summary>
        /// Запрос только последней позиции.
        /// </summary>
        RequestOnlyLastPosition = 1 << 2,

        /// <summary>
        /// Запрос данных по всем устройствам.
        /// </summary>
        RequestAllDevices = 1 << 3,

        /// <summary>
        /// Администратор.
        /// </summary>
        ServerAdministrator = 1 << 4,

        /// <summary>
        /// Пользователь отключен.
        /// </summary>
        UserDisabled = 1 << 5,

        /// <summary>
        /// Разрешено редактирование атрибутов
        /// </summary>
        EditAttributes = 1 << 6,

        /// <summary>
        /// Read rights use bits 16-22 and write rights use bits 24-30 in the same order, so a read
        /// flag shifted left by 8 gives the matching write flag. For example, ReadConf (1 &lt;&lt;
        /// 19) becomes WriteConf (1 &lt;&lt; 27).
        /// </summary>
        ReadOwnDirectory = 1 << 16,
        ReadCamPhoto = 1 << 17,
        ReadDevFiles = 1 << 18,
        ReadConf = 1 << 19,
        ReadMessages = 1 << 20,
        ReadFromDevFiles = 1 << 21,
        ReadAnothersCatalogs = 1 << 22,

        /// <summary>
        /// Bits 7, 10-15, 23 and 31 are not assigned.
        /// </summary>
        WriteOwnDirectory = 1 << 24,
        WriteCamPhoto = 1 << 25,
        WriteDevFiles = 1 << 26,
        WriteConf = 1 << 27,
        WriteMessages = 1 << 28,
        WriteFromDevFiles = 1 << 29,
        WriteAnothersCatalogs = 1 << 30,

        /// <summary>
        /// Разрешено поддерживать соединение
        /// </summary>
        CanKeepConnection = 1 << 8,

        /// <summary>
        /// Разрешено компрессировать данные
        /// </summary>
        CanCompressData = 1 << 9
    }
}
