using System.Net;

namespace GarraTix
{
	/// <summary>
	/// Raised with the new proxy host and credentials when the network settings change.
	/// </summary>
	public delegate void NetworkSettingsChangedDelegate(NetworkSetting newSettings, NetworkCredential newCredentials);
}
