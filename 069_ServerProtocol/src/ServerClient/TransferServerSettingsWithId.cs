/*
 * Pairs a full set of proxy-server settings with an integer Id for the ITransferServerId contract.
 */
using ServerProtocol.Universal;

namespace ServerClient
{
    /// <summary>
    /// Представляет свойства прокси-сервера вместе с его идентификатором.
    /// </summary>
    internal class TransferServerSettingsWithId : TransferServerSettings, ITransferServerId
    {
        public TransferServerSettingsWithId()
        {
        }

        /// <summary>
        /// The base constructor copies the settings and throws ArgumentNullException when settings
        /// is null.
        /// </summary>
        public TransferServerSettingsWithId(int id, ITransferServerSettings settings)
            : base(settings)
        {
            Id = id;
        }

        public int Id { get; set; }
    }
}
