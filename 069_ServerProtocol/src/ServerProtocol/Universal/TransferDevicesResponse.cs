namespace ServerProtocol.Universal
{
    /// <summary>
    /// Представляет ответ на попытку записи принадлежности серийных номеров устройств определённому прокси-серверу.
    /// </summary>
    public class TransferDevicesResponse : TransferDevices, ITransferServerId, ITransferServerResult
    {
        /// <summary>
        /// Pairs the echoed serial numbers with the server id and the outcome of the assignment.
        /// </summary>
        public TransferDevicesResponse()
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
