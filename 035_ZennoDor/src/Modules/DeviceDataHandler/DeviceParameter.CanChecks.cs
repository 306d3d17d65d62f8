/*
 * Fills per-item output arrays for CAN-derived device parameters by walking the record arrays of a
 * DataArrays source. Each check method returns false for an unhandled identifier or return type.
 * Otherwise it chooses an evaluator and a data-type flag from the identifier and scans every item.
 * For each item allowed by both masks whose record type ID matches, it evaluates the record, marks
 * success and ORs the flag into the caller's flags. The last value produced is carried forward
 * into the output at every index. Shared helpers parse indexed or quoted parameter names and
 * spread a property's values over index ranges of the time series.
 */
using GarraTix;
using ZennoDor.Extenders;
using BINParser;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class DeviceParameter : DeviceParametersGroup
    {
        /// <summary>
        /// Groups parallel per-item arrays and a BitArray; every field starts as null, so a
        /// consumer must allocate each array before writing into it.
        /// </summary>
        private class JsonOutput
        {
            public double[] pr = null;
            public double[] rs = null;
            public double[] rh_tp = null;
            public double[] ot_temp = null;
            public double[] tp_temp = null;
            public double[] pln_level = null;
            public double[] a_pm = null;
            public double[] ol_temp = null;
            public ValueUpdateType[] ot_temp_method_upd = null;
            public ValueUpdateType[] ol_temp_method_upd = null;
            public ValueUpdateType[] tp_temp_source_upd = null;
            public bool[] pln_level_ok = null;
            public bool[] fuelSensorValueSrcCAN = null;
            public BitArray fuelSensorValueSrcCANExists = null;
        }

        /// <summary>
        /// Pairs a numeric value with a start and an end position; the constructor only stores the
        /// three arguments.
        /// </summary>
        private struct ValueRange
        {
            public int start;
            public int end;
            public double value;

            public ValueRange(int start, int end, double value)
            {
                this.start = start;
                this.end = end;
                this.value = value;
            }
        }
 
        /// <summary>
        /// Handles the gsensor, rotating_machinery_age and tires identifiers from type-13 records,
        /// writing a double for every item index in format.itemsCount.
        /// </summary>
        private static bool checkFDMP(string id, ReturnType retType, DataArrays src, HandlerArrays format,
            ref CrdIndependentFields.DataType flags, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> observedParameters,
            string parameterName, Array output, bool[] forceOutputting, ValueUpdateType[] succFlags,
            AGBitArray mask, AGBitArray mask2, ref ElementType elementType)
        {
            // Only Double1 is handled, so the cast of output to double[] below is reached only for
            // that return type.
            if (retType != ReturnType.Double1)
                return false;

            CrdIndependentFields.DataType flag = CrdIndependentFields.DataType.GSENSOR_0;
            double[] outputData = (double[])output;

            DeviceRecord[] inputData = src.records;
            byte[] inputTypes = src.typeID;

            DeviceCAN4Record d = null;
            double value = 0.0d;
            Func<bool> evaluator;

            // The flag is an offset from GSENSOR_0; for example "gsensor_z" gives GSENSOR_0 + 2
            // and "tiresAccX" gives GSENSOR_0 + 3, and each rotating_machinery_age name shares the
            // offset of its gsensor twin.
            switch (id)
            {
                case "rotating_machinery_age_x":
                case "gsensor_x":
                    // The lambda captures d and value as variables, not as copies, so it sees
                    // whichever record d holds when it is called and writes its result back into
                    // value.
                    evaluator = () => checkGSensorX(d, ref value);
                    break;
                case "rotating_machinery_age_y":
                case "gsensor_y":
                    flag += 1;
                    evaluator = () => checkGSensorY(d, ref value);
                    break;
                case "rotating_machinery_age_z":
                case "gsensor_z":
                    flag += 2;
                    evaluator = () => checkGSensorZ(d, ref value);
                    break;
                case "tiresAccY":
                    flag += 4;
                    evaluator = () => checkGSensorTAccY(d, ref value);
                    break;
                case "tiresAccX":
                    flag += 3;
                    evaluator = () => checkGSensorTAccX(d, ref value);
                    break;
                case "tiresFilterHours":
                    flag += 5;
                    evaluator = () => checkTiresFilterHours(d, ref value);
                    break;
                default:
                    return false;
            }

            // value is declared outside the loop, so an item that is masked out, of another type
            // or not updated by the evaluator receives the most recent value, and items before the
            // first update receive 0.0.
            for (int k = 0; k < format.itemsCount; k++)
            {
                if (mask[k])
                {
                    if (mask2[k])
                    {
                        // Only type ID 13 is paired with DeviceCAN4Record, and the cast on the
                        // next line depends on that pairing.
                        if (inputTypes[k] == 13)
                        {
                            // d must be assigned before evaluator() runs because the lambda reads
                            // it at call time.
                            d = (DeviceCAN4Record)inputData[k];
                            if (evaluator())
                            {
                                if (succFlags != null)
                                    succFlags[k] |= ValueUpdateType.Calculated;

                                // flags is passed by ref and only ORed, so bits set by earlier
                                // items or earlier calls are never cleared here.
                                flags |= flag;
                            }
                        }
                    }
                }
                // This assignment runs for every index, including masked ones, so output is fully
                // overwritten from 0 to itemsCount - 1.
                outputData[k] = value;
            }
            return true;
        }

        /// <summary>
        /// Applies the same scan to type-14 DeviceCAN5Record items for the gear-maximum
        /// identifiers, producing doubles.
        /// </summary>
        private static bool checkCAN46(string id, ReturnType retType, DataArrays src, HandlerArrays format,
            ref CrdIndependentFields.DataType flags, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> observedParameters,
            string parameterName, Array output, bool[] forceOutputting, ValueUpdateType[] succFlags,
            AGBitArray mask, AGBitArray mask2, ref ElementType elementType)
        {
            if (retType != ReturnType.Double1)
                return false;

            CrdIndependentFields.DataType flag1 = CrdIndependentFields.DataType.GSENSOR_3;
            double[] outputData = (double[])output;

            DeviceRecord[] inputData = src.records;
            byte[] inputTypes = src.typeID;

            DeviceCAN5Record d = null;
            double value = 0.0d;
            Func<bool> checkUincorrectMode;

            // The two gear names and the two rpm names keep GSENSOR_3 itself, while
            // "gmaxcurragval" and "gmaxmaxagval" both use GSENSOR_3 + 1 but call different
            // evaluators.
            if (id == "gearmaxaccel" || id == "gearmaxbrake")
            {
                checkUincorrectMode = () => checkGearMaxValue(d, ref value);
            }
            else if (id == "gmaxcurrentrpmval" || id == "gmaxmaxrpmval")
            {
                checkUincorrectMode = () => checkGearMax1stValue(d, ref value);
            }
            else if (id == "gmaxcurragval")
            {
                flag1 += 1;
                checkUincorrectMode = () => checkGearMax2ndValue(d, ref value);
            }
            else if (id == "gmaxmaxagval")
            {
                flag1 += 1;
                checkUincorrectMode = () => checkGearMax3rdValue(d, ref value);
            }
            else
                return false;

            for (int k = 0; k < format.itemsCount; k++)
            {
                if (mask[k])
                {
                    if (mask2[k])
                    {
                        // Only type ID 14 is cast to DeviceCAN5Record; items of other types keep
                        // the carried value.
                        if (inputTypes[k] == 14)
                        {
                            d = (DeviceCAN5Record)inputData[k];
                            if (checkUincorrectMode())
                            {
                                if (succFlags != null)
                                    succFlags[k] |= ValueUpdateType.Calculated;

                                flags |= flag1;
                            }
                        }
                    }
                }
                // The value carried from the last evaluation is written whether or not this item
                // was evaluated.
                outputData[k] = value;
            }
            return true;
        }

        /// <summary>
        /// Serves the cab identifiers from type-45 DeviceCANFuelRecord items with either an int or
        /// a double output, using two branches that differ only in element type.
        /// </summary>
        private static bool checkCABMONITOR(string id, ReturnType retType, DataArrays src, HandlerArrays format,
            ref CrdIndependentFields.DataType flags, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> observedParameters,
            string parameterName, Array output, bool[] forceOutputting, ValueUpdateType[] succFlags,
            AGBitArray mask, AGBitArray mask2, ref ElementType elementType)
        {
            switch (retType)
            {
                // Int32 output: value1 is an int and output must be an int[].
                case ReturnType.Int32:
                    {
                        CrdIndependentFields.DataType flag1 = CrdIndependentFields.DataType.FUEL_LUNA;
                        var outputData1 = (int[])output;

                        DeviceRecord[] inputData1 = src.records;
                        byte[] inputTypes1 = src.typeID;

                        DeviceCANFuelRecord d1 = null;
                        int value1 = 0;
                        Func<bool> checker;

                        // Offsets from FUEL_LUNA are 0 for both light-threshold names, 1 for
                        // "cabDoorLocks" and 2 for "cabAccessMethod"; the same mapping is repeated
                        // in the Double1 branch.
                        if (id == "cabLightPowerTH" || id == "light_power_on_threshold")
                        {
                            checker = () => checkLightPowerTH(d1, ref value1);
                        }
                        else if (id == "cabDoorLocks")
                        {
                            flag1 += 1;
                            checker = () => checkDoorsLockingMode(d1, ref value1);
                        }
                        else if (id == "cabAccessMethod")
                        {
                            flag1 += 2;
                            checker = () => checkDoorsAccessingMethod(d1, ref value1);
                        }
                        else
                            return false;

                        for (int k1 = 0; k1 < format.itemsCount; k1++)
                        {
                            if (mask[k1])
                            {
                                if (mask2[k1])
                                {
                                    // Only records typed 45 are cast and evaluated.
                                    if (inputTypes1[k1] == 45)
                                    {
                                        d1 = (DeviceCANFuelRecord)inputData1[k1];
                                        if (checker())
                                        {
                                            if (succFlags != null)
                                                succFlags[k1] |= ValueUpdateType.Calculated;

                                            flags |= flag1;
                                        }
                                    }
                                }
                            }
                            // Every index receives the carried int, 0 until the first evaluation.
                            outputData1[k1] = value1;
                        }
                        return true;
                    }
                // Double1 output: the same identifiers and offsets as the Int32 branch, with a
                // double accumulator and a double[] output.
                case ReturnType.Double1:
                    {
                        CrdIndependentFields.DataType flag3 = CrdIndependentFields.DataType.FUEL_LUNA;
                        var outputData2 = (double[])output;

                        DeviceRecord[] inputData2 = src.records;
                        byte[] inputTypes2 = src.typeID;

                        DeviceCANFuelRecord d2 = null;
                        double value2 = 0.0d;
                        Func<bool> checker2;

                        if (id == "cabLightPowerTH" || id == "light_power_on_threshold")
                        {
                            checker2 = () => checkLightPowerTH(d2, ref value2);
                        }
                        else if (id == "cabDoorLocks")
                        {
                            flag3 += 1;
                            checker2 = () => checkDoorsLockingMode(d2, ref value2);
                        }
                        else if (id == "cabAccessMethod")
                        {
                            flag3 += 2;
                            checker2 = () => checkDoorsAccessingMethod(d2, ref value2);
                        }
                        else
                            return false;

                        for (int k2 = 0; k2 < format.itemsCount; k2++)
                        {
                            if (mask[k2])
                            {
                                if (mask2[k2])
                                {
                                    if (inputTypes2[k2] == 45)
                                    {
                                        d2 = (DeviceCANFuelRecord)inputData2[k2];
                                        if (checker2())
                                        {
                                            if (succFlags != null)
                                                succFlags[k2] |= ValueUpdateType.Calculated;

                                            flags |= flag3;
                                        }
                                    }
                                }
                            }
                            outputData2[k2] = value2;
                        }
                        return true;
                    }
            }

            // Return types other than Int32 and Double1 are not handled and leave output
            // untouched.
            return false;
        }

        /// <summary>
        /// Writes the battery voltage of type-46 DeviceCANModeRecord items; the id is not
        /// inspected, so every identifier routed here is handled alike.
        /// </summary>
        private static bool checkCAN45(string id, ReturnType retType, DataArrays src, HandlerArrays format,
            ref CrdIndependentFields.DataType flags, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> observedParameters,
            string parameterName, Array output, bool[] forceOutputting, ValueUpdateType[] succFlags,
            AGBitArray mask, AGBitArray mask2, ref ElementType elementType)
        {
            if (retType != ReturnType.Double1)
                return false;

            CrdIndependentFields.DataType flag = CrdIndependentFields.DataType.FUEL_48V;
            double[] outputData = (double[])output;

            DeviceRecord[] inputData = src.records;
            byte[] inputTypes = src.typeID;

            double value = 0.0d;

            for (int k = 0; k < format.itemsCount; k++)
            {
                if (mask[k])
                {
                    if (mask2[k])
                    {
                        if (inputTypes[k] == 46)
                        {
                            var d = (DeviceCANModeRecord)inputData[k];
                            // A record without a voltage changes nothing, so the previous voltage
                            // continues; for example, voltages at items 0 and 3 with none at 1 and
                            // 2 give items 1 and 2 the item-0 voltage.
                            if (d.BatteryVoltage.HasValue)
                            {
                                value = d.BatteryVoltage.Value;
                                if (succFlags != null)
                                    succFlags[k] |= ValueUpdateType.Calculated;

                                flags |= flag;
                            }
                        }
                    }
                }
                // Every index is written, with 0.0 before the first voltage.
                outputData[k] = value;
            }
            return true;
        }

        /// <summary>
        /// Serves identifiers derived from type-47 DeviceCANAdditionalRecord items as doubles.
        /// </summary>
        private static bool checkCANADDITIONAL(string id, ReturnType retType, DataArrays src, HandlerArrays format,
            ref CrdIndependentFields.DataType flags, Dictionary<PeriodicID<long>, Dictionary<GroupOrElementInfo, string>> observedParameters,
            string parameterName, Array output, bool[] forceOutputting, ValueUpdateType[] succFlags,
            AGBitArray mask, AGBitArray mask2, ref ElementType elementType)
        {
            if (retType != ReturnType.Double1)
                return false;

            CrdIndependentFields.DataType flag = CrdIndependentFields.DataType.PERM0;
            double[] outputData = (double[])output;

            DeviceRecord[] inputData = src.records;
            byte[] inputTypes = src.typeID;

            DeviceCANAdditionalRecord d = null;
            double value = 0.0d;
            Func<bool> evaluator;

            // Offsets from PERM0 are 0 for "pr" and "a_pm", 1 for "rs", 2 for "rh_tp" and
            // "ot_temp", and 4 for "tp_temp" and "pln_level"; each pair shares one evaluator.
            switch (id)
            {
                case "pr":
                case "a_pm":
                    evaluator = () => checkPressure(d, ref value);
                    break;
                case "rs":
                    flag += 1;
                    evaluator = () => checkRPS(d, ref value);
                    break;
                case "rh_tp":
                case "ot_temp":
                    flag += 2;
                    evaluator = () => checkRH(d, ref value);
                    break;
                case "tp_temp":
                case "pln_level":
                    flag += 4;
                    evaluator = () => checkTPTEMP(d, ref value);
                    break;
                default:
                    return false;
            }

            for (int k = 0; k < format.itemsCount; k++)
            {
                if (mask[k])
                {
                    if (mask2[k])
                    {
                        // Only type ID 47 is cast and evaluated; other items take the carried
                        // value.
                        if (inputTypes[k] == 47)
                        {
                            d = (DeviceCANAdditionalRecord)inputData[k];
                            if (evaluator())
                            {
                                if (succFlags != null)
                                    succFlags[k] |= ValueUpdateType.Calculated;

                                flags |= flag;
                            }
                        }
                    }
                }
                outputData[k] = value;
            }
            return true;
        }

        #region Utilites and constants
        /// <summary>
        /// Extracts a one- or two-digit index from name, either bare or in parentheses, between
        /// prefix and suffix, and returns 0 when no form matches.
        /// </summary>
        private static int parseIndex(string name, string prefix, string suffix = "")
        {
            int prefixLen = prefix.Length;

            // The switch is on the length of the part between prefix and suffix; a length of 1 or
            // more guarantees that name[prefixLen] is in range before StartsWith is checked.
            switch (name.Length - suffix.Length - prefixLen)
            {
                case 1:
                    {
                        var tempVar = name[prefixLen];
                        if (name.StartsWith(prefix) && name.EndsWith(suffix) && char.IsDigit(tempVar))
                        {
                            // A single digit is converted by subtracting '0', so "x7" with prefix
                            // "x" gives 7.
                            return tempVar - '0';
                        }

                        break;
                    }
                case 2:
                    {
                        var tempVar = name[prefixLen];
                        var tempVar2 = name[prefixLen + 1];
                        if (name.StartsWith(prefix) && name.EndsWith(suffix) && char.IsDigit(tempVar) && char.IsDigit(tempVar2))
                        {
                            // Two digits are combined as tens and units, so "gsensor12" with
                            // prefix "gsensor" gives 1 * 10 + 2 = 12.
                            return (tempVar - '0') * 10 + (tempVar2 - '0');
                        }

                        break;
                    }
                case 3:
                    {
                        var tempVar = name[prefixLen + 1];
                        // Three characters must be '(' digit ')', so "ch(7)" with prefix "ch"
                        // gives 7; the four-character case below reads "ch(12)" as 12.
                        if (name.StartsWith(prefix) && name.EndsWith(suffix) && name[prefixLen] == '(' && char.IsDigit(tempVar) &&
                            name[prefixLen + 2] == ')')
                        {
                            return tempVar - '0';
                        }

                        break;
                    }
                case 4:
                    {
                        var tempVar = name[prefixLen + 1];
                        var tempVar2 = name[prefixLen + 2];
                        if (name.StartsWith(prefix) && name.EndsWith(suffix) && name[prefixLen] == '(' && char.IsDigit(tempVar) &&
                            char.IsDigit(tempVar2) && name[prefixLen + 3] == ')')
                        {
                            return (tempVar - '0') * 10 + (tempVar2 - '0');
                        }

                        break;
                    }
            }
            // Lengths outside 1 to 4 and failed pattern checks both reach this line, so a result
            // of 0 does not tell a real index 0 from no match.
            return 0;
        }

        /// <summary>
        /// Returns the text inside ("...") between prefix and suffix if checkParameterName accepts
        /// it, otherwise null.
        /// </summary>
        private static string parseParameterName(string name, string prefix, string suffix = "")
        {
            int prefixLen = prefix.Length;
            int suffixLen = suffix.Length;

            // prefixLen + 5 is the prefix plus the four characters (, ", ", ) and at least one
            // character between the quotes, so an empty name in quotes is rejected.
            if (name.Length - suffixLen >= prefixLen + 5 && name.StartsWith(prefix) && name.EndsWith(suffix) &&
                name[prefixLen] == '(' && name[prefixLen + 1] == '\"' && name[name.Length - suffixLen - 2] == '\"' &&
                name[name.Length - suffixLen - 1] == ')')
            {
                // Skips the prefix and ( and ", and drops the closing ") and suffix; for prefix
                // "p" and name p("abc"), Substring(3, 8 - 0 - 1 - 4) gives "abc".
                string tempLexeme = name.Substring(prefixLen + 2, name.Length - suffixLen - prefixLen - 4);
                // A name with the correct shape whose text checkParameterName rejects still
                // returns null.
                if (checkParameterName(tempLexeme))
                    return tempLexeme;
            }

            return null;
        }

        /// <summary>
        /// Calls op with a value and an inclusive start and end item index. A PropertyTable yields
        /// one call per entry that overlaps the time span of src.udt, and any other property value
        /// yields one call covering all items.
        /// </summary>
        private static void executeOnPropertyTable(string propertyName, DataArrays src, HandlerArrays format, Action<object, int, int> op)
        {
            // If the property is missing, op is never called.
            if (src.computeInfo.initInfo.properties.TryGetValue(propertyName, out object obj))
            {
                if (obj is PropertyTable table)
                {
                    var items = table.Entries;
                    // A PropertyTable with no entries also results in no call to op.
                    if (items.Length != 0)
                    {
                        var timeSeries = src.udt;

                        // The first and last timestamps bound which table entries are visited.
                        DateTime startTime = timeSeries.First(), endTime = timeSeries.Last();

                        int startIndex = table.GetNearestEntryIndex(startTime, PositionType.Strict),
                            endIndex = table.GetNearestEntryIndex(endTime, PositionType.Strict);
                        // If the entry found for endTime starts after endTime, it has no items in
                        // range and the previous entry becomes the last one visited.
                        if (items[endIndex].startDT > endTime)
                            endIndex--;

                        for (int i = startIndex; i <= endIndex; i++)
                        {
                            var ai = items[i];
                            // An entry with no start time begins at item 0; otherwise it begins at
                            // the index getIndexByDateTime returns for its start.
                            int startPos = ai.startDT == null ? 0 : timeSeries.getIndexByDateTime(ai.startDT.Value), endPos;

                            if (i < endIndex)
                            {
                                // A non-final entry ends one item before the next entry's start
                                // index, raised to startPos if that would place it before its own
                                // start, so each range has at least one item.
                                endPos = timeSeries.getIndexByDateTime(items[i + 1].startDT.Value) - 1;
                                if (startPos > endPos)
                                    endPos = startPos;
                            }
                            else
                                endPos = format.itemsCount - 1;

                            // An entry's own end time can shorten its range: it ends one item
                            // before the end index when the end time is at or before endTime, and
                            // at that index when it is later.
                            if (ai.endDT != null)
                            {
                                int tempVar12 = timeSeries.getIndexByDateTime(ai.endDT.Value);
                                int tempIndex = ai.endDT.Value <= endTime ? tempVar12 - 1 : tempVar12;
                                endPos = Math.Min(tempIndex, endPos);
                            }

                            // startPos and endPos are both inclusive; for 10 items with a second
                            // entry starting at index 6, the first entry gets 0..5 and the second
                            // gets 6..9.
                            op(items[i].value, startPos, endPos);
                        }

                        return;
                    }
                }
                else
                {
                    // A plain value applies to the whole range, 0 through itemsCount - 1.
                    op(obj, 0, format.itemsCount - 1);
                }
            }
        }
        #endregion

    }
}
