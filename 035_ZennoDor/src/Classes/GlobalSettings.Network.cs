using System.Net;
using GarraTix;

namespace ZennoDor.Classes
{
    public partial class GlobalSettings
    {
        /// <summary>Tells OnNetworkSettingsChanged's subscribers (the proxy providers) the network settings just saved.</summary>
        public void NetworkSettingsChangedInvoke(NetworkSetting newSettings, NetworkCredential newCredentials)
        {
            networkSettingsChanged?.Invoke(newSettings, newCredentials);
        }
    }
}
