using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarraTix;

namespace ZennoDor.Classes.ModuleProviders
{
    // The trips of the devices of a report over several devices (GetClassicDataLists), as the trips selector's provider
    // computes them: through the report engine, from the data base that the sources name, with the devices joined
    // by MCHP as slaves.
    public partial class ViewerProvider
    {
        private Dictionary<Guid, MultiTripInfo> GetMultiTripInfos(Dictionary<Guid, DataArrays> arraysDict, IZennoDor handlerShell, InstalledModule handlerModule,
            IZennoDor tripsShell, InstalledModule tripsModule, IZennoDor selectorShell, InstalledModule selectorModule, GroupReportProgressInfo groupProgress,
            SourceType sourceType, ReportTimeSpan reportTimeSpan, Dictionary<Guid, SourceInfo> sourceInfoDict, int splittersIndex, bool[] splitTripsArray,
            Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips, ImagesSize mainImageSize, ImagesSize statusImagesSize, CancellationToken cancellationToken,
            ReportProgress reportProgress, bool disableMultithread, bool preloadCasheFiles, IEnumerable<Guid> mchpGuids)
        {
            if (arraysDict == null || arraysDict.Count == 0 || handlerModule == null)
                return null;

            // The data base of the first source that names one (any data base linked to the handler otherwise).
            Guid dataBaseGuid = sourceInfoDict?.Values.FirstOrDefault(s => s != null && s.dataBaseGuid != Guid.Empty)?.dataBaseGuid ?? Guid.Empty;
            InstalledModule dataBaseModule = handlerModule.GetLinkedModules(typeof(IDeviceDataHandler))
                .FirstOrDefault(m => m.Module is IDeviceDataBase && (dataBaseGuid == Guid.Empty || m.GUID == dataBaseGuid));
            if (dataBaseModule == null)
                return null;
            dataBaseGuid = dataBaseModule.GUID;

            var sourceInfos = new Dictionary<Guid, SourceInfo[]>();
            var timeSpans = new Dictionary<Guid, ReportTimeSpan>();
            foreach (var guid in arraysDict.Keys)
            {
                SourceInfo sourceInfo = null;
                sourceInfoDict?.TryGetValue(guid, out sourceInfo);
                sourceInfos.Add(guid, new[] { sourceInfo ?? new SourceInfo(sourceType) { dataBaseGuid = dataBaseGuid } });
                timeSpans.Add(guid, reportTimeSpan);
            }

            // The MCHP devices' arrays, initialized as the trips selector's provider does its slaves'.
            Dictionary<Guid, DataArrays> slaves = null;
            var handler = (IDeviceDataHandler)handlerModule.Module;
            var selector = selectorModule?.Module as IDeviceSelector;
            if (mchpGuids != null && selector != null)
            {
                slaves = new Dictionary<Guid, DataArrays>();
                foreach (var slaveGuid in mchpGuids.Distinct())
                {
                    var coloring = selector.GetCursorColoring(selectorShell, slaveGuid);
                    var imaging = coloring == null ? null : selector.GetCursorImaging(selectorShell, slaveGuid, ImagesSize.Small);
                    if (imaging == null)
                        continue;
                    var arrays = new DataArrays();
                    if (handler.GetInitComputeInfo(handlerShell, slaveGuid, arrays, coloring, imaging, mainImageSize, statusImagesSize, null, null, null, null,
                            cancellationToken, InstalledModule.Name, false, null, null, null, false, null, null) != null)
                        slaves.Add(slaveGuid, arrays);
                }
            }

            // The group's progress: the share of the device being worked on.
            Guid current = arraysDict.Keys.First();
            ReportProgress progress = reportProgress == null ? null : new ReportProgress((percent, state) =>
                reportProgress(percent, groupProgress == null ? state : new GroupReportProgressInfo(groupProgress, current)));

            return ReportInfo.GetReportInfo(Shell, dataBaseModule.CreateShellProvider(Shell), dataBaseModule, handlerShell, handlerModule, tripsShell, tripsModule,
                selectorShell, selectorModule, null, arraysDict, sourceInfos, dataBaseGuid, sourceType, timeSpans, splittersIndex, splitTripsArray, shareTrips,
                cancellationToken, progress, disableMultithread, preloadCasheFiles, slaves);
        }
    }
}
