/*
 * Checks a device's incoming data against its alert rules and turns each qualifying switch point
 * into a notification. processCheckRule is the entry point: it stores the online info, runs the
 * final rules, and then, unless the source is final-only, fills in missing coordinates, finds
 * where the new tabular rows begin and runs the tabular rules. Both paths resolve each rule's
 * parameter by name and then by alias, ask the rule for switch indexes, and pass the result to
 * checkParamCommon, which filters and deduplicates points before calling processNotify. The item
 * container carries state between calls: last data time, last coordinates, accumulators and event
 * points already seen. Subclasses supply logging, address lookup and delivery.
 */
using System;
using System.Linq;

using GarraTix;
using GarraTix.Extenders;

using BrariNo.Data;
using BrariNo.MsgPack;

using AutoGRAPHMonitor;

namespace WebMapRSNET
{
    public abstract class RuleCheckerBase
    {
        /// <summary>
        /// Day.month.year hours:minutes:seconds pattern used for times written into log messages.
        /// </summary>
        protected const string DT_FORMAT = @"dd.MM.yyyy HH:mm:ss";

        #region Instance
        /// <summary>
        /// Tag that prefixes many log lines. It is protected and writable, so a subclass can set
        /// its own.
        /// </summary>
        protected string ID = "MAIN";

        #endregion

        #region Methods

        /// <summary>
        /// Runs every enabled tabular rule over the rows from startFromIndex onward and returns the
        /// sum of the counts from checkParamCommon. It returns 0 at once when no rule is enabled.
        /// An exception in one rule is logged and the loop moves on to the next rule.
        /// </summary>
        protected int checkParamTabular(
            IZennoDor shellProvider,
            DataArrays arr,
            OnlineInfo oi,
            ItemContainer itemContainer,
            ReportTimeSpan rts,
            int startFromIndex)
        {
            var counter = 0;
            var activeRules = itemContainer.RulesTabular
                .Where(c => c.Value.State)
                .ToArray();
            if (activeRules.Any() == false)
            {
                return counter;
            }
            // One SwitchIndexesParams is shared by all rules in this pass, so the first rule that
            // gets this far builds its tabular and final info and later rules reuse it.
            var switchIndexesParams = new SwitchIndexesParams(shellProvider, getAddress, itemContainer.tabularAccumulator, arr);
            foreach (var kv in activeRules)
            {
                try
                {
                    var ruleContainer = kv.Value;
                    var rule = ruleContainer.Rule;
                    // A rule with neither comparer has nothing to test, so it is skipped before
                    // any parameter lookup.
                    if ((rule.comparerIn == null) && (rule.comparerOut == null))
                    {
                        Log(true, "Rule={0}, no input or output-criteria arguments, skipping...", rule);
                        continue;
                    }

                    if (rule.IsScheduleRestricted())
                    {
                        Log(true, "{0}: schedule enabled & active, rule skipped ({1} / {2})",
                            ID, rule.ID, rule.Parameter);
                        continue;
                    }

                    //Ищем по имени.
                    var prmInfo = ExtendersCommon.getByName(arr.tabularPrmsGroupInfoArray, rule.Parameter);
                    if (prmInfo == null)
                    {
                        //Если не найдено, ищем по алиасу.
                        prmInfo = ExtendersCommon.getByAlias(arr.tabularPrmsGroupInfoArray, rule.Parameter);
                    }
                    // Neither the name nor the alias matched, so the rule cannot be evaluated
                    // against this batch.
                    if (prmInfo == null)
                    {
                        Log(true, "Rule={0}, can't find parameter [{1}]: {2}", rule.ID, @"tabular", rule.Parameter);
                        continue;
                    }

                    SwitchPointInfo prevSwitchPoint = null;

                    // The tabular info wraps the tabular value arrays and the final info wraps the
                    // final ones. Both share this batch's timestamps, coordinates and the address
                    // callback.
                    if (switchIndexesParams.tabular == null)
                    {
                        switchIndexesParams.tabular
                            = new SwitchInfoParams(
                                arr.udt, arr.crds,
                                arr.tabularPrmsGroupInfoArray, arr.tabular,
                                getAddress);

                        switchIndexesParams.final
                            = new SwitchInfoParams(
                                arr.udt, arr.crds,
                                arr.finalPrmsGroupInfoArray, arr.final,
                                getAddress);
                    }

                    // Each parameter occupies two consecutive entries: creationIndex and
                    // creationIndex + 1. For example, creationIndex 4 passes tabular[4] and
                    // tabular[5]. The flag is false here and true in the final-rule loop.
                    var result = rule.GetSwitchIndexes(
                        switchIndexesParams,
                        arr.tabular[prmInfo.creationIndex],
                        arr.tabular[prmInfo.creationIndex + 1],
                        startFromIndex,
                        ruleContainer,
                        prmInfo,
                        false,
                        prevSwitchPoint);
                    // A null result, or one with no items, produces no notification and adds
                    // nothing to the counter.
                    if (result == null)
                    {
                        continue;
                    }

                    if (result.Items.Length != 0)
                    {
                        counter += checkParamCommon(result, itemContainer, arr, rts, ruleContainer, prmInfo);
                    }
                }
                catch (Exception exc)
                {
                    // Logged with isDEBUG false, so a failing rule is reported while the remaining
                    // rules still run.
                    Log(false, "checkRules [{4}]: {0} - {1}, items={2}, lastDT={3}",
                        kv.Key, kv.Value, kv.Value.Rule.Value1, exc.Message, ID);
                }
            }
            return counter;
        }

