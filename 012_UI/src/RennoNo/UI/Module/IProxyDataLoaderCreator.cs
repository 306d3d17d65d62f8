using GarraTix;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module
{
	/// <summary>Makes a server's loader with the proxy the program sets for the given target (SingleServerDataLoaderProxyCreators).</summary>
	public interface IProxyDataLoaderCreator
	{
		IDataLoader Create(IServer server, IUserCredentials userCredentials, ProxyTarget proxyTarget);
	}
}
