/*
 * Adapts a GlobalSettings instance into the three lookup delegates of PrevSettingsDelegates. Each
 * delegate is bound to fixed node arrays and guid maps, so later calls pass only the element type,
 * guid and setting kind. The shorter constructor takes those arrays and maps from the Devices,
 * GeoFences, Drivers, Implements and Tasks collections of globalSettings; the longer one lets a
 * caller supply its own.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using ZennoDor.Classes;
using DryIoc;

namespace ZennoDor
{
    public class PrevSettingsDelegatesShell : PrevSettingsDelegates
    {
        public PrevSettingsDelegatesShell(
            InstalledModule iModule,

            IAutoGRAPHSettings[] modComSettingsObject,
            IAutoGRAPHSettings[] modIndSettingsObject,

            GlobalSettings globalSettings,
            ElementNode[] deviceNodes, Dictionary<Guid, GroupOrElementInfo> deviceGuids,
            ElementNode[] geoFenceNodes, Dictionary<Guid, GroupOrElementInfo> geoFenceGuids,
            ElementNode[] driverNodes, Dictionary<Guid, GroupOrElementInfo> driverGuids,
            ElementNode[] implementNodes, Dictionary<Guid, GroupOrElementInfo> implementGuids,
            ElementNode[] taskNodes, Dictionary<Guid, GroupOrElementInfo> taskGuids)
        {
            // Builds a fresh ElementSources on each call, holding all five node and guid pairs
            // plus the requested type. The lambdas capture the arrays passed here, so a later
            // reassignment on globalSettings does not reach them.
            ElementSources src(ElementType t) => new ElementSources(t, deviceNodes, deviceGuids, geoFenceNodes, geoFenceGuids, driverNodes, driverGuids, implementNodes, implementGuids, taskNodes, taskGuids);
            // Every settings lookup passes ElementType.Folder together with the module and both
            // settings arrays given to this constructor.
            getMyPrevSettings = (sType, eType, guid, iType)
                => globalSettings.GetPrevSettings(sType, eType, guid, iType, iModule, ElementType.Folder, src(eType), modComSettingsObject, modIndSettingsObject);
            getPrevElementNodes = (eType, root)
                => globalSettings.GetElementNodes(eType, root, ElementType.Folder, src(eType), true);
            getPrevNodeInfo = (eType, guid)
                => globalSettings.GetElementInfo(eType, guid, ElementType.Folder, src(eType));
        }

        /// <summary>
        /// The node arrays and guid maps are read once, at construction.
        /// </summary>
        public PrevSettingsDelegatesShell(
            InstalledModule iModule,
            IAutoGRAPHSettings[] modComSettingsObject,
            IAutoGRAPHSettings[] modIndSettingsObject,
            GlobalSettings globalSettings)
            : this(iModule, modComSettingsObject, modIndSettingsObject,
                  globalSettings,
                  globalSettings.Devices.Nodes, globalSettings.Devices.ElementGuids,
                  globalSettings.GeoFences.Nodes, globalSettings.GeoFences.ElementGuids,
                  globalSettings.Drivers.Nodes, globalSettings.Drivers.ElementGuids,
                  globalSettings.Implements.Nodes, globalSettings.Implements.ElementGuids,
                  globalSettings.Tasks.Nodes, globalSettings.Tasks.ElementGuids)
        { }
    }
}
