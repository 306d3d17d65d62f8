using System.Collections.Generic;
using System.Linq;

using GarraTix;
using GarraTix.ModuleProviders;
using ZennoDor.Modules.OnlineDeviceProvider;

namespace ZennoDor
{
    public class DeviceDataBaseProvider : ModuleProvider, IDeviceDataBaseProvider
    {
        internal DeviceDataBaseProvider(AutoGRAPH autoGraph, InstalledModule module)
            : base(autoGraph, module)
        { }

        public void InvalidSources(SourceChangeType changeType)
        {
            this.InvokeModule<IDeviceDataBase>((module) => { module.InvalidSources(changeType); });
        }

        public IDeviceAccessInfo[] GetDevAccessInfo()
        {
            List<IDeviceAccessInfo> access = new List<IDeviceAccessInfo>();
            // Each callback appends its entries in call order; if none runs, an empty array is
            // returned, not null. A null result makes AddRange throw.
            this.InvokeModule<IDeviceDataBase>((module) => { access.AddRange(module.GetDevAccessInfo()); });
            return access.ToArray();
        }

        public Dictionary<HostEndPoint, ServerAuthenticateResult>[] GetAuthenticateResults()
        {
            List<Dictionary<HostEndPoint, ServerAuthenticateResult>> results = new List<Dictionary<HostEndPoint, ServerAuthenticateResult>>();
            // Dictionaries are kept separate rather than merged, so one endpoint may appear in
            // several.
            this.InvokeModule<IDeviceDataBase>((module) => { results.AddRange(module.GetAuthenticateResults()); });
            return results.ToArray();
        }
    }
}
