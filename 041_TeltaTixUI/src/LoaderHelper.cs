using GarraTix;
using GarraTix.UI;
using DataLoader;
using ServerVersion = GarraTix.ServerVersion;

namespace TeltaTix.UI;

public static class LoaderHelper
{
    /// <summary>
    /// Only Asp (a version 4 server: 012's Version2) and GPSix (version 5 with a password: 012's Version3) servers get a loader; any other version returns null, so callers must
    /// check. The last argument is true only for Asp.
    /// </summary>
    public static IDataLoader CreateDataLoader(this HostSetting hostSetting, IProxyProvider proxyProvider) => hostSetting.Version is ServerVersion.Version2 or ServerVersion.Version3 ? new DddLoader(proxyProvider.CreateProxyClient(ProxyTarget.Server), hostSetting.Host, hostSetting.Port, hostSetting.Login, hostSetting.Password, hostSetting.Version == ServerVersion.Version2) : (IDataLoader) null;
}
