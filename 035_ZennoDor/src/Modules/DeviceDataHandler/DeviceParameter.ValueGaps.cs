/*
 * Averages and gap-fills the per-sample value columns of a device parameter. AverageGroupedValues
 * walks a range of samples and sums values and time weights into groups. A group closes when its
 * weight reaches a set length, or when a filter, condition or jump ends the run, and its result is
 * written at the group's last index. The bit with value 2 in the matching flag array is set or
 * cleared to mark which indices hold a result. FillValueGaps reads such flag arrays to decide
 * which entries keep their value, and it fills the rest by smoothing between flagged indices or by
 * carrying values forward or backward, depending on the parameter kind.
 */
using GarraTix;
using System;
using System.Collections;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class DeviceParameter : DeviceParametersGroup
    {
        /// <summary>
        /// All per-sample arrays must cover masterStartIndex through subSubStopIndex. The filter,
        /// condition, jump, reference and step-duration inputs may be null, and then that test or
        /// output is skipped. Each step pairs startRelIndex with the next index, subStopIndex, and
        /// results only ever land on subStopIndex.
        /// </summary>
        internal static void AverageGroupedValues(double[] dataArray_timeIndependentTime, double[] refToCurrentRefParamValueArray, int masterStartIndex, int subSubStopIndex, double signOfDtDurationGrouping, DateTime[] simulationTimeArray, TimeSpan[] stepWiseTimeDifferenceArray, double[] simulationTimeStepDuration, bool[] filterArrayPass, bool[] filterArrayCondValues, bool filterArrayConstantComparisonValue, BitArray jumpsArrayPass, ValueUpdateType[] valueUpdateTypeFlagsArray, Func<double[], int, int, double> alternativeFunctionForTimestepDuration)
        {
            // Two sets of totals run side by side. The plain ones cover the open group, while the
            // previous ones keep the last emitted group and keep growing with every later step, so
            // a short tail can be emitted merged with it.
            double previousValueSum = 0;
            double valueSum = 0;
            double previousWeight = 0;
            double weight = 0;
            double previousWeightedReference = 0;
            double weightedReference = 0;
            double previousDuration = 0;
            double duration = 0;
            // The grouping length is used as a symmetric window: a weight counts as unfilled while
            // it stays strictly inside (-totalDuration, totalDuration), so negative weights also
            // work.
            double totalDuration = Math.Abs(signOfDtDurationGrouping);
            double negatedTotalDuration = -totalDuration;

            ref ValueUpdateType valueUpdateTypeFlagsArrayValue = ref valueUpdateTypeFlagsArray[masterStartIndex];
            // The start index is never an output of this pass, so its result bit is cleared.
            valueUpdateTypeFlagsArrayValue = (ValueUpdateType)((byte)valueUpdateTypeFlagsArrayValue & ~2);

            int startRelIndex = masterStartIndex;

            for (int subStopIndex = masterStartIndex + 1; subStopIndex <= subSubStopIndex; startRelIndex++, subStopIndex++)
            {
                // Only a step whose start sample passes the filter and matches the comparison
                // value is accumulated; any other step falls through to the record-closing block
                // below.
                if ((filterArrayPass == null || filterArrayPass[startRelIndex]) && (filterArrayCondValues == null || filterArrayCondValues[startRelIndex] == filterArrayConstantComparisonValue))
                {
                    // A step is skipped only when both of its ends are flagged as jumps.
                    if (jumpsArrayPass == null || !jumpsArrayPass[startRelIndex] || !jumpsArrayPass[subStopIndex])
                    {
                        double stepSeconds = stepWiseTimeDifferenceArray[subStopIndex].TotalSeconds;
                        previousDuration += stepSeconds;
                        duration += stepSeconds;
                        // With a step-duration array, the weight comes from the supplied function,
                        // called with (durations, current index, previous index); otherwise weight
                        // and duration are the same elapsed seconds.
                        double stepWeight = simulationTimeStepDuration != null ? alternativeFunctionForTimestepDuration(simulationTimeStepDuration, subStopIndex, startRelIndex) : stepSeconds;
                        previousWeight += stepWeight;
                        weight += stepWeight;
                        // This reads the incoming flag, because this index is only rewritten
                        // further down in the same iteration.
                        if (((byte)valueUpdateTypeFlagsArray[subStopIndex] & 2) == 2)
                            previousValueSum += dataArray_timeIndependentTime[subStopIndex];
                        // Values are summed unweighted and later divided by the summed weight. For
                        // example, with totalDuration 60 and three 20-second steps with values 1,
                        // 2 and 3, the weight hits 60 on the third step, so that index gets 6/60 =
                        // 0.1 and the first two are unflagged.
                        valueSum += dataArray_timeIndependentTime[subStopIndex];
                        if (refToCurrentRefParamValueArray != null)
                        {
                            // The reference is weighted by seconds and later divided by duration,
                            // so it stays a time-weighted mean even when weight comes from the
                            // supplied function.
                            previousWeightedReference += refToCurrentRefParamValueArray[subStopIndex] * stepSeconds;
                            weightedReference += refToCurrentRefParamValueArray[subStopIndex] * stepSeconds;
                        }

                        // The group is still below the window; the following checks decide whether
                        // the run ends here anyway.
                        if (negatedTotalDuration < weight && weight < totalDuration)
                        {
                            bool isGroupEnd = subStopIndex == subSubStopIndex
                                || (filterArrayPass != null && !filterArrayPass[subStopIndex])
                                || (filterArrayCondValues != null && filterArrayCondValues[subStopIndex] != filterArrayConstantComparisonValue)
                                || (jumpsArrayPass != null && jumpsArrayPass[subStopIndex]);

                            if (!isGroupEnd)
                            {
                                // If the next step alone would reach the window, the open group is
                                // closed now instead of being absorbed into that step's group.
                                double nextWeight = simulationTimeStepDuration != null ? alternativeFunctionForTimestepDuration(simulationTimeStepDuration, subStopIndex + 1, subStopIndex) : stepWiseTimeDifferenceArray[subStopIndex + 1].TotalSeconds;
                                if (!(negatedTotalDuration < nextWeight) || !(nextWeight < totalDuration))
                                    isGroupEnd = true;
                            }

                            if (isGroupEnd)
                            {
                                // With no group emitted since the last reset, the previous totals
                                // equal the open group, so a partial run under 60 seconds is left
                                // unflagged; otherwise the last group and the tail are merged into
                                // one value here.
                                if (negatedTotalDuration < previousWeight && previousWeight < totalDuration && previousDuration < 60)
                                {
                                    valueUpdateTypeFlagsArray[subStopIndex] = (ValueUpdateType)((byte)valueUpdateTypeFlagsArray[subStopIndex] & ~2);
                                }
                                else
                                {
                                    double quotient = previousValueSum / previousWeight;

                                    // NaN comes from 0/0 when previousWeight is zero; the index is
                                    // then left unflagged instead of being overwritten.
                                    if (double.IsNaN(quotient))
                                    {
                                        valueUpdateTypeFlagsArray[subStopIndex] = (ValueUpdateType)((byte)valueUpdateTypeFlagsArray[subStopIndex] & ~2);
                                    }
                                    else
                                    {
                                        dataArray_timeIndependentTime[subStopIndex] = quotient;
                                        // The reference falls back to 0 when no time has elapsed,
                                        // which avoids a division by zero.
                                        if (refToCurrentRefParamValueArray != null)
                                            refToCurrentRefParamValueArray[subStopIndex] = previousDuration != 0 ? previousWeightedReference / previousDuration : 0;

                                        valueUpdateTypeFlagsArray[subStopIndex] = (ValueUpdateType)((byte)valueUpdateTypeFlagsArray[subStopIndex] | 2);
                                    }
                                }
                            }
                            else
                            {
                                // An index in the middle of a group holds no result of its own.
                                valueUpdateTypeFlagsArray[subStopIndex] = (ValueUpdateType)((byte)valueUpdateTypeFlagsArray[subStopIndex] & ~2);
                            }
                        }
                        else
                        {
                            // The group has reached the window. A non-NaN result is written, and
                            // the current totals move into the previous ones so a later short tail
                            // can merge with this group.
                            double average = valueSum / weight;

                            if (double.IsNaN(average))
                            {
                                valueUpdateTypeFlagsArray[subStopIndex] = (ValueUpdateType)((byte)valueUpdateTypeFlagsArray[subStopIndex] & ~2);
                            }
                            else
                            {
                                dataArray_timeIndependentTime[subStopIndex] = average;
                                if (refToCurrentRefParamValueArray != null)
                                    refToCurrentRefParamValueArray[subStopIndex] = duration != 0 ? weightedReference / duration : 0;

                                valueUpdateTypeFlagsArray[subStopIndex] = (ValueUpdateType)((byte)valueUpdateTypeFlagsArray[subStopIndex] | 2);

                                previousValueSum = valueSum;
                                previousWeight = weight;
                                valueSum = weight = 0;

                                previousWeightedReference = weightedReference;
                                previousDuration = duration;
                                weightedReference = duration = 0;
                            }
                        }
                        // This skips the closing block, which deals only with samples that were
                        // not accumulated.
                        continue;
                    }
                }
                // Close the record at the end of the range, where the samples re-enter the filter, or at a jump
                if ((subStopIndex == subSubStopIndex) || ((filterArrayPass != null && !filterArrayPass[startRelIndex] && filterArrayPass[subStopIndex]) || (filterArrayCondValues != null && filterArrayCondValues[startRelIndex] != filterArrayConstantComparisonValue && filterArrayCondValues[subStopIndex] == filterArrayConstantComparisonValue)
                    || (jumpsArrayPass != null && jumpsArrayPass[subStopIndex])))
                {
                    // A closing point gets an explicit zero marked as a result, and every total
                    // restarts, so nothing from before the gap carries over.
                    dataArray_timeIndependentTime[subStopIndex] = 0;
                    if (refToCurrentRefParamValueArray != null)
                        refToCurrentRefParamValueArray[subStopIndex] = 0;

                    ref ValueUpdateType fixValueUpdateTypeFlagsReference = ref valueUpdateTypeFlagsArray[subStopIndex];
                    fixValueUpdateTypeFlagsReference = (ValueUpdateType)((byte)fixValueUpdateTypeFlagsReference | 2);
                    weight = previousWeight = valueSum = previousValueSum = 0;
                    duration = previousDuration = weightedReference = previousWeightedReference = 0;
                }
                else
                {
                    ref ValueUpdateType valueUpdateTypeFlagsReference2 = ref valueUpdateTypeFlagsArray[subStopIndex];
                    // Any other rejected sample holds no result.
                    valueUpdateTypeFlagsReference2 = (ValueUpdateType)((byte)valueUpdateTypeFlagsReference2 & ~2);
                }
            }
        }

        /// <summary>
        /// The column at columnIndex must be a T0[] and the next column its ValueUpdateType flags.
        /// A column of another type makes arrayRef null, and reading Length then throws.
        /// useRecordedValue chooses whether entries outside the flagged range take the nearest
        /// recorded value or defaultValue.
        /// </summary>
        private static void FillValueGaps<T0>(DeviceParameter parameter, DataArrays dataArrays, int columnIndex, T0 defaultValue, bool useRecordedValue)
        {
            var arr = dataArrays.tabular;
            T0[] arrayRef = arr[columnIndex] as T0[];
            ValueUpdateType[] valueRef = arr[columnIndex + 1] as ValueUpdateType[];
            int size;
            int lastIndex = (size = arrayRef.Length) - 1;
            bool isCumulative = parameter.kind == DeviceParameterKind.Cumulative;

            switch (parameter.kind)
            {
                case DeviceParameterKind.Standard:
                case DeviceParameterKind.Cumulative:
                case DeviceParameterKind.Custom:

                    int remapSimulationStepsIndex; T0 strippedValue; int cb; int cf;

                    // The operation selected by _returnType fills the span between each pair of
                    // consecutive flagged indices. The flag it receives tells it whether the
                    // parameter is cumulative.
                    var operationToUse = ArrayOperations.smoother[(int)parameter._returnType];
                    // Finds the first entry flagged IsValue; with none, the else branch gives the
                    // whole column the default.
                    if ((remapSimulationStepsIndex = Array.FindIndex(valueRef, (ValueUpdateType flag) => (flag & ValueUpdateType.IsValue) == ValueUpdateType.IsValue)) >= 0)
                    {
                        strippedValue = !useRecordedValue ? defaultValue : arrayRef[remapSimulationStepsIndex];
                        for (cb = 0; cb < remapSimulationStepsIndex; cb += 1)
                        {
                            arrayRef[cb] = strippedValue;
                        }

                        for (cb = remapSimulationStepsIndex + 1; cb < size; cb += 1)
                        {
                            if ((valueRef[cb] & ValueUpdateType.IsValue) == ValueUpdateType.IsValue)
                            {
                                // Each span between consecutive flagged indices is handed to the
                                // smoother. For example, flags at 2, 5 and 9 give calls for (2,5)
                                // and (5,9), while indices 0–1 and 10 onward are filled by the
                                // loops around this one.
                                operationToUse(arrayRef, remapSimulationStepsIndex, cb, dataArrays, isCumulative);

                                remapSimulationStepsIndex = cb;
                            }
                        }

                        strippedValue = !useRecordedValue ? defaultValue : arrayRef[remapSimulationStepsIndex];
                        for (cf = remapSimulationStepsIndex + 1; cf < size; cf += 1)
                        {
                            arrayRef[cf] = strippedValue;
                        }
                    }
                    else
                    {
                        T0 getV = defaultValue;
                        for (cb = 0; cb < size; cb += 1)
                        {
                            arrayRef[cb] = getV;
                        }
                    }
                    break;

                case DeviceParameterKind.Priority:
                case DeviceParameterKind.PriorityConstant:
                    // The seed comes from the last index whose flag lacks StillValueBeingUpdated,
                    // or is the default when there is none. The recheck on the next line only
                    // fails for index -1.
                    int remapSimulationStepsOnLastPriority_FirstIndex = Array.FindLastIndex(valueRef, (ValueUpdateType flag) => (flag & ValueUpdateType.StillValueBeingUpdated) != ValueUpdateType.StillValueBeingUpdated);
                    strippedValue = remapSimulationStepsOnLastPriority_FirstIndex >= 0 && (valueRef[remapSimulationStepsOnLastPriority_FirstIndex] & ValueUpdateType.StillValueBeingUpdated) != ValueUpdateType.StillValueBeingUpdated ? arrayRef[remapSimulationStepsOnLastPriority_FirstIndex] : defaultValue;
                    // Walks backward, so each unflagged entry takes the nearest IsValue entry to
                    // its right. For example, with size 6 and flags at 1 and 4, index 5 gets the
                    // seed, 2–3 get the value at 4, and 0 gets the value at 1.
                    for (cb = lastIndex; cb >= 0; cb--)
                    {
                        if ((valueRef[cb] & ValueUpdateType.IsValue) == ValueUpdateType.IsValue)
                        {
                            strippedValue = arrayRef[cb];
                        }
                        else
                        { arrayRef[cb] = strippedValue; }
                    }
                    break;

                case DeviceParameterKind.Normal:
                case DeviceParameterKind.NormalConstant:
                    // A Momentary parameter never seeds from data. Otherwise the seed is the first
                    // index whose flag lacks StillValueBeingUpdated.
                    int remapSimulationStepsOnLastNormalFirstIndex = parameter.type == DeviceParameterType.Momentary ? -1 : Array.FindIndex(valueRef, (ValueUpdateType flag) => (flag & ValueUpdateType.StillValueBeingUpdated) != ValueUpdateType.StillValueBeingUpdated);
                    strippedValue = remapSimulationStepsOnLastNormalFirstIndex >= 0 && (valueRef[remapSimulationStepsOnLastNormalFirstIndex] & ValueUpdateType.StillValueBeingUpdated) != ValueUpdateType.StillValueBeingUpdated ? arrayRef[remapSimulationStepsOnLastNormalFirstIndex] : defaultValue;
                    // Walks forward, so entries before the first IsValue index take the seed and
                    // each later unflagged entry takes the nearest flagged value to its left.
                    for (cb = 0; cb < size; cb++)
                    {
                        if ((valueRef[cb] & ValueUpdateType.IsValue) == ValueUpdateType.IsValue)
                        {
                            strippedValue = arrayRef[cb];
                        }
                        else
                        { arrayRef[cb] = strippedValue; }
                    }
                    break;

                // Any other kind leaves the column untouched.
                default:
                    break;
            }

            return;
        }
    }
}
