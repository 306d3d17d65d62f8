using System.ComponentModel;

using ServerProtocol.Universal;

namespace ServerProtocol.Structure
{
    /// <summary>
    /// Интерфейс, описывающий общие возможности объектов типа ServerInfo.
    /// </summary>
    public interface IServer : IActivatable, INotifyPropertyChanged
    {
        /// <summary>
        /// Fixed per server class. It decides which protocol CreateDataLoader uses.
        /// </summary>
        ServerType Type { get; }
        /// <summary>
        /// A flags value. A server may accept several methods at once, for example Basic | Windows
        /// = 6.
        /// </summary>
        AuthenticationType SupportedAuthenticationTypes { get; }
        bool SupportRoles { get; }

        string Name { get; set; }
        IServerAddress Address { get; set; }

        /// <summary>
        /// Error from the last exchange with this server. It can be written back so it shows in
        /// change notifications.
        /// </summary>
        ServerErrorCode LastErrorCode { get; set; }


        /// <summary>
        /// Создает соответствующий классу сервера класс для обмена с сервером. 
        /// </summary>
        IDataLoader CreateDataLoader(Socks.IProxyClient proxyClient, IUserCredentials userCredentials, params Universal.Version3.IDevicePasswordProvider[] passwordProviders);

        /// <summary>
        /// Создает соответствующий классу сервера класс для обмена с сервером.
        /// </summary>
        IDataLoader CreateDataLoader(Socks.IProxyClient proxyClient, IUserCredentials userCredentials, int timeout, params Universal.Version3.IDevicePasswordProvider[] passwordProviders);


        /// <summary>
        /// Compares only the fields that matter for an active server, not the full object.
        /// </summary>
        bool OnlyActiveEquals(IServer server);
    }
}