        /// <summary>
        /// Checks one given final rule against the online info. There is no enabled or schedule
        /// check and no use of the final accumulator. It returns 0 when the parameter is unknown or
        /// the rule yields no items, and otherwise checkParamCommon's count.
        /// </summary>
        protected int checkParamFinal(IZennoDor shellProvider, DataArrays arr, OnlineInfo oi, ReportTimeSpan rts,
            ItemContainer itemContainer, RuleContainer ruleContainer
            )
        {
            //Ищем по имени.
            var info = ExtendersCommon.getByName(arr.finalPrmsGroupInfoArray, ruleContainer.Rule.Parameter);
            if (info == null)
            {
                //Если не найдено, ищем по алиасу.
                info = ExtendersCommon.getByAlias(arr.finalPrmsGroupInfoArray, ruleContainer.Rule.Parameter);
            }
            if (info == null)
            {
                Log(false, "Rule={0}, can't find parameter [{1}]: {2}", ruleContainer.Rule.ID, @"final", ruleContainer.Rule.Parameter);
                return 0;
            }

            // This overload of GetSwitchIndexes takes the online info and the whole data arrays
            // instead of prepared value arrays.
            var result = ruleContainer.Rule.GetSwitchIndexes(
                oi,
                arr,
                ruleContainer,
                info,
                arr.finalPrmsGroupInfoArray,
                getAddress);
            if (result == null || result.Items.Any() == false)
            {
                return 0;
            }

            return checkParamCommon(result, itemContainer, arr, rts, ruleContainer, info);
        }

