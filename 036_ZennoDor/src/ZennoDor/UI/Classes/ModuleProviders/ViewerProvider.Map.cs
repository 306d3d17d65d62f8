using System;
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    // What 019's map module asks of the viewer provider besides (037's twin holds the first): a group's children's view
    // properties with the geofences and geofence tables shown with them, and the zero entry set at a track's point.
    public partial class ViewerProvider
    {
        /// <summary>
        /// Device-only variant. Both out dictionaries are null when no device selector is linked.
        /// </summary>
        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict, HashSet<Guid> checkedChildren, out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables)
        {
            // These locals stand in for the out parameters, because the lambda cannot assign out
            // parameters directly.
            Dictionary<GroupOrElementInfo, bool> geoFenceInfo_g = null;
            Dictionary<PropertyTable, bool> visibleGFTables_g = null;
            var result = Shell.InCrossWorking(() =>
            {
                var ds = InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceSelector));
                if (ds?.Module is GarraTix.Modules.DeviceSelectorModule selector)
                    return selector.GetGroupChildrenProps(ds.CreateShellProvider(Shell), guid, onlineInfoDict, checkedChildren, out geoFenceInfo_g, out visibleGFTables_g);
                return null;
            }, typeof(IViewer));
            geoFenceInfo = geoFenceInfo_g;
            visibleGFTables = visibleGFTables_g;
            return result;
        }

        /// <summary>The trips selector's zero entry (where its relative values start) set at a time of a file (-1: the current).</summary>
        public void SetZeroEntry(int fileID, DateTime udt, PositionType type)
        {
            Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (selector?.Module is GarraTix.UI.ITripsSelector tripsSelector)
                    tripsSelector.SetZeroEntry((GarraTix.UI.IZennoDor)selector.CreateShellProvider(Shell), fileID, udt, false, false);
            }, typeof(IViewer));
        }
    }
}
