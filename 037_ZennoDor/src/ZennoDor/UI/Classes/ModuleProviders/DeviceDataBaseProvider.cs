using GarraTix;
using GarraTix.UI;
using ZennoDor;
using ZennoDor.Modules.OnlineDeviceProvider;
using System.Collections.Generic;
using System.Linq;
using IDeviceDataHandler = GarraTix.IDeviceDataHandler;
using IDeviceProvider = GarraTix.IDeviceProvider;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    public partial class DeviceDataBaseProvider : ZennoDor.Classes.ModuleProviders.ModuleProvider, GarraTix.UI.ModuleProviders.IDeviceDataBaseProvider
    {
#if ZENNODOR037
        internal DeviceDataBaseProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule) { }
        /// <summary>
        /// Notifies linked modules that data sources changed. On DbChanged, this module's own
        /// device access is refreshed first, so every notification below is sent after that update.
        /// </summary>
        public void InvalidSources(GarraTix.SourceChangeType changeType)
        {
            Shell.InCrossWorking(() =>
            {
                if (changeType == GarraTix.SourceChangeType.DbChanged)
                {
                    var s = ((GarraTix.UI.IDeviceDataBase)InstalledModule.Module);
                    var sh = (GarraTix.UI.IZennoDor)InstalledModule.CreateShellProvider(Shell); ;
                    s.UpdateDeviceAccess(sh);
                }
                // Only the handler this module links to is told, if there is one. Passing this
                // module's GUID tells it which database the change came from.
                var mod = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if (mod != null)
                    ((IDeviceDataHandler)mod.Module).InvalidSources((GarraTix.IZennoDor)mod.CreateShellProvider(Shell), changeType, InstalledModule.GUID);
                // Linked modules that do not implement IDeviceProvider are skipped.
                foreach (var Module in InstalledModule.GetLinkedModules(typeof(GarraTix.IDeviceDataBase)).Where(e => e.Module is IDeviceProvider))
                    ((IDeviceProvider)Module.Module).InvalidSources((GarraTix.IZennoDor)Module.CreateShellProvider(Shell), changeType, InstalledModule.GUID);
            }, typeof(GarraTix.IDeviceDataBase));
        }
#endif

        /// <summary>
        /// Collects one entry per linked IDeviceProvider. Providers that return null add nothing,
        /// so with no providers the result is an empty array, never null.
        /// </summary>
        public IDeviceAccessInfo[] GetDevAccessInfo()
        {
            var devs = new List<IDeviceAccessInfo>();
            Shell.InCrossWorking(() =>
            {
                foreach (var Module in InstalledModule.GetLinkedModules(typeof(GarraTix.IDeviceDataBase)).Where(e => e.Module is IDeviceProvider))
                {
                    var di = ((IDeviceProvider)Module.Module).GetDevAccessInfo((GarraTix.IZennoDor)Module.CreateShellProvider(Shell));
                    if (di != null)
                        devs.Add(di);
                }
            }, typeof(GarraTix.IDeviceDataBase));

            return devs.ToArray();
        }

        /// <summary>
        /// Returns one dictionary per linked IServerInfo module without merging them, so the same
        /// endpoint can appear in several. Null results are dropped.
        /// </summary>
        public Dictionary<HostEndPoint, ServerAuthenticateResult>[] GetAuthenticateResults()
        {
            var dicts = new List<Dictionary<HostEndPoint, ServerAuthenticateResult>>();
            Shell.InCrossWorking(() =>
            {
                foreach (var m in InstalledModule.GetLinkedModules(typeof(GarraTix.IDeviceDataBase)).Where(e => e.Module is GarraTix.UI.IServerInfo).Select(e => ((GarraTix.UI.IServerInfo)e.Module).GetAuthenticateResults()).Where(e => e != null))
                    dicts.Add(m);
            }, typeof(GarraTix.IDeviceDataBase));
            return dicts.ToArray();
        }

    }
}