        /// <summary>
        /// Evaluates all enabled final rules by comparing each parameter's stored previous value
        /// with its current value. When the accumulator is empty, the call only seeds it and
        /// returns 0, so no event can fire until a later call supplies a second reading.
        /// </summary>
        protected int checkParamFinal(IZennoDor shellProvider, DataArrays arr, OnlineInfo oi, ReportTimeSpan rts,
            ItemContainer itemContainer)
        {
            var counter = 0;
            var activeRules = itemContainer.RulesFinal
                .Where(c => c.Value.State)
                .ToArray();
            if (activeRules.Any() == false)
            {
                return counter;
            }

            if (itemContainer.finalAccumulator.IsEmpty())
            {
                // Seeding stores value 0 of each resolvable parameter under the rule ID, together
                // with the current final time. Unresolvable parameters are skipped without
                // logging. LastUDT and LastCoords are not updated on this path.
                foreach (var rkv in activeRules)
                {
                    var info = ExtendersCommon.getByName(arr.finalPrmsGroupInfoArray, rkv.Value.Rule.Parameter);
                    if (info == null)
                    {
                        //Если не найдено, ищем по алиасу.
                        info = ExtendersCommon.getByAlias(arr.finalPrmsGroupInfoArray, rkv.Value.Rule.Parameter);
                    }
                    if (info == null)
                    {
                        continue;
                    }

                    itemContainer.finalAccumulator.SetValue(
                        rkv.Value.Rule.ID,
                        oi.final[info.creationIndex].GetValue(0),
                        oi.finalFields.LastUDT);
                }
                return counter;
            }

            // Two-point arrays put the previous reading at index 0 and the current one at index 1.
            // When the current coordinates are Empty, the last known coordinates are repeated for
            // point 1.
            var coords = new[]
                {
                    itemContainer.LastCoords,
                    oi.finalFields.Coords == Coordinates.Empty ? itemContainer.LastCoords : oi.finalFields.Coords
                };
            // Timestamps line up with the same two points: the stored LastUDT first, then the
            // current final time.
            var udt = new[]
                {
                    itemContainer.LastUDT,
                    oi.finalFields.LastUDT
                };

            var switchIndexesParams
                = new SwitchIndexesParams(shellProvider, getAddress, itemContainer.finalAccumulator, arr);
            // The tabular and final slots share one info object built from oi.final, because this
            // pass has only final values.
            switchIndexesParams.tabular
                = switchIndexesParams.final
                    = new SwitchInfoParams(
                        udt,
                        coords,
                        arr.finalPrmsGroupInfoArray, oi.final,
                        getAddress);

            foreach (var rkv in activeRules)
            {
                var ruleContainer = rkv.Value;

                if (ruleContainer.Rule.IsScheduleRestricted())
                {
                    Log(true, "{0}: schedule enabled & active, rule skipped ({1} / {2})",
                        ID, ruleContainer.Rule.ID, ruleContainer.Rule.Parameter);
                    continue;
                }

                var info = ExtendersCommon.getByName(arr.finalPrmsGroupInfoArray, ruleContainer.Rule.Parameter);
                if (info == null)
                {
                    //Если не найдено, ищем по алиасу.
                    info = ExtendersCommon.getByAlias(arr.finalPrmsGroupInfoArray, ruleContainer.Rule.Parameter);
                }
                if (info == null)
                {
                    Log(true, "Rule={0}, can't find parameter [{1}]: {2}", ruleContainer.Rule.ID, @"final", ruleContainer.Rule.Parameter);
                    continue;
                }

                object prevValue;
                // A rule that has no stored value in an otherwise non-empty accumulator is seeded
                // now and compared from the next call on.
                if (!itemContainer.finalAccumulator.GetValue(ruleContainer.Rule.ID, null, out prevValue))
                {
                    itemContainer.finalAccumulator.SetValue(
                        ruleContainer.Rule.ID,
                        oi.final[info.creationIndex].GetValue(0),
                        oi.finalFields.LastUDT);
                }
                else
                {   //Массивы нужны для последующую разбора эл-та по идексу 0 из массива...
                    // Index 0 holds the stored previous value and index 1 the current value,
                    // matching udt and coords above.
                    Array prevArr = new object[] { prevValue, oi.final[info.creationIndex].GetValue(0) };
                    // The entry after creationIndex is passed as the second array. If it is null,
                    // the rule is logged and skipped.
                    var finalArr = oi.final[info.creationIndex + 1];
                    if (finalArr == null)
                    {
                        Log(true, "Final array not found (final[{0}]).", ruleContainer.Rule);
                        continue;
                    }

                    // Checking starts at index 0, with the flag set to true, unlike the tabular
                    // call.
                    var result = ruleContainer.Rule.GetSwitchIndexes(
                        switchIndexesParams,
                        prevArr,
                        finalArr,
                        0,
                        ruleContainer,
                        info,
                        true,
                        null);
                    if (result != null)
                    {
                        if (result.Items.Any())
                        {
                            counter += checkParamCommon(result, itemContainer, arr, rts, ruleContainer, info);
                        }
                    }
                }
            }
            // After all rules, the current final time and coordinates become the baseline for the
            // next call.
            itemContainer.LastUDT = oi.finalFields.LastUDT;
            itemContainer.LastCoords = oi.finalFields.Coords;
            return counter;
        }

