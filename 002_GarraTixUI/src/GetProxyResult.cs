/*
 * Pairs a host network setting with login/password credentials; both fields are fixed at
 * construction.
 */
namespace GarraTix.UI
{
	public class GetProxyResult
	{
		public readonly NetworkSetting Host;
		public readonly NetworkLoginPasswordCredential Credentials;

		public GetProxyResult(NetworkSetting host, NetworkLoginPasswordCredential credentials)
		{
			Host = host;
			Credentials = credentials;
		}
	}
}
