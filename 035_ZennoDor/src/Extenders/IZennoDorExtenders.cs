/*
 * Gathers each device's serial number, data sources and routes from an installed device database
 * module, then orders them by time. GetOrderedSourcesAndRoutesInfo fills scratch dictionaries
 * through GetSNAndSourceInfo, keeps one source type per device and sorts by date.
 * GetNeededSourceInfoArray then trims such an ordered array to the newest sources covering an
 * entry count, or to named files. Results go into caller-supplied dictionaries, whose keys must
 * not already be present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace ZennoDor.Extenders
{
    public static class IZennoDorExtenders
    {
        /// <summary>
        /// Devices without a serial number get no entry in serialNoDict, and a guid repeated in
        /// guids makes the Add throw.
        /// </summary>
        public static void GetSNAndSourceInfo(this IZennoDor shellProvider, InstalledModule baseModule, Guid[] guids,
            Dictionary<Guid, int> serialNoDict, Dictionary<Guid, SourceInfo[]> sourcesInfoDict, Dictionary<Guid, SourceInfo[]> routesInfoDict)
        {
            // Devices that have a serial number and pass the module's access check; only these
            // keep routes and non-database sources.
            var availableGuids = new HashSet<Guid>();

            foreach (var guid in guids)
            {
                int? serialNoTry = ((ShellProvider)shellProvider).settings.GetSerialNumber(guid);

                if (serialNoTry == null) continue;

                int serialNo = (int)serialNoTry;

                serialNoDict.Add(guid, serialNo);

                if (!((IDeviceDataBase)baseModule.Module).CheckDeviceAccess(serialNo)) continue;

                availableGuids.Add(guid);
            }

            //sources
            foreach (var guidRes in ((IDeviceDataBase)baseModule.Module).GetSourcesInfo(shellProvider, guids))
            {
                var guid = guidRes.Key;

                var sources = guidRes.Value;

                if (sources == null || sources.Length == 0) continue;

                List<SourceInfo> list = new List<SourceInfo>();

                // The test is per device, not per source: an accessible device keeps every source,
                // and any other device keeps only its DataBase sources.
                var availableSources = sources.Where(a => availableGuids.Contains(guid) || a.sourceType == SourceType.DataBase);

                foreach (var source in availableSources)
                {
                    source.dataBaseGuid = baseModule.GUID;

                    list.Add(source);
                }

                if (list.Count > 0) sourcesInfoDict.Add(guid, list.ToArray());
            }

            //routes
            foreach (var guidRes in ((IDeviceDataBase)baseModule.Module).GetRoutesInfo(shellProvider, guids))
            {
                var guid = guidRes.Key;

                if (!availableGuids.Contains(guid)) continue;

                var routes = guidRes.Value;

                if (routes == null || routes.Length == 0) continue;

                List<SourceInfo> list = new List<SourceInfo>();

                foreach (var route in routes)
                {
                    route.dataBaseGuid = baseModule.GUID;

                    list.Add(route);
                }

                if (list.Count > 0) routesInfoDict.Add(guid, list.ToArray());
            }
        }

        /// <summary>
        /// Each device's sources are narrowed to one source type and sorted oldest first; routes
        /// are only sorted.
        /// </summary>
        public static void GetOrderedSourcesAndRoutesInfo(this IZennoDor baseShellProvider, InstalledModule baseModule, Guid[] guids, SourceType sourceType,
            Dictionary<Guid, int> serialNoDict, Dictionary<Guid, SourceInfo[]> sourcesInfoDict, Dictionary<Guid, SourceInfo[]> routesInfoDict)
        {
            var sourcesAndRoutesInfoDict = new Dictionary<Guid, SourceInfo[]>();

            var routesInfoNotOrDict = new Dictionary<Guid, SourceInfo[]>();

            //obtener datos
            baseShellProvider.GetSNAndSourceInfo(baseModule, guids, serialNoDict, sourcesAndRoutesInfoDict, routesInfoNotOrDict);

            //ordenar
            foreach (var guidRes in sourcesAndRoutesInfoDict)
            {
                SourceInfo[] sources = guidRes.Value;

                var neededSourceType = sourceType;

                if (neededSourceType == SourceType.NotSet)
                {
                    // The newest source decides the type. Among equal dateTimes the lowest
                    // sourceType wins, then the highest binFormatType. Sources is never empty
                    // here, because empty lists are not stored.
                    var sourceKindLast = sources.OrderBy(a => a.dateTime).
                        ThenByDescending(a => a.sourceType).ThenBy(a => a.binFormatType).LastOrDefault();

                    if (sourceKindLast != null) neededSourceType = sourceKindLast.sourceType;
                }

                // Within one type, ties on dateTime are broken by ascending binFormatType.
                sourcesInfoDict.Add(guidRes.Key, sources.Where(a => a.sourceType == neededSourceType).
                    OrderBy(a => a.dateTime).ThenBy(a => a.binFormatType).ToArray());
            }

            //ordenar
            foreach (var guidRes in routesInfoNotOrDict)
            {
                routesInfoDict.Add(guidRes.Key, guidRes.Value.OrderBy(a => a.dateTime).ToArray());
            }
        }

        /// <summary>
        /// The sources (ordered oldest first, as GetOrderedSourcesAndRoutesInfo gives them) that hold the last entriesLimit
        /// entries, newest first, as the report engine searches them (ReportInfo.QuietLoad: the period's end source before its
        /// start source; its loaders reversed to run oldest first).
        /// </summary>
        public static SourceInfo[] GetNeededSourceInfoArray(this SourceInfo[] orderedSourcesInfo, int entriesLimit)
        {
            List<SourceInfo> neededSourceList = new List<SourceInfo>();
            long entries = 0;
            // The walk starts at the newest end and stops once the counted entries reach
            // entriesLimit, so the source that crosses the limit is still included. With an
            // entriesLimit of 0 or less the result is empty.
            for (int i = orderedSourcesInfo.Length - 1; i >= 0 && entries < entriesLimit; i--)
            {
                SourceInfo sourceInfo = orderedSourcesInfo[i];
                neededSourceList.Add(sourceInfo);
                // The binFormatType value is used as the entry size. With entriesLimit 1000 and
                // two newest sources of fileLength 4000 and size 8, each adds 500 and the walk
                // stops after both. A size of 0 counts nothing, so the walk goes on.
                int entrySize = (int)sourceInfo.binFormatType;
                if (entrySize > 0)
                    entries += sourceInfo.fileLength / entrySize;
            }
            return neededSourceList.ToArray();
        }

        public static SourceInfo[] GetNeededSourceInfoArray(this SourceInfo[] orderedSourcesInfo, params string[] fileNames)
        {
            List<SourceInfo> neededSourceList = new List<SourceInfo>();

            //obtener por nombre de archivo
            foreach (var fileName in fileNames)
            {
                // Names match case-insensitively and the first matching source is taken. Output
                // follows the order of fileNames, and names with no match are skipped.
                var theSourceInfo = orderedSourcesInfo.FirstOrDefault(a => string.Compare(a.fileName, fileName, true) == 0);

                if (theSourceInfo != null) neededSourceList.Add(theSourceInfo);
            }

            return neededSourceList.ToArray();
        }

        /// <summary>The device's data sources, from the device data handler (null without one).</summary>
        public static SourceInfo[] GetSourcesInfo(this IZennoDor shellProvider, Guid device)
        {
            return shellProvider.DeviceDataHandler?.GetSourcesInfo(device);
        }
    }
}
