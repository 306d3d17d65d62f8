/*
 * Computes technical-control parameter values for one device over up to three neighbouring data
 * sources (previous, current and next), and lists the parameters the device data handler exposes.
 * Both public methods run their work inside the shell's InCrossWorking wrapper and use the device
 * data handler module held in the shell settings. GetParameterValues asks that handler for the
 * parameter list and loads the sources into one DataArrays instance through
 * ReportInfo.GetReportInfo. For each parameter it then picks a span between StartNew markers and
 * reduces that span with a difference function chosen by return type. Once the parameter list is
 * known, every early exit returns a result with each parameter at zero and an empty interval.
 */
using System;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using ZennoDor.ShellClasses;
using GarraTix;
using AG = GarraTix;
using ZennoDor.Extenders;
using GarraTix.UI.ModuleProviders;
using GarraTix.UI;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    public class TechControlProvider : ZennoDor.Classes.ModuleProviders.TechControlProvider, ITechControlProvider
    {
        /// <summary>
        /// Casts the module held in the shell settings to the tech-control interface; the cast
        /// throws if that module has another type.
        /// </summary>
        private AG.ITechControl TechControl => (AG.ITechControl)this.Shell.settings.techControlModule.Module;

        internal TechControlProvider(ShellProvider shell, InstalledModule module) : base(shell, module) { }


        /// <summary>
        /// Returns null when no device data handler module is configured or the handler reports no
        /// parameters. startDateTime and endDateTime only narrow the marker search where firstIndex
        /// or lastIndex is used, and the case with both neighbours ignores them.
        /// </summary>
        public TechControlPrmsInfo GetParameterValues(Guid guid, AG.SourceInfo prevSourceInfo, AG.SourceInfo currSourceInfo, AG.SourceInfo nextSourceInfo, DateTime? startDateTime, DateTime? endDateTime, CancellationToken cancel, AG.ReportProgress reportProgress)
        {
            return this.Shell.InCrossWorking<TechControlPrmsInfo>(() =>
            {
                InstalledModule deviceDataHandlerModule = this.Shell.settings.deviceDataHandlerModule;

                if (deviceDataHandlerModule == null)
                    return null;

                IZennoDor shellProvider = deviceDataHandlerModule.CreateShellProvider(this.Shell);

                IDeviceDataHandler deviceDataHandler = (IDeviceDataHandler)deviceDataHandlerModule.Module;

                DevPrmInfo[] techControlPrms = deviceDataHandler.GetTechControlPrms(shellProvider, guid);

                if (techControlPrms == null)
                    return null;

                // Every alias starts at 0 with an empty interval, so callers get an entry for each
                // parameter even when nothing is computed; ToDictionary throws if two parameters
                // share an alias.
                TechControlPrmsInfo result = new TechControlPrmsInfo()
                {
                    prmsValues = techControlPrms.ToDictionary(prm => prm.alias, prm => 0d),
                    prmsIntervals = techControlPrms.ToDictionary(prm => prm.alias, prm => ReportTimeSpan.Empty)
                };

                // A neighbour must come from the same database and source type as the current
                // source. A mismatch on either side abandons the whole computation rather than
                // dropping only that neighbour.
                if (currSourceInfo == null ||
                    (prevSourceInfo != null && (currSourceInfo.dataBaseGuid != prevSourceInfo.dataBaseGuid || currSourceInfo.sourceType != prevSourceInfo.sourceType)) ||
                    (nextSourceInfo != null && (currSourceInfo.dataBaseGuid != nextSourceInfo.dataBaseGuid || currSourceInfo.sourceType != nextSourceInfo.sourceType)))
                    return result;

                AG.DataArrays dataArrays = new AG.DataArrays();

                // GetInitComputeInfo prepares dataArrays for this device. A null return, an empty
                // database guid or SourceType.None leaves the zero result.
                if (deviceDataHandler.GetInitComputeInfo(shellProvider, guid, dataArrays) == null || currSourceInfo.dataBaseGuid == Guid.Empty || currSourceInfo.sourceType == AG.SourceType.None)
                    return result;

                // The report module is the linked module whose GUID equals the current source's
                // database guid.
                InstalledModule selectedReportModule = deviceDataHandlerModule.GetLinkedModules(typeof(IDeviceDataHandler)).FirstOrDefault(module => module.GUID == currSourceInfo.dataBaseGuid);

                if (selectedReportModule == null)
                    return result;

                // Sources are collected next, current, previous, and a missing neighbour is left
                // out, so the array holds one to three entries.
                List<AG.SourceInfo> loaderInfos = new List<AG.SourceInfo>();

                if (nextSourceInfo != null)
                    loaderInfos.Add(nextSourceInfo);

                loaderInfos.Add(currSourceInfo);

                if (prevSourceInfo != null)
                    loaderInfos.Add(prevSourceInfo);

                AG.SourceInfo[] sourceInfos = loaderInfos.ToArray();

                // The debug line reverses that order and joins the file names as prev <- current
                // <- next, with the current name wrapped in marker text.
                this.Shell.Logger.LogDebug(sourceInfos.Reverse().Select(loaderInfo => loaderInfo != currSourceInfo ? loaderInfo.fileName : ResourceStrings.Decrypt("", 59092) + loaderInfo.fileName + ResourceStrings.Decrypt("", 63093)).Aggregate((a, b) => a + " <- " + b));

                // GetReportInfo works on maps keyed by device guid. Only this device's entry is
                // added, and it fills the same dataArrays instance created above.
                Dictionary<Guid, AG.DataArrays> dataArraysByGuids = new Dictionary<Guid, AG.DataArrays>();
                Dictionary<Guid, AG.ReportTimeSpan> reportTimeSpanGuids = new Dictionary<Guid, AG.ReportTimeSpan>();
                Dictionary<Guid, AG.SourceInfo[]> sourceInfosByGuids = new Dictionary<Guid, AG.SourceInfo[]>();

                dataArraysByGuids.Add(guid, dataArrays);
                reportTimeSpanGuids.Add(guid, ReportTimeSpan.Empty);
                sourceInfosByGuids.Add(guid, sourceInfos);

                ReportInfo.GetReportInfo(this.Shell, selectedReportModule.CreateShellProvider(this.Shell), selectedReportModule,
                    shellProvider, deviceDataHandlerModule, null, null, null, null, null, dataArraysByGuids,
                    sourceInfosByGuids, currSourceInfo.dataBaseGuid, currSourceInfo.sourceType, reportTimeSpanGuids, -1, null, null, cancel, reportProgress, true);

                // If no tabular data was produced, or the number of loaded sources differs from
                // the number requested, the zero result is returned.
                if (dataArrays.tabular == null || dataArrays.loadersInfo.Length != sourceInfos.Length)
                    return result;

                DateTime[] utcDateTimes = dataArrays.udt;

                int firstIndex = 0,
                    lastIndex = utcDateTimes.Length - 1;

                // Until some parameter yields an interval, the result spans all loaded timestamps.
                result.reportTimeSpan.startDateTime = utcDateTimes[firstIndex];
                result.reportTimeSpan.endDateTime = utcDateTimes[lastIndex];

                // firstIndex and lastIndex start at the two ends of the timestamp array and move
                // to the positions getIndexByDateTime finds for whichever bounds were given.
                if (startDateTime.HasValue)
                    firstIndex = utcDateTimes.getIndexByDateTime(startDateTime.Value, AG.PositionType.Left);

                if (endDateTime.HasValue)
                    lastIndex = utcDateTimes.getIndexByDateTime(endDateTime.Value, AG.PositionType.Right);

                foreach (DevPrmInfo techControlPrm in techControlPrms)
                {
                    AG.ReturnType returnType = techControlPrm.returnType;
                    double heightFactor = 1d;
                    Array prmValues;

                    switch (techControlPrm.alias)
                    {
                        case ParameterName.Time:
                            prmValues = utcDateTimes;
                            break;

                        // Duration values come from the run array and are divided by 1000, so a
                        // difference of 7500 is reported as 7.5.
                        case ParameterName.Duration:
                            prmValues = dataArrays.run;
                            heightFactor = 1000;
                            break;

                        default:

                            int index = techControlPrm.creationIndex;

                            // A tabular parameter with no return type is read as a time average
                            // from the column three past its creation index.
                            if (returnType == AG.ReturnType.None && techControlPrm.type == AG.DeviceParameterType.Tabular)
                            {
                                returnType = AG.ReturnType.TAverage;
                                index += 3;
                            }

                            prmValues = dataArrays.tabular[index];

                            break;
                    }

                    if (prmValues != null)
                    {
                        // Markers always come from creationIndex + 1, even when the value column
                        // was shifted by three for averages.
                        AG.ValueUpdateType[] valueBehaviors = dataArrays.tabular[techControlPrm.creationIndex + 1] as AG.ValueUpdateType[];

                        // With no previous source, the span starts in the first loaded data.
                        // Example: two sources of lengths 4 and 6, StartNew markers at 2 and 7,
                        // and firstIndex 0. The first marker is 2, which lies before boundary 4,
                        // so the last marker is the first one from 4 on, which is 7. The
                        // difference is then taken over indices 2 to 7.
                        if (prevSourceInfo == null)
                        {
                            int firstStartNewIndex = Array.FindIndex(valueBehaviors, firstIndex, valueBehavior => valueBehavior.HasFlag(AG.ValueUpdateType.StartNew));

                            if (firstStartNewIndex >= 0)
                            {
                                int lastStartNewIndex;

                                // With only one loaded source, the last marker is the last one at
                                // or before lastIndex.
                                if (dataArrays.loadersInfo.Length == 2)
                                {
                                    int boundaryIndex = dataArrays.loadersInfo[0].length;

                                    lastStartNewIndex = firstStartNewIndex >= boundaryIndex ? firstStartNewIndex : Array.FindIndex(valueBehaviors, boundaryIndex, valueBehavior => valueBehavior.HasFlag(AG.ValueUpdateType.StartNew));

                                    // If the second source has no marker, the last marker before
                                    // the boundary is used instead, and it can equal the first
                                    // one.
                                    if (lastStartNewIndex < 0)
                                        lastStartNewIndex = Array.FindLastIndex(valueBehaviors, boundaryIndex - 1, valueBehavior => valueBehavior.HasFlag(AG.ValueUpdateType.StartNew));
                                }
                                else
                                    lastStartNewIndex = Array.FindLastIndex(valueBehaviors, lastIndex, valueBehavior => valueBehavior.HasFlag(AG.ValueUpdateType.StartNew));

                                if (firstStartNewIndex <= lastStartNewIndex)
                                {
                                    // getDiffAsDouble is a table of functions indexed by the
                                    // return type's value, and each one reduces prmValues between
                                    // the two marker indices.
                                    result.prmsValues[techControlPrm.alias] = ArrayOperations.getDiffAsDouble[(int)returnType](prmValues, firstStartNewIndex, lastStartNewIndex) / heightFactor;
                                    result.prmsIntervals[techControlPrm.alias] = new AG.ReportTimeSpan(utcDateTimes[firstStartNewIndex], utcDateTimes[lastStartNewIndex]);
                                }
                            }
                        }
                        else if (nextSourceInfo != null)
                        {
                            // With both neighbours, the first marker is searched from the end of
                            // the first loaded source. The last marker is the first one in the
                            // third loaded source, or failing that the last one before it.
                            int prevLength = dataArrays.loadersInfo[0].length,
                                firstEndStopIndex = Array.FindIndex(valueBehaviors, prevLength, valueBehavior => valueBehavior.HasFlag(AG.ValueUpdateType.StartNew));

                            // A parameter without a marker here keeps its zero value, and the loop
                            // moves on to the next parameter.
                            if (firstEndStopIndex < 0)
                                continue;

                            int lastLength = prevLength + dataArrays.loadersInfo[1].length,
                                lastEndStopIndex = firstEndStopIndex >= lastLength ? firstEndStopIndex : Array.FindIndex(valueBehaviors, lastLength, valueBehavior => valueBehavior.HasFlag(AG.ValueUpdateType.StartNew));

                            if (lastEndStopIndex < 0)
                                lastEndStopIndex = Array.FindLastIndex(valueBehaviors, lastLength - 1, valueBehavior => valueBehavior.HasFlag(AG.ValueUpdateType.StartNew));

                            if (firstEndStopIndex > lastEndStopIndex)
                                continue;

                            result.prmsValues[techControlPrm.alias] = ArrayOperations.getDiffAsDouble[(int)returnType](prmValues, firstEndStopIndex, lastEndStopIndex) / heightFactor;
                            result.prmsIntervals[techControlPrm.alias] = new AG.ReportTimeSpan(utcDateTimes[firstEndStopIndex], utcDateTimes[lastEndStopIndex]);
                        }
                        else
                        {
                            // With only a previous neighbour, the first marker is searched from
                            // the end of the first loaded source, and the last marker is the last
                            // one at or before lastIndex.
                            int prevLength = dataArrays.loadersInfo[0].length,
                                firstEndResetIndex = Array.FindIndex(valueBehaviors, prevLength, valueBehavior => valueBehavior.HasFlag(AG.ValueUpdateType.StartNew));

                            if (firstEndResetIndex >= 0)
                            {
                                int lastEndResetIndex = Array.FindLastIndex(valueBehaviors, lastIndex, valueBehavior => valueBehavior.HasFlag(AG.ValueUpdateType.StartNew));

                                result.prmsValues[techControlPrm.alias] = ArrayOperations.getDiffAsDouble[(int)returnType](prmValues, firstEndResetIndex, lastEndResetIndex) / heightFactor;
                                result.prmsIntervals[techControlPrm.alias] = new AG.ReportTimeSpan(utcDateTimes[firstEndResetIndex], utcDateTimes[lastEndResetIndex]);
                            }
                        }
                    }
                }

                // The overall span narrows to the earliest start and latest end among the
                // parameters that got an interval. With none, the full data span set earlier
                // remains.
                IEnumerable<AG.ReportTimeSpan> reportTimeSpans = result.prmsIntervals.Values.Where(reportTimeSpan => reportTimeSpan != AG.ReportTimeSpan.Empty);

                if (!reportTimeSpans.Any())
                    return result;

                result.reportTimeSpan.startDateTime = reportTimeSpans.Min(reportTimeSpan => reportTimeSpan.startDateTime);
                result.reportTimeSpan.endDateTime = reportTimeSpans.Max(reportTimeSpan => reportTimeSpan.endDateTime);

                return result;
            }, null);
        }

        /// <summary>
        /// Returns the device data handler's parameter list for the device guid, found through the
        /// same module lookup that GetParameterValues uses.
        /// </summary>
        public DevPrmInfo[] GetParameters(Guid guid)
        {
            return this.Shell.InCrossWorking<DevPrmInfo[]>(() =>
            {
                InstalledModule deviceDataHandlerModule = this.Shell.settings.deviceDataHandlerModule;

                IZennoDor shellProvider = deviceDataHandlerModule.CreateShellProvider(this.Shell);
                IDeviceDataHandler deviceDataHandler = (IDeviceDataHandler)deviceDataHandlerModule.Module;

                return deviceDataHandler.GetTechControlPrms(shellProvider, guid);
            });
        }
    }
}
