using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Extenders;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    // What the data viewer asks of the viewer provider besides (037's twin holds the same): the sources of a device in a data
    // base, the entries saved to a new file, and the trips selector's current data.
    public partial class ViewerProvider
    {
        /// <summary>
        /// The sources and the routes of a device in the data base (through the device selector's data handler), limited to the
        /// entries asked for (0: the device's own limit, or none when the handler gives an online period, which it returns).
        /// </summary>
        public Tuple<SourceInfo[], SourceInfo[], ReportTimeSpan> GetSourceInfoArray(Guid dataBaseGuid, Guid guid, SourceType sourceType, int entriesLimit)
        {
            SourceInfo[] sources = new SourceInfo[0];
            SourceInfo[] routes = new SourceInfo[0];
            ReportTimeSpan reportTimeSpan = ReportTimeSpan.Empty;
            Shell.InCrossWorking(() =>
            {
                var deviceSelector = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                var handler = deviceSelector?.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                var dataBase = handler?.GetLinkedModules(typeof(IDeviceDataHandler)).FirstOrDefault(e => e.GUID == dataBaseGuid);
                if (dataBase == null || !(dataBase.Module is GarraTix.IDeviceDataBase))
                    return;
                var serials = new Dictionary<Guid, int>();
                var sourcesDict = new Dictionary<Guid, SourceInfo[]>();
                var routesDict = new Dictionary<Guid, SourceInfo[]>();
                IZennoDorExtenders.GetOrderedSourcesAndRoutesInfo(dataBase.CreateShellProvider(Shell), dataBase, new[] { guid }, sourceType, serials, sourcesDict, routesDict);
                if (!serials.ContainsKey(guid) || !sourcesDict.TryGetValue(guid, out SourceInfo[] all) || all.Length == 0)
                    return;
                if (!routesDict.TryGetValue(guid, out SourceInfo[] allRoutes))
                    allRoutes = new SourceInfo[0];
                int limit = entriesLimit;
                if (limit == 0)
                {
                    reportTimeSpan = ((IDeviceDataHandler)handler.Module).GetEntriesLimits(handler.CreateShellProvider(Shell), guid,
                        ((GarraTix.IZennoDor)Shell).GetDeviceTimeZone(guid), out int firstLimit, out int secondLimit);
                    if (reportTimeSpan == ReportTimeSpan.Empty)
                    {
                        // as the core provider picks the limit by the newest source's format (no limit for the others)
                        BinFormatType format = all.Last().binFormatType;
                        limit = format == BinFormatType.Srv ? secondLimit : format == BinFormatType.Hst || format == BinFormatType.Hst2 ? firstLimit : 2000000000;
                    }
                    else
                        limit = 2000000000;
                }
                sources = IZennoDorExtenders.GetNeededSourceInfoArray(all, limit);
                routes = IZennoDorExtenders.GetNeededSourceInfoArray(allRoutes, 2000000000);
            }, typeof(IViewer));
            return new Tuple<SourceInfo[], SourceInfo[], ReportTimeSpan>(sources, routes, reportTimeSpan);
        }

        /// <summary>The entries (by their source files) written to a new file of the data base; false without that data base.</summary>
        public bool SaveEntriesToFile(Guid dataBaseGuid, Guid guid, Dictionary<string, int[]> fileEntries, string fileName)
        {
            return Shell.InCrossWorking(() =>
            {
                var dataBase = Shell.settings.installedModules.FirstOrDefault(e => e.Module is GarraTix.IDeviceDataBase && e.GUID == dataBaseGuid);
                return dataBase != null && ((GarraTix.UI.IDeviceDataBase)dataBase.Module).SaveEntriesToFile((GarraTix.UI.IZennoDor)dataBase.CreateShellProvider(Shell), guid, fileEntries, fileName);
            }, typeof(IViewer));
        }

        /// <summary>The trips selector's data of its current trips; null without a trips selector.</summary>
        public OnlineInfo GetDataArrays(DataArrays arrays)
        {
            return Shell.InCrossWorking(() =>
            {
                var selector = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return selector == null ? null : ((GarraTix.UI.ITripsSelector)selector.Module).GetDataArrays(arrays);
            }, typeof(IViewer));
        }
    }
}
