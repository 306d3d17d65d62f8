namespace ServerProtocol.Universal.Version4
{
    /// <summary>
    /// Тип позиции для фотографии
    /// </summary>
    internal enum PhotoRequestType
    {
        /// <summary>
        /// 0 - позиция определения фотографий
        /// </summary>
        Create,

        /// <summary>
        /// 1 - позиция подтверждения того, что фотографии установлены в базу
        /// </summary>
        Approve,

        /// <summary>
        /// 2 - позиция изменения ранее установленной позиции
        /// </summary>
        Change,

        /// <summary>
        /// 3 - позиция обнуления (удаления) ранее установленной позиции (не требуется)
        /// </summary>
        Terminate,

        /// <summary>
        /// 4 - позиция статуса заявки №
        /// </summary>
        GetStatus,

        /// <summary>
        /// 5 - позиция создания фотографии (снять с оборудования клиента). Запрос-команда Серверу на создания фотографии
        /// </summary>
        MakePhoto
    }
}
