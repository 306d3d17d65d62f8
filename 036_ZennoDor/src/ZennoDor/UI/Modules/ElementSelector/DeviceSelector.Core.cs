using System;
using GarraTix;

namespace ZennoDor.UI.Modules.ElementSelector
{
    /// <summary>
    /// The current element as the core IDeviceSelector is asked for it (the trips selector's provider asks so): the
    /// panel's answer, which this class gives under the UI shell; 035's base answers no element.
    /// </summary>
    public sealed partial class DeviceSelector
    {
        public override Guid GetCurrentGroupOrDevice(GarraTix.IZennoDor shellProvider) => GetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)shellProvider);

        public override Guid GetCurrentGroupOrDevice(GarraTix.IZennoDor shellProvider, out SourceInfo sourceInfo) =>
            GetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)shellProvider, out sourceInfo);
    }
}
