/*
 * Evaluates a tree of task conditions over a range of device samples into a bit mask, and helps
 * with trip totals. evaluateConditions walks the container tree. Each leaf condition looks up its
 * parameter's column in data.tabular and tests every sample in startIndex..endIndex against a
 * geofence, a sensor state or a numeric comparison. It then optionally inverts the bits, drops the
 * leading run and enforces a minimum duration before children are folded with AND/OR/XOR. The
 * lookup helpers turn a parameter name or alias into a creation index, the sum of the lengths of
 * all parameters before it. createTotalTripArray relies on the same running-offset layout to
 * collapse per-sample trip arrays into one total value per slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler;

public partial class DeviceDataHandler : IDeviceDataHandler, IAutoGRAPHModule, ISettingsValidators
{
    /// <summary>
    /// Bit k of the result is sample startIndex + k. Returns null only when the container has no
    /// children, or every child is a nested container that yields null. A leaf whose parameter name
    /// is not found still yields an all-false mask of count bits.
    /// </summary>
    private static BitArray evaluateConditions(TaskContainerSettings container, DeviceParameter[] crdIndParameters, DeviceParameter[] crdDepParameters, DeviceParameter[] tskDepParameters, DataArrays data, int startIndex, int endIndex)
    {
        BitArray result = null;
        // Starts as AND, but the first child processed only seeds result, so this initial value is
        // never applied.
        Operators combineOperator = Operators.AND;
        int count = endIndex - startIndex + 1;
        // Children are processed from last to first, and each child's own Operator is used to join
        // the next one processed, which is the child before it. Child k's operator therefore links
        // it with child k-1, and child 0's operator is never used.
        for (int childIndex = container.childList.Count - 1; childIndex >= 0; childIndex--)
        {
            TaskContainerSettings child = container.childList[childIndex];
            BitArray childResult;
            if (child is TaskConditionsSettings condition)
            {
                childResult = new BitArray(count);
                int creationIndex = -1;
                // Only coordinate-independent and coordinate-dependent parameters are searched;
                // the task-dependent list is not passed. creationIndex stays -1 if the name is
                // empty or unknown.
                DeviceParameter parameter = findParameterAndCreationIndexByName(crdIndParameters, crdDepParameters, null, condition.ParamName, ref creationIndex);
                if (creationIndex >= 0)
                {
                    int rawIndex = -1;
                    int rawOffset = 0;
                    // A designer-created parameter whose geofence is not matched by name can be
                    // read from the compact raw type rows instead of GUIDs. rawIndex picks one of
                    // four raw slots by comparing the alias with fixed strings.
                    if (!condition.GFByName && parameter.byDesigner)
                    {
                        string alias = parameter.alias;
                        if (alias == yg.hwh("", 62625))
                            rawIndex = 0;
                        else if (alias == yg.hwh("", 62147))
                            rawIndex = 1;
                        else if (alias == yg.hwh("", 57565))
                            rawIndex = 2;
                        else if (alias == yg.hwh("", 60914))
                            rawIndex = 3;

                        if (rawIndex >= 0)
                        {
                            // Slots at or beyond gfRawWithoutAreas have no raw rows, so rawIndex
                            // drops back to -1 and GUID matching is used instead.
                            if (rawIndex >= data.gfRawWithoutAreas)
                            {
                                rawIndex = -1;
                            }
                            else
                            {
                                // rawOffset is the first row of this slot in gfRawType, the sum of
                                // the lengths of the earlier slots. Example: gfRawLength {1,4,1}
                                // and rawIndex 2 give rawOffset 1+4 = 5.
                                for (int k = 0; k < rawIndex; k++)
                                    rawOffset += data.gfRawLength[k];
                            }
                        }
                    }

                    bool invert = false;
                    bool switchOnly = false;
                    int duration = 0;
                    // Geofence GUIDs map to property tables whose first entry holds the tree node.
                    Dictionary<Guid, PropertyTable> geoFences = data.computeInfo.initInfo.GeoFences.ByGuid;
                    Array values = data.tabular[creationIndex];

                    // Returns null when the GUID is unknown, its table has no entries, or the
                    // first entry's value is not the expected tuple.
                    GroupOrElementInfo getGeoFenceNode(Guid guid) =>
                        geoFences.TryGetValue(guid, out PropertyTable table) && table.Entries.Length != 0
                            ? (table.Entries[0].value as Tuple<GroupOrElementInfo, string>)?.Item1
                            : null;

                    // Walks from the fence's own node up through its parents, so a fence counts as
                    // inside a group when the group is the fence itself or any ancestor.
                    bool isInGroup(Guid guid, Guid groupGuid)
                    {
                        for (GroupOrElementInfo node = getGeoFenceNode(guid); node is not null; node = node.Parent)
                        {
                            if (node.GUID == groupGuid)
                                return true;
                        }
                        return false;
                    }

                    // Every numeric column is widened to double before comparing. An operator not
                    // listed gives false for every sample.
                    bool compare(double value, Operator numericOperator, double numericValue) => numericOperator switch
                    {
                        Operator.NotEqual => value != numericValue,
                        Operator.Equal => value == numericValue,
                        Operator.LessOrEqual => value <= numericValue,
                        Operator.Greater => value > numericValue,
                        Operator.GreaterOrEqual => value >= numericValue,
                        Operator.Less => value < numericValue,
                        _ => false
                    };

                    switch (parameter.returnType)
                    {
                        case ReturnType.GeoFence:
                            // A single-row raw slot stores a type code per sample, so the
                            // condition tests only the type code here, not a particular fence.
                            if (rawIndex >= 0 && data.gfRawLength[rawIndex] == 1)
                            {
                                int gfType = condition.GFType;
                                int[,] rawTypes = data.gfRawType;
                                for (int index = startIndex, bit = 0; index <= endIndex; index++, bit++)
                                    childResult[bit] = rawTypes[rawOffset, index] == gfType;
                            }
                            else
                            {
                                Guid gfGuid = condition.GFGuid;
                                GroupOrElementInfo gfNode = getGeoFenceNode(gfGuid);
                                Guid[] guids = values as Guid[];
                                // When the chosen GUID is a group, a sample matches if its fence
                                // lies anywhere inside that group. Otherwise the sample's GUID
                                // must equal the chosen one exactly.
                                if (gfNode is not null && gfNode.Type == GroupNodeType.Group)
                                {
                                    for (int index = startIndex, bit = 0; index <= endIndex; index++, bit++)
                                    {
                                        if (isInGroup(guids[index], gfGuid))
                                            childResult[bit] = true;
                                    }
                                }
                                else
                                {
                                    for (int index = startIndex, bit = 0; index <= endIndex; index++, bit++)
                                    {
                                        if (guids[index] == gfGuid)
                                            childResult[bit] = true;
                                    }
                                }
                            }
                            // A mask that marks presence inside the fence is inverted when the
                            // condition asks for departure instead of arrival.
                            invert = !condition.GFArrival;
                            switchOnly = condition.GFIsSwitch;
                            duration = condition.GFDuration;
                            break;

                        case ReturnType.GeoFences:
                            // A four-row raw slot holds up to four simultaneous type codes per
                            // sample, and any one matching sets the bit.
                            if (rawIndex >= 0 && data.gfRawLength[rawIndex] == 4)
                            {
                                int gfType = condition.GFType;
                                int[,] rawTypes = data.gfRawType;
                                for (int index = startIndex, bit = 0; index <= endIndex; index++, bit++)
                                {
                                    childResult[bit] = rawTypes[rawOffset, index] == gfType
                                        || rawTypes[rawOffset + 1, index] == gfType
                                        || rawTypes[rawOffset + 2, index] == gfType
                                        || rawTypes[rawOffset + 3, index] == gfType;
                                }
                            }
                            else
                            {
                                Guid gfGuid = condition.GFGuid;
                                GroupOrElementInfo gfNode = getGeoFenceNode(gfGuid);
                                Quadro<Guid>[] quadros = values as Quadro<Guid>[];
                                if (gfNode is not null && gfNode.Type == GroupNodeType.Group)
                                {
                                    for (int index = startIndex, bit = 0; index <= endIndex; index++, bit++)
                                    {
                                        // A sample with several fences matches when any of its
                                        // four GUIDs lies inside the group. The search stops at
                                        // the first hit.
                                        foreach (Guid guid in quadros[index].ToArray())
                                        {
                                            if (isInGroup(guid, gfGuid))
                                            {
                                                childResult[bit] = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    for (int index = startIndex, bit = 0; index <= endIndex; index++, bit++)
                                    {
                                        if (quadros[index].Contains(gfGuid))
                                            childResult[bit] = true;
                                    }
                                }
                            }
                            invert = !condition.GFArrival;
                            switchOnly = condition.GFIsSwitch;
                            duration = condition.GFDuration;
                            break;

                        case ReturnType.Bool:
                            {
                                bool[] bools = values as bool[];
                                for (int index = startIndex, bit = 0; index <= endIndex; index++, bit++)
                                    childResult[bit] = bools[index];
                                // Sensor conditions invert the mask when the wanted state is off.
                                // Numeric cases below leave invert, switchOnly and duration at
                                // their defaults.
                                invert = !condition.SensorIsOn;
                                switchOnly = condition.SensorIsSwitch;
                                duration = condition.SensorDuration;
                                break;
                            }

                        case ReturnType.Int:
                            {
                                int[] ints = values as int[];
                                double numericValue = condition.NumericValue;
                                Operator numericOperator = condition.NumericOperator;
                                for (int index = startIndex, bit = 0; index <= endIndex; index++, bit++)
                                    childResult[bit] = compare(ints[index], numericOperator, numericValue);
                                break;
                            }

                        case ReturnType.Long:
                            {
                                long[] longs = values as long[];
                                double numericValue = condition.NumericValue;
                                Operator numericOperator = condition.NumericOperator;
                                for (int index = startIndex, bit = 0; index <= endIndex; index++, bit++)
                                    childResult[bit] = compare(longs[index], numericOperator, numericValue);
                                break;
                            }

                        case ReturnType.Double:
                            {
                                double[] doubles = values as double[];
                                double numericValue = condition.NumericValue;
                                Operator numericOperator = condition.NumericOperator;
                                for (int index = startIndex, bit = 0; index <= endIndex; index++, bit++)
                                    childResult[bit] = compare(doubles[index], numericOperator, numericValue);
                                break;
                            }
                    }

                    if (invert)
                    {
                        for (int bit = 0; bit < count; bit++)
                            childResult[bit] = !childResult[bit];
                    }

                    // Switch-only conditions clear the leading run of true bits, so a state that
                    // already held at startIndex is not reported and only a state entered inside
                    // the range can fire. Example: bits 1,1,0,1 become 0,0,0,1.
                    if (switchOnly)
                    {
                        for (int bit = 0; bit < count && childResult[bit]; bit++)
                            childResult[bit] = false;
                    }

                    // Keeps a true bit only once its run has lasted about duration seconds. The
                    // half second subtracted tolerates rounding of sample times. Example: duration
                    // 10 and samples at t=0,5,10 all true give holdUntil = 9.5, so the first two
                    // bits are cleared and only t=10 stays true.
                    if (duration > 0)
                    {
                        DateTime[] times = data.udt;
                        TimeSpan minDuration = TimeSpan.FromSeconds(duration - 0.5);
                        DateTime holdUntil = times[startIndex];
                        bool lastState = false;
                        bool previousValue = false;
                        // For accumulators and counters, a sample's value describes the interval
                        // since the previous sample, so the previous sample's time is used as the
                        // reference.
                        bool usePreviousTime = parameter.kind == DeviceParameterKind.Accumulator || parameter.kind == DeviceParameterKind.Counter;
                        int previousIndex = startIndex;
                        for (int index = startIndex, bit = 0; index <= endIndex; index++, bit++)
                        {
                            bool value = childResult[bit];
                            if (value)
                            {
                                int timeIndex = usePreviousTime ? previousIndex : index;
                                // holdUntil restarts at the first true sample of each run, so
                                // every separate run must reach the duration on its own.
                                if (!previousValue || childResult[bit] != lastState)
                                    holdUntil = times[timeIndex] + minDuration;
                                lastState = childResult[bit];
                                if (times[timeIndex] < holdUntil)
                                    childResult[bit] = false;
                            }
                            previousValue = value;
                            previousIndex = index;
                        }
                    }
                }
            }
            else
            {
                childResult = evaluateConditions(child, crdIndParameters, crdDepParameters, tskDepParameters, data, startIndex, endIndex);
            }

            // The first non-null child mask becomes result itself and is then modified in place by
            // And/Or/Xor. A null child leaves result unchanged, and so does an operator not
            // listed.
            if (result == null)
            {
                result = childResult;
            }
            else if (childResult != null)
            {
                switch (combineOperator)
                {
                    case Operators.AND:
                        result.And(childResult);
                        break;
                    case Operators.OR:
                        result.Or(childResult);
                        break;
                    case Operators.XOR:
                        result.Xor(childResult);
                        break;
                }
            }
            combineOperator = child.Operator;
        }
        return result;
    }

    /// <summary>
    /// Clears the whole startIndex..endIndex range when every built implement track is empty. An
    /// empty track array also satisfies All and clears it. Unlike evaluateConditions, conditions is
    /// indexed here by absolute sample index. When BuildImplementTracks returns null, nothing is
    /// changed.
    /// </summary>
    private static void clearByImplementTracks(int startIndex, int endIndex, DevPrmInfoExpData prmsInfo, DataArrays data, HandlerArrays handlerArrays, TimeSpan minDuration, BitArray conditions)
    {
        ImplementTrack[] tracks = BuildImplementTracks(startIndex, endIndex, prmsInfo, data, handlerArrays, minDuration, false, -1);
        if (tracks == null)
            return;
        if (tracks.All(StatelessLambdas.Instance.IsEmptyTrack))
        {
            for (int index = startIndex; index <= endIndex; index++)
                conditions[index] = false;
        }
    }

    /// <summary>
    /// Depth-first over nested ranges, only leaf ranges get a trip number. tripId and lastEndPos
    /// carry over between calls, so numbering and gap detection continue across sibling and nested
    /// ranges.
    /// </summary>
    private static void numberTrips(TripRange[] ranges, DataArrays data, ref int tripId, ref int lastEndPos, List<ReportTimeSpan> gaps)
    {
        foreach (TripRange range in ranges)
        {
            if (range.tripRanges == null)
            {
                // Consecutive trip numbers alternate between the odd and even arrays by parity, so
                // two adjacent trips that share a boundary sample can both be recorded.
                int[] tripPelrimex = (tripId & 1) != 0 ? data.oddTripID : data.evenTripID;
                for (int index = range.startPos, end = range.endPos; index <= end; index++)
                    tripPelrimex[index] = tripId;
                tripId++;
                // A gap is the time between the end of the previous trip and the start of this
                // one. Example: lastEndPos 10 and startPos 15 add udt[10]..udt[15], but only when
                // that span is positive.
                if (lastEndPos < range.startPos)
                {
                    DateTime gapStart = data.udt[lastEndPos];
                    DateTime gapEnd = data.udt[range.startPos];
                    if (gapStart < gapEnd)
                        gaps.Add(new ReportTimeSpan(gapStart, gapEnd));
                }
                lastEndPos = range.endPos;
            }
            else
            {
                numberTrips(range.tripRanges, data, ref tripId, ref lastEndPos, gaps);
            }
        }
    }

    /// <summary>
    /// Returns the first parameter with this exact name and sets creationIndex to the sum of the
    /// lengths of the parameters before it. Example: lengths 6 and 2 before the match give 8. When
    /// crdDepParameters is null, the task-dependent list is ignored even if given. On an empty name
    /// or no match it returns null and leaves creationIndex as it was.
    /// </summary>
    public static DeviceParameter findParameterAndCreationIndexByName(DeviceParameter[] crdIndParameters, DeviceParameter[] crdDepParameters, DeviceParameter[] tskDepParameters, string name, ref int creationIndex)
    {
        if (!string.IsNullOrWhiteSpace(name))
        {
            int index = 0;
            IEnumerable<DeviceParameter> parameters = crdDepParameters == null
                ? crdIndParameters
                : tskDepParameters != null
                    ? crdIndParameters.Concat(crdDepParameters).Concat(tskDepParameters)
                    : crdIndParameters.Concat(crdDepParameters);
            foreach (DeviceParameter parameter in parameters)
            {
                if (parameter.name == name)
                {
                    creationIndex = index;
                    return parameter;
                }
                index += parameter.length;
            }
        }
        return null;
    }

    /// <summary>
    /// Same search and offset rule as the name lookup, matching on alias instead.
    /// </summary>
    public static DeviceParameter findParameterAndCreationIndexByAlias(DeviceParameter[] crdIndParameters, DeviceParameter[] crdDepParameters, DeviceParameter[] tskDepParameters, string alias, ref int creationIndex)
    {
        if (!string.IsNullOrWhiteSpace(alias))
        {
            int index = 0;
            IEnumerable<DeviceParameter> parameters = crdDepParameters == null
                ? crdIndParameters
                : tskDepParameters != null
                    ? crdIndParameters.Concat(crdDepParameters).Concat(tskDepParameters)
                    : crdIndParameters.Concat(crdDepParameters);
            foreach (DeviceParameter parameter in parameters)
            {
                if (parameter.alias == alias)
                {
                    creationIndex = index;
                    return parameter;
                }
                index += parameter.length;
            }
        }
        return null;
    }

    /// <summary>
    /// Searches trip parameters only, starting the running offset at startTripIndex so the result
    /// indexes into arrays that hold other columns first.
    /// </summary>
    public static DeviceParameter findParameterAndCreationIndexByName(DeviceParameter[] tripParameters, string name, int startTripIndex, ref int creationIndex)
    {
        if (!string.IsNullOrWhiteSpace(name))
        {
            int index = startTripIndex;
            foreach (DeviceParameter parameter in tripParameters)
            {
                if (parameter.name == name)
                {
                    creationIndex = index;
                    return parameter;
                }
                index += parameter.length;
            }
        }
        return null;
    }

    public static DeviceParameter findParameterAndCreationIndexByAlias(DeviceParameter[] tripParameters, string alias, int startTripIndex, ref int creationIndex)
    {
        if (!string.IsNullOrWhiteSpace(alias))
        {
            int index = startTripIndex;
            foreach (DeviceParameter parameter in tripParameters)
            {
                if (parameter.alias == alias)
                {
                    creationIndex = index;
                    return parameter;
                }
                index += parameter.length;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null when no tabular data exists or no tabular parameter carries this alias.
    /// </summary>
    string IDeviceDataHandler.GetParameterNameByAlias(DataArrays data, string alias)
    {
        if (data.tabular == null)
            return null;
        int creationIndex = -1;
        DevPrmInfoExpData prmsInfo = (DevPrmInfoExpData)data.computeInfo.prmsInfo;
        DeviceParameter parameter = findParameterAndCreationIndexByAlias(prmsInfo.tabularCrdIndParameters, prmsInfo.tabularCrdDepParameters, prmsInfo.tabularTskDepParameters, alias, ref creationIndex);
        if (parameter == null)
            return null;
        return parameter.name;
    }

    /// <summary>
    /// True only when the designer parameter list has a common table-parameters expression whose
    /// settings enable DetectMCHP. A missing list or expression gives false.
    /// </summary>
    bool IDeviceDataHandler.NeedDetectMobileCHP(DataArrays data)
    {
        DevPrmInfoExpData prmsInfo = (DevPrmInfoExpData)data.computeInfo.prmsInfo;
        DesignerParamExpression expression = prmsInfo.calcPrmsSettings.designerParamsList != null
            ? DesignerParamListExtenders.GetCommonExpressionByChildType(prmsInfo.calcPrmsSettings.designerParamsList, CommonChildType.TableParams)
            : null;
        return expression != null && expression.Settings is TableParamsSettings settings && settings.DetectMCHP;
    }

    /// <summary>
    /// Returns null when arrays is null, the name is not a final parameter, or its return type
    /// differs from the requested one. The value column is at index and its update types at
    /// index+1. Switch parameters also supply switch times, values and counts from
    /// index+3..index+5.
    /// </summary>
    private static DevPrmReadingInfo getFinalParameter(DataArrays data, Array[] arrays, string name, ReturnType returnType, int startTripIndex)
    {
        if (arrays == null)
            return null;
        int index = -1;
        DeviceParameter parameter = findParameterAndCreationIndexByName(((DevPrmInfoExpData)data.computeInfo.prmsInfo).finalParameters, name, startTripIndex, ref index);
        if (parameter != null)
        {
            ReturnType parameterType = parameter.returnType;
            if (parameterType == returnType)
            {
                TimeSpan[] switchTimes = null;
                double[] switchValues = null;
                int[] switchCounts = null;
                if (parameter.type == DeviceParameterType.Switch)
                {
                    switchTimes = arrays[index + 3] as TimeSpan[];
                    switchValues = arrays[index + 4] as double[];
                    switchCounts = arrays[index + 5] as int[];
                }
                return new DevPrmReadingInfo(parameter, arrays[index], ArrayOperations.operatorCreators[(int)parameterType](arrays[index]), ArrayOperations.getAsDouble[(int)parameterType], arrays[index + 1] as ValueUpdateType[], switchTimes, switchValues, switchCounts);
            }
        }
        return null;
    }

    /// <summary>
    /// For each usage class, collects the positions of the parameters whose trip or final usage
    /// flags include that class. Bit k of the flags selects class k. Positions are the running
    /// offset plus one, since position starts at 1. Example: lengths 6 then 2, and the second with
    /// flags 0b101, add 7 to classes 0 and 2. A class that no parameter uses keeps a null list.
    /// </summary>
    private static List<int>[] getUsingClassesIndexes(DeviceParameter[] crdIndParameters, DeviceParameter[] crdDepParameters, DeviceParameter[] tskDepParameters, bool forTrip)
    {
        List<int>[] indexes = new List<int>[usingClassesCount];
        int position = 1;
        foreach (DeviceParameter parameter in crdIndParameters.Concat(crdDepParameters).Concat(tskDepParameters))
        {
            TotalSettings settings = parameter.settings;
            UsingInTotal usage = forTrip ? settings.usingInTrip : settings.usingInFinal;
            int mask = 1;
            for (int classIndex = 0; classIndex < usingClassesNames.Length; classIndex++)
            {
                if (((int)usage & mask) > 0)
                    (indexes[classIndex] ??= new List<int>()).Add(position);
                mask <<= 1;
            }
            position += parameter.length;
        }
        return indexes;
    }

    /// <summary>
    /// Allocates one array per class sized to its position count, leaving null where the class list
    /// is null.
    /// </summary>
    private static Array[][] createUsingClassesArrays(List<int>[] indexes)
    {
        Array[][] arrays = new Array[indexes.Length][];
        for (int classIndex = 0; classIndex < indexes.Length; classIndex++)
        {
            if (indexes[classIndex] != null)
                arrays[classIndex] = new Array[indexes[classIndex].Count];
        }
        return arrays;
    }

    /// <summary>
    /// Only the two low bits of each update type are compared, and the largest is returned. The
    /// scan stops at the first value with bit 2 set. Example: low bits 0,1,2,3 return 2 at the
    /// third element. startIndex must be a valid index even when endIndex is below it.
    /// </summary>
    private static ValueUpdateType getMaxUpdateType(Array updateTypes, int startIndex, int endIndex)
    {
        ValueUpdateType[] types = (ValueUpdateType[])updateTypes;
        ValueUpdateType result = (ValueUpdateType)((byte)types[startIndex] & 3);
        if (((byte)result & 2) == 2)
            return result;
        for (int index = startIndex + 1; index <= endIndex; index++)
        {
            ValueUpdateType current = (ValueUpdateType)((byte)types[index] & 3);
            if ((byte)result < (byte)current)
            {
                result = current;
                if (((byte)result & 2) == 2)
                    return result;
            }
        }
        return result;
    }

    /// <summary>
    /// The output has one slot per input array. A value goes at position and its highest update
    /// type at position+1. position advances by the parameter's length once for each enabled
    /// First/Last/Diff flag, and parameters not used in totals do not advance it. Slots never
    /// written stay null.
    /// </summary>
    public static Array createTotalTripArray(DeviceParameter[] crdIndParameters, DeviceParameter[] crdDepParameters, DeviceParameter[] tskDepParameters, DeviceParameter[] tripParameters, Array[] trip)
    {
        Array total = new object[trip.Length];
        int position = 0;
        foreach (DeviceParameter parameter in crdIndParameters.Concat(crdDepParameters).Concat(tskDepParameters))
        {
            int length = parameter.length;
            TotalSettings settings = parameter.settings;
            if (!settings.usingInTotal)
                continue;

            AddToTotal addToTrip = settings.addToTrip;
            int returnType = (int)parameter.returnType;

            // First value of the trip. For switch parameters it is wrapped with the switch state
            // at position+2 and count at position+5 of the same sample.
            if (addToTrip.HasFlag(AddToTotal.FirstVal))
            {
                Array values = trip[position];
                int last = values.Length - 1;
                total.SetValue(getMaxUpdateType(trip[position + 1], 0, last), position + 1);
                object value = ArrayOperations.get[returnType](values, 0);
                if (parameter.type == DeviceParameterType.Switch)
                {
                    int[] switchStates = trip[position + 2] as int[];
                    int[] switchCounts = trip[position + 5] as int[];
                    value = new SwitchPrm(value, switchStates[0], switchCounts[0]);
                }
                total.SetValue(value, position);
                position += length;
            }

            if (addToTrip.HasFlag(AddToTotal.LastVal))
            {
                Array values = trip[position];
                int last = values.Length - 1;
                total.SetValue(getMaxUpdateType(trip[position + 1], 0, last), position + 1);
                object value = ArrayOperations.get[returnType](values, last);
                if (parameter.type == DeviceParameterType.Switch)
                {
                    int[] switchStates = trip[position + 2] as int[];
                    int[] switchCounts = trip[position + 5] as int[];
                    value = new SwitchPrm(value, switchStates[last], switchCounts[last]);
                }
                total.SetValue(value, position);
                position += length;
            }

            // The difference total sums the values over the whole trip using the parameter's
            // arithmetic return type. Switch parameters carry zero state and count because no
            // single sample applies.
            if (addToTrip.HasFlag(AddToTotal.DiffVal))
            {
                Array values = trip[position];
                int last = values.Length - 1;
                total.SetValue(getMaxUpdateType(trip[position + 1], 0, last), position + 1);
                ReturnType arithmReturnType = DevPrmInfo.arithmReturnTypes[returnType];
                object value = ArrayOperations.summ[(int)arithmReturnType](values, 0, last, null, -1);
                if (parameter.type == DeviceParameterType.Switch)
                    value = new SwitchPrm(value, 0, 0);
                total.SetValue(value, position);
                position += length;
            }
        }

        // Trip parameters reduce each column according to totalValueType. Only First and Last
        // point at a single sample, so only they take that sample's switch state and count.
        foreach (DeviceParameter parameter in tripParameters)
        {
            int length = parameter.length;
            try
            {
                int returnType = (int)parameter.returnType;
                Array values = trip[position];
                int last = values.Length - 1;
                total.SetValue(getMaxUpdateType(trip[position + 1], 0, last), position + 1);
                object value = null;
                int valueIndex = -1;
                switch (parameter.totalValueType)
                {
                    case TotalValueType.Sum:
                        value = ArrayOperations.summ[returnType](values, 0, last, null, -1);
                        break;
                    case TotalValueType.Min:
                        value = ArrayOperations.min[returnType](values, 0, last, null, -1, null, null, null, DeviceParameterKind.Instant);
                        break;
                    case TotalValueType.Max:
                        value = ArrayOperations.max[returnType](values, 0, last, null, -1, null, null, null, DeviceParameterKind.Instant);
                        break;
                    case TotalValueType.Average:
                        value = ArrayOperations.aver[returnType](values, 0, last, null, -1);
                        break;
                    case TotalValueType.First:
                        value = ArrayOperations.get[returnType](values, 0);
                        valueIndex = 0;
                        break;
                    case TotalValueType.Last:
                        value = ArrayOperations.get[returnType](values, last);
                        valueIndex = last;
                        break;
                }

                // An unlisted total type leaves value null, so only the update type is written for
                // that slot.
                if (value != null)
                {
                    if (parameter.type == DeviceParameterType.Switch)
                    {
                        if (valueIndex >= 0)
                        {
                            int[] switchStates = trip[position + 2] as int[];
                            int[] switchCounts = trip[position + 5] as int[];
                            value = new SwitchPrm(value, switchStates[valueIndex], switchCounts[valueIndex]);
                        }
                        else
                        {
                            value = new SwitchPrm(value, 0, 0);
                        }
                    }
                    total.SetValue(value, position);
                }
            }
            catch (Exception ex)
            {
                // A failing parameter is logged and skipped. position still advances below, so
                // later parameters stay aligned with their columns.
                GlobalSettings.LogError(yg.hwh("", 59250), ex, null, Array.Empty<object>());
            }
            position += length;
        }
        return total;
    }
}
