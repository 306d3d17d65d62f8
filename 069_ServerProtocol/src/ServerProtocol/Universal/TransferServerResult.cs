namespace ServerProtocol.Universal
{
    /// <summary>
    /// Представляет результат операции с прокси-сервером.
    /// </summary>
    public class TransferServerResult : TransferServerId, ITransferServerResult, ITransferServerId
    {
        /// <summary>
        /// Id comes from TransferServerId; this type adds only the operation outcome.
        /// </summary>
        public TransferServerResult()
        {
        }

        /// <summary>
        /// Результат операции.
        /// </summary>
        public TransferServerOperationResult Result { get; set; }
    }
}
