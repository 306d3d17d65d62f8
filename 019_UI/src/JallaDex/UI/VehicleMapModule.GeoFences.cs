using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.UI.ModuleProviders;
using KML;

// The module's geofence jobs its source-change and vehicle code call, which no file holds: the geofence selector's
// selection taken over, and the geofences and geofence tables of several groups joined.
namespace JallaDex.UI;

internal partial class VehicleMapModule
{
    /// <summary>
    /// The geofence selected in the geofence selector becomes the current one when it is shown; true when it is not
    /// (the geofences are loaded again then).
    /// </summary>
    private bool UpdateGeoFenceSelection(GarraTix.IZennoDor e)
    {
        Guid selectedId = ((IViewerProvider)e.Viewer).GetCurrentGSGroupOrGeoFence();
        KMLBaseObject selected = geoFenceFile.Items.FirstOrDefault(item => item.ID == selectedId);
        if (selected == null)
        {
            return true;
        }
        currentGeoFence = selected;
        return false;
    }

    private static void MergeGeoFences(Dictionary<GroupOrElementInfo, bool> target, Dictionary<GroupOrElementInfo, bool> source) => Merge(target, source);

    private static void MergePropertyTables(Dictionary<PropertyTable, bool> target, Dictionary<PropertyTable, bool> source) => Merge(target, source);

    // A key already there keeps true when either set has it true (a group shown with its subgroups stays so).
    private static void Merge<T>(Dictionary<T, bool> target, Dictionary<T, bool> source)
    {
        foreach (KeyValuePair<T, bool> pair in source)
        {
            target[pair.Key] = target.TryGetValue(pair.Key, out bool value) ? value | pair.Value : pair.Value;
        }
    }
}
