/*
 * Post-processes one device parameter's values, where the value array sits in DataArrays.tabular
 * at a start index and its ValueUpdateType flag array at the next index. The passes here apply
 * date-ranged tare tables, average samples over a time window, clamp samples to computed minimum
 * and maximum arrays, and zeroize with interpolation around zero points. Each pass works only on
 * entries whose OnTareChange bit is set, called fresh values in these comments. Tare processing
 * clears that bit for samples it can't tare, so any pass that tests the bit then skips them. Limit
 * arrays come from computeParameter and are cached on the DataArrays, keyed by expression and
 * return type, so parameters sharing a limit expression reuse one array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// A DAQ device's individual data parameter
    /// </summary>
    public sealed partial class DeviceParameter : DeviceParametersGroup
    {
        /// <summary>
        /// Applies tare tables.
        /// </summary>
        /// <param name="p_mod">AutoGRAPH Shell's working host</param>
        /// <param name="p_parameter">Parameter having the tare tables</param>
        /// <param name="p_dataSets">Data arrays of the device</param>
        /// <param name="p_parameterArrayStartIndex">Start index of the parameter's array in the data arrays</param>
        private static void m_processNormalTareTablesOfNormalParameter(IZennoDor p_mod, DeviceParameter p_parameter, DataArrays p_dataSets, int p_parameterArrayStartIndex)
        {
            // XOR with this mask is applied only to entries already known to have OnTareChange
            // set: that bit is cleared and the Invalid bit is flipped, so the sample stops
            // counting as fresh.
            const ValueUpdateType tareRejected = ValueUpdateType.OnTareChange | ValueUpdateType.Invalid;

            // udt holds one timestamp per sample; when tare tables carry date ranges, it selects
            // the table that covers each sample.
            var times = p_dataSets.udt;
            Array[] parameterArrays = p_dataSets.tabular;
            // The value array is read untyped here and cast to its element type inside the
            // matching switch case below.
            Array arrayM = parameterArrays[p_parameterArrayStartIndex];
            // The flag array is indexed in step with the values, the times and the supply array.
            ValueUpdateType[] arrayMU = parameterArrays[p_parameterArrayStartIndex + 1] as ValueUpdateType[];

            // count comes from the value array, and the flag, time and supply arrays are read with
            // the same indices, so each must be at least this long.
            int count = arrayM.Length;

            TotalSettings tSettings = p_parameter.settings;
            // The tare table property name is read from these settings, so the tare path expects a
            // ModifiableSettings instance.
            ModifiableSettings mSettings = tSettings as ModifiableSettings;

            // Stays true unless at least one usable tare table is found, and the closing loop then
            // rejects every fresh sample. This also covers return types other than the four
            // handled here.
            bool areAllTableEntriesInvalid = true;
            if (p_parameter._returnType == ReturnType.ktByte ||
                p_parameter._returnType == ReturnType.ktInt32 ||
                p_parameter._returnType == ReturnType.ktInt64 ||
                p_parameter._returnType == ReturnType.ktDouble)
            {
                // The property is created from the settings' tareTable, handed to the registry
                // lookup for this data set's guid, and its value is read back afterwards.
                RegistryProperty tareProperty = new RegistryProperty(mSettings.tareTable);
                p_mod.PropertiesRegistry.GetPropsTable(ElementType.DevicePar, p_dataSets.computeInfo.guid, true, new RegistryProperty[] { tareProperty }, false);
                PropertyTable parameterTares = tareProperty.value as PropertyTable;
                // A null value or any other property type fails this test, so every fresh sample
                // ends up rejected by the closing loop.
                if (parameterTares?.type == PropType.TareTable)
                {
                    // Collects only the tables that can actually be applied, each with its
                    // original start and end dates.
                    List<PropertyTableItem> validTares = new List<PropertyTableItem>();
                    // Items whose value is not a TareTable are skipped.
                    foreach (PropertyTableItem tare in parameterTares.items)
                    {
                        if (tare.value is TareTable tareBody)
                        {
                            // If createList can't build the entries for a table, it returns null
                            // and that table is dropped.
                            List<ComputeTareEntry> tableEntries = ComputeTareEntry.createList(tareBody.dependsOnSupply, tareBody.approximation, tareBody.items, true);
                            if (tableEntries != null)
                            {
                                // Each usable table is repackaged as (dependsOnSupply,
                                // approximation, entries), the tuple shape that getTaredValue
                                // reads.
                                validTares.Add(new PropertyTableItem(tare.startDT, tare.endDT, new Tuple<bool, ApproximationType, List<ComputeTareEntry>>(tareBody.dependsOnSupply, tareBody.approximation, tableEntries)));
                            }
                        }
                    }
                    if (validTares.Count > 0)
                    {
                        // From here the closing reject-all loop is skipped, and each sample is
                        // accepted or rejected on its own.
                        areAllTableEntriesInvalid = false;
                        // A single table with neither start nor end date covers every sample, so
                        // it is used directly and the per-sample date lookup is skipped. In every
                        // other case sameTare is null and tares holds all the usable tables.
                        Tuple<bool, ApproximationType, List<ComputeTareEntry>> sameTare = validTares.Count == 1 && (validTares[0].startDT == null && validTares[0].endDT == null) ? validTares[0].value as Tuple<bool, ApproximationType, List<ComputeTareEntry>> : null;
                        PropertyTableItem[] tares = sameTare == null ? validTares.ToArray() : null;
                        // supply is indexed like the values and is used only by tables that depend
                        // on supply.
                        double[] supply = p_dataSets.supply;
                        // Each case repeats the same two loops for its element type. Only the
                        // integer cases also reject results that fall outside the type's range.
                        switch (p_parameter._returnType)
                        {
                            case ReturnType.ktByte:
                                {
                                    // The cast matches the case's return type, and the tared
                                    // result is written back into the same array.
                                    byte[] arrayOfValues = arrayM as byte[];
                                    if (sameTare != null)
                                    {
                                        for (int index = 0; index < count; index++)
                                        {
                                            // Only fresh samples are tared; all other samples keep
                                            // their stored value and flags.
                                            if (((byte)arrayMU[index] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange)
                                            {
                                                // The byte is widened to double for the tare
                                                // function. A result outside 0 to 255, or NaN, fails
                                                // the range test and is rejected rather than stored.
                                                // For example, 254.6 passes and Convert.ToByte
                                                // rounds it to 255, while 255.2 is rejected.
                                                if (getTaredValue(Convert.ToDouble(arrayOfValues[index]), sameTare, supply[index], out double result) &&
                                                    0 <= result && result <= byte.MaxValue)
                                                {
                                                    arrayOfValues[index] = Convert.ToByte(result);
                                                }
                                                else
                                                {
                                                    // Reached on a zero supply for a supply-dependent
                                                    // table or on a result out of range.
                                                    arrayMU[index] ^= tareRejected;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Same per-sample scheme as above, but the table is chosen
                                        // by the sample's own timestamp.
                                        for (int index = 0; index < count; index++)
                                        {
                                            if (((byte)arrayMU[index] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange)
                                            {
                                                // GetCurrentValue picks the table entry for this
                                                // sample's time. If it yields anything other than a
                                                // tare tuple, the sample is rejected just like a
                                                // failed tare.
                                                if (PropertyTableItem.GetCurrentValue(tares, times[index]) is Tuple<bool, ApproximationType, List<ComputeTareEntry>> tare &&
                                                    getTaredValue(Convert.ToDouble(arrayOfValues[index]), tare, supply[index], out double result) &&
                                                    0 <= result && result <= byte.MaxValue)
                                                {
                                                    arrayOfValues[index] = Convert.ToByte(result);
                                                }
                                                else
                                                {
                                                    arrayMU[index] ^= tareRejected;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            case ReturnType.ktInt32:
                                {
                                    // Same scheme as the byte case, using the int range for the
                                    // check.
                                    int[] arrayOfValuesI = arrayM as int[];
                                    if (sameTare != null)
                                    {
                                        for (int index = 0; index < count; index++)
                                        {
                                            if (((byte)arrayMU[index] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange)
                                            {
                                                // NaN fails both comparisons, so a NaN tare output
                                                // is rejected instead of being converted.
                                                if (getTaredValue(Convert.ToDouble(arrayOfValuesI[index]), sameTare, supply[index], out double result) &&
                                                    int.MinValue <= result && result <= int.MaxValue)
                                                {
                                                    arrayOfValuesI[index] = Convert.ToInt32(result);
                                                }
                                                else
                                                {
                                                    arrayMU[index] ^= tareRejected;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int index = 0; index < count; index++)
                                        {
                                            if (((byte)arrayMU[index] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange)
                                            {
                                                if (PropertyTableItem.GetCurrentValue(tares, times[index]) is Tuple<bool, ApproximationType, List<ComputeTareEntry>> tare &&
                                                    getTaredValue(Convert.ToDouble(arrayOfValuesI[index]), tare, supply[index], out double result) &&
                                                    int.MinValue <= result && result <= int.MaxValue)
                                                {
                                                    arrayOfValuesI[index] = Convert.ToInt32(result);
                                                }
                                                else
                                                {
                                                    arrayMU[index] ^= tareRejected;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            case ReturnType.ktInt64:
                                {
                                    // Same scheme again, using the long range for the check.
                                    long[] arrayOfValues = arrayM as long[];
                                    if (sameTare != null)
                                    {
                                        for (int index = 0; index < count; index++)
                                        {
                                            if (((byte)arrayMU[index] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange)
                                            {
                                                if (getTaredValue(Convert.ToDouble(arrayOfValues[index]), sameTare, supply[index], out double result) &&
                                                    long.MinValue <= result && result <= long.MaxValue)
                                                {
                                                    arrayOfValues[index] = Convert.ToInt64(result);
                                                }
                                                else
                                                {
                                                    arrayMU[index] ^= tareRejected;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int index = 0; index < count; index++)
                                        {
                                            if (((byte)arrayMU[index] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange)
                                            {
                                                if (PropertyTableItem.GetCurrentValue(tares, times[index]) is Tuple<bool, ApproximationType, List<ComputeTareEntry>> tare &&
                                                    getTaredValue(Convert.ToDouble(arrayOfValues[index]), tare, supply[index], out double result) &&
                                                    long.MinValue <= result && result <= long.MaxValue)
                                                {
                                                    arrayOfValues[index] = Convert.ToInt64(result);
                                                }
                                                else
                                                {
                                                    arrayMU[index] ^= tareRejected;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            case ReturnType.ktDouble:
                                {
                                    // Double values need no range check or conversion.
                                    double[] arrayOfValues = arrayM as double[];
                                    if (sameTare != null)
                                    {
                                        for (int index = 0; index < count; index++)
                                        {
                                            if (((byte)arrayMU[index] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange)
                                            {
                                                // Double results are stored without any range test,
                                                // so a NaN or infinite tare output is kept and the
                                                // sample stays fresh. In this branch only a zero
                                                // supply for a supply-dependent table leads to
                                                // rejection.
                                                if (getTaredValue(arrayOfValues[index], sameTare, supply[index], out double result))
                                                {
                                                    arrayOfValues[index] = result;
                                                }
                                                else
                                                {
                                                    arrayMU[index] ^= tareRejected;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        for (int index = 0; index < count; index++)
                                        {
                                            if (((byte)arrayMU[index] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange)
                                            {
                                                // Here a sample is rejected either when no tare
                                                // tuple is found for its time or when the supply is
                                                // zero for a supply-dependent table.
                                                if (PropertyTableItem.GetCurrentValue(tares, times[index]) is Tuple<bool, ApproximationType, List<ComputeTareEntry>> tare &&
                                                    getTaredValue(arrayOfValues[index], tare, supply[index], out double result))
                                                {
                                                    arrayOfValues[index] = result;
                                                }
                                                else
                                                {
                                                    arrayMU[index] ^= tareRejected;
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            // Reached when no usable tare table exists. Every fresh sample is rejected, and
            // non-fresh samples are left untouched.
            if (areAllTableEntriesInvalid)
            {
                for (int index = 0; index < count; index++)
                {
                    if (((byte)arrayMU[index] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange)
                    {
                        arrayMU[index] ^= tareRejected;
                    }
                }
            }

            // Applies the tare function; fails when the tare depends on a supply that is zero.
            static bool getTaredValue(double p_value, Tuple<bool, ApproximationType, List<ComputeTareEntry>> p_tare, double p_supply, out double p_result)
            {
                // Item1 is the dependsOnSupply flag. The raw value is first divided by the supply,
                // so 50 with a supply of 10 becomes 5 before the table is applied.
                if (p_tare.Item1)
                {
                    if (p_supply == 0)
                    {
                        // The result is unused on failure; the caller rejects the sample instead
                        // of storing it.
                        p_result = 0;
                        return false;
                    }
                    p_value /= p_supply;
                }
                // Item2 is the approximation type and Item3 the entry list built by createList.
                p_result = ComputeTareEntry.tareFunc(p_tare.Item2, p_value, p_tare.Item3);
                return true;
            }
        }

        /// <summary>
        /// Averages interrupted parameter arrays.
        /// </summary>
        /// <param name="p_parameter">Parameter with settings on how to average interrupted values</param>
        /// <param name="p_dataSets">Data arrays structure</param>
        /// <param name="p_historicalDataSets">Historical data arrays structure</param>
        /// <param name="p_parameterArrayStartIndex">Start index of the parameter's array</param>
        private static void m_averageFreshValues(DeviceParameter p_parameter, DataArrays p_dataSets, HandlerArrays p_historicalDataSets, int p_parameterArrayStartIndex)
        {
            // Uses the same value and flag layout as the tare pass.
            Array[] parameterArrays = p_dataSets.tabular;
            Array arrayM = parameterArrays[p_parameterArrayStartIndex];
            ValueUpdateType[] arrayMU = parameterArrays[p_parameterArrayStartIndex + 1] as ValueUpdateType[];

            // The value array is later cast to double[] only, so this pass expects a double-typed
            // parameter.
            int count = arrayM.Length;

            ModifiableSettings mSettings = p_parameter.settings as ModifiableSettings;

            // countUp is the number of fresh samples; it sizes the compact index and value copies
            // below.
            int countUp = arrayMU.Count(arrayU => ((byte)arrayU & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange);
            if (countUp > 0) // do it only if fresh values did come in
            {
                DateTime[] times = p_dataSets.udt;
                // Averages are written here, while the flags are never changed by this pass.
                double[] arrayOfValues = arrayM as double[];

                // freshValues is a copy of the fresh values in array order, and every average
                // reads from that copy. Values already replaced in arrayOfValues therefore never
                // feed into the averages of later samples.
                int[] freshIndices = new int[countUp];
                double[] freshValues = new double[countUp];
                // j stops the scan once every fresh sample has been copied.
                for (int index = 0, j = 0; index < count && j < countUp; index++)
                {
                    if (((byte)arrayMU[index] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange)
                    {
                        freshIndices[j] = index;
                        freshValues[j] = arrayOfValues[index];
                        j++;
                    }
                }

                // Where possible, average.
                if (p_historicalDataSets.firstIndex >= 0)
                {
                    // The window is centred on each fresh sample and spans averagingInterval
                    // minutes in total, so an interval of 2 gives one minute on each side.
                    TimeSpan delta = TimeSpan.FromMinutes(mSettings.averagingInterval / 2d);
                    // countM is the last position in the fresh list, the furthest b may advance.
                    int countM = countUp - 1;
                    // a and b are positions in the fresh list that bound the current window [a,
                    // b]. freshSum is the sum of the window's countable values, and errorCount is
                    // how many window values failed the IsNormal-or-zero test.
                    int a = 0, b = 0;
                    double freshSum = 0;
                    int errorCount = 0;
                    // The window starts as just the first fresh sample, so its value is counted
                    // before the loop begins.
                    if (IsNormal(freshValues[b]) || freshValues[b] == 0)
                    {
                        freshSum += freshValues[b];
                    }
                    else
                    {
                        errorCount++;
                    }

                    // For each fresh entry...
                    for (int i = 0; i < countUp; i++)
                    {
                        int aim = freshIndices[i];
                        // half1 and half2 are the window's time bounds around the sample at aim.
                        DateTime half1 = times[aim] - delta;
                        DateTime half2 = times[aim] + delta;

                        // a would move right.
                        while (a < i && times[freshIndices[a]] < half1)
                        {
                            // A leaving sample is uncounted with the same test used when it
                            // entered, which keeps freshSum and errorCount matched to the window.
                            if (IsNormal(freshValues[a]) || freshValues[a] == 0)
                            {
                                freshSum -= freshValues[a];
                            }
                            else
                            {
                                errorCount--;
                            }
                            a++;
                        }

                        // b would move right.
                        while (b < countM)
                        {
                            // The window grows while the next fresh sample's time is within half2.
                            // The two-pointer scan relies on times not decreasing along the array.
                            if (times[freshIndices[b + 1]] <= half2)
                            {
                                b++;
                                // Adding a new value while it is within the range.
                                if (IsNormal(freshValues[b]) || freshValues[b] == 0)
                                {
                                    freshSum += freshValues[b];
                                }
                                else
                                {
                                    errorCount++;
                                }
                            }
                            else break;
                        }

                        // At least two samples lie in the window. When passEdgeValues is set, a
                        // sample that is itself the first or last sample of its window keeps its
                        // own value.
                        if (a < b) // meaning aim is surrounded by other possible values
                        {
                            if (!mSettings.passEdgeValues || (a < i && i < b))
                            {
                                // Any error in the window makes the average NaN. Example with one
                                // minute on each side and fresh samples at 0 s, 30 s and 90 s with
                                // values 1, 2 and 6: the middle sample sees all three and becomes
                                // 3. The first becomes 1.5 and the last becomes 4, but those two
                                // keep 1 and 6 when passEdgeValues is set.
                                arrayOfValues[aim] = errorCount == 0 ? freshSum / (b - a + 1) : double.NaN;
                            }
                        }
                    }
                }
                else
                {
                    // a, b are simply not available - we'll average it all.
                    double allValue = freshValues.Sum() / countUp;
                    // Without historical data, every fresh sample gets the plain mean of all fresh
                    // values, with no IsNormal filtering, so a single NaN makes them all NaN.
                    for (int index = 0; index < countUp; index++)
                    {
                        int aim = freshIndices[index];
                        arrayOfValues[aim] = allValue;
                    }
                }
            }
        }

        /// <summary>
        /// Calculates limit arrays.
        /// </summary>
        /// <param name="p_parameter">Device parameter</param>
        /// <param name="p_dataSets">Data arrays structure</param>
        /// <param name="p_historicalDataSets">Historical data arrays structure</param>
        /// <param name="p_parameterArrayStartIndex">Start index of the parameter's array</param>
        /// <param name="p_crdIfs">Supply's vocabulary to be passed if it's not null</param>
        /// <param name="p_isBoundaryCalculationExcluded">If this parameter is <see langword="true"/>, then rather than synthesizing the output depending
        /// on both boundaries, instead generate the output arrays without regard for boundary values.</param>
        private static void m_applyLimits(DeviceParameter p_parameter, DataArrays p_dataSets, HandlerArrays p_historicalDataSets, int p_parameterArrayStartIndex, ref CrdIndependentFields p_crdIfs, ParameterInitInfo p_initInfo, ValInfoLists p_list, ValInfoLists p_l2, bool p_isBoundaryCalculationExcluded)
        {
            // Uses the same value and flag layout as the other passes, and only fresh samples are
            // clamped.
            Array[] parameterArrays = p_dataSets.tabular;
            Array arrayM = parameterArrays[p_parameterArrayStartIndex];
            ValueUpdateType[] arrayMU = parameterArrays[p_parameterArrayStartIndex + 1] as ValueUpdateType[];

            int count = arrayM.Length;

            ModifiableSettings mSettings = p_parameter.settings as ModifiableSettings;

            // The cache lives on the data set, so a limit array computed for one parameter is
            // reused by any parameter in the same data set with the same expression and return
            // type.
            if (p_dataSets.cachedLimitArrays == null)
            {
                p_dataSets.cachedLimitArrays = new SortedDictionary<string, Array>();
            }
            // A minimum is applied only when its expression has a compiled assembly.
            if (mSettings.lMinimalValueAsm.asm != null)
            {
                // The return type is part of the key because the limit is computed into an array
                // of the parameter's element type.
                string key = $"{mSettings.lMinimalValueExpression}<{p_parameter._returnType}>";
                // On a miss, minimalValues stays null. The as cast in the matching case then also
                // yields null, which triggers computation.
                p_dataSets.cachedLimitArrays.TryGetValue(key, out Array minimalValues);
                switch (p_parameter._returnType)
                {
                    case ReturnType.ktByte:
                        {
                            byte[] arrayOfMinimalValues = minimalValues as byte[];
                            if (arrayOfMinimalValues == null)
                            {
                                // The limit is computed into a new array of count elements,
                                // assigned inline so the clamping loop below uses that same array.
                                computeParameter(mSettings.lMinimalValueExpression, p_parameter._returnType, mSettings.lMinimalValueAsm, p_dataSets, p_historicalDataSets, p_initInfo, arrayOfMinimalValues = new byte[count], null, false, ref p_crdIfs, p_list, p_l2, p_parameter.UsedParams, p_isBoundaryCalculationExcluded);
                                // An array computed with boundary calculation excluded is not
                                // cached, so a later call without that flag computes its own
                                // array.
                                if (!p_isBoundaryCalculationExcluded)
                                {
                                    p_dataSets.cachedLimitArrays.Add(key, arrayOfMinimalValues);
                                }
                            }
                            byte[] arrayOfValues = arrayM as byte[];
                            for (int i = 0; i < count; i++)
                            {
                                // Fresh samples below the minimum are raised to it, and the
                                // comparison uses the element type.
                                if (((byte)arrayMU[i] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange &&
                                    arrayOfValues[i] < arrayOfMinimalValues[i])
                                {
                                    arrayOfValues[i] = arrayOfMinimalValues[i];
                                }
                            }
                        }
                        break;
                    case ReturnType.ktInt32:
                        {
                            int[] arrayOfMinimalValues = minimalValues as int[];
                            if (arrayOfMinimalValues == null)
                            {
                                computeParameter(mSettings.lMinimalValueExpression, p_parameter._returnType, mSettings.lMinimalValueAsm, p_dataSets, p_historicalDataSets, p_initInfo, arrayOfMinimalValues = new int[count], null, false, ref p_crdIfs, p_list, p_l2, p_parameter.UsedParams, p_isBoundaryCalculationExcluded);
                                if (!p_isBoundaryCalculationExcluded)
                                {
                                    p_dataSets.cachedLimitArrays.Add(key, arrayOfMinimalValues);
                                }
                            }
                            int[] arrayOfValues = arrayM as int[];
                            for (int i = 0; i < count; i++)
                            {
                                if (((byte)arrayMU[i] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange &&
                                    arrayOfValues[i] < arrayOfMinimalValues[i])
                                {
                                    arrayOfValues[i] = arrayOfMinimalValues[i];
                                }
                            }
                        }
                        break;
                    case ReturnType.ktInt64:
                        {
                            long[] arrayOfMinimalValues = minimalValues as long[];
                            if (arrayOfMinimalValues == null)
                            {
                                computeParameter(mSettings.lMinimalValueExpression, p_parameter._returnType, mSettings.lMinimalValueAsm, p_dataSets, p_historicalDataSets, p_initInfo, arrayOfMinimalValues = new long[count], null, false, ref p_crdIfs, p_list, p_l2, p_parameter.UsedParams, p_isBoundaryCalculationExcluded);
                                if (!p_isBoundaryCalculationExcluded)
                                {
                                    p_dataSets.cachedLimitArrays.Add(key, arrayOfMinimalValues);
                                }
                            }
                            long[] arrayOfValues = arrayM as long[];
                            for (int i = 0; i < count; i++)
                            {
                                if (((byte)arrayMU[i] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange &&
                                    arrayOfValues[i] < arrayOfMinimalValues[i])
                                {
                                    arrayOfValues[i] = arrayOfMinimalValues[i];
                                }
                            }
                        }
                        break;
                    case ReturnType.ktDouble:
                        {
                            // For doubles, a NaN sample or a NaN limit fails the comparison, so
                            // that sample is left as it is.
                            double[] arrayOfMinimalValues = minimalValues as double[];
                            if (arrayOfMinimalValues == null)
                            {
                                computeParameter(mSettings.lMinimalValueExpression, p_parameter._returnType, mSettings.lMinimalValueAsm, p_dataSets, p_historicalDataSets, p_initInfo, arrayOfMinimalValues = new double[count], null, false, ref p_crdIfs, p_list, p_l2, p_parameter.UsedParams, p_isBoundaryCalculationExcluded);
                                if (!p_isBoundaryCalculationExcluded)
                                {
                                    p_dataSets.cachedLimitArrays.Add(key, arrayOfMinimalValues);
                                }
                            }
                            double[] arrayOfValues = arrayM as double[];
                            for (int i = 0; i < count; i++)
                            {
                                if (((byte)arrayMU[i] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange &&
                                    arrayOfValues[i] < arrayOfMinimalValues[i])
                                {
                                    arrayOfValues[i] = arrayOfMinimalValues[i];
                                }
                            }
                        }
                        break;
                }
            }
            // The maximum is applied after the minimum, so where the minimum exceeds the maximum
            // the maximum wins. With a minimum of 10, a maximum of 5 and a value of 3, the value
            // becomes 10 and then 5.
            if (mSettings.lMaximalValueAsm.asm != null)
            {
                string key = $"{mSettings.lMaximalValueExpression}<{p_parameter._returnType}>";
                // A minimum and a maximum with the same expression build the same key, so they
                // share one cached array.
                p_dataSets.cachedLimitArrays.TryGetValue(key, out Array valuesAtMost);
                switch (p_parameter._returnType)
                {
                    case ReturnType.ktByte:
                        {
                            byte[] valuesAtMostA = valuesAtMost as byte[];
                            if (valuesAtMostA == null)
                            {
                                computeParameter(mSettings.lMaximalValueExpression, p_parameter._returnType, mSettings.lMaximalValueAsm, p_dataSets, p_historicalDataSets, p_initInfo, valuesAtMostA = new byte[count], null, false, ref p_crdIfs, p_list, p_l2, p_parameter.UsedParams, p_isBoundaryCalculationExcluded);
                                if (!p_isBoundaryCalculationExcluded)
                                {
                                    p_dataSets.cachedLimitArrays.Add(key, valuesAtMostA);
                                }
                            }
                            byte[] arrayOfValues = arrayM as byte[];
                            for (int i = 0; i < count; i++)
                            {
                                // Fresh samples above the maximum are lowered to it; non-fresh
                                // samples are never clamped.
                                if (((byte)arrayMU[i] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange &&
                                    arrayOfValues[i] > valuesAtMostA[i])
                                {
                                    arrayOfValues[i] = valuesAtMostA[i];
                                }
                            }
                        }
                        break;
                    case ReturnType.ktInt32:
                        {
                            int[] valuesAtMostA = valuesAtMost as int[];
                            if (valuesAtMostA == null)
                            {
                                computeParameter(mSettings.lMaximalValueExpression, p_parameter._returnType, mSettings.lMaximalValueAsm, p_dataSets, p_historicalDataSets, p_initInfo, valuesAtMostA = new int[count], null, false, ref p_crdIfs, p_list, p_l2, p_parameter.UsedParams, p_isBoundaryCalculationExcluded);
                                if (!p_isBoundaryCalculationExcluded)
                                {
                                    p_dataSets.cachedLimitArrays.Add(key, valuesAtMostA);
                                }
                            }
                            int[] arrayOfValues = arrayM as int[];
                            for (int i = 0; i < count; i++)
                            {
                                if (((byte)arrayMU[i] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange &&
                                    arrayOfValues[i] > valuesAtMostA[i])
                                {
                                    arrayOfValues[i] = valuesAtMostA[i];
                                }
                            }
                        }
                        break;
                    case ReturnType.ktInt64:
                        {
                            long[] valuesAtMostA = valuesAtMost as long[];
                            if (valuesAtMostA == null)
                            {
                                computeParameter(mSettings.lMaximalValueExpression, p_parameter._returnType, mSettings.lMaximalValueAsm, p_dataSets, p_historicalDataSets, p_initInfo, valuesAtMostA = new long[count], null, false, ref p_crdIfs, p_list, p_l2, p_parameter.UsedParams, p_isBoundaryCalculationExcluded);
                                if (!p_isBoundaryCalculationExcluded)
                                {
                                    p_dataSets.cachedLimitArrays.Add(key, valuesAtMostA);
                                }
                            }
                            long[] arrayOfValues = arrayM as long[];
                            for (int i = 0; i < count; i++)
                            {
                                if (((byte)arrayMU[i] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange &&
                                    arrayOfValues[i] > valuesAtMostA[i])
                                {
                                    arrayOfValues[i] = valuesAtMostA[i];
                                }
                            }
                        }
                        break;
                    case ReturnType.ktDouble:
                        {
                            double[] valuesAtMostA = valuesAtMost as double[];
                            if (valuesAtMostA == null)
                            {
                                computeParameter(mSettings.lMaximalValueExpression, p_parameter._returnType, mSettings.lMaximalValueAsm, p_dataSets, p_historicalDataSets, p_initInfo, valuesAtMostA = new double[count], null, false, ref p_crdIfs, p_list, p_l2, p_parameter.UsedParams, p_isBoundaryCalculationExcluded);
                                if (!p_isBoundaryCalculationExcluded)
                                {
                                    p_dataSets.cachedLimitArrays.Add(key, valuesAtMostA);
                                }
                            }
                            double[] arrayOfValues = arrayM as double[];
                            for (int i = 0; i < count; i++)
                            {
                                if (((byte)arrayMU[i] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange &&
                                    arrayOfValues[i] > valuesAtMostA[i])
                                {
                                    arrayOfValues[i] = valuesAtMostA[i];
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Zeroizes values.
        /// </summary>
        /// <param name="p_parameter">Device parameter</param>
        /// <param name="p_dataSets">Data arrays structure</param>
        /// <param name="p_historicalDataSets">Historical data arrays structure</param>
        /// <param name="p_parameterArrayStartIndex">Start index of the parameter's array</param>
        /// <param name="p_crdIfs">Supply's vocabulary to be passed if it's not null</param>
        /// <param name="p_isBoundaryCalculationExcluded">If this parameter is <see langword="true"/>, then rather than synthesizing the output depending
        /// on both boundaries, instead generate the output arrays without regard for boundary values.</param>
        private static void m_zeroize(DeviceParameter p_parameter, DataArrays p_dataSets, HandlerArrays p_historicalDataSets, int p_parameterArrayStartIndex, ref CrdIndependentFields p_crdIfs, ParameterInitInfo p_initInfo, ValInfoLists p_list, ValInfoLists p_l2, bool p_isBoundaryCalculationExcluded)
        {
            // The zeroize pass exits here at once for every other return type, before any arrays
            // are read.
            if (p_parameter._returnType != ReturnType.ktDouble) return; // limit to real-number arrays

            Array[] parameterArrays = p_dataSets.tabular;
            Array arrayM = parameterArrays[p_parameterArrayStartIndex];
            ValueUpdateType[] arrayMU = parameterArrays[p_parameterArrayStartIndex + 1] as ValueUpdateType[];

            int count = arrayM.Length;
            // Only DisplacementNegative parameters may interpolate by run values instead of by
            // time.
            bool isDisplacement = (p_parameter.kind == DeviceParameterKind.DisplacementNegative);

            // The routine is chosen by the return type's numeric value, and it runs even when no
            // zeroize condition is configured.
            ArrayOperations.zeroize[(int)p_parameter._returnType](arrayM); // to initial value

            ModifiableSettings mSettings = p_parameter.settings as ModifiableSettings;
            // Without a compiled zeroize condition, nothing beyond the call above happens.
            if (mSettings.zeroizeAsm.asm != null)
            {
                // isZeroAt receives the condition's per-sample result and listZeroAt its flags.
                // fillForward processes both before they are read.
                bool[] isZeroAt = new bool[count];
                ValueUpdateType[] listZeroAt = new ValueUpdateType[count];
                computeParameter(mSettings.zeroizeCondition, mSettings.zeroizeAsm, p_dataSets, p_historicalDataSets, p_initInfo, isZeroAt, listZeroAt, ref p_crdIfs, p_list, p_l2, p_parameter.UsedParams, p_isBoundaryCalculationExcluded);
                fillForward(isZeroAt, listZeroAt);

                // The first fresh sample anchors the interpolation. With no fresh sample the
                // method stops here, and even samples the condition zeroed are not set to 0.
                int firstZeroIndex = Array.FindIndex(arrayMU, arrayU => ((byte)arrayU & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange);
                if (firstZeroIndex >= 0)
                {
                    double[] arrayOfValues = arrayM as double[];

                    // Where possible, interpolate.
                    int a = 0, b = firstZeroIndex;
                    // Segments run between consecutive fresh samples, with a and b holding the
                    // previous fresh index and c the current one. The first call has b equal to c,
                    // so its slope is zero and samples before the first fresh one get that fresh
                    // value. The tail call passes b as the end value, so samples after the last
                    // fresh one get its value.
                    for (int c = firstZeroIndex; c < count; c++)
                    {
                        if (((byte)arrayMU[c] & (byte)ValueUpdateType.OnTareChange) == (byte)ValueUpdateType.OnTareChange)
                        {
                            // interpolate entries from a through c
                            m_zeroInterpolation(a, b, c, c, arrayOfValues, arrayMU, p_dataSets, isDisplacement, isZeroAt);

                            // The current fresh sample starts the next segment. The inner call
                            // marks only positions up to c, which this loop has already passed, so
                            // the flags it sets open no extra segments.
                            a = c;
                            b = c;
                        }
                    }
                    // interpolate a through count - 1
                    m_zeroInterpolation(a, b, count - 1, b, arrayOfValues, arrayMU, p_dataSets, isDisplacement, isZeroAt);

                    // Finally, every sample the condition zeroed is forced to 0, overriding any
                    // interpolated value at that position.
                    for (int i = 0; i < count; i++)
                    {
                        if (isZeroAt[i]) // if user zeroized
                        {
                            arrayOfValues[i] = 0;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Walks adjacent pairs (f, g = f + 1) from p_a to p_c. Only where the zeroize state
        /// changes between a pair does it fill the non-zeroed side with an interpolated value and
        /// mark both sides fresh. Samples away from such a change keep their values. Because g
        /// starts at p_a + 1, nothing runs when p_c equals p_a.
        /// </summary>
        private static void m_zeroInterpolation(int p_a, int p_b, int p_c, int p_d, double[] p_values, ValueUpdateType[] p_list, DataArrays p_dataSets, bool p_isDisplacement, bool[] p_didZeroize)
        {
            int f = p_a;
            for (int g = f + 1; g <= p_c; g++)
            {
                if (p_didZeroize[f] && !p_didZeroize[g])
                { // f-th value is zero point, interpolate through g-th
                    m_zeroInterpolation(p_a, p_b, p_c, p_d, p_values, p_dataSets, p_isDisplacement, g);

                    // Both sides of the change get the OnTareChange flag, so later checks treat
                    // them as fresh.
                    p_list[f] |= ValueUpdateType.OnTareChange;
                    p_list[g] |= ValueUpdateType.OnTareChange;
                }
                else if (!p_didZeroize[f] && p_didZeroize[g])
                { // g-th value is zero point, interpolate through f-th
                    // Here the earlier sample of the pair is the one that is not zeroed, so it
                    // receives the interpolated value.
                    m_zeroInterpolation(p_a, p_b, p_c, p_d, p_values, p_dataSets, p_isDisplacement, f);

                    p_list[f] |= ValueUpdateType.OnTareChange;
                    p_list[g] |= ValueUpdateType.OnTareChange;
                }
                f++;
            }
        }
        /// <summary>
        /// Sets p_values[p_i] to p_values[p_b] plus the change from p_b to p_d, scaled by how far
        /// p_i lies from p_a towards p_c. The fraction uses run values for displacement parameters
        /// when they rise over the span. Otherwise it uses timestamps when they advance, and plain
        /// indices as the last resort.
        /// </summary>
        private static void m_zeroInterpolation(int p_a, int p_b, int p_c, int p_d, double[] p_values, DataArrays p_dataSets, bool p_isDisplacement, int p_i)
        {
            double p_yIntercept = p_values[p_b];
            // In every call made from m_zeroize, the intercept sample p_b is the segment's start
            // or both ends coincide, so the fraction measured from p_a lines up with it.
            double p_slope = p_values[p_d] - p_yIntercept;

            // Example: run values of 100 at p_a, 200 at p_c and 150 at p_i, with values of 10 at
            // p_b and 20 at p_d, give 10 + 10 × 50 / 100 = 15.
            if (p_isDisplacement && p_dataSets.run != null)
            { // use run values
                double[] runValues = p_dataSets.run;
                double b = runValues[p_a];
                double slope = runValues[p_c] - b;
                if (slope > 0)
                {
                    p_values[p_i] = p_yIntercept + p_slope * (runValues[p_i] - b) / slope;
                    return;
                }
            }
            // use datum values
            DateTime[] udt = p_dataSets.udt;
            // Reached when the run values don't apply or don't rise over the span. Equal
            // timestamps at p_a and p_c fall through to the index fraction.
            DateTime pointA = udt[p_a];
            double slope1 = (udt[p_c] - pointA).TotalSeconds;
            if (slope1 > 0)
            {
                // Example: a start at 0 s, an end at 10 s and p_i at 4 s, with values moving from
                // 10 to 20, give 10 + 10 × 4 / 10 = 14.
                p_values[p_i] = p_yIntercept + p_slope * (udt[p_i] - pointA).TotalSeconds / slope1;
                return;
            }
            // use index values
            double slope2 = p_c - p_a;
            // The first overload calls this only with p_c greater than p_a, so slope2 is never
            // zero here.
            p_values[p_i] = p_yIntercept + p_slope * (p_i - p_a) / slope2;
        }
    }
}
