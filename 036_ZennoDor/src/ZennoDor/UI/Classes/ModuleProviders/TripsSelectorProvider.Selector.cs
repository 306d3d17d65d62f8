using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Extenders;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    // What the trips selector asks of its provider besides (the UI provider interface): its main selector's current device and
    // source, that device's sources and routes, its current entry told to the viewers, the table of its data for export.
    public partial class TripsSelectorProvider : GarraTix.UI.ModuleProviders.ITripsSelectorProvider
    {
        /// <summary>The current device (or group) of the linked device selector with that GUID and its source; empty without one.</summary>
        public Guid GetCurrentDeviceAndSourceInfo(Guid selectorGuid, out SourceInfo sourceInfo)
        {
            SourceInfo source = null;
            Guid guid = Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)).FirstOrDefault(m => m.GUID == selectorGuid);
                if (selector == null || !(selector.Module is GarraTix.IDeviceSelector deviceSelector))
                    return Guid.Empty;
                return deviceSelector.GetCurrentGroupOrDevice(selector.CreateShellProvider(Shell), out source);
            }, typeof(GarraTix.ITripsSelector));
            sourceInfo = source;
            return guid;
        }

        /// <summary>
        /// The sources and the routes of the device in the data base of its current source (through the selector's data handler),
        /// all of them; two empty arrays without the selector, its data handler, the data base or a source.
        /// </summary>
        public Tuple<SourceInfo[], SourceInfo[]> GetSourceInfoArray(Guid selectorGuid, Guid guid, SourceInfo[] sourcesInfo, ReportTimeSpan reportTimeSpan)
        {
            SourceInfo[] sources = new SourceInfo[0];
            SourceInfo[] routes = new SourceInfo[0];
            SourceInfo current = sourcesInfo?.FirstOrDefault();
            if (current == null)
                return Tuple.Create(sources, routes);
            Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)).FirstOrDefault(m => m.GUID == selectorGuid);
                var handler = selector?.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                var dataBase = handler?.GetLinkedModules(typeof(IDeviceDataHandler)).FirstOrDefault(e => e.GUID == current.dataBaseGuid);
                if (dataBase == null || !(dataBase.Module is GarraTix.IDeviceDataBase))
                    return;
                var serials = new Dictionary<Guid, int>();
                var sourcesDict = new Dictionary<Guid, SourceInfo[]>();
                var routesDict = new Dictionary<Guid, SourceInfo[]>();
                IZennoDorExtenders.GetOrderedSourcesAndRoutesInfo(dataBase.CreateShellProvider(Shell), dataBase, new[] { guid }, current.sourceType, serials, sourcesDict, routesDict);
                if (sourcesDict.TryGetValue(guid, out SourceInfo[] all))
                    sources = all;
                if (routesDict.TryGetValue(guid, out SourceInfo[] allRoutes))
                    routes = allRoutes;
            }, typeof(GarraTix.ITripsSelector));
            return Tuple.Create(sources, routes);
        }

        /// <summary>The trips selector's current entry told to the viewers linked to it, then to their players (once each).</summary>
        public void SetCurrentEntry(int fileID, DateTime udt, PositionType type)
        {
            Shell.InCrossWorking(() =>
            {
                var players = new HashSet<InstalledModule>();
                foreach (InstalledModule module in InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)))
                {
                    if (!(module.Module is GarraTix.UI.IViewer viewer))
                        continue;
                    viewer.SetCurrentEntry((GarraTix.UI.IZennoDor)module.CreateShellProvider(Shell), fileID, udt, type, false, false, null);
                    if (module.GetModuleWhichLinkTo(typeof(GarraTix.IViewersPlayer)) is InstalledModule player)
                        players.Add(player);
                }
                foreach (InstalledModule player in players)
                    ((GarraTix.UI.IViewersPlayer)player.Module).SetCurrentEntry((GarraTix.UI.IZennoDor)player.CreateShellProvider(Shell), udt, InstalledModule.GUID);
            }, typeof(GarraTix.ITripsSelector));
        }

        /// <summary>The rows of the trips' data (for the export) filled by the data handler of the first linked device selector.</summary>
        public void AddClassicDataEntries2(object table, DataArrays arrays)
        {
            Shell.InCrossWorking(() =>
            {
                var deviceSelector = InstalledModule.GetLinkedModules(typeof(GarraTix.ITripsSelector)).FirstOrDefault(e => e.Module is GarraTix.IDeviceSelector);
                var dataHandler = deviceSelector?.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if (dataHandler != null)
                    ((IDeviceDataHandler)dataHandler.Module).AddClassicDataEntries2(dataHandler.CreateShellProvider(Shell), table, DevPrmsType.Trip, arrays, null, -1);
            }, typeof(GarraTix.ITripsSelector));
        }
    }
}
