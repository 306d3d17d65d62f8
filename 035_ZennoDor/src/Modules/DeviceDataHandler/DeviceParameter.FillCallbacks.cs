/*
 * Post-processes per-row device parameter data held in parallel arrays of values, timestamps and
 * update flags, all indexed by row. The two fill callbacks scan the Updated rows between a start
 * and an end index for rising runs, judged by the signed change the getRawAverage callback
 * reports, whose total exceeds minDur. The filtration callback rewrites a run's values as flat
 * parts joined by one straight ramp. The activity callback instead passes each run to
 * fillBinarySegment, which ORs activity flags into it. fillTripParameter fills one trip
 * parameter's row at offsetID: it runs the compiled valuator, applies the per-type accumulation,
 * difference or limit handling, registers slot pairs on the first call and writes a status number;
 * fillTripArray_ModifyAccumAndDiff carries its running value between rows in slot 0 of diffBuff.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class DeviceParameter : DeviceParametersGroup
    {
        /// <summary>
        /// Finds each run of Updated rows in [startInd, endInd] that keeps rising by more than
        /// minDur and replaces its values with a filtered profile. Rows before the steepest part
        /// take the run's start value, rows after it take the run's end value, and the steepest
        /// part becomes a straight line between the two. iqArrays1 and iqArrays2 are scratch
        /// buffers that need one entry per Updated row in a run. getRawAverage(values, a, b) is
        /// used throughout as the signed change from row b to row a.
        /// </summary>
        static void fillCallback_Filtration_Value(double[] values, DateTime[] dtimes, ValueUpdateType[] updateTypes, GradientSegment[] iqArrays1, GradientSegment[] iqArrays2, int startInd, int endInd, double minDur, double minRelDiff, double extendTime, Func<double[], int, int, double> getRawAverage, ValueUpdateType prevType, int maxDurTolerance, int endSectRelDiffTolerance)
        {
            // A negative minDur disables the filtration and leaves the arrays untouched.
            if (minDur < 0.0) return;
            // The first row in range with the Updated bit is the reference for the first
            // comparison; if there is none, nothing can be filtered.
            int prevSectEndInd = Array.FindIndex(updateTypes, startInd, endInd - startInd + 1, x => (x & ValueUpdateType.Updated) != 0);
            if (prevSectEndInd < 0) return;
            // Searches backward from endInd down to prevSectEndInd for a row whose flags are
            // exactly Updated, with no other bits. If that row lies before endInd, its value is
            // copied to endInd, so the forced final comparison at endInd uses the last plain
            // update's value.
            int extEnd = Array.FindLastIndex(updateTypes, endInd, endInd - prevSectEndInd + 1, x => x == ValueUpdateType.Updated);
            if (extEnd >= 0 && extEnd < endInd) values[endInd] = values[extEnd];
            // sectStart and sectEnd bound the current rising run, and sectDiff is its change from
            // sectStart to sectEnd; 0.0 means no run is open.
            int sectStart = -1, sectEnd = -1;
            double sectDiff = 0.0;
            // Negative drop tolerance for an established run: minDur 10 and minRelDiff 20 give -2.
            // A fall smaller than 2 from the run's peak then does not end the run, as long as it
            // happens within extendTime seconds of the peak.
            double minSectDiff = -minDur * minRelDiff / 100.0;
            // When prevType is exactly Activated|Deactivated, a drop equal to the tolerance
            // already closes the run and also stops the backward extension of its start; otherwise
            // only a drop strictly beyond the tolerance does.
            bool setStart_PrevSectEnd = prevType == (ValueUpdateType.Activated | ValueUpdateType.Deactivated);
            TimeSpan extendTS = TimeSpan.FromSeconds(extendTime);
            // A percentage turned into a fraction of the maximal gradient; 30 becomes 0.3.
            double endSectRelDiffToleranceDouble = endSectRelDiffTolerance / 100.0;
            // Half of maxDurTolerance, in minutes: a value of 10 gives a 5 minute window. It
            // serves as the neighbourhood for smoothing gradients and as the longest segment
            // allowed in the steep part.
            TimeSpan maxDurToleranceTS = TimeSpan.FromMinutes(maxDurTolerance / 2.0);
            // Only Updated rows and the final row take part, and prevSectEndInd holds the last
            // such row visited.
            for (int i = startInd; i <= endInd; i++)
            {
                // endInd is processed even without the Updated bit, so a run still open at the end
                // of the range gets closed.
                if ((updateTypes[i] & ValueUpdateType.Updated) == ValueUpdateType.Updated || i >= endInd)
                {
                    var setSectEnd = false;
                    // Once a run exceeds minDur, each new row is compared with the run's peak at
                    // sectEnd rather than with the previous row.
                    if (sectDiff > minDur)
                    {
                        var relCurDiff = getRawAverage(values, i, sectEnd);
                        // The drop tolerance applies only within extendTime of the peak; later,
                        // any fall below -1E-10 ends the run. For example, with extendTime 60, a
                        // row 90 seconds after the peak that is 0.5 lower closes the run, even
                        // though -0.5 is within a -2 tolerance.
                        var minSectDif = dtimes[i] - dtimes[sectEnd] <= extendTS ? minSectDiff : -1E-10;
                        if (relCurDiff <= minSectDif)
                        {
                            if (setStart_PrevSectEnd)
                            {
                                setSectEnd = true;
                            }
                            else
                            {
                                // Without the Activated|Deactivated mode, a drop exactly at the
                                // tolerance neither ends nor extends the run.
                                if (relCurDiff < minSectDif) setSectEnd = true;
                                else if (relCurDiff > 1E-10) sectDiff = getRawAverage(values, sectEnd = i, sectStart);
                            }
                        }
                        else if (relCurDiff > 1E-10) sectDiff = getRawAverage(values, sectEnd = i, sectStart);
                    }
                    else
                    {
                        // Before the run qualifies, growth is judged step by step against the
                        // previous processed row. A fall discards the run (sectDiff 0), and a rise
                        // moves sectEnd to this row and recomputes the total change from
                        // sectStart; changes within ±1E-10 leave the run as it is.
                        var relCurDiff = getRawAverage(values, i, prevSectEndInd);
                        if (relCurDiff < -1E-10) sectDiff = 0.0;
                        else if (relCurDiff > 1E-10)
                        {
                            // A rise after a reset starts the run at the previous processed row,
                            // so the row before the first increase becomes the run's base.
                            if (sectDiff == 0.0) sectStart = prevSectEndInd;
                            sectDiff = getRawAverage(values, sectEnd = i, sectStart);
                        }
                    }

                    // At the last row, a run that already exceeds minDur is closed even without a
                    // drop.
                    if (i == endInd && sectDiff > minDur) setSectEnd = true;

                    // When the run ended on a drop, sectEnd here is the peak, not row i.
                    if (setSectEnd)
                    {
                        #region extend sectStart
                        // Walks the run's start back over earlier Updated rows, comparing each
                        // with the current start. The walk stops at an Activated, Deactivated or
                        // Reset row, or when a row lies above the start by the drop tolerance. For
                        // example, with a start value of 50 and a tolerance of -2, an earlier row
                        // at 48 moves the start back, a row at 51 is passed over, and a row at 53
                        // stops the walk.
                        for (int j = sectStart - 1; j >= startInd; j--)
                        {
                            if ((updateTypes[j] & (ValueUpdateType.Activated | ValueUpdateType.Deactivated | ValueUpdateType.Reset)) != 0) break;
                            if ((updateTypes[j] & ValueUpdateType.Updated) == ValueUpdateType.Updated)
                            {
                                var relCurDiff = getRawAverage(values, sectStart, j);
                                if (relCurDiff <= minSectDiff && (setStart_PrevSectEnd || relCurDiff < minSectDiff)) break;
                                if (relCurDiff > 1E-10) sectStart = j;
                            }
                        }
                        #endregion

                        #region filtration all points by average-based gradient method
                        // The run is consumed here; sectDiff 0 lets the next rising step open a
                        // new run.
                        sectDiff = 0.0;
                        int iqsInd = 0, valuesInd = sectStart;
                        // Splits the run into segments between consecutive Updated rows and stores
                        // each segment's change per second. A row sharing a timestamp with the
                        // segment start is skipped and merged into the next segment, which avoids
                        // dividing by zero seconds.
                        for (int j = sectStart + 1; j <= sectEnd; j++)
                        {
                            if ((updateTypes[j] & ValueUpdateType.Updated) == ValueUpdateType.Updated)
                            {
                                double sec = (dtimes[j] - dtimes[valuesInd]).TotalSeconds;
                                if (sec != 0.0)
                                {
                                    iqArrays1[iqsInd].extStart = valuesInd;
                                    iqArrays1[iqsInd].extEnd = j;
                                    iqArrays1[iqsInd].diffValue = getRawAverage(values, j, valuesInd) / sec;

                                    iqsInd++;
                                    valuesInd = j;
                                }
                            }
                        }
                        // iqArrays2 keeps the unsmoothed gradients, so the averaging below reads
                        // the original values while iqArrays1 is overwritten.
                        Array.Copy(iqArrays1, iqArrays2, iqsInd);

                        // smoothing by average over neighbouring segments within the duration tolerance
                        for (int j = 0; j < iqsInd; j++)
                        {
                            // Grows a window of neighbouring segments around j whose end times lie
                            // within the tolerance of segment j's end time, one step per side per
                            // pass. Growth stops when neither side can grow or the window spans
                            // more than seven index steps. With segments ending one minute apart
                            // and a 5 minute tolerance, it stops after four steps on each side and
                            // averages 9 segments.
                            int ind1 = j, ind2 = j;
                            DateTime endSectTime = dtimes[iqArrays2[j].extEnd];
                            bool checkedInd1 = true, checkedInd2 = true;
                            do
                            {
                                bool extendInd1 = checkedInd1 && ind1 > 0;
                                bool extendInd2 = checkedInd2 && ind2 < iqsInd - 1;
                                if (!(extendInd1 || extendInd2)) break;

                                #region last action - first point
                                if (extendInd1)
                                {
                                    // A neighbour that is too far away is undone, and that side
                                    // stops growing.
                                    if (endSectTime - dtimes[iqArrays2[--ind1].extEnd] > maxDurToleranceTS)
                                    {
                                        ind1++;
                                        checkedInd1 = false;
                                    }
                                }
                                #endregion
                                #region last action - last point
                                if (extendInd2)
                                {
                                    if (dtimes[iqArrays2[++ind2].extEnd] - endSectTime > maxDurToleranceTS)
                                    {
                                        ind2--;
                                        checkedInd2 = false;
                                    }
                                }
                                #endregion
                            }
                            while (ind2 - ind1 <= 7);

                            // A window of a single segment leaves the gradient unsmoothed.
                            if (ind1 < ind2)
                            {
                                double sum = iqArrays2[ind1].diffValue;
                                for (int k = ind1 + 1; k <= ind2; k++) sum += iqArrays2[k].diffValue;
                                iqArrays1[j].diffValue = sum / ((ind2 - ind1) + 1);
                            }
                        }

                        // Picks the steepest smoothed gradient among segments no longer than the
                        // tolerance. Because the maximum starts at 0.0, only a positive gradient
                        // can be chosen; otherwise maxDiffIndex stays -1 and the run's values are
                        // left as they are.
                        double maxDiffValue = 0.0;
                        int maxDiffIndex = -1, iqInd1 = -1, iqInd2 = -1;
                        for (int j = 0; j < iqsInd; j++)
                        {
                            var iq = iqArrays1[j];
                            if (((dtimes[iq.extEnd] - dtimes[iq.extStart]) <= maxDurToleranceTS) && (maxDiffValue < iq.diffValue))
                            {
                                maxDiffValue = iq.diffValue;
                                iqInd1 = iq.extStart; iqInd2 = iq.extEnd; maxDiffIndex = j;
                            }
                        }
                        
                        if (maxDiffIndex >= 0)
                        {
                            // Neighbouring segments join the steep part while their smoothed
                            // gradient is at least this share of the maximum and they are short
                            // enough; with a maximum of 2.0 per second and a 30 percent tolerance,
                            // the bound is 0.6. Growth on each side stops at the first segment
                            // that fails.
                            var minEqualDiff = endSectRelDiffToleranceDouble * maxDiffValue;

                            // extend twilight part to segment with maximal grad
                            for (int j = maxDiffIndex - 1; j >= 0; j--)
                            {
                                var iq = iqArrays1[j];
                                if ((iq.diffValue >= minEqualDiff) && ((dtimes[iq.extEnd] - dtimes[iq.extStart]) <= maxDurToleranceTS)) iqInd1 = iq.extStart;
                                else break;
                            }

                            for (int j = maxDiffIndex + 1; j < iqsInd; j++)
                            {
                                var iq = iqArrays1[j];
                                if ((iq.diffValue >= minEqualDiff) && ((dtimes[iq.extEnd] - dtimes[iq.extStart]) <= maxDurToleranceTS)) iqInd2 = iq.extEnd;
                                else break;
                            }

                            // fill twilight periods
                            for (int j = iqInd1; j > sectStart; j--)
                            {
                                // Updated rows after the run's start, up to and including the
                                // steep part's first row, are flattened to the start value. So
                                // whenever iqInd1 is past sectStart, which makes it an Updated
                                // row, values[iqInd1] below equals the start value.
                                if ((updateTypes[j] & ValueUpdateType.Updated) == ValueUpdateType.Updated) values[j] = values[sectStart];
                            }

                            for (int j = iqInd2; j < sectEnd; j++)
                            {
                                // Likewise, Updated rows from the steep part's last row up to just
                                // before sectEnd take the run's end value.
                                if ((updateTypes[j] & ValueUpdateType.Updated) == ValueUpdateType.Updated) values[j] = values[sectEnd];
                            }

                            // Rate of the straight line across the steep part, measured after the
                            // flattening above: from 10 at 0 s to 20 at 100 s gives 0.1 per
                            // second, so a row at 30 s becomes 13. The line is written to every
                            // row between the two ends, Updated or not.
                            double diffPerSecond = (values[iqInd2] - values[iqInd1]) / (dtimes[iqInd2] - dtimes[iqInd1]).TotalSeconds;
                            for (int j = iqInd1 + 1; j < iqInd2; j++)
                            {
                                values[j] = values[iqInd1] - diffPerSecond * (dtimes[iqInd1] - dtimes[j]).TotalSeconds;
                            }
                        }
                        #endregion
                    }

                    // Every processed row, closing or not, becomes the reference for the next
                    // comparison.
                    prevSectEndInd = i;
                }
            }
        }
        /// <summary>
        /// Detects rising runs with the same rules as fillCallback_Filtration_Value. Instead of
        /// changing values, it marks each closed run in updateTypes through fillBinarySegment,
        /// using the flags avalue and dvalue; values and timestamps are only read.
        /// </summary>
        static void fillCallback_Activity(double[] values, DateTime[] dtimes, ValueUpdateType[] updateTypes, int startInd, int endInd, double minDur, double minRelDiff, double extendTime, bool valueFilling, TimeSpan continuation, Func<double[], int, int, double> getRawAverage, ValueUpdateType avalue, ValueUpdateType dvalue)
        {
            if (minDur < 0.0) return;
            int prevSectEndInd = Array.FindIndex(updateTypes, startInd, endInd - startInd + 1, x => (x & ValueUpdateType.Updated) != 0);
            if (prevSectEndInd < 0) return;
            int sectStart = -1, sectEnd = -1;
            double sectDiff = 0.0;
            double minSectDiff = -minDur * minRelDiff / 100.0;
            // Here avalue selects the Activated|Deactivated mode instead of a separate
            // previous-type argument, with the same effect on how a drop at the tolerance is
            // treated.
            bool setStart_PrevSectEnd = avalue == (ValueUpdateType.Activated | ValueUpdateType.Deactivated);
            TimeSpan extendTS = TimeSpan.FromSeconds(extendTime);
            for (int i = startInd; i <= endInd; i++)
            {
                if ((updateTypes[i] & ValueUpdateType.Updated) == ValueUpdateType.Updated || i >= endInd)
                {
                    var setSectEnd = false;
                    // Same run tracking as in the filtration callback: rows are compared with the
                    // peak once the run exceeds minDur, otherwise with the previous processed row.
                    if (sectDiff > minDur)
                    {
                        var relCurDiff = getRawAverage(values, i, sectEnd);
                        // As above, once extendTime seconds have passed since the peak, any fall
                        // ends the run.
                        var minSectDif = dtimes[i] - dtimes[sectEnd] <= extendTS ? minSectDiff : -1E-10;
                        if (relCurDiff <= minSectDif)
                        {
                            if (setStart_PrevSectEnd)
                            {
                                setSectEnd = true;
                            }
                            else
                            {
                                if (relCurDiff < minSectDif) setSectEnd = true;
                                else if (relCurDiff > 1E-10) sectDiff = getRawAverage(values, sectEnd = i, sectStart);
                            }
                        }
                        else if (relCurDiff > 1E-10) sectDiff = getRawAverage(values, sectEnd = i, sectStart);
                    }
                    else
                    {
                        var relCurDiff = getRawAverage(values, i, prevSectEndInd);
                        if (relCurDiff < -1E-10) sectDiff = 0.0;
                        else if (relCurDiff > 1E-10)
                        {
                            if (sectDiff == 0.0) sectStart = prevSectEndInd;
                            sectDiff = getRawAverage(values, sectEnd = i, sectStart);
                        }
                    }

                    // A run still rising at endInd is closed and flagged too.
                    if (i == endInd && sectDiff > minDur) setSectEnd = true;

                    if (setSectEnd)
                    {
                        #region extend sectStart
                        // Same backward extension of the run's start as in the filtration
                        // callback, bounded by startInd and by rows flagged Activated, Deactivated
                        // or Reset.
                        for (int j = sectStart - 1; j >= startInd; j--)
                        {
                            if ((updateTypes[j] & (ValueUpdateType.Activated | ValueUpdateType.Deactivated | ValueUpdateType.Reset)) != 0) break;
                            if ((updateTypes[j] & ValueUpdateType.Updated) == ValueUpdateType.Updated)
                            {
                                var relCurDiff = getRawAverage(values, sectStart, j);
                                if (relCurDiff <= minSectDiff && (setStart_PrevSectEnd || relCurDiff < minSectDiff)) break;
                                if (relCurDiff > 1E-10) sectStart = j;
                            }
                        }
                        #endregion

                        // Resetting sectDiff before flagging lets the next rise start a fresh run.
                        sectDiff = 0.0;
                        // Flags the rows after sectStart up to sectEnd; sectStart itself keeps its
                        // flags.
                        fillBinarySegment(values, dtimes, updateTypes, sectStart, sectEnd, valueFilling, continuation, getRawAverage, avalue, dvalue);
                    }

                    prevSectEndInd = i;
                }
            }
        }

        /// <summary>
        /// ORs activity flags into updateTypes for rows (startInd, endInd]. Without valueFilling
        /// the whole range gets avalue. With it, the range is cut at gaps between Updated rows, and
        /// the rising pieces are flagged alternately with avalue and dvalue.
        /// </summary>
        static void fillBinarySegment(double[] values, DateTime[] dtimes, ValueUpdateType[] updateTypes, int startInd, int endInd, bool valueFilling, TimeSpan continuation, Func<double[], int, int, double> getRawAverage, ValueUpdateType avalue, ValueUpdateType dvalue)
        {
            if (valueFilling)
            {
                ValueUpdateType startValue = avalue;
                // prevDiffInd is the last Updated row seen, and subSectStartInd is the start of
                // the current piece.
                int prevDiffInd = startInd, subSectStartInd = startInd;
                for (int i = startInd + 1; i <= endInd; i++)
                {
                    // change main differences within continuation time interval
                    if ((updateTypes[i] & ValueUpdateType.Updated) == ValueUpdateType.Updated)
                    {
                        // A piece ends at the first Updated row that comes at least continuation
                        // after the previous Updated row, or at endInd when that row is Updated.
                        // With continuation 60 s and Updated rows at 0, 30, 50 and 200 s, the
                        // piece runs from 0 to 200 s and closes there.
                        if (dtimes[i] - dtimes[prevDiffInd] >= continuation || i == endInd)
                        {
                            // Only a piece that rose overall is flagged and toggles the flag; a
                            // flat or falling piece is skipped, and the next rising piece reuses
                            // the same flag.
                            if (getRawAverage(values, i, subSectStartInd) > 1E-10)
                            {
                                for (int j = subSectStartInd + 1; j <= i; j++)
                                {
                                    // Rows after the piece's start through row i, including rows
                                    // without the Updated bit, get the current flag.
                                    updateTypes[j] |= startValue;
                                }

                                startValue = startValue == avalue ? dvalue : avalue;
                            }
                            subSectStartInd = i;
                        }
                        prevDiffInd = i;
                    }
                }
            }
            else
            {
                // Without value filling, every row after startInd through endInd is marked with
                // avalue, and dvalue is not used.
                for (int i = startInd + 1; i <= endInd; i++)
                {
                    updateTypes[i] |= avalue;
                }
            }
        }

        /// <summary>
        /// Computes one trip parameter's value and status for trip row offsetID. trip[index] holds
        /// the values and trip[index + 1] their update flags, and further slots after index are
        /// used per parameter type. The valuator references are passed by ref, so instances created
        /// here persist for later rows. A null tripFldDB on entry marks the first call, which also
        /// registers the parameter's slots in valLists and valLists2.
        /// </summary>
        internal static void fillTripParameter(IZennoDor ag, int sourceIndex, int periodIndex, DeviceParameter prm, DataArrays arrays, ValueUpdateType[] updateTypes, Array[] trip, int index, Array[] diffBuff, Array[][] tabularValLists, ValInfoLists valLists, ValInfoLists valLists2, int offsetID, ref ValuatorInstance<TripFields> tripFldDB, ref ValuatorInstance<TripFields> tripFldSDB, ref ValuatorInstance<TripFields> tripFldADB, ref ValuatorInstance<TripFields> tripFldSADB, Dictionary<string, Dictionary<Guid, DevSwitchPrmStatusInfo>> localStatusTable, DeviceTrack[] tTrkPoints, ref bool prevAreaInfoSetted, ref bool prevOutOfMemory, ref AreaInfo areaInfo, ref Area deviceAreas, TripFieldsParams tripFieldsArgs, TripFieldsParams tripFieldsArgsPrev)
        {
            var dtimes = arrays.udt;
            object result = null;
            var field = trip[index];
            var uFlags = trip[index + 1] as ValueUpdateType[];
            // Read before the valuators are created below, so it stays true for the whole first
            // call.
            bool tripFieldNotInitialized = tripFldDB == null;

            Dictionary<PeriodicID<string>, GroupOrElementInfo> dictByStrPelriMex = null;
            Dictionary<PeriodicID<long>, Tuple<GroupOrElementInfo, string>> dictByIntPelriMex = null;

            #region объявление расчетчика и поля с результатом расчета
            // Runs only when the parameter has a compiled assembly; otherwise result stays null
            // and this block sets no flags.
            if (prm.asm.asm != null)
            {
                // Evaluator bound to the current record. It is not invoked itself but is passed as
                // an argument to the other evaluator, and its element dictionaries are used for
                // the status lookup later.
                if (tripFldDB == null) tripFldDB = new ValuatorInstance<TripFields>(prm.asm, arrays, new ParameterInitInfo(prm.format), arrays.tabularValLists, arrays.tabularUpdLists, prm.returnType, prm.UsedParams, trip.Length, valLists, valLists2, arrays.usingInTripUpdatedIndexes);
                var ef = tripFldDB.instance as TripFields;
                ef.setRecord(tripFieldsArgs);
                ef.resetRead();
                if (tripFldDB.usesTabularValues || tripFldDB.usesTabularUpdates) tripFldDB.setValues(sourceIndex, offsetID, trip, tabularValLists);

                #region Подготовка ссылок на словари элементов для поиска по идентификаторам

                dictByStrPelriMex = ef.elmByStrDict;
                dictByIntPelriMex = ef.elmByIDDict;

                #endregion

                // Second evaluator, bound to the previous record and carrying the caller's area
                // state in; this is the one actually invoked.
                if (tripFldSDB == null) tripFldSDB = new ValuatorInstance<TripFields>(prm.asm, arrays, new ParameterInitInfo(prm.format), arrays.tabularValLists, arrays.tabularUpdLists, prm.returnType, prm.UsedParams, trip.Length, valLists, valLists2, arrays.usingInTripUpdatedIndexes);
                var efs = tripFldSDB.instance as TripFields;
                efs.prevAreaInfoSetted = prevAreaInfoSetted;
                efs.prevOutOfMemory = prevOutOfMemory;
                efs.areaInfo = areaInfo;
                efs.deviceAreas = deviceAreas;
                efs.setRecord(tripFieldsArgsPrev);
                efs.resetRead();
                // Tabular values for this evaluator are taken at periodIndex, while the first
                // evaluator uses sourceIndex.
                if (tripFldSDB.usesTabularValues || tripFldSDB.usesTabularUpdates) tripFldSDB.setValues(periodIndex, offsetID, trip, tabularValLists);

                // Any exception from the evaluation is swallowed, leaving result null, which the
                // status code below treats as an empty value.
                try
                {
                    tripFldSDB.instance.___Invoke(field, offsetID, ef);
                    result = tripFldSDB.instance.___Result;
                }
                catch { }

                // The area state is copied back to the caller even when the evaluation threw, so
                // changes made before the failure are kept.
                prevAreaInfoSetted = efs.prevAreaInfoSetted;
                prevOutOfMemory = efs.prevOutOfMemory;
                areaInfo = efs.areaInfo;
                deviceAreas = efs.deviceAreas;

                // The row counts as updated if either evaluator read any input, and tabular inputs
                // may add further change flags.
                if (ef.read || efs.read) uFlags[offsetID] |= ValueUpdateType.Updated;
                if (tripFldDB.usesTabularValues || tripFldDB.usesTabularUpdates) uFlags[offsetID] |= tripFldDB.checkChangesFlags(updateTypes, offsetID, trip);
                if (tripFldSDB.usesTabularValues || tripFldSDB.usesTabularUpdates) uFlags[offsetID] |= tripFldSDB.checkChangesFlags(updateTypes, offsetID, trip);
            }
            #endregion

            // On the first call, the value slot is paired with its flag slot; the Switch and
            // ModifiableForTrip cases register more pairs the same way.
            if (tripFieldNotInitialized)
            {
                valLists.u.Add(index);
                valLists2.u.Add(index + 1);
            }

            switch (prm.type)
            {
                case DeviceParameterType.Accumulable:
                case DeviceParameterType.Differential:
                    {
                        // For both types, the running value is carried between rows in diffBuff.
                        fillTripArray_ModifyAccumAndDiff(prm, trip, index, diffBuff, offsetID);
                        break;
                    }
                case DeviceParameterType.Switch:
                    {
                        if (tripFieldNotInitialized)
                        {
                            // Switch parameters use slots index+2 (count), index+6 (tcount),
                            // index+3 (duration) and index+4 (distance), each paired with the
                            // shared flag slot index+1.
                            valLists.count.Add(index + 2);
                            valLists2.count.Add(index + 1);
                            valLists.tcount.Add(index + 6);
                            valLists2.tcount.Add(index + 1);
                            valLists.duration.Add(index + 3);
                            valLists2.duration.Add(index + 1);
                            valLists.distance.Add(index + 4);
                            valLists2.distance.Add(index + 1);
                        }
                        break;
                    }
                case DeviceParameterType.ModifiableForTrip:
                    {
                        // settings is expected to be ModifiableSettings; the limits below are
                        // applied after fillTripArray_Modifiable_Filtration returns.
                        var settings = prm.settings as ModifiableSettings;
                        fillTripArray_Modifiable_Filtration(sourceIndex, periodIndex, prm, arrays, trip, index, tabularValLists, valLists, valLists2, offsetID, ref tripFldADB, ref tripFldSADB, null, tripFieldsArgs, tripFieldsArgsPrev);

                        #region Эффект параметра устройства лимит и ранг
                        // Each bound is applied only when its expression string parses as a plain
                        // number under the current culture; any other text leaves that bound
                        // unapplied. Both bounds affect only rows flagged Updated.
                        if (settings.limitation)
                        {
                            double? minVal = null;
                            double outMinVal;
                            if (Double.TryParse(settings.lMinimalValueExpression, out outMinVal)) minVal = outMinVal;

                            if (minVal != null)
                            {
                                var lastMinVal = minVal.Value;
                                switch (prm._returnType)
                                {
                                    case ReturnType.Byte:
                                        {
                                            // A negative minimum never constrains a byte and is
                                            // skipped, and one above 255 is cut to 255.
                                            // Convert.ToByte rounds to the nearest integer with
                                            // ties to even, so a minimum of 2.5 becomes 2 and 3.5
                                            // becomes 4.
                                            if (lastMinVal >= 0)
                                            {
                                                if (lastMinVal > byte.MaxValue) lastMinVal = byte.MaxValue;
                                                var fixedMin = Convert.ToByte(lastMinVal);
                                                var valsArr = field as byte[];
                                                if ((uFlags[offsetID] & ValueUpdateType.Updated) == ValueUpdateType.Updated && valsArr[offsetID] < fixedMin) valsArr[offsetID] = fixedMin;
                                            }
                                        }
                                        break;
                                    case ReturnType.Int32:
                                        {
                                            // Any double at or above Int32.MinValue is accepted;
                                            // larger ones are cut to Int32.MaxValue before
                                            // Convert.ToInt32 rounds them.
                                            if (lastMinVal >= Int32.MinValue)
                                            {
                                                if (lastMinVal > Int32.MaxValue) lastMinVal = Int32.MaxValue;
                                                var fixedMin = Convert.ToInt32(lastMinVal);
                                                var valsArr = field as Int32[];
                                                if ((uFlags[offsetID] & ValueUpdateType.Updated) == ValueUpdateType.Updated && valsArr[offsetID] < fixedMin) valsArr[offsetID] = fixedMin;
                                            }
                                        }
                                        break;
                                    case ReturnType.Int64:
                                        {
                                            if (lastMinVal >= Int64.MinValue)
                                            {
                                                if (lastMinVal > Int64.MaxValue) lastMinVal = Int64.MaxValue;
                                                var fixedMin = Convert.ToInt64(lastMinVal);
                                                var valsArr = field as Int64[];
                                                if ((uFlags[offsetID] & ValueUpdateType.Updated) == ValueUpdateType.Updated && valsArr[offsetID] < fixedMin) valsArr[offsetID] = fixedMin;
                                            }
                                        }
                                        break;
                                    case ReturnType.Double:
                                        {
                                            // Double limits are applied as parsed, with no range
                                            // adjustment.
                                            var valsArr = field as Double[];
                                            if ((uFlags[offsetID] & ValueUpdateType.Updated) == ValueUpdateType.Updated && valsArr[offsetID] < lastMinVal) valsArr[offsetID] = lastMinVal;
                                        }
                                        break;
                                }
                            }

                            double? maxVal = null;
                            double outMaxVal;
                            if (Double.TryParse(settings.lMaximalValueExpression, out outMaxVal)) maxVal = outMaxVal;

                            if (maxVal != null)
                            {
                                var lastMaxVal = maxVal.Value;
                                switch (prm._returnType)
                                {
                                    case ReturnType.Byte:
                                        {
                                            // For a byte, a maximum above 255 never constrains and
                                            // is skipped. A negative maximum is raised to 0, so
                                            // every updated value becomes 0.
                                            if (lastMaxVal <= 255)
                                            {
                                                if (lastMaxVal < 0) lastMaxVal = 0;
                                                var fixedMax = Convert.ToByte(lastMaxVal);
                                                var valsArr = field as byte[];
                                                if ((uFlags[offsetID] & ValueUpdateType.Updated) == ValueUpdateType.Updated && valsArr[offsetID] > fixedMax) valsArr[offsetID] = fixedMax;
                                            }
                                        }
                                        break;
                                    case ReturnType.Int32:
                                        {
                                            // Int32 maximum: values above Int32.MaxValue are
                                            // skipped, and values below Int32.MinValue are raised
                                            // to it.
                                            if (lastMaxVal <= Int32.MaxValue)
                                            {
                                                if (lastMaxVal < Int32.MinValue) lastMaxVal = Int32.MinValue;
                                                var fixedMax = Convert.ToInt32(lastMaxVal);
                                                var valsArr = field as Int32[];
                                                if ((uFlags[offsetID] & ValueUpdateType.Updated) == ValueUpdateType.Updated && valsArr[offsetID] > fixedMax) valsArr[offsetID] = fixedMax;
                                            }
                                        }
                                        break;
                                    case ReturnType.Int64:
                                        {
                                            if (lastMaxVal <= Int64.MaxValue)
                                            {
                                                if (lastMaxVal < Int64.MinValue) lastMaxVal = Int64.MinValue;
                                                var fixedMax = Convert.ToInt64(lastMaxVal);
                                                var valsArr = field as Int64[];
                                                if ((uFlags[offsetID] & ValueUpdateType.Updated) == ValueUpdateType.Updated && valsArr[offsetID] > fixedMax) valsArr[offsetID] = fixedMax;
                                            }
                                        }
                                        break;
                                    case ReturnType.Double:
                                        {
                                            var valsArr = field as Double[];
                                            if ((uFlags[offsetID] & ValueUpdateType.Updated) == ValueUpdateType.Updated && valsArr[offsetID] > lastMaxVal) valsArr[offsetID] = lastMaxVal;
                                        }
                                        break;
                                }
                            }
                        }
                        #endregion

                        // ModifiableForTrip also registers the flag slot index + 1 in both valid
                        // lists.
                        if (tripFieldNotInitialized)
                        {
                            valLists.valid.Add(index + 1);
                            valLists2.valid.Add(index + 1);
                        }
                        break;
                    }
            }

            #region если тип возвращаемого значения не EnableableList/List, то условия срабатывания смены статуса для самого устройства параметра
            // Statuses are worked out only for non-list return types whose settings are
            // SwitchSettings. The status number goes to the Int32 array at trip[index + 5], row
            // offsetID.
            if (prm.returnType != ReturnType.EnableableList && prm.returnType != ReturnType.List)
            {
                var ef = prm.settings as SwitchSettings;
                if (ef != null)
                {
                    var sField = trip[index + 5] as Int32[];
                    // Dynamic statuses: the number written is 0 when no status applies, a 1-based
                    // index into gfArray for sensor statuses, or 1 for an element status. Each
                    // status met for the first time is recorded in localStatusTable under the
                    // parameter name and GUID.
                    if (prm.hasDynamicStatuses)
                    {
                        int val = 0;
                        if (result != null)
                        {
                            switch (ef.onStatusesDefined)
                            {
                                case StatusesDefinedType.SensorStatuses:
                                    {
                                        // The result is read as a GUID only for the Guid and
                                        // Quadro_Guid return types; other types look up
                                        // Guid.Empty. A hit gives a positive number that selects
                                        // gfArray[val - 1].
                                        var prj = arrays.computeInfo.initInfo.gfStatuses;
                                        if (prj != null)
                                        {
                                            Guid resultID;
                                            switch (prm.returnType)
                                            {
                                                case ReturnType.Guid: resultID = (Guid)result; break;
                                                case ReturnType.Quadro_Guid: resultID = (Guid)(Quadro<Guid>)result; break;
                                                default: resultID = Guid.Empty; break;
                                            }
                                            prj.TryGetValue((Quadro<Guid>)resultID, out val);

                                            if (val > 0)
                                            {
                                                // The status info is added once per GUID; later rows
                                                // with the same result reuse the existing entry.
                                                if (!localStatusTable.TryGetValue(prm.name, out var trakSection)) localStatusTable.Add(prm.name, trakSection = new Dictionary<Guid, DevSwitchPrmStatusInfo>());

                                                if (!trakSection.ContainsKey(resultID))
                                                {
                                                    var dadaf = arrays.computeInfo.initInfo.gfArray[val - 1];
                                                    trakSection.Add(resultID, dadaf);
                                                }
                                            }
                                        }
                                        break;
                                    }
                                case StatusesDefinedType.Point:
                                case StatusesDefinedType.Line:
                                case StatusesDefinedType.Zone:
                                case StatusesDefinedType.ElementGroup:
                                    {
                                        // Element statuses need a non-empty GUID result; otherwise
                                        // val stays 0.
                                        if (result is Guid && (Guid)result != Guid.Empty)
                                        {
                                            GroupOrElementInfo trkInfo = null;
                                            string identifier = null;

                                            // The element is searched first by integer PelriMex, then
                                            // by string PelriMex, then by the time-dependent property
                                            // table.
                                            if (dictByIntPelriMex != null)
                                            {
                                                Tuple<GroupOrElementInfo, string> ct = null;
                                                // Both dictionaries are searched linearly by the
                                                // element's GUID, because their keys are not GUIDs;
                                                // the first match wins.
                                                foreach (var item in dictByIntPelriMex.Values)
                                                {
                                                    if (item.Item1.GUID == (Guid)result)
                                                    {
                                                        ct = item;
                                                        break;
                                                    }
                                                }
                                                if (ct != null)
                                                {
                                                    trkInfo = ct.Item1; identifier = ct.Item2;
                                                }
                                            }

                                            if (trkInfo == null && dictByStrPelriMex != null)
                                            {
                                                KeyValuePair<PeriodicID<string>, GroupOrElementInfo> vf = default;
                                                foreach (var item in dictByStrPelriMex)
                                                {
                                                    if (item.Value.GUID == (Guid)result)
                                                    {
                                                        vf = item;
                                                        break;
                                                    }
                                                }
                                                // A default KeyValuePair has a null Value, which
                                                // signals that nothing matched.
                                                if (vf.Value != null)
                                                {
                                                    trkInfo = vf.Value; identifier = vf.Key.id;
                                                }
                                            }

                                            if (trkInfo == null)
                                            {
                                                // A break here leaves the whole switch, so an
                                                // element that cannot be resolved gets status 0 and
                                                // no table entry.
                                                if (!selectProp(arrays.computeInfo.initInfo, ef.onStatusesDefined).TryGetValue((Guid)result, out var propTable)) break;
                                                var entries = propTable.Entries;
                                                if (entries.Length == 0) break;
                                                var devDateTime = dtimes[sourceIndex];
                                                // Takes the entry at or before the row time, per
                                                // PositionType.Left, and rejects it unless the time
                                                // lies in [startDT, endDT), where an open end means
                                                // no upper bound. For example, an entry covering 100
                                                // to 200 seconds matches a row at 150 but not one at
                                                // 200.
                                                var entryIndex = propTable.GetNearestEntryIndex(devDateTime, PositionType.Left);
                                                if (devDateTime < entries[entryIndex].startDT || (entries[entryIndex].endDT.HasValue && devDateTime >= entries[entryIndex].endDT)) break;
                                                Tuple<GroupOrElementInfo, string> elementInfo = (Tuple<GroupOrElementInfo, string>)entries[entryIndex].value;
                                                trkInfo = elementInfo.Item1; identifier = elementInfo.Item2;
                                            }

                                            // The colour falls back to red and the icon to an
                                            // empty string unless the first off status supplies
                                            // them. A non-zero hue from the element's image
                                            // properties then overrides the colour, and whenever
                                            // properties exist their image replaces the icon.
                                            var offColor = Color.Red.ToArgb();
                                            if (ef.offStatus != null && ef.offStatus.Count > 0) offColor = ef.offStatus[0].color;

                                            string offIcon = ef.offStatus != null && ef.offStatus.Count > 0 ? ef.offStatus[0].image : string.Empty;

                                            // Status kinds map to element types, with ElementGroup
                                            // mapped to Folder.
                                            var elementType = ef.onStatusesDefined == StatusesDefinedType.Point ? ElementType.Point :
                                                               ef.onStatusesDefined == StatusesDefinedType.Line ? ElementType.Line :
                                                               ef.onStatusesDefined == StatusesDefinedType.Zone ? ElementType.Zone :
                                                               ElementType.Folder;

                                            var colorInt = 0; var resultColor = offColor; var resultIcon = offIcon;
                                            var imgPropsInfo = ag.GetImageProps(elementType, trkInfo.GUID);
                                            if (imgPropsInfo != null)
                                            {
                                                colorInt = imgPropsInfo.hue;
                                                if (colorInt != 0) resultColor = colorInt;
                                                resultIcon = imgPropsInfo.image;
                                            }

                                            val = 1;

                                            if (!localStatusTable.TryGetValue(prm.name, out var trakSection)) localStatusTable.Add(prm.name, trakSection = new Dictionary<Guid, DevSwitchPrmStatusInfo>());

                                            if (!trakSection.ContainsKey(trkInfo.GUID))
                                            {
                                                // Each element's status entry uses a
                                                // Greater-than-0.0 condition, which the value 1
                                                // written below satisfies.
                                                var localAdd = DeviceDataHandler.CreateDevSwitchPrmStatusInfoFunc(trkInfo.Name, resultColor, ef.onStatusesDefined, Operator.Greater, 0.0, resultIcon, colorInt);
                                                localAdd.ID = (Quadro<Guid>)trkInfo.GUID;
                                                localAdd.identifier = identifier;
                                                trakSection.Add(trkInfo.GUID, localAdd);
                                            }
                                        }
                                        break;
                                    }
                                default: break;
                            }
                        }
                        // Written for every row in the dynamic case, including 0 when the result
                        // is null or unresolved.
                        sField[offsetID] = val;
                    }
                    else
                    {
                        // Static statuses: the result is reduced to a number, and the first status
                        // whose condition holds gives the 1-based status number.
                        if (ef.onStatuses != null)
                        {
                            var lStatuses = ef.onStatuses;
                            // A null result compares as 0.0. Guid, Quadro_Guid, String,
                            // Coordinates and Location results become 1.0 when set and 0.0 when
                            // empty, and a TimeSpan uses its total seconds, so a 90 second span
                            // compares as 90.
                            double enumedResult = 0.0;

                            if (result != null)
                            {
                                switch (prm.returnType)
                                {
                                    case ReturnType.Double: enumedResult = (double)result; break;
                                    case ReturnType.TimeSpan: enumedResult = ((TimeSpan)result).TotalSeconds; break;
                                    case ReturnType.Guid: enumedResult = (Guid)result == Guid.Empty ? 0.0 : 1.0; break;
                                    case ReturnType.Quadro_Guid: enumedResult = (Quadro<Guid>)result == Quadro<Guid>.Empty ? 0.0 : 1.0; break;
                                    case ReturnType.String: enumedResult = String.IsNullOrEmpty((string)result) ? 0.0 : 1.0; break;
                                    case ReturnType.Coordinates: enumedResult = (Coordinates)result == Coordinates.Empty ? 0.0 : 1.0; break;
                                    case ReturnType.Location: enumedResult = ((Location)result).HasAddress ? 1.0 : 0.0; break;
                                    default: enumedResult = Convert.ToDouble(result); break;
                                }
                            }

                            for (int i = 0; i < lStatuses.Count; i++)
                            {
                                // Statuses are tried in list order, so an earlier one wins when
                                // conditions overlap; when none holds, sField is left unchanged
                                // for this row.
                                if (CompareOperations.compare[(int)lStatuses[i].oper](enumedResult, lStatuses[i].value))
                                {
                                    sField[offsetID] = i + 1;
                                    // Returning here is the same as reaching the end of the
                                    // method, because nothing follows this block.
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Updates row id of an Accumulable or Differential parameter in trip[index], using slot 0
        /// of diffBuff[index] as the value carried from the previous call. Every call after row 0
        /// reads that carry, and every call stores a new one at the end. Rows must therefore be
        /// processed in increasing order, starting with id 0, which seeds the carry.
        /// </summary>
        static void fillTripArray_ModifyAccumAndDiff(DeviceParameter prm, Array[] trip, int index, Array[] diffBuff, int id)
        {
            var bigArray = trip[index];
            // Typed accessors chosen by the return type: one over the trip column and one over the
            // carry buffer.
            var bop = ArrayOperations.operatorsGet[(int)prm._returnType](bigArray);
            var bopd = ArrayOperations.operatorsGet[(int)prm._returnType](diffBuff[index]);

            object field;
            if (prm.type == DeviceParameterType.Accumulable)
            {
                var settings = prm.settings as AccumulableSettings;
                if (settings.differenceValue)
                {
                    // With differenceValue, row 0 starts from its own value and later rows start
                    // from the carry. The moving-difference operator returns the new carry, and
                    // for rows after the first the accumulation operator is also given the
                    // previous row's value, with or without limits.
                    field = id == 0 ? bop.get(id) : bopd.get(0);

                    field = ArrayOperations.operatorsMovingDiff[(int)prm._returnType](bigArray, field, id);
                    if (id > 0)
                    {
                        if (settings.limitation)
                            ArrayOperations.operatorsAccum_Limit[(int)prm._returnType](bigArray, bop.get(id - 1), settings.lMinimalValue, settings.lMaximalValue, id);
                        else ArrayOperations.operatorsAccum[(int)prm._returnType](bigArray, bop.get(id - 1), id);
                    }
                }
                else
                {
                    // Without differenceValue, row 0 starts from the return type's empty value,
                    // and the accumulated value returned becomes the carry.
                    field = id == 0 ? prm.emptyReturnValue() : bopd.get(0);

                    if (settings.limitation) field = ArrayOperations.operatorsAccum_Limit[(int)prm._returnType](bigArray, field, settings.lMinimalValue, settings.lMaximalValue, id);
                    else field = ArrayOperations.operatorsAccum[(int)prm._returnType](bigArray, field, id);
                }
            }
            else
            {
                var settings = prm.settings as DifferentialSettings;
                // Differential: row 0 starts from its own value when initVal is FirstValue and
                // from the empty value otherwise; later rows start from the carry.
                if (id == 0)
                {
                    if (settings.initVal == InitialValType.FirstValue) field = bop.get(id);
                    else field = prm.emptyReturnValue();
                }
                else field = bopd.get(0);

                field = ArrayOperations.operatorsMovingDiff[(int)prm._returnType](bigArray, field, id);
            }
            // Stores the carry for the next row.
            bopd.set(field, 0);
        }
    }
}
