/*
 * Computes, for each technical-control parameter of a device, how much its value changed between
 * the rows flagged SetSave in loaded device data, and lists those parameters. Both public methods
 * run their work through Shell.InCrossWorking and reach the device data handler module through
 * Shell.settings. GetParameterValues first builds zero results for every parameter alias, then
 * returns them unchanged unless the neighbouring sources match, data arrays load, a linked loader
 * exists and there is one loader segment per source. Only after all those checks does it compute
 * each parameter's difference and interval, then widen the overall report span to cover them.
 */
using GarraTix.UI.ModuleProviders;
using System;
using GarraTix;
using System.Linq;
using System.Collections.Generic;
using GarraTix.UI;
using System.Threading;
using IDeviceDataHandler = GarraTix.IDeviceDataHandler;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    public class TechControlProvider : ZennoDor.Classes.ModuleProviders.TechControlProvider, ITechControlProvider
    {
        /// <summary>
        /// Casts the module held in Shell.settings.techControlModule to ITechControl on every read,
        /// so a module of another type throws InvalidCastException.
        /// </summary>
        private ITechControl activeModule
        {
            get
            {
                return (ITechControl)Shell.settings.techControlModule.Module;
            }
        }
        internal TechControlProvider(ShellProvider shell, InstalledModule module) :
            base(shell, module)
        {
        }

        /// <summary>
        /// Returns null when no handler or parameter list exists, and otherwise a result holding
        /// one entry per alias, left at zero and ReportTimeSpan.Empty when a check fails or no
        /// SetSave rows are found.
        /// </summary>
        public TechControlPrmsInfo GetParameterValues(Guid guid, SourceInfo prevSourceInfo, SourceInfo currSourceInfo, SourceInfo nextSourceInfo, DateTime? startDateTime = null, DateTime? endDateTime = null, CancellationToken cancel = default, ReportProgress reportProgress = null)
        {
            return Shell.InCrossWorking(() =>
            {
                var modApi = Shell.settings.deviceDataHandlerModule;
                if (modApi == null)
                    return null;
                var shell = modApi.CreateShellProvider(Shell);
                var module = (IDeviceDataHandler)modApi.Module;
                var prms = module.GetTechControlPrms(shell, guid);
                if (prms == null)
                    return null;

                // ToDictionary throws ArgumentException if two parameters share an alias.
                var values = new TechControlPrmsInfo
                {
                    prmsValues = prms.ToDictionary(p => p.alias, p => 0d),
                    prmsIntervals = prms.ToDictionary(p => p.alias, p => ReportTimeSpan.Empty),
                };

                // The previous and next sources must share the current source's database guid and
                // source type, so the three can be read as one continuous data set.
                if(currSourceInfo == null || prevSourceInfo != null && (prevSourceInfo.dataBaseGuid != currSourceInfo.dataBaseGuid || prevSourceInfo.sourceType != currSourceInfo.sourceType))
                    return values;
                if(nextSourceInfo != null && (currSourceInfo.dataBaseGuid != nextSourceInfo.dataBaseGuid || currSourceInfo.sourceType != nextSourceInfo.sourceType))
                    return values;

                var arrays = new DataArrays();  // сами данныые
                // Fills arrays with the loaded data, and a null result means nothing could be
                // computed.
                if (module.GetInitComputeInfo(shell, guid, arrays, null, null, default, default, null, null, null, null, cancel, null, false, null, null, null, false, null, null) == null)
                    return values;

                if (currSourceInfo.dataBaseGuid == Guid.Empty)
                    return values;
                if (currSourceInfo.sourceType == SourceType.TestingExternal)   // don't support for external testing
                    return values;

                //поиск загрузчика данных
                var sameDataBaseGuid = modApi.GetLinkedModules(typeof(IDeviceDataHandler)).FirstOrDefault(m => m.GUID == currSourceInfo.dataBaseGuid);
                // Without a linked handler whose GUID equals the current database guid, no report
                // data can be gathered.
                if (sameDataBaseGuid == null)
                    return values;

                // The list is ordered next, current, previous, and its length must match
                // arrays.loadersInfo.
                var allSourceInfo = new List<SourceInfo>();
                if(nextSourceInfo != null)
                    allSourceInfo.Add(nextSourceInfo);
                allSourceInfo.Add(currSourceInfo);
                if (prevSourceInfo != null)
                    allSourceInfo.Add(prevSourceInfo);
                var srcInfos = allSourceInfo.ToArray();

                // The log reverses that order to previous, current, next, and brackets the current
                // file name.
                Shell.Logger.LogDebug(string.Join(",\r\n", Enumerable.Reverse(srcInfos).Select(src => src == currSourceInfo ? $"[{src.fileName}]" : src.fileName)));

                var sourceDictionary = new Dictionary<Guid, DataArrays>();
                var intervalDictionary = new Dictionary<Guid, ReportTimeSpan>();
                var sourceInfoDictionary = new Dictionary<Guid, SourceInfo[]>();
                // Fills the three dictionaries, keyed by guid, with report data for the current
                // database and source type.
                ReportInfo.GetReportInfo(Shell, sameDataBaseGuid.CreateShellProvider(Shell), sameDataBaseGuid, shell, modApi, null, null, null, null, null, sourceDictionary, sourceInfoDictionary, currSourceInfo.dataBaseGuid, currSourceInfo.sourceType, intervalDictionary, -1, null, null, cancel, reportProgress, false, false);

                // Dictionary.Add throws if GetReportInfo already added an entry for this guid.
                intervalDictionary.Add(guid, ReportTimeSpan.Empty);
                sourceDictionary.Add(guid, arrays);
                sourceInfoDictionary.Add(guid, srcInfos);

                // Segment boundaries below come from loadersInfo lengths, so a count mismatch with
                // the sources would misplace them.
                if (arrays.tabular == null || arrays.loadersInfo.Length != srcInfos.Length)
                    return values;

                var udt = arrays.udt;

                var startIndex = 0;
                var endIndex = udt.Length - 1;
                // The default span covers all loaded times and is replaced at the end if any
                // parameter gets an interval.
                values.reportTimeSpan.startDateTime = udt[startIndex];
                values.reportTimeSpan.endDateTime = udt[endIndex];
                // Narrows the search window, with the end index taken as the last row at or before
                // endDateTime.
                if (startDateTime.HasValue)
                    startIndex = ZennoDor.Extenders.OtherExtenders.getIndexByDateTime(udt, startDateTime.Value);
                if (endDateTime.HasValue)
                    endIndex = ZennoDor.Extenders.OtherExtenders.getIndexByDateTime(udt, endDateTime.Value, PositionType.Last);

                foreach (var prm in prms)
                {
                    var retType = prm.returnType;
                    var divider = 1d;
                    Array array;
                    switch (prm.alias)
                    {
                        case "Time":
                            array = udt;
                            break;
                        // Drain is read from the run array and scaled down, so a raw difference of
                        // 2500 gives 2.5.
                        case "Drain":
                            array = arrays.run;
                            divider = 1000;
                            break;
                        default:
                            var ind = prm.creationIndex;
                            // A DateTime parameter of Set type is read three columns further on
                            // and diffed as UInt32.
                            if (retType == ReturnType.DateTime && prm.type == DeviceParameterType.Set)
                            {
                                retType = ReturnType.UInt32;
                                ind += 3;
                            }
                            array = arrays.tabular[ind];
                            break;
                    }

                    // The column after the parameter holds per-row update flags, and without it
                    // the parameter stays at zero.
                    if (array != null && arrays.tabular[prm.creationIndex + 1] is ValueUpdateType[] valueUpdateTypeArray)
                    {
                        if(prevSourceInfo == null)
                        {
                            // With no previous source, the interval starts at the first SetSave
                            // row at or after startIndex.
                            var maxstart = Array.FindIndex(valueUpdateTypeArray, startIndex, vut => vut.HasFlag(ValueUpdateType.SetSave));
                            if(maxstart >= 0)
                            {
                                int maxend;
                                // With two segments, for example lengths 100 and 50, a start at
                                // row 40 ends at the first SetSave row at or after 100, such as
                                // 105; if the second segment has none, it ends at the last SetSave
                                // row at or before 99.
                                if (arrays.loadersInfo.Length == 2)
                                {
                                    var firstTestCount = arrays.loadersInfo[0].length;
                                    maxend = maxstart >= firstTestCount ? maxstart : Array.FindIndex(valueUpdateTypeArray, firstTestCount, vut => vut.HasFlag(ValueUpdateType.SetSave));
                                    if (maxend < 0)
                                        maxend = Array.FindLastIndex(valueUpdateTypeArray, firstTestCount - 1, vut => vut.HasFlag(ValueUpdateType.SetSave));
                                }
                                else
                                    maxend = Array.FindLastIndex(valueUpdateTypeArray, endIndex, vut => vut.HasFlag(ValueUpdateType.SetSave));

                                // A difference is stored only when the interval is not reversed.
                                if (maxstart <= maxend)
                                {
                                    values.prmsValues[prm.alias] = ArrayOperations.getDiffAsDouble[(int)retType](array, maxstart, maxend) / divider;
                                    values.prmsIntervals[prm.alias] = new ReportTimeSpan(udt[maxstart], udt[maxend]);
                                }
                            }
                        }
                        else if (nextSourceInfo != null)
                        {
                            // With both neighbours, the interval runs from the first SetSave row
                            // of the middle segment to the first SetSave row of the last segment,
                            // falling back to the last SetSave row before that segment; startIndex
                            // and endIndex are not used here.
                            var firstTestCount = arrays.loadersInfo[0].length;
                            var previousTest = Array.FindIndex(valueUpdateTypeArray, firstTestCount, vut => vut.HasFlag(ValueUpdateType.SetSave));
                            if(previousTest >= 0)
                            {
                                var secondTestCount = firstTestCount + arrays.loadersInfo[1].length;
                                var joinMax = previousTest >= secondTestCount ? previousTest : Array.FindIndex(valueUpdateTypeArray, secondTestCount, vut => vut.HasFlag(ValueUpdateType.SetSave));
                                if (joinMax < 0)
                                    joinMax = Array.FindLastIndex(valueUpdateTypeArray, secondTestCount - 1, vut => vut.HasFlag(ValueUpdateType.SetSave));

                                if (previousTest <= joinMax)
                                {
                                    values.prmsValues[prm.alias] = ArrayOperations.getDiffAsDouble[(int)retType](array, previousTest, joinMax) / divider;
                                    values.prmsIntervals[prm.alias] = new ReportTimeSpan(udt[previousTest], udt[joinMax]);
                                }
                            }
                        }
                        else
                        {
                            // With only a previous source, the interval starts at the first
                            // SetSave row after the first segment and ends at the last SetSave row
                            // at or before endIndex.
                            var maxstart = arrays.loadersInfo[0].length;
                            var startind = Array.FindIndex(valueUpdateTypeArray, maxstart, vut => vut.HasFlag(ValueUpdateType.SetSave));
                            if(startind >= 0)
                            {
                                var maxend = Array.FindLastIndex(valueUpdateTypeArray, endIndex, vut => vut.HasFlag(ValueUpdateType.SetSave));
                                if (startind <= maxend)
                                {
                                    values.prmsValues[prm.alias] = ArrayOperations.getDiffAsDouble[(int)retType](array, startind, maxend) / divider;
                                    values.prmsIntervals[prm.alias] = new ReportTimeSpan(udt[startind], udt[maxend]);
                                }
                            }
                        }
                    }
                }
                
                // The overall span becomes the earliest start and latest end among the intervals
                // that were found.
                var interevalsVals = values.prmsIntervals.Values.Where(reportTimeSpan => reportTimeSpan != ReportTimeSpan.Empty);
                if(interevalsVals.Any())
                {
                    values.reportTimeSpan.startDateTime = interevalsVals.Min(reportTimeSpan => reportTimeSpan.startDateTime);
                    values.reportTimeSpan.endDateTime = interevalsVals.Max(reportTimeSpan => reportTimeSpan.endDateTime);
                }

                return values;
            });
        }


        /// <summary>
        /// Returns the device data handler's technical-control parameter list for the guid, the
        /// same list GetParameterValues computes values for.
        /// </summary>
        public DevPrmInfo[] GetParameters(Guid guid)
        {
            return Shell.InCrossWorking(() =>
            {
                var modApi = Shell.settings.deviceDataHandlerModule;
                var shell = modApi.CreateShellProvider(Shell);
                var module = (IDeviceDataHandler)modApi.Module;
                return module.GetTechControlPrms(shell, guid);
            });
        }
    }

}