        /// <summary>
        /// Filters a rule's switch points and calls processNotify for each one that survives. The
        /// return value is the total number of points in the result, including those filtered out.
        /// </summary>
        private int checkParamCommon(GetSwitchIndexesResult result,
            ItemContainer itemContainer,
            DataArrays arr,
            ReportTimeSpan rts,
            RuleContainer ruleContainer,
            DevPrmInfo info
            )
        {
            // Cut-off for stale events: any point whose DTEvent is more than seven days before the
            // current UTC time is dropped below.
            var daysAgo = DateTime.UtcNow.AddDays(-7d);

            // Only points that fall inside the timestamp array and have a non-null rts entry at
            // that index are considered. For example, with 10 timestamps, Point -1 or Point 10 is
            // dropped.
            foreach (var switchPoint in result.Items
                .Where(c => c.Point >= 0 && c.Point < arr.udt.Length)
                .Where(c => ((int?)rts[c.Point] == null) == false))
            {
                // A point without a duration skips the minimum-duration test. A point shorter than
                // MinDuration seconds is logged and dropped; for example, 12 s against a
                // MinDuration of 30 is ignored.
                if (switchPoint.Duration != null)
                {
                    if (switchPoint.Duration.Value.TotalSeconds < ruleContainer.Rule.MinDuration)
                    {
                        Log(true, "{0}: too short event (less than minDuration, {3} seconds), ignored ({1}, point={2})",
                            ID, switchPoint.DTEvent.ToLocalTime().ToString(DT_FORMAT), switchPoint.Point,
                            (int)switchPoint.Duration.Value.TotalSeconds);
                        continue;
                    }
                }
                if (switchPoint.DTEvent < daysAgo)
                {
                    continue;
                }
                // isTooFast receives the rule ID and only the time-of-day part of the action's
                // IgnorePeriod.
                if (itemContainer.isTooFast(ruleContainer.Rule.ID, ruleContainer.Rule.Action.IgnorePeriod.TimeOfDay))
                {
                    Log(false, "{0}: too fast, ignored ({1}, point={2})",
                        ID, switchPoint.DTEvent.ToLocalTime().ToString(DT_FORMAT), switchPoint.Point);
                    continue;
                }
                if (itemContainer.EventPoints.ContainsKey(switchPoint.DTEvent))
                {   //Детектили по cinterval, но эта точка уже была включена в для изменения параметра в предыдущем вызове.
                    continue;
                }

                // Recording DTEvent before notifying means any later point with the same time
                // stamp, in this call or a later one, is skipped by the check above.
                itemContainer.EventPoints.Add(
                    switchPoint.DTEvent,
                    info.name);

                // The current value, the previous value and the rule's Value1 and Value2 all go
                // through getValue with the same parameter info, so the notification shows them in
                // one form.
                var crtValue = ExtendersCommon.getValue(info, switchPoint.Value, ruleContainer.shellProvider);
                var prevValue = ExtendersCommon.getValue(info, switchPoint.ValuePrev, ruleContainer.shellProvider);

                // The raw part carries the report span and last data time. When loader info
                // exists, it also gets one file entry per loader; otherwise Files stays null.
                var notifyInfo = new NotifyInfo(
                    switchPoint,
                    crtValue,
                    prevValue,
                    ExtendersCommon.getValue(info, ruleContainer.Rule.Value1, ruleContainer.shellProvider),
                    ExtendersCommon.getValue(info, ruleContainer.Rule.Value2, ruleContainer.shellProvider),
                    info,
                    new NotifyInfoRaw(rts, itemContainer.LastDataTime) { Files = arr.loadersInfo?.Select(c => new NotifyInfoRawFile(c)).ToArray() });
                processNotify(itemContainer, ruleContainer, notifyInfo);
            }

            Log(true, "Check [{0}], rule={1}, Param={2}/{3}, items={4}",
                ID, ruleContainer.Rule.ID, ruleContainer.Rule.Parameter, ruleContainer.Rule.Severity, result.Items.Length);

            return result.Items.Length;
        }

