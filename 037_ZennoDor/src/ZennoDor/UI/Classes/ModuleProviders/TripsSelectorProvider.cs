/*
 * Exposes trip-selector operations by forwarding each call to the modules linked to this installed
 * module through ITripsSelector. Every public method hands its private Do counterpart to
 * Shell.InCrossWorking, tagged with typeof(ITripsSelector). Each Do method queries the linked
 * modules again and keeps those implementing the interface it needs, such as device selector,
 * viewer, geofence selector, map or computing module. It then calls that module with a shell
 * provider created for that module. Some calls go one hop further, to the viewers player or the
 * device data handler linked to the matched module. No state is kept between calls.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;

namespace ZennoDor.UI.Classes.ModuleProviders;
public partial class TripsSelectorProvider : ZennoDor.Classes.ModuleProviders.TripsSelectorProvider, ITripsSelectorProvider
{
    /// <summary>
    /// Only passes its arguments to the base constructor, which supplies Shell and InstalledModule
    /// for every forwarding method below.
    /// </summary>
    internal TripsSelectorProvider(ShellProvider shellProvider, InstalledModule installedModule) : base(shellProvider, installedModule)
    {
    }

    /// <summary>
    /// These wrappers return whatever the Do method returns. For the Guid array getters that can be
    /// null when no matching module or device exists, so callers must check.
    /// </summary>
    public Guid[] GetSelectedDSDevices() => Shell.InCrossWorking(DoGetSelectedDSDevices, typeof(ITripsSelector));
    public Guid[] GetSelectedGeoFences()=> Shell.InCrossWorking(DoGetSelectedGeoFences, typeof(ITripsSelector));
    public Guid[] GetDeviceSelectorGuidArray() => Shell.InCrossWorking(DoGetDeviceSelectorGuidArray, typeof(ITripsSelector));
    public void SetDevPrmsRoutes(Guid selectorGuid, Guid guid, DevPrmsRouteInfo[]? routesSettings) 
        => Shell.InCrossWorking(() => DoSetDevPrmsRoutes(selectorGuid, guid, routesSettings), typeof(ITripsSelector));
    public void DeleteDevPrmsRoutes(Guid selectorGuid, Guid guid, Guid[] routesGuids) 
        => Shell.InCrossWorking(() => DoDeleteDevPrmsRoutes(selectorGuid, guid, routesGuids), typeof(ITripsSelector));
    public Array[]? GetStageArray(Guid selectorGuid, int startPos, int endPos, DataArrays arrays, bool findUsingValues) 
        => Shell.InCrossWorking(() => DoGetStageArray(selectorGuid, startPos, endPos, arrays, findUsingValues), typeof(ITripsSelector));
    public void SetZeroEntry(int fileID, DateTime udt, PositionType type) 
        => Shell.InCrossWorking(() => DoSetZeroEntry(fileID, udt, type), typeof(ITripsSelector));
    public void SetCurrentGSGroupOrGeoFence(Guid guid) => Shell.InCrossWorking(() => DoSetCurrentGSGroupOrGeoFence(guid), typeof(ITripsSelector));
    public void SetCurrentMap(string mapName) => Shell.InCrossWorking(() => DoSetCurrentMap(mapName), typeof(ITripsSelector));
    public void MakeCurrentVehicleVisible() => Shell.InCrossWorking(DoMakeCurrentVehicleVisible, typeof(ITripsSelector));
    public void UpdateMapList(string[] deletedFiles, string[] newFiles) => 
        Shell.InCrossWorking(() => DoUpdateMapList(deletedFiles, newFiles), typeof(ITripsSelector));
    public ReportTimeSpan GetTimeSpan() => Shell.InCrossWorking(DoGetTimeSpan, typeof(ITripsSelector));
    public LookUpEditItem[]? GetGFTypeDescriptions() => Shell.InCrossWorking(DoGetGFTypeDescriptions, typeof(ITripsSelector));
    public void AddClassicDataEntries2(object table, DataArrays arrays) => Shell.InCrossWorking(() => DoAddClassicDataEntries2(table, arrays), typeof(ITripsSelector));
    public void PlayerStart(bool bySettingStartPlaying) 
        => Shell.InCrossWorking(() => DoPlayerStart(bySettingStartPlaying), typeof(ITripsSelector));
    public void PlayerStop() => Shell.InCrossWorking(DoPlayerStop, typeof(ITripsSelector));
    public void StartComputing(Guid deviceGuid, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan) 
        => Shell.InCrossWorking(() => DoStartComputing(deviceGuid, sourceInfo, reportTimeSpan), typeof(ITripsSelector));
    public void ClearData() => Shell.InCrossWorking(DoClearData, typeof(ITripsSelector));

    #region Private Methods

    /// <summary>
    /// Gathers selected devices only from top-level linked modules (parentModule == null), so
    /// device selectors nested under another module are not asked.
    /// </summary>
    private Guid[]? DoGetSelectedDSDevices()
    {
        // The SortedSet merges and de-duplicates devices across selectors and orders them. For
        // example, selectors returning {B, A} and {A, C} give the single array [A, B, C].
        var deviceS = new SortedSet<Guid>();
        foreach (var module in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(e => e.parentModule == null))
        {
            if (module.Module is GarraTix.IDeviceSelector)
            {
                var devicesArray = ((GarraTix.UI.IDeviceSelector)module.Module).GetSelectedDevices(module.CreateShellProvider(Shell), false);
                if (devicesArray is not null)
                    foreach (var device in devicesArray)
                        deviceS.Add(device);
            }
        }
        // Returns null rather than an empty array when no selector reported any device.
        return deviceS.Any() ? deviceS.ToArray() : null;
    }

    /// <summary>
    /// Lists the GUIDs of top-level linked device selectors in link order. These are the values
    /// that the selectorGuid parameters of DoSetDevPrmsRoutes, DoDeleteDevPrmsRoutes and
    /// DoGetStageArray are matched against. Null when there are none.
    /// </summary>
    private Guid[]? DoGetDeviceSelectorGuidArray()
    {
        var result = new List<Guid>();
        foreach (var module in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(e => e.parentModule == null))
        {
            if (module.Module is GarraTix.IDeviceSelector)
                result.Add(module.GUID);
        }
        return result.Any() ? result.ToArray() : null;
    }

    private void DoSetDevPrmsRoutes(Guid selectorGuid, Guid guid, DevPrmsRouteInfo[]? routesSettings)
    {
        // The GUID search covers all linked modules, nested ones included, unlike the top-level
        // filter above. An unknown GUID or a module that is not a device selector makes the call
        // do nothing, with no error.
        var selector = InstalledModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(e => e.GUID == selectorGuid);
        if (selector is not null && selector.Module is GarraTix.IDeviceSelector)
            ((GarraTix.UI.IDeviceSelector)selector.Module).SetDevPrmsRoutes(selector.CreateShellProvider(Shell), guid, routesSettings);
    }

    private void DoDeleteDevPrmsRoutes(Guid selectorGuid, Guid guid, Guid[] routesGuids)
    {
        // Uses the same lookup rules as DoSetDevPrmsRoutes. An unmatched selectorGuid is silently
        // ignored.
        var selector = InstalledModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(e => e.GUID == selectorGuid);
        if (selector is not null && selector.Module is GarraTix.IDeviceSelector)
            ((GarraTix.UI.IDeviceSelector)selector.Module).DeleteDevPrmsRoutes(selector.CreateShellProvider(Shell), guid, routesGuids);
    }

    private Array[]? DoGetStageArray(Guid selectorGuid, int startPos, int endPos, DataArrays arrays, bool findUsingValues)
    {
        var selector = InstalledModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(e => e.GUID == selectorGuid);
        // Returns null for an unknown GUID or for a module that is not a device selector, so null
        // does not tell which case happened.
        if (selector is null || selector.Module is not GarraTix.IDeviceSelector)
            return null;
        return ((GarraTix.UI.IDeviceSelector)selector.Module).GetStageArray(selector.CreateShellProvider(Shell), startPos, endPos, arrays, findUsingValues);
    }

    /// <summary>
    /// Sets the zero entry on every linked viewer, nested ones included. It then does the same once
    /// on each viewers player linked to those viewers.
    /// </summary>
    private void DoSetZeroEntry(int fileID, DateTime udt, PositionType type)
    {
        // Players are tracked by GUID so that a player shared by several viewers is reset only
        // once. For example, with viewers V1 and V2 both linked to player P, V1 and V2 each get a
        // call and P gets one call.
        var playerGuids = new SortedSet<Guid>();
        foreach (var module in InstalledModule.GetLinkedModules(typeof(ITripsSelector)))
        {
            if (module.Module is not GarraTix.UI.IViewer viewer)
                continue;
            viewer.SetZeroEntry(module.CreateShellProvider(Shell), fileID, udt, type, false, false, null);
            var playerModule = module.GetModuleWhichLinkTo(typeof(GarraTix.IViewersPlayer));
            if (playerModule is null || playerGuids.Contains(playerModule.GUID))
                continue;
            ((GarraTix.UI.IViewersPlayer)playerModule.Module).SetZeroEntry(playerModule.CreateShellProvider(Shell), udt, InstalledModule.GUID);
            playerGuids.Add(playerModule.GUID);
        }
    }

    /// <summary>
    /// Only top-level geofence selectors are updated, with the same GUID.
    /// </summary>
    private void DoSetCurrentGSGroupOrGeoFence(Guid guid)
    {
        foreach (var module in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(e => e.parentModule == null))
        {
            if (module.Module is IGeoFenceSelector geoFenceSelector)
                geoFenceSelector.SetCurrentGroupOrGeoFence(module.CreateShellProvider(Shell), guid);
        }
    }

    /// <summary>
    /// Every linked map module, nested ones included, is asked to show the same named local map.
    /// </summary>
    private void DoSetCurrentMap(string mapName)
    {
        foreach (var module in InstalledModule.GetLinkedModules(typeof(ITripsSelector)))
        {
            if (module.Module is ISignalModuleMap signalModule)
                signalModule.ShowLocalMap(module.CreateShellProvider(Shell), mapName);
        }
    }

    /// <summary>
    /// Broadcast to all linked map modules, the same way as DoSetCurrentMap.
    /// </summary>
    private void DoMakeCurrentVehicleVisible()
    {
        foreach (var module in InstalledModule.GetLinkedModules(typeof(ITripsSelector)))
        {
            if (module.Module is ISignalModuleMap signalModule)
                signalModule.SetVehicleToCenterScreen(module.CreateShellProvider(Shell), false);
        }
    }

    /// <summary>
    /// Either list may be null. A null deletedFiles skips deletion, and a null newFiles skips
    /// adding for that module only.
    /// </summary>
    private void DoUpdateMapList(string[]? deletedFiles, string[]? newFiles)
    {
        foreach (var module in InstalledModule.GetLinkedModules(typeof(ITripsSelector)))
        {
            if (module.Module is not ISignalModuleMap signalModule)
                continue;
            // One shell provider is created per map module and reused for all of its delete and
            // add calls.
            var shellProvider = module.CreateShellProvider(Shell);
            if (deletedFiles is not null)
                foreach (var fileName in deletedFiles)
                    signalModule.DeleteLocalMap(shellProvider, fileName);
            if (newFiles is null)
                continue;
            // Each new name is deleted before any are added, so a name already present is removed
            // first and then added again.
            foreach (var fileName in newFiles)
                signalModule.DeleteLocalMap(shellProvider, fileName);
            foreach (var fileName in newFiles)
                signalModule.AddLocalMap(shellProvider, fileName);
        }
    }

    /// <summary>
    /// Looks for a module linked to this one as a time span selector, not among the ITripsSelector
    /// links. Returns ReportTimeSpan.Empty when there is none.
    /// </summary>
    private ReportTimeSpan DoGetTimeSpan()
    {
        var timeSpanSelector = InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.ITimeSpanSelector));
        if (timeSpanSelector == null)
            return ReportTimeSpan.Empty;
        return ((GarraTix.UI.ITimeSpanSelector)timeSpanSelector.Module).GetTimeSpan(timeSpanSelector.CreateShellProvider(Shell));
    }

    private LookUpEditItem[]? DoGetGFTypeDescriptions()
    {
        // Takes only the first linked device selector, at any depth. Its device data handler
        // supplies the descriptions, and null is returned if either module is missing.
        var selector = InstalledModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(e => e.Module is GarraTix.IDeviceSelector);
        if (selector is not null)
        {
            var dataModule = selector.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
            if (dataModule is not null)
            {
                var shellProviderFromDataModule = dataModule.CreateShellProvider(Shell);
                return ((IDeviceDataHandler)dataModule.Module).GetGFTypeDescriptions(shellProviderFromDataModule);
            }
        }
        return null;
    }

    private void DoAddClassicDataEntries2(object table, DataArrays arrays)
    {
        // Uses the same first-selector-then-data-handler lookup as DoGetGFTypeDescriptions.
        // Nothing happens if either module is missing.
        var selector = InstalledModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(e => e.Module is GarraTix.IDeviceSelector);
        if (selector is null)
            return;
        var dataModule = selector.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
        if (dataModule is not null)
            ((IDeviceDataHandler)dataModule.Module).AddClassicDataEntries2(dataModule.CreateShellProvider(Shell), table, DevPrmsType.Trips, arrays, null, -1);
    }

    private void DoPlayerStart(bool bySettingStartPlaying)
    {
        // The HashSet removes duplicate players by InstalledModule equality, unlike
        // DoSetZeroEntry, which compares GUIDs. For example, three viewers where two share player
        // P and one uses player Q give two Play calls.
        var playerModuleMainList = new HashSet<InstalledModule>();
        foreach (var selectorModule in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(e => e.Module is GarraTix.IViewer))
        {
            var playerModule = selectorModule.GetModuleWhichLinkTo(typeof(GarraTix.IViewersPlayer));
            if (playerModule is not null)
                playerModuleMainList.Add(playerModule);
        }
        foreach (var module in playerModuleMainList)
            ((GarraTix.UI.IViewersPlayer)module.Module).Play(module.CreateShellProvider(Shell), bySettingStartPlaying);
    }

    private void DoPlayerStop()
    {
        // Collects players the same way as DoPlayerStart, so each distinct player gets exactly one
        // Stop call.
        var playerModuleMainList = new HashSet<InstalledModule>();
        foreach (var selectorModule in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(e => e.Module is GarraTix.IViewer))
        {
            var playerModule = selectorModule.GetModuleWhichLinkTo(typeof(GarraTix.IViewersPlayer));
            if (playerModule is not null)
                playerModuleMainList.Add(playerModule);
        }
        foreach (var module in playerModuleMainList)
            ((GarraTix.UI.IViewersPlayer)module.Module).Stop(module.CreateShellProvider(Shell));
    }

    private void DoStartComputing(Guid deviceGuid, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan)
    {
        // Every linked computing module, at any depth, starts with the same device, source and
        // time span.
        foreach (var module in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(e => e.Module is ITripsSelectorComputing))
            ((ITripsSelectorComputing)module.Module).StartComputing(module.CreateShellProvider(Shell), deviceGuid, sourceInfo, reportTimeSpan);
    }

    private void DoClearData()
    {
        // Clears data on the same set of computing modules that DoStartComputing starts.
        foreach (var module in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(e => e.Module is ITripsSelectorComputing))
            ((ITripsSelectorComputing)module.Module).ClearData(module.CreateShellProvider(Shell));
    }
    #endregion Private Methods
}
