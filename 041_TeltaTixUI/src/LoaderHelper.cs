using GarraTix;
using GarraTix.UI;
using DataLoader;

namespace TeltaTix.UI;

public static class LoaderHelper
{
    /// <summary>
    /// Only Asp and GPSix servers get a loader; any other version returns null, so callers must
    /// check. The last argument is true only for Asp.
    /// </summary>
    public static IDataLoader CreateDataLoader(this HostSetting hostSetting, IProxyProvider proxyProvider) => hostSetting.Version is ServerVersion.Asp or ServerVersion.GPSix ? new DddLoader(proxyProvider.CreateProxyClient(ProxyTarget.Server), hostSetting.Host, hostSetting.Port, hostSetting.Login, hostSetting.Password, hostSetting.Version == ServerVersion.Asp) : (IDataLoader) null;
}