        /// <summary>
        /// Handles one batch of data from an event source. It returns true once the checks have
        /// run, and final-only sources return right after the final rules. It returns false when
        /// tabular data is missing or the coordinate array is empty.
        /// </summary>
        protected bool processCheckRule(
            IZennoDor shellProvider,
                        EventSource eventSource,
            DataArrays arr,
            OnlineInfo oi,
            ReportTimeSpan rts
            )
        {
            var itemContainer = eventSource.ItemContainer;
            // Stored first, so the container holds this batch's online info for the whole pass.
            itemContainer.oi = oi;

            Log(true, @"checkTrackedItem: {0} - {1}, items = tabular={2}, final={3}, SerialNo={4}",
                rts.startDateTime.ToString(DT_FORMAT), rts.endDateTime.ToString(DT_FORMAT),
                arr.udt != null ? arr.udt.Length.ToString() : "NULL!",
                arr.udt != null && arr.udt.Length > 0 ? arr.udt[arr.udt.Length - 1].ToLocalTime().ToString(DT_FORMAT) : "NULL!",
                itemContainer.Serial);

            // Final rules run only when both the final values and their parameter info exist. A
            // source bound to a single rule checks just that rule; otherwise every enabled final
            // rule runs.
            if (oi.final != null && (arr.finalPrmsGroupInfoArray != null))
            {
                if (eventSource.Rule != null)
                {
                    checkParamFinal(shellProvider, arr, oi, rts, itemContainer, eventSource.Rule);
                }
                else
                {
                    var counter = checkParamFinal(shellProvider, arr, oi, rts, itemContainer);
                }
            }

            if (eventSource.IsFinalOnly)
            {
                return true;
            }

            // Tabular checks need timestamps, values and parameter info. Without them the method
            // returns false, even though the final rules may already have run.
            if (arr.udt == null || arr.udt.Length == 0 || arr.tabular == null || arr.tabularPrmsGroupInfoArray == null)
            {
                return false;
            }

            if (arr.crds == null)
            {   //crds can be empty, no such as coords, set crds follow same values of oi.finalFields.Coords or itemContainer.LastCoords.
                Log(true, "checkRules [{0}]: null crds, serial={1}, lastCrds={2}", ID, itemContainer.Serial, itemContainer.LastCoords);
                // The fallback uses the current final coordinates if they are set, otherwise the
                // last known ones, copied into every row. For example, 5 timestamps give 5
                // identical entries.
                var coords = (oi.finalFields != null && oi.finalFields.Coords != Coordinates.Empty) ?
                    oi.finalFields.Coords :
                    itemContainer.LastCoords;
                arr.crds = new Coordinates[arr.udt.Length];
                for (int i = 0; i < arr.crds.Length; i++)
                {
                    arr.crds[i] = coords;
                }
            }
            // Zero length can only come from data that arrived with an empty coordinate array,
            // because the fallback above creates udt.Length entries, and udt.Length is above 0
            // here.
            if (arr.crds.Length == 0)
            {
                Log(true, "checkRules [{0}]: CRDS.Length == 0, serial={1}", ID, itemContainer.Serial);
                return false;
            }

            // LastDataTime is kept in local time (see the end of this method), so it is converted
            // to UTC before the comparison with udt. The loop finds the first row at or after it.
            // If every row is older, startFromIndex stays 0 and the whole batch is checked.
            var dtTO = itemContainer.LastDataTime.ToUniversalTime();
            var startFromIndex = 0;
            for (int i = 0; i < arr.udt.Length; i++)
            {
                if (arr.udt[i] >= dtTO)
                {
                    startFromIndex = i;
                    break;
                }
            }

            // When the match is not row 0, rows that share its time stamp are passed over. For
            // example, LastDataTime 10:00:05 with udt [10:00:00, 10:00:05, 10:00:05, 10:00:10]
            // first gives index 1, then index 3. If all later rows share that stamp, the index
            // stays at the first match.
            if (startFromIndex > 0)
            {
                for (int i = startFromIndex; i < arr.udt.Length; i++)
                {
                    if (arr.udt[startFromIndex] != arr.udt[i])
                    {
                        startFromIndex = i;
                        break;
                    }
                }
            }

            // The sliding values receive the whole batch, the flattened parameter info and the
            // start index before the tabular rules run.
            itemContainer.SlidingValues.Add(
                                                arr.tabular, arr.udt, arr.crds,
                                                arr.tabularPrmsGroupInfoArray.Flatten(),
                                                startFromIndex);

            var count = checkParamTabular(shellProvider, arr, oi, itemContainer, rts, startFromIndex);

            // The last row becomes the new baseline: its time, stored in local time, and its
            // coordinates.
            itemContainer.LastDataTime = arr.udt[arr.udt.Length - 1].ToLocalTime();
            itemContainer.LastCoords = arr.crds[arr.crds.Length - 1];

            return true;
        }

        #endregion

        #region Abstract

        /// <summary>
        /// Implemented by subclasses. isDEBUG marks trace messages, while rule exceptions, unknown
        /// parameters of a single final rule and too-fast skips pass false.
        /// </summary>
        protected abstract void Log(bool isDEBUG, string formatString, params object[] values);
        /// <summary>
        /// Turns coordinates into address text. It is passed as a callback to SwitchIndexesParams,
        /// SwitchInfoParams and GetSwitchIndexes.
        /// </summary>
        protected abstract string getAddress(Coordinates c);

        /// <summary>
        /// Delivers each notification built by checkParamCommon, one call per surviving switch
        /// point.
        /// </summary>
        protected abstract void processNotify(ItemContainer itemContainer, RuleContainer ruleContainer, NotifyInfo ni);

        #endregion
    }
}
