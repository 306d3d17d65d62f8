using ServerProtocol.Structure;

namespace ServerProtocol.Universal.DataLoaders
{
    /// <summary>
    /// Базовый класс для работы на конкретном сервере по IP адресу и номеру порта
    /// </summary>
    internal abstract class DataLoaderServerBase : DataLoaderBase
    {
        public abstract NetServerAddress ServerAddress { get; }

        protected DataLoaderServerBase(int timeout) : base(timeout) { }
        protected DataLoaderServerBase() { }

        /// <summary>
        /// The host is the text form of the server address. It is cached by Host, so ServerAddress
        /// must be set before Host is first read.
        /// </summary>
        protected override string GetHost()
        {
            return ServerAddress.ToString();
        }
    }
}
