/*
 * Finds switch points for a rule: the records where the rule's entry comparer or exit comparer
 * fires on a parameter's values. GetSwitchIndexesFinal checks only the newest final value, with no
 * previous value, and yields at most one started point. GetSwitchIndexesTabular walks a record
 * series from a resolved start index and compares each value with the one before it. It records
 * started and changed points, each with parameter snapshots. The previous value is read from
 * parms.PreviousValues under the rule's ID and written back there, so it carries over between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using TKHelpers.Helpers;

namespace AutoGRAPHMonitor
{
	public static class GetSwitchIndexes_Extenders
    {
        /// <summary>
        /// Returns null when there is no current value or the entry comparer rejects it. A rule
        /// missing either comparer gets an empty, non-null result instead.
        /// </summary>
        public static GetSwitchIndexesResult GetSwitchIndexesFinal(this RuleSetting s, OnlineInfo oi, DataArrays arr, ComparerParams comparerParams, DevPrmsGroupInfo[] parms)
        {
            if (s.comparerIn == null || s.comparerOut == null)
                return new GetSwitchIndexesResult(Array.Empty<SwitchPointInfo>(), comparerParams, null);

            // Element 0 of the final array slot at the parameter's creation index holds the newest
            // value.
            var currentValue = oi.final[comparerParams.Parm.creationIndex].GetValue(0);
            if (currentValue == null) return null;

            /* No switch point was set */
            if (!s.comparerIn(currentValue, null, comparerParams)) return null;

            /* Maybe switch point has been set, check it! */
            var ps = Extenders.GetSnapshot(new SwitchInfoParams(new[] { oi.finalFields.LastUDT }, new[] { oi.finalFields.Coords }, parms, oi.final).Parameters, oi.final, comparerParams.Helpers, 0);

            // Snapshot of the last tabular record, at index udt.Length - 1. It is Empty when
            // either the time array or the coordinate array is missing or empty.
            var psp =
                arr.udt is not { Length: > 0 } ||
                arr.crds is not { Length: > 0 }
                    ? ParametersSnapshotResult.Empty
                    : Extenders.GetSnapshot(
                        new SwitchInfoParams(
                            new[] { arr.udt[^1] },
                            new[] { arr.crds[^1] },
                            arr.tabularPrmsGroupInfoArray,
                            arr.tabular
                        ).Parameters, arr.tabular, comparerParams.Helpers, arr.udt.Length - 1);


            // One ValueStarted point at index 0 with no previous value; ps fills the current,
            // previous and computed snapshot slots alike.
            var gsir = new GetSwitchIndexesResult(new[] {
                new SwitchPointInfo(0, oi.finalFields.LastUDT, null, currentValue, oi.finalFields.Coords, comparerParams.Helpers.GetAddress(oi.finalFields.Coords), ps, ps, ps, psp, SwitchPointType.ValueStarted, null)
            }, comparerParams, null);
            return gsir;
        }

        /// <summary>
        /// Returns null when there are no values, no tabular keys, or no active value at the
        /// resolved start; otherwise it returns a result whose points may be empty. The result's
        /// current point is the last point produced, or the passed-in current when none is
        /// produced.
        /// </summary>
        public static GetSwitchIndexesResult? GetSwitchIndexesTabular(this RuleSetting s, SwitchIndexesParams? parms, Array values, Array updateStates, int startFromIndex, ComparerParams comparerParams, ValidatorDelegate[] validators, bool isFinal, SwitchPointInfo? current)
        {
            if (values is not { Length: > 0 } || parms.Tabular.Key.Length == 0) return null;

            if (s.comparerIn == null || s.comparerOut == null)
                return new GetSwitchIndexesResult(Array.Empty<SwitchPointInfo>(), comparerParams, current);

            object? lastValue;

            // A start inside the array (for example 3 of 10 values) looks up the stored previous
            // value, passing values[2] along. Otherwise the lookup passes values[0], and a false
            // return makes the scan start at 1, so element 0 is not itself compared.
            if (startFromIndex is > 0 and < int.MaxValue &&
                startFromIndex < values.Length)
                parms.PreviousValues.GetValue(comparerParams.Rule.ID, values.GetValue(startFromIndex - 1), out lastValue);
            else
            {
                startFromIndex = !parms.PreviousValues.GetValue(comparerParams.Rule.ID, values.GetValue(0), out lastValue) ? 1 : 0;
            }

            // One flag byte per value; the cast throws if updateStates is not a byte array.
            var mask = (byte[])updateStates;

            // Outside final mode, skip forward to the first value flagged Active.
            if (!isFinal)
                while (startFromIndex < values.Length)
                    if ((mask[startFromIndex] & (byte)ValueUpdateType.Active) != 0) break;
                    else ++startFromIndex;

            /* No values loaded */
            if (startFromIndex >= values.Length)
                return null;

            // A stored DBNull counts as no previous value for the comparers.
            lastValue = ReferenceEquals(lastValue, DBNull.Value) ? null : lastValue;

            // Lazy, so the final snapshot is taken only once a point is produced and is then
            // shared by every point.
            var psClc = new Lazy<ParametersSnapshotResult>(()
                => Extenders.GetSnapshot(parms.Final.Parameters, parms.Final.Values, comparerParams.Helpers, 0));

            // In final mode the start value must also be Active; outside it, the skip above
            // already ensured that.
            if ((isFinal && startFromIndex >= mask.Length) ||
                (mask[startFromIndex] & (byte)ValueUpdateType.Active) == 0) return null;

            var points = new List<SwitchPointInfo>();

            var lastSwitchCoords = parms.Arrays.crds is { Length: > 0 }
                ? parms.Arrays.crds[^1]
                : Coordinates.Empty;

            var switchInfo = new Lazy<SwitchInfoParams>(()
                => new SwitchInfoParams(new[] { parms.Arrays.udt[^1] }, new[] { lastSwitchCoords }, parms.Arrays.tabularPrmsGroupInfoArray, parms.Arrays.tabular));

            for (var i = startFromIndex; i < values.Length; i++)
            {
                if (!isFinal && (mask[i] & (byte)ValueUpdateType.Active) == 0) continue;

                // A value rejected by any validator is skipped entirely. lastValue and the stored
                // previous value stay unchanged, so the next value is compared with the last
                // accepted one.
                if (validators.Any(s => !s(parms.Arrays, i))) continue;

                // A final series is [previous, current], not the records: its current value is the
                // last record's, at that record's time and place.
                var row = isFinal ? parms.Tabular.Key.Length - 1 : i;
                var dtCheck = parms.Tabular.Key[row];
                var val = values.GetValue(i).DBNullToNull();

                if (s.comparerIn(val, lastValue, comparerParams))
                {
                    var ps = Extenders.GetSnapshot(parms.Tabular.Parameters, parms.Tabular.Values, comparerParams.Helpers, isFinal ? 0 : i);

                    var psPrev = i > 0 && !isFinal
                        ? Extenders.GetSnapshot(parms.Tabular.Parameters, parms.Tabular.Values, comparerParams.Helpers, i - 1)
                        : ps;

                    var psp =
                        !isFinal ||
                        parms.Arrays.udt is not { Length: > 0 } ||
                        parms.Arrays.crds is not { Length: > 0 }
                            ? ParametersSnapshotResult.Empty
                            : Extenders.GetSnapshot(switchInfo.Value.Parameters, parms.Arrays.tabular, comparerParams.Helpers, parms.Arrays.udt.Length - 1);

                    // Null when no earlier point exists, neither from this call nor passed in.
                    var duration = dtCheck - current?.DTEvent;

                    current = new(i, dtCheck, lastValue, val, parms.Tabular.Value[row], comparerParams.Helpers.GetAddress(parms.Tabular.Value[row]), ps, psPrev, psClc.Value, psp, SwitchPointType.ValueStarted, duration);

                    points.Add(current);
                }
                else if (s.comparerOut(val, lastValue, comparerParams))
                {
                    // A change closes an open started period: its duration becomes the time from
                    // its start to this record.
                    if (current is { PointType: SwitchPointType.ValueStarted })
                        current.Duration = dtCheck.Subtract(current.DTEvent);

                    var ps = Extenders.GetSnapshot(parms.Tabular.Parameters, parms.Tabular.Values, comparerParams.Helpers, isFinal ? 0 : i);

                    var psPrev = i > 0 && !isFinal
                        ? Extenders.GetSnapshot(parms.Tabular.Parameters, parms.Tabular.Values, comparerParams.Helpers, i - 1)
                        : ps;

                    var psp =
                        !isFinal ||
                        parms.Arrays.udt is not { Length: > 0 } ||
                        parms.Arrays.crds is not { Length: > 0 }
                            ? ParametersSnapshotResult.Empty
                            : Extenders.GetSnapshot(switchInfo.Value.Parameters, parms.Arrays.tabular, comparerParams.Helpers, parms.Arrays.udt.Length - 1);

                    var duration = dtCheck - current?.DTEvent;

                    current = new(i, dtCheck, lastValue, val, parms.Tabular.Value[row], comparerParams.Helpers.GetAddress(parms.Tabular.Value[row]), ps, psPrev, psClc.Value, psp, SwitchPointType.ValueChanged, duration);

                    points.Add(current);
                }

                // Runs after every compared value, whether or not a point was made, so the next
                // comparison and the next call see this value with its record time.
                lastValue = val;
                parms.PreviousValues.SetValue(comparerParams.Rule.ID, lastValue, dtCheck);
            }

            // In final mode the first point is renumbered 0 and its duration is recomputed as
            // DTCheck minus DTEvent.
            if (isFinal &&
                points.Any())
            {
                points[0].Index = 0;
                points[0].Duration = points[0].DTCheck.Subtract(points[0].DTEvent);
            }

            return new GetSwitchIndexesResult(points, comparerParams, current);
        }
    }
}
