/*
 * Forwards the trips selector's requests to the modules linked to it, such as device selectors,
 * viewers and their players, map modules, geofence selectors, computing modules and the time span
 * selector. Each public method runs its work inside Shell.InCrossWorking, tagged with the
 * ITripsSelector type, and returns whatever the lambda returns. Inside, it lists the modules
 * linked through ITripsSelector and keeps those whose Module implements the needed interface. It
 * then calls that interface with a shell provider built for the target module from this provider's
 * Shell. Some methods keep only root-level links (parentModule null), while others use every
 * linked module.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLoader;
using GarraTix;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    public partial class TripsSelectorProvider : ZennoDor.Classes.ModuleProviders.TripsSelectorProvider, GarraTix.ModuleProviders.ITripsSelectorProvider
    {
        /// <summary>
        /// Only passes the shell and the owning installed module to the base provider; this class
        /// keeps no state of its own.
        /// </summary>
        internal TripsSelectorProvider(
            ZennoDor.ShellProvider shell,
            ZennoDor.InstalledModule installedModule)
            : base(shell, installedModule)
        {
        }

        /// <summary>
        /// Merges the devices chosen in every root-level linked device selector into one sorted
        /// list without duplicates, or returns null when none is chosen.
        /// </summary>
        public Guid[] GetSelectedDSDevices()
        {
            return Shell.InCrossWorking<Guid[]>(
                () =>
                {
                    // A SortedSet drops duplicates and orders the result: if one selector returns
                    // {B, A} and another returns {A}, the result is [A, B].
                    SortedSet<Guid> devices = new SortedSet<Guid>();

                    foreach (InstalledModule module in InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)).Where(p => p.parentModule == null))
                    {
                        // The check is against GarraTix.IDeviceSelector, but the call goes
                        // through GarraTix.UI.IDeviceSelector, so the module must implement
                        // both.
                        if (!(module.Module is GarraTix.IDeviceSelector)) continue;

                        var selectedDevices = ((GarraTix.UI.IDeviceSelector)module.Module).GetSelectedDevices((GarraTix.UI.IZennoDor)module.CreateShellProvider(Shell), false);

                        // A selector may return null instead of an empty sequence, so it is
                        // skipped rather than enumerated.
                        if (selectedDevices != null)
                            foreach (var itm in selectedDevices)
                                devices.Add(itm);
                    }

                    // An empty result is reported as null, not as an empty array, so callers must
                    // check for null.
                    if (devices.Any())
                        return devices.ToArray();
                    return null;
                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Collects the GUIDs of the linked modules themselves, not of any devices or geofences
        /// inside them, for root-level links whose Module implements IDeviceSelector.
        /// </summary>
        public Guid[] GetSelectedGeoFences()
        {
            return Shell.InCrossWorking<Guid[]>(
                () =>
                {
                    List<Guid> devices = new List<Guid>();

                    foreach (InstalledModule module in InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)).Where(p => p.parentModule == null))
                    {
                        if (!(module.Module is GarraTix.IDeviceSelector module1)) continue;

                        devices.Add(module.GUID);
                    }

                    // Returns null rather than an empty array when no such module is linked.
                    if (devices.Any())
                        return devices.ToArray();
                    return null;
                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Returns the module GUIDs of root-level linked device selectors; these are the values the
        /// selectorGuid parameter of the methods below expects.
        /// </summary>
        public Guid[] GetDeviceSelectorGuidArray()
        {
            return Shell.InCrossWorking<Guid[]>(
                () =>
                {
                    List<Guid> result = new List<Guid>();

                    var devices = InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)).Where(p => p.parentModule == null);

                    foreach (InstalledModule module in devices)
                    {
                        if (!(module.Module is GarraTix.IDeviceSelector module1)) continue;

                        result.Add(module.GUID);
                    }

                    // No matching module gives null, not an empty array.
                    if (result.Any())
                        return result.ToArray();
                    return null;
                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Looks up one linked selector by its module GUID and asks it for the route information of
        /// the item identified by guid.
        /// </summary>
        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid selectorGuid, Guid guid)
        {
            return Shell.InCrossWorking<DevPrmsRouteInfo[]>(
                () =>
                {
                    // This lookup does not filter on parentModule, so a nested linked module can
                    // also be addressed by its GUID.
                    var selectors = InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector));

                    // If two linked modules had the same GUID, FirstOrDefault would pick the first
                    // one.
                    var module = selectors.FirstOrDefault(p => p.GUID == selectorGuid);

                    // An unknown GUID, or a module that is not a device selector, gives null
                    // instead of an exception.
                    if ((module == null) || (!(module.Module is GarraTix.IDeviceSelector)))
                        return null;

                    return ((GarraTix.UI.IDeviceSelector)module.Module).GetDevPrmsRouteInfoArray((GarraTix.UI.IZennoDor)module.CreateShellProvider(Shell), guid);
                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Passes the route settings for guid to the selector named by selectorGuid, and does
        /// nothing if that selector is missing or is not a device selector.
        /// </summary>
        public void SetDevPrmsRoutes(Guid selectorGuid, Guid guid, DevPrmsRouteInfo[] routesSettings)
        {
            Shell.InCrossWorking(
                () =>
                {
                    var selectors = InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector));

                    var module = selectors.FirstOrDefault(p => p.GUID == selectorGuid);

                    if ((module == null) || (!(module.Module is GarraTix.IDeviceSelector)))
                        return;

                    ((GarraTix.UI.IDeviceSelector)module.Module).SetDevPrmsRoutes((GarraTix.UI.IZennoDor)module.CreateShellProvider(Shell), guid, routesSettings);
                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Removes the listed routes of guid through the selector named by selectorGuid; a missing
        /// selector makes the call a no-op.
        /// </summary>
        public void DeleteDevPrmsRoutes(Guid selectorGuid, Guid guid, Guid[] routesGuids)
        {
            Shell.InCrossWorking(
                () =>
                {
                    var selectors = InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector));

                    var module = selectors.FirstOrDefault(p => p.GUID == selectorGuid);

                    if ((module == null) || (!(module.Module is GarraTix.IDeviceSelector)))
                        return;

                    ((GarraTix.UI.IDeviceSelector)module.Module).DeleteDevPrmsRoutes((GarraTix.UI.IZennoDor)module.CreateShellProvider(Shell), guid, routesGuids);
                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Forwards the position range, the data arrays and the findUsingValues flag unchanged to
        /// the chosen selector's GetStageArray, and returns null if no matching device selector is
        /// linked.
        /// </summary>
        public Array[] GetStageArray(Guid selectorGuid, int startPos, int endPos, GarraTix.DataArrays arrays, bool findUsingValues)
        {
            return Shell.InCrossWorking<Array[]>(
                () =>
                {
                    var selectors = InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector));

                    var module = selectors.FirstOrDefault(p => p.GUID == selectorGuid);

                    if ((module == null) || (!(module.Module is GarraTix.IDeviceSelector)))
                        return null;

                    return ((GarraTix.UI.IDeviceSelector)module.Module).GetStageArray((GarraTix.UI.IZennoDor)module.CreateShellProvider(Shell), startPos, endPos, arrays, findUsingValues);
                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Tells the linked viewers that their sources changed, and after that tells each player
        /// those viewers link to.
        /// </summary>
        public void InvalidSources(SourceChangeType changeType, Guid senderGuid, bool playerSync, bool posAlreadyRestored, bool canPlay)
        {
            Shell.InCrossWorking(
                () =>
                {
                    // Set again on every pass, so it only ever holds the player of the viewer
                    // being handled.
                    InstalledModule deviceData = null;
                    // A set, so a player linked from several viewers goes into it once and later
                    // gets a single notification.
                    HashSet<InstalledModule> viewers = new HashSet<InstalledModule>();

                    // Every linked module is checked here, including nested ones, because there is
                    // no parentModule filter.
                    foreach (InstalledModule module in InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)))
                    {
                        if (!(module.Module is GarraTix.IViewer module1)) continue;

                        deviceData = (ZennoDor.UI.Classes.InstalledModule)module.GetModuleWhichLinkTo(typeof(GarraTix.IViewersPlayer));

                        // Viewers get the caller's senderGuid and a shell provider that is not
                        // cast to the UI interface.
                        module1.InvalidSources(module.CreateShellProvider(Shell), changeType, senderGuid);

                        if (deviceData != null)
                            viewers.Add(deviceData);
                    }

                    // Players are called only after every viewer has been told, with this
                    // provider's own module GUID as sender in place of senderGuid, together with
                    // the three playback flags.
                    foreach (InstalledModule module in viewers)
                        ((GarraTix.IViewersPlayer)module.Module).InvalidSources(module.CreateShellProvider(Shell), changeType, InstalledModule.GUID, playerSync, posAlreadyRestored, canPlay);

                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Sends the same group or geofence GUID to every root-level linked geofence selector.
        /// </summary>
        public void SetCurrentGSGroupOrGeoFence(Guid guid)
        {
            Shell.InCrossWorking(
                () =>
                {
                    foreach (InstalledModule module in InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)).Where(p => p.parentModule == null))
                    {
                        if (!(module.Module is GarraTix.UI.IGeoFenceSelector module1)) continue;

                        module1.SetCurrentGroupOrGeoFence((GarraTix.UI.IZennoDor)module.CreateShellProvider(Shell), guid);
                    }

                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Asks every linked map module to show the local map with this name.
        /// </summary>
        public void SetCurrentMap(string mapName)
        {
            Shell.InCrossWorking(
                () =>
                {
                    foreach (InstalledModule module in InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)))
                    {
                        if (!(module.Module is GarraTix.UI.ISignalModuleMap module1)) continue;

                        module1.ShowLocalMap((GarraTix.UI.IZennoDor)module.CreateShellProvider(Shell), mapName);
                    }
                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Asks every linked map module to move the current vehicle to the center of the screen,
        /// always passing false for the second argument.
        /// </summary>
        public void MakeCurrentVehicleVisible()
        {
            Shell.InCrossWorking(
                () =>
                {
                    foreach (InstalledModule module in InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)))
                    {
                        if (!(module.Module is GarraTix.UI.ISignalModuleMap module1)) continue;

                        module1.SetVehicleToCenterScreen((GarraTix.UI.IZennoDor)module.CreateShellProvider(Shell), false);
                    }
                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Applies file changes to each linked map module, using one shell provider per module for
        /// all its calls.
        /// </summary>
        public void UpdateMapList(string[] deletedFiles, string[] newFiles)
        {
            Shell.InCrossWorking(
                () =>
                {
                    foreach (InstalledModule module in InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)))
                    {
                        if (!(module.Module is GarraTix.UI.ISignalModuleMap module1)) continue;

                        ZennoDor.ShellProvider mapShell = module.CreateShellProvider(Shell);

                        // Either array may be null, and a null array is skipped.
                        if (deletedFiles != null)
                            foreach (string itm in deletedFiles)
                                module1.DeleteLocalMap((GarraTix.UI.IZennoDor)mapShell, itm);

                        if (newFiles != null)
                        {
                            // Each new file is deleted first and added in a second pass, so for
                            // newFiles {a, b} the calls are Delete a, Delete b, Add a, Add b.
                            foreach (string itm in newFiles)
                                module1.DeleteLocalMap((GarraTix.UI.IZennoDor)mapShell, itm);

                            foreach (string itm in newFiles)
                                module1.AddLocalMap((GarraTix.UI.IZennoDor)mapShell, itm);
                        }
                    }
                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Reads the period from the time span selector that this provider's own module links to,
        /// not from a module linked through ITripsSelector.
        /// </summary>
        public ReportTimeSpan GetTimeSpan()
        {
            return Shell.InCrossWorking<ReportTimeSpan>(
                () =>
                {
                    var timeSpanSelector = InstalledModule.GetModuleWhichLinkTo(typeof(GarraTix.ITimeSpanSelector));

                    // With no time span selector linked, the result is ReportTimeSpan.Empty rather
                    // than null.
                    if (timeSpanSelector == null)
                        return ReportTimeSpan.Empty;

                    return ((GarraTix.UI.ITimeSpanSelector)timeSpanSelector.Module).GetTimeSpan((GarraTix.UI.IZennoDor)timeSpanSelector.CreateShellProvider(Shell));
                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Takes the first linked module whose Module is a device selector, follows its link to a
        /// device data handler, and asks that handler for the geofence type descriptions.
        /// </summary>
        public LookUpEditItem[] GetGFTypeDescriptions()
        {
            return Shell.InCrossWorking<LookUpEditItem[]>(
                () =>
                {
                    var deviceSelector = InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)).FirstOrDefault(p => p.Module is GarraTix.IDeviceSelector);

                    // Null is returned when either the device selector or its data handler is
                    // missing.
                    if (deviceSelector == null)
                        return null;

                    var deviceData = deviceSelector.GetModuleWhichLinkTo(typeof(GarraTix.IDeviceDataHandler));

                    if (deviceData == null)
                        return null;

                    ZennoDor.ShellProvider dataHandlerShell = deviceData.CreateShellProvider(Shell);

                    return ((GarraTix.IDeviceDataHandler)deviceData.Module).GetGFTypeDescriptions(dataHandlerShell);
                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Starts playback once on each distinct player that is linked from a linked viewer.
        /// </summary>
        public void PlayerStart(bool bySettingStartPlaying)
        {
            Shell.InCrossWorking(
                () =>
                {
                    // Viewers with no linked player give null here; those nulls are dropped in the
                    // loop below.
                    var viewersPLayers = InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)).Where(p => p.Module is GarraTix.IViewer).Select(p => p.GetModuleWhichLinkTo(typeof(GarraTix.IViewersPlayer)));

                    // Several viewers can share one player, and the set makes sure Play reaches it
                    // only once.
                    HashSet<InstalledModule> targetModules = new HashSet<InstalledModule>();

                    foreach (InstalledModule viewersPLayer in viewersPLayers)
                        if (viewersPLayer != null)
                            targetModules.Add(viewersPLayer);

                    foreach (InstalledModule viewersPLayer in targetModules)
                        ((GarraTix.UI.IViewersPlayer)viewersPLayer.Module).Play((GarraTix.UI.IZennoDor)viewersPLayer.CreateShellProvider(Shell), bySettingStartPlaying);

                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Stops each distinct player linked from a linked viewer, using the same collection and
        /// deduplication as PlayerStart.
        /// </summary>
        public void PlayerStop()
        {
            Shell.InCrossWorking(
                () =>
                {
                    var viewersPLayers = InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)).Where(p => p.Module is GarraTix.IViewer).Select(p => p.GetModuleWhichLinkTo(typeof(GarraTix.IViewersPlayer)));

                    HashSet<InstalledModule> targetModules = new HashSet<InstalledModule>();

                    foreach (InstalledModule viewersPLayer in viewersPLayers)
                        if (viewersPLayer != null)
                            targetModules.Add(viewersPLayer);

                    foreach (InstalledModule viewersPLayer in targetModules)
                        ((GarraTix.UI.IViewersPlayer)viewersPLayer.Module).Stop((GarraTix.UI.IZennoDor)viewersPLayer.CreateShellProvider(Shell));

                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Passes the device, the source and the period to every linked computing module, nested
        /// ones included.
        /// </summary>
        public void StartComputing(Guid deviceGuid, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan)
        {
            Shell.InCrossWorking(
                () =>
                {
                    var comuters = InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)).Where(p => p.Module is GarraTix.UI.ITripsSelectorComputing);

                    foreach (InstalledModule device in comuters)
                    {
                        ((GarraTix.UI.ITripsSelectorComputing)device.Module).StartComputing((GarraTix.UI.IZennoDor)device.CreateShellProvider(Shell), deviceGuid, sourceInfo, reportTimeSpan);
                    }

                }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>
        /// Tells every linked computing module to clear its data.
        /// </summary>
        public void ClearData()
        {
            Shell.InCrossWorking(
                () =>
                {
                    var comuters = InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)).Where(p => p.Module is GarraTix.UI.ITripsSelectorComputing);

                    foreach (InstalledModule device in comuters)
                    {
                        ((GarraTix.UI.ITripsSelectorComputing)device.Module).ClearData((GarraTix.UI.IZennoDor)device.CreateShellProvider(Shell));
                    }

                }, typeof(GarraTix.ITripsSelector));
        }
    }
}
