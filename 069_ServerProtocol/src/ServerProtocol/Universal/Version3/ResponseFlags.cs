namespace ServerProtocol.Universal.Version3
{
    using System;

    /// <summary>
    /// Флаги ошибок сервера.
    /// </summary>
    [Flags]
    internal enum ResponseFlags : ushort {
        /// <summary>
        /// Нет.
        /// </summary>
        None = 0,

        /// <summary>
        /// Бинарные данные.
        /// </summary>
        Bin = 0,

        /// <summary>
        /// Не полный пакет бинарных данных.
        /// </summary>
        Sbin = 1,

        /// <summary>
        /// За этим пакетом следует еще.
        /// </summary>
        HasNext = 2,

        /// <summary>
        /// Небольшое расхождение с фактическим количеством элементов (видимо, произошло обновление ПА)
        /// </summary>
        ProcessedIncompleteRequest = 4,

        /// <summary>
        /// Устройство не в обслуживании.
        /// </summary>
        DeviceIsNotInService = 8,

        /// <summary>
        /// Заблокировано биллинговой системой.
        /// </summary>
        DisabledByBillingSystem = 16,

        /// <summary>
        /// Устройство не назначено пользователю.
        /// </summary>
        DeviceNotAvailableToUser = 32,

        /// <summary>
        /// Позиция неопределена.
        /// </summary>
        UnknownPosition = 64,

        /// <summary>
        /// Пользователь не найден.
        /// </summary>
        UserNotFound = 256,

        /// <summary>
        /// Невозможно обработать запрос.
        /// </summary>
        UnableToProcessRequest = 512,

        /// <summary>
        /// Ошибка записи файла на сервере.
        /// </summary>
        WriteFileError = 1024,

        /// <summary>
        /// Не удалось создать файл на сервере.
        /// </summary>
        CreateFileError = 2048,

        /// <summary>
        /// Множество флагов ошибок.
        /// </summary>
        ErrorFlags = ProcessedIncompleteRequest | DeviceIsNotInService | DisabledByBillingSystem | DeviceNotAvailableToUser | 
                       UserNotFound | UnableToProcessRequest | WriteFileError | CreateFileError | UnknownPosition
    }
}
