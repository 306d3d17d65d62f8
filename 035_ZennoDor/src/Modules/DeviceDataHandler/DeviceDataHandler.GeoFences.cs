using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandler
    {
        /// <summary>
        /// The geofences a device's points are tested against, level by level: the four geofence
        /// parameters of the designer (their geofences and groups, all geofences when the property
        /// named in the settings picks them; the given groups and geofences replace the first one)
        /// and, last, the geofences taken as processed areas; with the geofences and groups the
        /// device's properties name. groupsAndElements gets every node met, true for those of the
        /// levels.
        /// </summary>
        private static GeoFenceArrays CreateGeoFenceArrays(IZennoDor shell, Guid guid, CalcPrmsSettings calcPrmsSettings,
            IEnumerable<Guid> alternateGroupAndGFGuids, HashSet<Guid> reportPropGuids, IEnumerable<Guid> gfGuidsAsAreas,
            out Dictionary<GroupOrElementInfo, bool> groupsAndElements, out Dictionary<PropertyTable, bool> checkBoxGuids,
            DevPrmInfoExpData prmsInfo)
        {
            const int levels = 5;
            var found = new Dictionary<GroupOrElementInfo, bool>();
            var result = new GeoFenceArrays
            {
                geoFences = new GroupOrElementInfo[levels][],
                asAreas = new List<bool>(),
                detectRoutes = new List<bool>(),
                byProperty = new List<bool>(),
                propertyNames = new List<string>()
            };
            var gfParams = calcPrmsSettings.designerParamsList?.GetExpressionListByType(ParamGroupType.GeoFence) ?? new List<DesignerParamExpression>();
            for (int level = 0; level < levels - 1; level++)
            {
                var settings = level < gfParams.Count ? gfParams[level].Settings as GeoFenceSettings : null;
                IEnumerable<Guid> guids = level == 0 && alternateGroupAndGFGuids != null ? alternateGroupAndGFGuids
                    : settings == null ? null
                    : settings.ByProperty ? shell.GetElementNodes(ElementType.GeoFence, Guid.Empty, true)?.Select(node => node.GUID)
                    : settings.GFGuidList;
                result.geoFences[level] = guids == null ? null : geoFenceElements(shell, guids, found);
                result.asAreas.Add(false);
                result.detectRoutes.Add(settings?.detectRoutes ?? false);
                result.byProperty.Add(settings?.ByProperty ?? false);
                result.propertyNames.Add(settings?.PropertyName);
                result.supportOverlays |= settings?.supportOverlays ?? false;
            }
            result.geoFences[levels - 1] = gfGuidsAsAreas == null ? null : geoFenceElements(shell, gfGuidsAsAreas, found);
            // the last level is the areas' one, given or not (the trips read four geofence levels before it)
            result.asAreas.Add(true);
            result.detectRoutes.Add(false);
            result.byProperty.Add(false);
            result.propertyNames.Add(null);

            var fromProps = (reportPropGuids ?? new HashSet<Guid>()).Select(g => shell.GetElementNodeInfo(ElementType.GeoFence, g)).Where(node => node != null).ToList();
            result.geoFencesFromProps = fromProps.Where(node => node.Type != GroupNodeType.Group).ToArray();
            result.groupsFromProps = fromProps.Where(node => node.Type == GroupNodeType.Group).ToArray();
            foreach (var node in fromProps)
                if (!found.ContainsKey(node))
                    found.Add(node, false);

            groupsAndElements = found;
            checkBoxGuids = new Dictionary<PropertyTable, bool>();
            return result;
        }

        /// <summary>The geofences of the given geofences and groups (a group gives all geofences in it).</summary>
        private static GroupOrElementInfo[] geoFenceElements(IZennoDor shell, IEnumerable<Guid> guids, Dictionary<GroupOrElementInfo, bool> found)
        {
            var elements = new List<GroupOrElementInfo>();
            foreach (var gfGuid in guids.Distinct())
            {
                var node = shell.GetElementNodeInfo(ElementType.GeoFence, gfGuid);
                if (node == null)
                    continue;
                found[node] = true;
                addGeoFenceElements(node, elements);
            }
            return elements.Distinct().ToArray();
        }

        private static void addGeoFenceElements(GroupOrElementInfo node, List<GroupOrElementInfo> elements)
        {
            if (node.Type != GroupNodeType.Group)
                elements.Add(node);
            else if (node.Children != null)
                foreach (var child in node.Children)
                    addGeoFenceElements(child, elements);
        }
    }
}
