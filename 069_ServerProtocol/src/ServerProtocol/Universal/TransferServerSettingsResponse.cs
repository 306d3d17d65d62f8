namespace ServerProtocol.Universal
{
    /// <summary>
    /// Представляет ответ на попытку записи свойств прокси-сервера.
    /// </summary>
    public class TransferServerSettingsResponse : TransferServerSettings, ITransferServerId, ITransferServerResult
    {
        /// <summary>
        /// Result reports the outcome of the write, and Id names which proxy server it applied to.
        /// </summary>
        public TransferServerSettingsResponse()
        {
        }

        /// <summary>
        /// Идентификатор прокси-сервера.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Результат операции.
        /// </summary>
        public TransferServerOperationResult Result { get; set; }
    }
}
