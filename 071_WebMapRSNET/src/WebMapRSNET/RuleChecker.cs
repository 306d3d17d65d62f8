/*
 * Checks monitoring rules against a device's data arrays and turns detected switch points into
 * notification containers on a shared blocking queue, which consumers drain through Dequeue.
 * processCheckRule handles one event source: it first evaluates the latest "final" values, for a
 * single rule or for every enabled final rule. Unless the source is final-only, it then drops rows
 * already seen, records the rest in the sliding values and runs each enabled tabular rule. Both
 * paths end in processIndexes, which filters switch points by execution type, duration, rate and
 * timestamp before enqueuing them. The item container carries state between calls: LastDataTime,
 * LastCoords and the accumulators of previous values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using GarraTix;
using GarraTix.Extenders;
using AutoGRAPH.Extensions;
using AutoGRAPHMonitor;
using DryIoc;
using BrariNo;
using WebMapRSNET.Monitoring;

namespace WebMapRSNET
{
    partial class RuleChecker : IRuleChecker, IStartStop
    {
        private const string ID = "MonitorWorker[RC]";
        private const string LANG = "RU";

        private const string LOG_STARTED = "{0}: Started";
        private const string LOG_STOPPED = "{0}: Stopped";
        private const string LOG_STOP_REQUESTED = "{0}: Stop requested";
        private const string LOG_EXITING = "{0}: Exiting";
        private const string LOG_STARTING = "{0}: Starting";

        /// <summary>
        /// Set by Stop and cleared by Start; being manual-reset, it stays signalled for every
        /// thread that waits on it until the next Start.
        /// </summary>
        private readonly ManualResetEvent evSTOP = new ManualResetEvent(false);

        private readonly int threadCount;
        private readonly TimeSpan dataWindowSize;
        private readonly bool enableDelayedRules;

        private readonly IContainer container;

        /// <summary>
        /// Shared output of every rule check in this class; Start clears it, Stop stops it and
        /// Dequeue hands its items to consumers.
        /// </summary>
        private readonly BlockingQueue<NotifyContainer> notifyQueue = new BlockingQueue<NotifyContainer>(useHashset: true);

        /// <summary>
        /// The time window ends this far past the current local time.
        /// </summary>
        private readonly TimeSpan STEP_FORWARD = TimeSpan.FromMinutes(5);

        /// <summary>
        /// Caps how far back a window may start, unless a custom size larger than the default was
        /// requested.
        /// </summary>
        private readonly TimeSpan WINDOW_LIMIT = TimeSpan.FromHours(3);

        /// <summary>
        /// Resolved from the container on every access, within its current scope and keyed by this
        /// class's type.
        /// </summary>
        private GarraTix.IContextLogger logger => container.WithCurrentScope(container.CurrentScope).Resolve<GarraTix.IContextLogger>(serviceKey: this.GetType());

        private readonly string LOG_CANT_FIND_PARAMETER = "{0} [{4}/{5}:{6}]: check param: Rule={1}, can't find parameter [{2}]: {3}";
        private readonly string DT_FORMAT = "dd.MM.yyyy HH:mm:ss";
        private readonly string LOG_COMPARER_NOT_FOUND = "{0} [{3}/{4}:{5}]: checkAndGetParam: Comparer for rule [{1}] {2} not found";
        private readonly string LOG_SCHEDULE_ACTIVE = "{0} [{3}/{4}:{5}]: checkAndGetParam: schedule enabled & active, rule skipped ({1} / {2})";
        private readonly string LOG_INVALID_CONDITION = "{0} [{3}/{4}:{5}]: isValidForProcessing: {6}, ignored ({1}, point={2})";
        private readonly string LOG_TOO_SHORT = "{0} [{4}/{5}:{6}]: isValidForProcessing: too short event (less than minDuration, {3} seconds), ignored ({1}, point={2})";

        private readonly string LOG_ENQUEUE_NOTIFY = "{0} [{1}/{2}:{3}]: Enqueue notify {4}/{5}/{6} => {7} messages";
        private readonly string LOG_CHECK_RULES = "checkRules: {0}";
        private readonly string LOG_CHECK_RULES_ITEMS = "{0} [{4}/{5}:{6}]: checkRules: {1}, items={2}, lastDT={3}";

        internal RuleChecker(IContainer container, Config.GeneralElement settings, string pathBIN)
        {
            this.container = container;

            enableDelayedRules = settings.EnableDelayedRules;
            // A zero or negative DataWindowSize falls back to 15 minutes.
            dataWindowSize = TimeSpan.FromMinutes(settings.DataWindowSize > 0 ? settings.DataWindowSize : 15);
            // Clamps the worker count to 1..8; for example, 0 gives 1 and 12 gives 8.
            threadCount = Math.Max(Math.Min(settings.CheckRulesThreads, 8), 1);
        }

        /// <summary>
        /// The window runs from the item's last data time to five minutes past local now, widened
        /// to at least the chosen size and normally capped at three hours.
        /// </summary>
        private TimeWindow getTimeWindow(AutoGRAPHMonitor.EventSource ev, TimeSpan? customWindowSize)
        {            
            // A custom size counts only when it exceeds the default; a null or smaller value uses
            // dataWindowSize.
            var size = customWindowSize != null && customWindowSize>dataWindowSize ? customWindowSize.Value : dataWindowSize;

            var ed = DateTime.Now.Add(STEP_FORWARD);
            var sd = ev.ItemContainer.LastDataTime;

            // Example: last data 10 minutes before ed with a 15-minute size moves the start back
            // to ed minus 15 minutes.
            if (ed.Subtract(sd) < size)
                sd = ed.Subtract(size);

            // A null custom size compares as not greater, so the cap applies. Example: last data 5
            // hours before ed gives a start of ed minus 3 hours. With a larger custom size the
            // long range is kept.
            if (!(customWindowSize > dataWindowSize) && ed.Subtract(sd) > WINDOW_LIMIT)
                sd = ed.Subtract(WINDOW_LIMIT);

            return new TimeWindow(sd, ed);
        }

        public void Start()
        {
            logger.Info(LOG_STARTED, ID);

            // Drops notifications left over from a previous run before new workers begin
            // producing.
            notifyQueue.Clear();
            // Cleared before the threads start, so a stop signal from an earlier Stop is not seen
            // by the new workers.
            evSTOP.Reset();

            // The threads are not marked as background, so they keep the process alive until they
            // return.
            for ( int i = 0; i<threadCount; ++i)
                new Thread(handler) { Name = $"Thread[CR-{i}]" }.Start();
        }

        public void Stop()
        {
            evSTOP.Set();
            notifyQueue.Stop();
            // Only yields the rest of the time slice; it does not wait for the worker threads to
            // finish.
            Thread.Sleep(0);

            logger.Info(LOG_STOPPED, ID);
        }

        public NotifyContainer Dequeue()
        {
            return notifyQueue.Dequeue();
        }

        /// <summary>
        /// Checks one given rule against the final values. It finds the rule's parameter by name,
        /// then by alias, and returns 0 if neither matches or no online info exists. Otherwise it
        /// hands any switch points to processIndexes and returns their count. Unlike the all-rules
        /// overload, it does not look at rule State, comparers or schedule.
        /// </summary>
        private int checkParamFinal(GarraTix.DataArrays arr, TimeWindow timeWindow, AutoGRAPHMonitor.ItemContainer itemContainer, AutoGRAPHMonitor.RuleContainer ruleContainer, AutoGRAPHMonitor.GetValueHelpers helpers)
        {
            logger.Debug("checkRule: {0}", ID, ruleContainer.Rule.ID, ruleContainer.Rule.Parameter, itemContainer.Serial, itemContainer.IDC, itemContainer.SchemaName);

            DevPrmInfo checkParam = null;

            DevPrmsGroupInfo[] checkPrms = arr.finalPrmsGroupInfoArray;

            if ((checkParam = AutoGRAPHMonitor.Extenders.GetByName(checkPrms, ruleContainer.Rule.Parameter)) == null)
                if ((checkParam = AutoGRAPHMonitor.Extenders.GetByAlias(checkPrms, ruleContainer.Rule.Parameter)) == null)
                {
                    logger.Warn(LOG_CANT_FIND_PARAMETER, ID, ruleContainer.Rule.ID, "", ruleContainer.Rule.Parameter, itemContainer.Serial, itemContainer.IDC, itemContainer.SchemaName);
                    return 0;
                }

            if (itemContainer.OnlineInfo == null)
                return 0;

            var swRes = GetSwitchIndexes_Extenders.GetSwitchIndexesFinal(ruleContainer.Rule, itemContainer.OnlineInfo, arr, new ComparerParams(ruleContainer, checkParam, helpers), arr.finalPrmsGroupInfoArray);

            if (swRes == null || !swRes.Items.Any())
                return 0;

            return processIndexes(swRes, itemContainer, arr, timeWindow, helpers);
        }

        /// <summary>
        /// Compares, for each enabled final rule, the value stored in the final accumulator with
        /// the current final value. A point is found only when the rule's comparers see a switch
        /// between the two. Returns the number of switch points reported by processIndexes.
        /// </summary>
        private int checkParamFinal(GarraTix.DataArrays arr, GarraTix.OnlineInfo oi, TimeWindow timeWindow, AutoGRAPHMonitor.ItemContainer itemContainer, AutoGRAPHMonitor.GetValueHelpers helpers)
        {
            DevPrmsGroupInfo[] checkPrms = arr.finalPrmsGroupInfoArray;

            int res = 0;

            var enabledRules = itemContainer.RulesFinal.Where(p => p.Value.State).ToArray();

            if (!enabledRules.Any())
                return res;

            // On the first call the accumulator is only seeded with each rule's current value and
            // its timestamp, and 0 is returned. So nothing can fire on the first sighting of an
            // item.
            if (itemContainer.finalAccumulator.IsEmpty())
            {                
                foreach ( var element in enabledRules)
                {
                    var ruleCont = element.Value;

                    DevPrmInfo checkParam;

                    if ((checkParam = AutoGRAPHMonitor.Extenders.GetByName(checkPrms, ruleCont.Rule.Parameter)) == null)
                        if ((checkParam = AutoGRAPHMonitor.Extenders.GetByAlias(checkPrms, ruleCont.Rule.Parameter)) == null)
                        {
                            // A rule whose parameter is found neither by name nor by alias gets no
                            // seed value.
                            continue;
                        }

                    itemContainer.finalAccumulator.SetValue(ruleCont.Rule.ID, oi.final[checkParam.creationIndex].GetValue(0), oi.finalFields.LastUDT);
                }
                return res;
            }

            var swParams = new SwitchIndexesParams(itemContainer.finalAccumulator, arr, true);

            foreach (var element in enabledRules)
            {
                var ruleCont = element.Value;

                var checkParam = checkAndGetParam(ruleCont, itemContainer, arr.finalPrmsGroupInfoArray, "");

                if (checkParam == null) continue;

                var comparerParams = new ComparerParams(ruleCont, checkParam, helpers);

                // A rule with no stored value, such as one whose parameter was missing at seeding,
                // gets its current value stored and is skipped this round. It is compared from the
                // next call on.
                if (!itemContainer.finalAccumulator.GetValue(ruleCont.Rule.ID, default(object), out object prev))
                {
                    if (itemContainer.OnlineInfo != null)
                        itemContainer.finalAccumulator.SetValue(ruleCont.Rule.ID, itemContainer.OnlineInfo.final[checkParam.creationIndex].GetValue(0), itemContainer.OnlineInfo.finalFields.LastUDT);

                    continue;
                }

                // A two-point series of previous and current value. The column right after the
                // parameter's value column supplies its dates, the same pairing the tabular check
                // uses.
                var values = new object[2] { prev, oi.final[checkParam.creationIndex].GetValue(0) };
                var dates = oi.final[checkParam.creationIndex + 1];

                // The series starts at index 0 and no validators are applied to the final
                // comparison.
                var swRes = GetSwitchIndexes_Extenders.GetSwitchIndexesTabular(ruleCont.Rule, swParams, values, dates, 0, comparerParams, Array.Empty<ValidatorDelegate>(), true, null);

                if (swRes == null || !swRes.Items.Any()) continue;

                res += processIndexes(swRes, itemContainer, arr, timeWindow, helpers);
            }

            // Reached only after a comparison pass, never on the seeding pass, which returns
            // earlier.
            if (itemContainer.OnlineInfo != null)
            {
                itemContainer.LastUDT = itemContainer.OnlineInfo.finalFields.LastUDT;
                itemContainer.LastCoords = itemContainer.OnlineInfo.finalFields.Coords;
            }
            
            return res;
        }

        /// <summary>
        /// Returns null, and so skips the rule, when it has neither comparer, when its schedule
        /// restricts it, or when its parameter matches no name or alias in the given groups. Each
        /// case is logged at debug level. The modifier only fills a field in the log text.
        /// </summary>
        private DevPrmInfo checkAndGetParam(RuleContainer rule, ItemContainer itemContainer, DevPrmsGroupInfo[] parms, string modifier)
        {
            if (rule.Rule.comparerIn == null && rule.Rule.comparerOut == null)
            {
                logger.Debug("checkAndGetParam: {0} {1}, {2}/{3}:{4} ignored (no comparers)", ID, rule.Rule, modifier, itemContainer.Serial, itemContainer.IDC, itemContainer.SchemaName);
                return null;
            }

            if (rule.Rule.IsScheduleRestricted())
            {
                logger.Debug(LOG_SCHEDULE_ACTIVE, ID, rule.Rule.ID, rule.Rule.Parameter, itemContainer.Serial, itemContainer.IDC, itemContainer.SchemaName);
                return null;
            }

            DevPrmInfo checkParam;

            if ((checkParam = AutoGRAPHMonitor.Extenders.GetByName(parms, rule.Rule.Parameter)) == null)
                if ((checkParam = AutoGRAPHMonitor.Extenders.GetByAlias(parms, rule.Rule.Parameter)) == null)
                {
                    logger.Debug(LOG_CANT_FIND_PARAMETER, ID, rule.Rule.ID, modifier, rule.Rule.Parameter, itemContainer.Serial, itemContainer.IDC, itemContainer.SchemaName);
                    return null;
                }

            return checkParam;
        }

        /// <summary>
        /// Runs switch detection for each enabled tabular rule over its parameter column, from
        /// startFromIndex on. It applies the rule's speed and parameter validators. All results are
        /// collected first and processed after the loop, and the total count of switch points is
        /// returned.
        /// </summary>
        private int checkParamTabular(GarraTix.DataArrays arr, AutoGRAPHMonitor.ItemContainer itemContainer, TimeWindow timeWindow, int startFromIndex, AutoGRAPHMonitor.GetValueHelpers helpers)
        {
            var swResults = new List<GetSwitchIndexesResult>();

            var swParams = new SwitchIndexesParams(itemContainer.tabularAccumulator, arr, false);

            foreach ( var item in itemContainer.RulesTabular )
            {
                if (!item.Value.State) continue;

                var sw = Stopwatch.StartNew();

                // An exception in one rule is logged and does not stop the remaining rules.
                try
                {
                    var rule = item.Value;

                    var checkParam = checkAndGetParam(rule, itemContainer, arr.tabularPrmsGroupInfoArray, "");

                    if (checkParam == null) continue;

                    SwitchPointInfo incompletedSwitch = null;

                    var validator = new ValidatorDelegate[2] { rule.GetValidatorBySpeed(arr.tabularPrmsGroupInfoArray, false), rule.GetValidatorByParam(arr.tabularPrmsGroupInfoArray) };

                    var swRes = GetSwitchIndexes_Extenders.GetSwitchIndexesTabular(rule.Rule, swParams, arr.tabular[checkParam.creationIndex], arr.tabular[checkParam.creationIndex + 1], startFromIndex, new ComparerParams(rule, checkParam, helpers), validator, false, incompletedSwitch);

                    if (swRes != null)
                        swResults.Add(swRes);
                }
                catch (Exception ex)
                {
                    // Unwraps one level of inner exception so the log shows the underlying message
                    // and stack trace.
                    ex = ex.InnerException ?? ex;
                    logger.Error(LOG_CHECK_RULES, ID, item.Key, item.Value, item.Value.Rule.Value1, itemContainer.Serial, itemContainer.IDC, itemContainer.SchemaName, ex.Message);
                    logger.Error(LOG_CHECK_RULES, ID, item.Key, item.Value, item.Value.Rule.Value1, itemContainer.Serial, itemContainer.IDC, itemContainer.SchemaName, ex.StackTrace);
                }
                finally { sw.Stop(); }
            }

            int cnt = 0;

            // Results without switch points are not passed on.
            foreach (var res in swResults.Where(p => p.Items.Any()))
                cnt += processIndexes(res, itemContainer, arr, timeWindow, helpers);

            return cnt;
        }

        /// <summary>
        /// Returns false to drop a switch point: on an execution-type mismatch, a too-short
        /// duration, a rate hit, or a timestamp in the future or more than a day old.
        /// </summary>
        private bool isValidForProcessing(SwitchPointInfo sw, ItemContainer ic, RuleContainer rule)
        {
            // Both passes every point, Start passes only Enter points and End passes only Leave
            // points; any other combination is dropped.
            if (rule.Rule.ExecType != RuleExecuteType.Both)
                if (rule.Rule.ExecType != RuleExecuteType.Start || sw.PointType != SwitchPointType.Enter)
                    if (rule.Rule.ExecType != RuleExecuteType.End || sw.PointType != SwitchPointType.Leave)
                        return false;

            // A point without a duration passes this check. Example: MinDuration 30 and a
            // 12-second duration drops the point.
            if (sw.Duration != null)
                if (sw.Duration.Value.TotalSeconds < rule.Rule.MinDuration)
                {
                    logger.Debug(LOG_TOO_SHORT, ID, sw.DTEvent.ToLocalTime().ToString(DT_FORMAT), sw.Point, (int)sw.Duration.Value.TotalSeconds, ic.Serial, ic.IDC, ic.SchemaName);
                    return false;
                }

            // The item decides from the rule ID and the time-of-day part of the action's
            // IgnorePeriod; the log labels a true result as overlimit speed.
            if (ic.isTooFast(rule.Rule.ID, rule.Rule.Action.IgnorePeriod.TimeOfDay))
            {
                logger.Warn(LOG_INVALID_CONDITION, ID, sw.DTEvent.ToLocalTime().ToString(DT_FORMAT), sw.Point, ic.Serial, ic.IDC, ic.SchemaName, "overlimit speed");
                return false;
            }

            // DTEvent is compared with UTC now, so it is expected in UTC; the logs convert it to
            // local time only for display.
            if (sw.DTEvent > DateTime.UtcNow)
            {
                logger.Warn(LOG_INVALID_CONDITION, ID, sw.DTEvent.ToLocalTime().ToString(DT_FORMAT), sw.Point, ic.Serial, ic.IDC, ic.SchemaName, "DT from future");
                return false;
            }

            // Example: an event 25 hours before UTC now is dropped; one 23 hours old passes.
            if ((DateTime.UtcNow - sw.DTEvent) > TimeSpan.FromDays(1))
            {
                logger.Warn(LOG_INVALID_CONDITION, ID, sw.DTEvent.ToLocalTime().ToString(DT_FORMAT), sw.Point, ic.Serial, ic.IDC, ic.SchemaName, "DT too old");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a notification for each switch point that passes isValidForProcessing. Each one
        /// carries the decoded current and previous values and raw context: window bounds, the
        /// item's last data time and loader files. It is enqueued for consumers.
        /// </summary>
        private int processIndexes(AutoGRAPHMonitor.GetSwitchIndexesResult swResult, ItemContainer ic, GarraTix.DataArrays arr, TimeWindow timeWindow, AutoGRAPHMonitor.GetValueHelpers helpers)
        {
            foreach (var swit in swResult.Items)
            {
                if (!isValidForProcessing(swit, ic, swResult.RuleContainer))
                    continue;

                var currVal = AutoGRAPHMonitor.Extenders.GetValue(swResult.Parm, swit.Value, helpers, false);
                var prevVal = AutoGRAPHMonitor.Extenders.GetValue(swResult.Parm, swit.ValuePrev, helpers, false);

                var rawInfo = new NotifyInfoRaw()
                {
                    SD = timeWindow.SD,
                    ED = timeWindow.ED,
                    StartPoint = ic.LastDataTime,
                    Files = arr.loadersInfo?.Select(p => new NotifyInfoRawFile(p)).ToArray()
                };

                var parsedInfo = new NotifyInfo(swResult, swit, null, helpers, rawInfo);

                notifyQueue.Enqueue(new NotifyContainer(ic, swResult.RuleContainer, parsedInfo));
            }

            logger.Debug(LOG_CHECK_RULES_ITEMS, ID, ic.Serial, ic.IDC, ic.SchemaName, swResult.RuleContainer.Rule.ID, swResult.RuleContainer.Rule.Parameter, swResult.RuleContainer.Rule.Severity, swResult.Items.Length);

            // Counts all switch points, including rejected ones. Example: 3 points with 1 rejected
            // returns 3, which still makes processCheckRule report true.
            return swResult.Items.Length;
        }

        /// <summary>
        /// Returns true for a final-only source whatever the final check found. It returns false
        /// when tabular data is missing or coordinates are unusable. Otherwise it returns true when
        /// the tabular check counted at least one switch point. The final-check counts never affect
        /// the result.
        /// </summary>
        private bool processCheckRule(AutoGRAPHMonitor.EventSource eventSource, GarraTix.DataArrays arr, TimeWindow timeWindow, AutoGRAPHMonitor.GetValueHelpers helpers)
        {
            var ic = eventSource.ItemContainer;

            logger.Debug("processCheckRule: {0} udt={1} serial={2}, {3}/{4}", ID, timeWindow, arr.udt?.Length.ToString() ?? "null", arr.udt != null && arr.udt.Length > 0 ? arr.udt[arr.udt.Length - 1].ToLocalTime().ToString(DT_FORMAT) : "null", ic.Serial, ic.IDC, ic.SchemaName);

            // Final values are checked only when the item has online final data and the arrays
            // describe the final parameter groups.
            if (ic.OnlineInfo?.final != null && arr.finalPrmsGroupInfoArray!=null)
            {
                if (eventSource.Rule != null)
                    checkParamFinal( arr, timeWindow, ic, eventSource.Rule, helpers);
                else
                    checkParamFinal(arr, ic.OnlineInfo, timeWindow, ic, helpers);
            }

            if (eventSource.IsFinalOnly)
                return true;

            // The later steps index udt, tabular and the group info, so any of them missing or an
            // empty udt ends the call here.
            if (arr.udt == null || arr.udt.Length == 0 || arr.tabular == null || arr.tabularPrmsGroupInfoArray==null) return false;

            if (!fixInvalidCoords(arr, ic))
                return false;
            
            // Убираем повторную обработку записей, которые мы обрабатывали предыдущим запросом
            var startFromIndex = getStartIndex(arr, ic).StartIndex;

            // Only rows from startFromIndex on are added, matching the rows the tabular check
            // examines.
            ic.SlidingValues.Add(arr.tabular, arr.udt, arr.crds, arr.tabularPrmsGroupInfoArray.Flatten(), startFromIndex);

            int result = checkParamTabular(arr, ic, timeWindow, startFromIndex, helpers);

            // Stored as local time; getStartIndex converts it back to UTC, and getTimeWindow
            // compares it with local now.
            ic.LastDataTime = arr.udt[arr.udt.Length - 1].ToLocalTime();
            // fixInvalidCoords has already guaranteed a non-empty coordinate array.
            ic.LastCoords = arr.crds[arr.crds.Length - 1];

            return result > 0;
        }

        /// <summary>
        /// Returns false when coordinates cannot be used; it may replace arr.crds in place.
        /// </summary>
        private bool fixInvalidCoords(GarraTix.DataArrays arr, AutoGRAPHMonitor.ItemContainer ic)
        {
            // With no coordinates, every udt row gets the same coordinate. That is the online
            // final position unless it is Empty, otherwise the item's last known coordinates.
            if (arr.crds == null)
            {
                logger.Debug("{0}: fixInvalidCoords: {1}/{2}:{3}, arr.crds==null, fill from ic.LastCoords={4}", ID, ic.Serial, ic.IDC, ic.SchemaName, ic.LastCoords);

                GarraTix.Coordinates lastCoord = (ic.OnlineInfo?.finalFields != null && ic.OnlineInfo.finalFields.Coords != GarraTix.Coordinates.Empty ? ic.OnlineInfo.finalFields.Coords : ic.LastCoords);

                arr.crds = new Coordinates[arr.udt.Length];

                for (int i = 0; i < arr.crds.Length; i++)
                    arr.crds[i] = lastCoord;
            }

            // Only a non-null but empty array can reach this, since a filled array has udt's
            // length, which the caller has checked is non-zero.
            if (arr.crds.Length == 0)
            {
                logger.Warn("{0} [{1}/{2}:{3}]: fixInvalidCoords: arr.crds.Length==0 => skip", ID, ic.Serial, ic.IDC, ic.SchemaName);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Finds the first row at or after the last processed time and then moves past all rows
        /// sharing that timestamp. Example: udt [10:00, 10:05, 10:05, 10:10] with last time 10:05
        /// gives 3. If no row reaches the last time, the index stays 0 and every row is processed.
        /// </summary>
        private (int StartIndex, int CountTotal) getStartIndex(GarraTix.DataArrays arr, AutoGRAPHMonitor.ItemContainer ic)
        {
            var lastDT = ic.LastDataTime.ToUniversalTime();
            int startFromIndex = 0;

            for ( int i = 0; i< arr.udt.Length; ++i)
                if (arr.udt[i]>=lastDT)
                {
                    startFromIndex = i; break;
                }

            // Skipped when the first match is index 0. Example: udt [10:05, 10:10] with last time
            // 10:05 gives 0, so the 10:05 row is processed again.
            if (startFromIndex>0)
                for ( int i = startFromIndex; i<arr.udt.Length; ++i)
                    if (arr.udt[startFromIndex] != arr.udt[i])
                    {
                        startFromIndex = i;
                        break;
                    }

            // CountTotal is the udt length; processCheckRule reads only StartIndex.
            return (startFromIndex, arr.udt.Length);
        }

        /// <summary>
        /// Writes a tab-separated text dump of the rows from startFromIndex, with an optional
        /// header for an incomplete switch point. It expects udt, values and updateValues to hold
        /// at least as many entries as crds.
        /// </summary>
        private void dump(string path, int serial, DateTime[] udt, Coordinates[] crds, Array values, Array updateValues, int startFromIndex, DevPrmInfo parm, SwitchPointInfo incompletedSwitch)
        {
            // One subfolder per serial, built with backslash separators and created when missing.
            string dirName = $"{path}\\{serial}";

            if (!Directory.Exists(dirName))
                Directory.CreateDirectory(dirName);

            // The file name carries the parameter name, local time and the number of dumped rows.
            // Example: 100 coordinates from index 40 gives 60.
            string fileName = string.Format("{0}\\{1}_{2:yyyyMMdd_HHmmss}_{3}.txt", dirName, parm.name, DateTime.Now, crds.Length - startFromIndex);

            var sb = new StringBuilder();

            if (incompletedSwitch != null)
            {
                sb.AppendLine("--- SwitchPointInfo ---");
                sb.AppendLine("\tDTEvent=" + incompletedSwitch.DTEvent.ToLocalTime().ToString(DT_FORMAT));
                sb.AppendLine("\tDTCheck=" + incompletedSwitch.DTCheck.ToLocalTime().ToString(DT_FORMAT));
                sb.AppendLine("\tDuration=" + incompletedSwitch.Duration?.ToString());
                sb.AppendLine("\tIndex=" + incompletedSwitch.Index);
                sb.AppendLine("\tPoint=" + incompletedSwitch.Point);
                sb.AppendLine("\tPointType=" + incompletedSwitch.PointType.ToString());
                sb.AppendLine("\tValue=" + incompletedSwitch.Value?.ToString());
                sb.AppendLine();
            }

            sb.AppendLine("[" + udt[startFromIndex].ToLocalTime().ToString(DT_FORMAT));
            sb.AppendLine("\t\tDT \t\tLat \t\tLon \t\tName \t\tVal \t\tUpdType");

            // Latitude and longitude use the invariant culture with up to six decimals, so the
            // separator is a dot in any locale.
            for ( int i = startFromIndex; i< crds.Length; ++i)
                sb.AppendLine(string.Format("\t\t{0}\t{1}\t{2}\t{3}\t{4}\t{5}", udt[i].ToLocalTime().ToString(DT_FORMAT), crds[i].latitude.ToString("0.######", CultureInfo.InvariantCulture), crds[i].longitude.ToString("0.######", CultureInfo.InvariantCulture), parm.name, values.GetValue(i), (GarraTix.ValueUpdateType)updateValues.GetValue(i)));

            File.WriteAllText(fileName, sb.ToString());
        }
    }
}
