using System;
using GarraTix;

namespace ZennoDor.UI.Modules.ElementSelector
{
    /// <summary>
    /// The current element as the core IDeviceSelector is asked for it (the trips selector's provider asks so): the
    /// panel's answer, which this class gives under the UI shell; 035's base answers no element. The same for an element's
    /// online info (the viewers ask so): the data handler's, not the base's empty array; and for making an element
    /// current (the stages viewer asks so) or selecting a device (011's provider grid), which the base ignored.
    /// </summary>
    public sealed partial class DeviceSelector
    {
        public override Guid GetCurrentGroupOrDevice(GarraTix.IZennoDor shellProvider) => GetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)shellProvider);

        public override Guid GetCurrentGroupOrDevice(GarraTix.IZennoDor shellProvider, out SourceInfo sourceInfo) =>
            GetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)shellProvider, out sourceInfo);

        public override OnlineInfo[] GetOnlineInfoArray(GarraTix.IZennoDor shellProvider, Guid guid) => GetOnlineInfoArray((GarraTix.UI.IZennoDor)shellProvider, guid);

        public override void SetCurrentGroupOrDevice(GarraTix.IZennoDor shellProvider, Guid guid, SourceType sourceType = SourceType.None) =>
            SetCurrentGroupOrDevice((GarraTix.UI.IZennoDor)shellProvider, guid, sourceType);

        // a device shown from another module (011's provider grid): made current in this selector's panel
        public override void SelectDevice(Guid guid) => SetCurrentGroupOrDevice(baseShellProvider, guid);
    }
}
