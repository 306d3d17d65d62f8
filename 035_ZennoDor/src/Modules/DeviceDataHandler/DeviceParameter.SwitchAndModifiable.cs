/*
 * Post-processes one device parameter's column of the shared table in place. Each column is a
 * value array at arraysIndex followed by a ValueUpdateType flags array, and its rows line up with
 * the timestamps in data.udt. CalculateSwitch turns raw switch samples into stable states in a
 * fixed order: fixation filtering, then edge sticking, then condition resets, which read the skip
 * marks left by switch-off sticking. CalculateModifiable runs a compiled correction assembly per
 * loaded file and can then drop corrected rows near uncorrected ones. FilterSpikes and ReduceNoise
 * work on double columns. Most passes look only at rows whose flags include Modified, and every
 * interval setting is shortened by half a second.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarraTix;
using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class DeviceParameter : DeviceParametersGroup
    {
        /// <summary>
        /// When stateFixation is set, runs four passes over the switch column: switch-on fixation,
        /// switch-off fixation, sticking, and reset. Each pass sees the column as the previous pass
        /// left it. When stateFixation is off, the method changes nothing. The settings must be
        /// SwitchSettings and the array after the column must be ValueUpdateType[], because both
        /// are dereferenced after an as-cast.
        /// </summary>
        private static void CalculateSwitch(DeviceParameter deviceParameter, DataArrays data, HandlerArrays handlerArrays,
            int arraysIndex, ref CrdIndependentFields crdIndependentFields, ParameterInitInfo parameterInitInfo,
            ValInfoLists perDayValInfo, ValInfoLists perMonthValInfo, bool localHandlers)
        {
            DateTime[] dateTimes = data.udt;
            Array[] tabular = data.tabular;
            Array parameterArray = tabular[arraysIndex];
            ValueUpdateType[] updateFlags = tabular[arraysIndex + 1] as ValueUpdateType[];
            int length = parameterArray.Length;
            // Index of the final row, used to measure runs that are still open when the array
            // ends.
            int last = length - 1;

            // The operator is picked by the integer value of the return type and gives typed get
            // and set access to the untyped column array.
            BaseOperator parameterArrayOperator = ArrayOperations.operatorCreators[(int)deviceParameter._returnType](parameterArray);
            SwitchSettings parameterSettings = deviceParameter.settings as SwitchSettings;

            if (parameterSettings.stateFixation)
            {
                // For return types other than Guid and Quadro32, the passes below classify rows
                // only through this detector. Rows it returns true for play the part that
                // non-empty Guids play in the Guid branch.
                EmptinessDetectionDelegate checkEmptiness = ArrayOperations.emptinessDetectors[(int)deviceParameter._returnType];
                if (parameterSettings.switchOnFixationTime > 0)
                {
                    // Half a second is taken off so that a run lasting exactly the setting is
                    // kept. With switchOnFixationTime = 10, the limit is 9.5 s: a run of 8 s is
                    // cleared and a run of 10 s survives.
                    TimeSpan settingsInterval = TimeSpan.FromSeconds(parameterSettings.switchOnFixationTime - 0.5);
                    // For StatePull and Reset kinds, a run is dated from the previous modified row
                    // instead of from the row where the change was seen, which makes the run look
                    // longer.
                    bool fromNextInterval = deviceParameter.kind == DeviceParameterKind.StatePull
                                         || deviceParameter.kind == DeviceParameterKind.Reset;
                    // Except for StatePresence and Raw kinds, a run's end is taken at the last
                    // modified row before the change, which makes the measured duration shorter.
                    bool toNearestInterval = deviceParameter.kind != DeviceParameterKind.StatePresence
                                          && deviceParameter.kind != DeviceParameterKind.Raw;
                    #region Добавление обработки switchOnFixationTime
                    // Quadro32 rows hold a small set of Guids. Each Guid is tracked on its own, so
                    // one member's short appearance can be removed while the others stay.
                    if (deviceParameter._returnType == ReturnType.Quadro32)
                    {
                        Quadro<Guid> prev = Quadro<Guid>.Empty;
                        Guid[] prevArr = null;
                        // Maps each Guid that is currently present to the row index its run is
                        // dated from.
                        Dictionary<Guid, int> stKeys = new Dictionary<Guid, int>(4);
                        // Holds the previous modified row. It starts at 0, so the first change is
                        // measured from row 0 even when row 0 is not modified.
                        int lastModified = 0; 
                        for (int i = 0; i < length; i++)
                        {
                            // Unmodified rows are skipped entirely: they never count as changes,
                            // never advance lastModified, and the clearing loops leave them
                            // untouched.
                            if ((updateFlags[i] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;

                            var val = ((Quadro<Guid>[])parameterArray)[i];
                            Guid[] valArr = val.ToArray();

                            // prevArr stays null until prev first changes. The IsEmpty guard below
                            // keeps it from being read while prev is still the initial empty set.
                            if (!prev.Equals(val))
                            {
                                if (!prev.IsEmpty)
                                {
                                    // Handles every Guid that left the set at this row. If its run
                                    // was shorter than the limit, the Guid is removed from each
                                    // modified row from the run start to i - 1. Its entry is then
                                    // forgotten in either case.
                                    for (int j = 0; j < prevArr.Length; j++)
                                    {
                                        Guid key = prevArr[j];
                                        if (val.Contains(key)) continue;
                                        if (!stKeys.ContainsKey(key)) continue;
                                        // Example with a 10 s setting: a Guid that appears at
                                        // 10:00:00 and is gone at 10:00:06 lasted 6 s, which is
                                        // below 9.5 s, so it is erased from those rows.
                                        if (dateTimes[toNearestInterval ? lastModified : i]
                                                 - dateTimes[stKeys[key]] < settingsInterval)
                                            for (int k = stKeys[key]; k < i; k++)
                                            {
                                                if ((updateFlags[k] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                                                ((Quadro<Guid>[])parameterArray)[k].Remove(key);
                                            }
                                        stKeys.Remove(key);
                                    }
                                }
                                if (!val.IsEmpty)
                                {
                                    // Newly appeared Guids get a start row. A Guid that already
                                    // has an entry keeps its original start.
                                    for (int j = 0; j < valArr.Length; j++)
                                    {
                                        Guid key = valArr[j];
                                        if (prev.Contains(key)) continue;
                                        if (stKeys.ContainsKey(key)) continue;
                                        stKeys.Add(key, fromNextInterval ? lastModified : i);
                                    }
                                }
                                prev = val;
                                prevArr = valArr;
                            }
                            // lastModified advances on every modified row, whether or not the
                            // value changed.
                            lastModified = i;
                        } 
                        // Runs still open at the end are measured to the last timestamp. A Guid
                        // that appeared within the limit before the data ends is therefore also
                        // removed.
                        foreach (KeyValuePair<Guid, int> kvp in stKeys)
                        {
                            if ((dateTimes[last] - dateTimes[kvp.Value]) >= settingsInterval) continue;
                            for (int i = kvp.Value; i < length; i++)
                            {
                                if ((updateFlags[i] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                                ((Quadro<Guid>[])parameterArray)[i].Remove(kvp.Key);
                            }
                        }
                    }
                    else if (deviceParameter._returnType == ReturnType.Guid)
                    {
                        // Guid branch: each row holds a single Guid, and Guid.Empty counts as off.
                        Guid prev = Guid.Empty;
                        // Row the current non-empty run is dated from, or -1 while the current
                        // value is Guid.Empty.
                        int firstKey = -1;
                        int lastModified = 0;
                        for (int i = 0; i < length; i++)
                        {
                            if ((updateFlags[i] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                            
                            Guid val = ((Guid[])parameterArray)[i];
                            if (val != prev)
                            {
                                // Any change ends the current run, including a direct switch from
                                // one non-empty Guid to another. A run shorter than the limit is
                                // blanked to Guid.Empty on its modified rows.
                                if (firstKey >= 0)
                                    if ((dateTimes[toNearestInterval ? lastModified : i]
                                        - dateTimes[firstKey]) < settingsInterval)
                                    {
                                        for (int k = firstKey; k < i; k++)
                                        {
                                            if ((updateFlags[k] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                                            parameterArrayOperator.set(Guid.Empty, k);
                                        }
                                    }
                                // A new run starts only when the new value is non-empty.
                                if (val != Guid.Empty)
                                    firstKey = fromNextInterval ? lastModified : i;
                                else
                                    firstKey = -1;
                            }
                            lastModified = i;
                            prev = val;
                        }
                        // A non-empty run that reaches the end of the data within the limit is
                        // blanked as well.
                        if (firstKey >= 0 && (dateTimes[last] - dateTimes[firstKey]) < settingsInterval)
                        {
                            for (int k = firstKey; k < length; k++)
                            {
                                if ((updateFlags[k] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                                parameterArrayOperator.set(Guid.Empty, k);
                            }
                        }
                    }
                    else
                    {
                        // Default return value written over the cleared rows.
                        object value = deviceParameter.defaultReturnValue();
                        // Start row of the current run of detector-true rows, or -1 when no run is
                        // open.
                        int firstKey = -1;
                        int lastModified = 0;
                        for (int i = 0; i < length; i++)
                        {
                            if ((updateFlags[i] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                            // A detector-false row closes the open run. The run is overwritten
                            // with the default value if it was short, and firstKey is reset either
                            // way.
                            if (!checkEmptiness(parameterArray, i))
                            {
                                if (firstKey >= 0)
                                {
                                    if (dateTimes[toNearestInterval ? lastModified : i]
                                        - dateTimes[firstKey] < settingsInterval)
                                    {
                                        for (int k = firstKey; k < i; k++)
                                        {
                                            if ((updateFlags[k] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                                            parameterArrayOperator.set(value, k);
                                        }
                                    }
                                    firstKey = -1;
                                }
                            }
                            else if (firstKey < 0)
                            {
                                // Only the first detector-true row of a run sets firstKey. Later
                                // rows in the same run leave the start where it is.
                                firstKey = fromNextInterval ? lastModified : i;
                            }
                            lastModified = i;
                        }
                        // A run that is still open at the end and shorter than the limit is
                        // overwritten too.
                        if (firstKey >= 0 && (dateTimes[last] - dateTimes[firstKey]) < settingsInterval)
                        {
                            for (int k = firstKey; k < length; k++)
                            {
                                if ((updateFlags[k] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                                parameterArrayOperator.set(value, k);
                            }
                        }
                    } 
                    #endregion
                }
                // Switch-off fixation bridges gaps, where a value was absent, that are shorter
                // than the limit. Here toNearestInterval dates where a gap begins and
                // fromNextInterval decides where it is measured to, the reverse of the switch-on
                // pass.
                if (parameterSettings.switchOffFixationTime > 0)
                {
                    TimeSpan settingsInterval = TimeSpan.FromSeconds(parameterSettings.switchOffFixationTime - 0.5);
                    bool toNearestInterval = deviceParameter.kind != DeviceParameterKind.StatePresence
                                          && deviceParameter.kind != DeviceParameterKind.Raw;
                    bool fromNextInterval = deviceParameter.kind == DeviceParameterKind.StatePull
                                         || deviceParameter.kind == DeviceParameterKind.Reset;
                    #region Добавление обработки switchOffFixationTime
                    if (deviceParameter._returnType == ReturnType.Quadro32)
                    {
                        Quadro<Guid> prev = Quadro<Guid>.Empty;
                        Guid[] prevArr = null;
                        // Maps each Guid that is currently absent to the row where its gap began.
                        Dictionary<Guid, int> stKeys = new Dictionary<Guid, int>(4);
                        int lastModified = 0; 
                        for (int i = 0; i < length; i++)
                        {
                            if ((updateFlags[i] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;

                            var val = ((Quadro<Guid>[])parameterArray)[i];
                            Guid[] valArr = val.ToArray();

                            if (!prev.Equals(val))
                            {
                                if (!prev.IsEmpty)
                                {
                                    for (int j = 0; j < prevArr.Length; j++)
                                    {
                                        Guid key = prevArr[j];
                                        if (val.Contains(key)) continue;
                                        if (stKeys.ContainsKey(key)) continue;
                                        // A gap's start is recorded only once, the first time the
                                        // Guid drops out.
                                        stKeys.Add(key, toNearestInterval ? lastModified : i);
                                    }
                                }
                                if (!val.IsEmpty)
                                {
                                    for (int j = 0; j < valArr.Length; j++)
                                    {
                                        Guid key = valArr[j];
                                        if (prev.Contains(key)) continue;
                                        // A Guid that reappears with no recorded gap is treated as
                                        // absent since row 0. A Guid first seen within the limit
                                        // of the first timestamp is therefore back-filled to the
                                        // start.
                                        int index = 0;
                                        // The gap entry is removed whether or not the gap gets
                                        // bridged.
                                        if (stKeys.ContainsKey(key)) { index = stKeys[key]; stKeys.Remove(key); }
                                        if ((dateTimes[fromNextInterval ? lastModified : i]
                                           - dateTimes[index]) >= settingsInterval) continue;
                                        // A bridged gap gets the Guid added back to each modified
                                        // row from the gap start to i - 1.
                                        for (int k = index; k < i; k++)
                                        {
                                            if ((updateFlags[k] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                                            ((Quadro<Guid>[])parameterArray)[k].Add(key);
                                        }
                                    }
                                }
                                prev = val;
                                prevArr = valArr;
                            }
                            lastModified = i;
                        } 
                        // Gaps that run to the end of the data and are shorter than the limit are
                        // filled through the last row, so a late switch-off is not kept.
                        foreach (KeyValuePair<Guid, int> kvp in stKeys)
                        {
                            if ((dateTimes[last] - dateTimes[kvp.Value]) >= settingsInterval) continue;
                            for (int i = kvp.Value; i < length; i++)
                            {
                                if ((updateFlags[i] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                                ((Quadro<Guid>[])parameterArray)[i].Add(kvp.Key);
                            }
                        }
                    }
                    else if (deviceParameter._returnType == ReturnType.Guid)
                    {
                        Guid prev = Guid.Empty;
                        Guid toExtend = Guid.Empty;
                        // Finds the first modified non-empty row. If it lies within the limit of
                        // dateTimes[0], every earlier modified row takes its value, so an initial
                        // short gap is bridged. The loop stops after that first row and leaves
                        // toExtend set.
                        for (int i = 0; i < length; i++)
                            if ((updateFlags[i] & ValueUpdateType.Modified) == ValueUpdateType.Modified
                                && ((Guid[])parameterArray)[i] != Guid.Empty)
                            {
                                toExtend = ((Guid[])parameterArray)[i];
                                if (((dateTimes[i] - dateTimes[0]) < settingsInterval))
                                {
                                    for (int k = 0; k < i; k++)
                                    {
                                        if ((updateFlags[k] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                                        parameterArrayOperator.set(toExtend, k);
                                    }
                                }
                                break;
                            }

                        // lastKey is the row the current empty gap is dated from, or -1. toExtend
                        // is the value seen just before that gap.
                        int lastKey = -1;
                        int lastModified = 0;
                        for (int i = 0; i < length; i++)
                        {
                            if ((updateFlags[i] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;

                            var val = ((Guid[])(parameterArray))[i];
                            if (val != prev)
                            {
                                // When a gap closes, its modified rows are filled with toExtend if
                                // the gap was shorter than the limit.
                                if (lastKey >= 0)
                                {
                                    if ((dateTimes[fromNextInterval ? lastModified : i]
                                        - dateTimes[lastKey]) < settingsInterval)
                                    {
                                        for (int k = lastKey; k < i; k++)
                                        {
                                            if ((updateFlags[k] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                                            parameterArrayOperator.set(toExtend, k);
                                        }
                                    }
                                    lastKey = i;
                                }
                                // Entering Guid.Empty opens a gap and remembers the preceding
                                // value to bridge it with. A switch to another non-empty value
                                // leaves no gap open.
                                if (val == Guid.Empty)
                                {
                                    lastKey = toNearestInterval ? lastModified : i;
                                    toExtend = prev;
                                }
                                else
                                    lastKey = -1;
                            }
                            lastModified = i;
                            prev = val;
                        }
                        // An empty gap that reaches the end within the limit is filled with the
                        // value that preceded it.
                        if (lastKey >= 0 && (dateTimes[last] - dateTimes[lastKey]) < settingsInterval)
                        {
                            for (int k = lastKey; k < length; k++)
                            {
                                if ((updateFlags[k] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                                parameterArrayOperator.set(toExtend, k);
                            }
                        }
                    }
                    else
                    {
                        // key is the value used for filling. firstModified is the start row of the
                        // open gap, or -1.
                        object key = deviceParameter.defaultReturnValue();
                        int firstModified = -1;
                        // Finds the first modified detector-true row and copies its value back
                        // over earlier modified rows if it lies within the limit of the first
                        // timestamp. Setting firstModified to 0 lets the second loop start at row
                        // 0 with a gap treated as open.
                        for (int i = 0; i < length; i++)
                            if ((updateFlags[i] & ValueUpdateType.Modified) == ValueUpdateType.Modified
                                && checkEmptiness(parameterArray, i))
                            {
                                key = parameterArrayOperator.get(i);
                                firstModified = 0;
                                if (firstModified >= 0)
                                    if ((dateTimes[i] - dateTimes[0]) < settingsInterval)
                                    {
                                        for (int k = 0; k < i; k++)
                                        {
                                            if ((updateFlags[k] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                                            parameterArrayOperator.set(key, k);
                                        }
                                    }
                                break;
                            }
                        // When no modified row is detector-true, firstModified stays -1 and this
                        // branch changes nothing.
                        if (firstModified >= 0)
                        {
                            int lastModified = firstModified;
                            for (int i = firstModified; i < length; i++)
                                if ((updateFlags[i] & ValueUpdateType.Modified) == ValueUpdateType.Modified)
                                {
                                    // A detector-true row closes the open gap. The gap is filled
                                    // with key if it was shorter than the limit.
                                    if (checkEmptiness(parameterArray, i))
                                    {
                                        if (firstModified >= 0)
                                            if ((dateTimes[fromNextInterval ? lastModified : i]
                                                - dateTimes[firstModified]) < settingsInterval)
                                            {
                                                for (int k = firstModified; k < i; k++)
                                                {
                                                    if ((updateFlags[k] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                                                    parameterArrayOperator.set(key, k);
                                                }
                                            }
                                        firstModified = -1;
                                    }
                                    else if (firstModified < 0)
                                    {
                                        // The first detector-false row after a run opens a gap.
                                        // The fill value comes from the previous modified row,
                                        // which is the run's last value.
                                        key = parameterArrayOperator.get(lastModified);
                                        firstModified = toNearestInterval ? lastModified : i;
                                    }
                                    lastModified = i;
                                }
                        }
                        // An open gap at the end that is shorter than the limit is filled through
                        // the last row.
                        if (firstModified >= 0 && (dateTimes[last] - dateTimes[firstModified]) < settingsInterval)
                        {
                            for (int k = firstModified; k < length; k++)
                            {
                                if ((updateFlags[k] & ValueUpdateType.Modified) != ValueUpdateType.Modified) continue;
                                parameterArrayOperator.set(key, k);
                            }
                        }
                    }
                    #endregion
                }
                // Marks rows that switch-off forward sticking filled in, so the reset passes can
                // clear them again. Without that case, it stays all false.
                BitArray skip = new BitArray(parameterArray.Length);
                if (parameterSettings.sticking)
                {
                    // When this identifier returns true for a row against the previous
                    // detector-true value, the shift window restarts at that row.
                    StickyIdentificator checkStickiness = ArrayOperations.stickyIdentificators[(int)deviceParameter._returnType];
                    TimeShiftType sign;
                    // Switch-on sticking. Forward moves each switch-on later by clearing the start
                    // of every run. Backward moves it earlier by filling the rows just before
                    // every run.
                    if (parameterSettings.stickingAfterSwitchOnAbs > 0)
                    {
                        sign = parameterSettings.stickingAfterSwitchOnSign;
                        switch (sign)
                        {
                            case TimeShiftType.Forward:
                                {
                                    TimeSpan settingsInterval = TimeSpan.FromSeconds(parameterSettings.stickingAfterSwitchOnAbs - 0.5);
                                    // Rows dated before key are cleared. Starting key at the first
                                    // timestamp means nothing is cleared until a run is seen.
                                    DateTime key = dateTimes.First();
                                    object value = deviceParameter.defaultReturnValue(), prev = value;
                                    bool prevEmpty = false;
                                    bool fromNextInterval = deviceParameter.kind == DeviceParameterKind.StatePull
                                                         || deviceParameter.kind == DeviceParameterKind.Reset;
                                    int lastModified = 0;
                                    for (int i = 0; i < length; i++)
                                        if ((updateFlags[i] & ValueUpdateType.Modified) == ValueUpdateType.Modified)
                                        {
                                            bool empty = checkEmptiness(parameterArray, i);
                                            if (empty)
                                            {
                                                int ind = fromNextInterval ? lastModified : i;
                                                // The window opens at the start of a run, or where
                                                // the stickiness check fires. With a 5 s setting
                                                // (4.5 s), a run starting at 10:00:00 has its rows
                                                // at 10:00:02 and 10:00:04 reset to default, and its
                                                // row at 10:00:05 kept.
                                                if (!prevEmpty || checkStickiness(parameterArray, i, prev))
                                                    key = dateTimes[ind] + settingsInterval;
                                                // prev gets the row's original value, because it is
                                                // read before the row may be reset.
                                                prev = parameterArrayOperator.get(i);
                                                if (dateTimes[ind] < key)
                                                    parameterArrayOperator.set(value, i);
                                            }
                                            prevEmpty = empty;
                                            lastModified = i;
                                        }
                                    break;
                                }
                            case TimeShiftType.Backward:
                                {
                                    TimeSpan settingsInterval = TimeSpan.FromSeconds(parameterSettings.stickingAfterSwitchOnAbs - 0.5);
                                    // The scan runs backward. key starts at the last timestamp, so
                                    // no row changes until the first run start is found.
                                    DateTime key = dateTimes.Last();
                                    object value = deviceParameter.defaultReturnValue();
                                    bool prevEmpty = false;
                                    // Unlike the forward case, this is true for every kind except
                                    // StatePull and Reset.
                                    bool fromNextInterval = deviceParameter.kind != DeviceParameterKind.StatePull
                                                         && deviceParameter.kind != DeviceParameterKind.Reset;
                                    // In a backward scan, lastModified is the next modified row in
                                    // time.
                                    int lastModified = length - 1;
                                    for (int i = last; i >= 0; i--)
                                        if ((updateFlags[i] & ValueUpdateType.Modified) == ValueUpdateType.Modified)
                                        {
                                            bool empty = checkEmptiness(parameterArray, i);
                                            if (!empty)
                                            {
                                                int ind = fromNextInterval ? lastModified : i;
                                                // Here prevEmpty means the later row was
                                                // detector-true, so row i is the last off row before
                                                // a run. The fill value is the run's first value,
                                                // and the window reaches back one interval.
                                                if (prevEmpty)
                                                {
                                                    value = parameterArrayOperator.get(lastModified);
                                                    key = dateTimes[ind] - settingsInterval;
                                                }
                                                // Off rows inside the window take the run's value,
                                                // so the run appears to start earlier.
                                                if (key < dateTimes[ind])
                                                    parameterArrayOperator.set(value, i);
                                            }
                                            prevEmpty = empty;
                                            lastModified = i;
                                        }
                                    break;
                                }
                        }
                    }
                    // Switch-off sticking. Forward extends each run past its end and marks the
                    // added rows in skip. Backward trims the last part of each run.
                    if (parameterSettings.stickingAfterSwitchOffAbs > 0)
                    {
                        sign = parameterSettings.stickingAfterSwitchOffSign;
                        switch (sign)
                        {
                            case TimeShiftType.Forward:
                                {
                                    TimeSpan settingsInterval = TimeSpan.FromSeconds(parameterSettings.stickingAfterSwitchOffAbs - 0.5);
                                    DateTime key = dateTimes.First();
                                    object value = deviceParameter.defaultReturnValue();
                                    bool prevEmpty = false;
                                    // For this case, true for every kind except StatePresence and
                                    // Raw.
                                    bool fromNextInterval = deviceParameter.kind != DeviceParameterKind.StatePresence
                                                         && deviceParameter.kind != DeviceParameterKind.Raw;
                                    int lastModified = 0;
                                    for (int i = 0; i < length; i++)
                                        if ((updateFlags[i] & ValueUpdateType.Modified) == ValueUpdateType.Modified)
                                        {
                                            bool empty = checkEmptiness(parameterArray, i);
                                            if (!empty)
                                            {
                                                int ind = fromNextInterval ? lastModified : i;
                                                // The first detector-false row after a run opens the
                                                // window, and the value to extend is the run's last
                                                // value.
                                                if (prevEmpty)
                                                {
                                                    value = parameterArrayOperator.get(lastModified);
                                                    key = dateTimes[ind] + settingsInterval;
                                                }
                                                if (dateTimes[ind] < key)
                                                {
                                                    parameterArrayOperator.set(value, i);
                                                    // Records that this row was filled by sticking, so
                                                    // the reset passes can undo it.
                                                    skip[i] = true;
                                                }
                                            }
                                            prevEmpty = empty;
                                            lastModified = i;
                                        }
                                    break;
                                }
                            case TimeShiftType.Backward:
                                {
                                    TimeSpan settingsInterval = TimeSpan.FromSeconds(parameterSettings.stickingAfterSwitchOffAbs - 0.5);
                                    DateTime key = dateTimes.Last();
                                    object value = deviceParameter.defaultReturnValue(), prev = value;
                                    bool prevEmpty = false;
                                    // For this case, true only for StatePresence and Raw.
                                    bool fromNextInterval = deviceParameter.kind == DeviceParameterKind.StatePresence
                                                         || deviceParameter.kind == DeviceParameterKind.Raw;
                                    int lastModified = length - 1;
                                    for (int i = last; i >= 0; i--)
                                        if ((updateFlags[i] & ValueUpdateType.Modified) == ValueUpdateType.Modified)
                                        {
                                            bool empty = checkEmptiness(parameterArray, i);
                                            if (empty)
                                            {
                                                int ind = fromNextInterval ? lastModified : i;
                                                // Seen backward, the first detector-true row is a
                                                // run's last row. Rows of the run within the
                                                // interval before it are reset to default, so the
                                                // run ends earlier.
                                                if (!prevEmpty || checkStickiness(parameterArray, i, prev))
                                                    key = dateTimes[ind] - settingsInterval;
                                                prev = parameterArrayOperator.get(i);
                                                if (key < dateTimes[ind])
                                                    parameterArrayOperator.set(value, i);
                                            }
                                            prevEmpty = empty;
                                            lastModified = i;
                                        }
                                    break;
                                }
                        }
                    }
                }
                // Up to two compiled conditions are evaluated over the whole table as one bool per
                // row. A falling edge of a condition forces the switch back to its default value.
                if (parameterSettings.reset)
                {
                    if (parameterSettings.reset1Asm.asm != null)
                    {
                        bool[] cond = new bool[length];
                        ValueUpdateType[] updates = new ValueUpdateType[length];
                        // computeParameter fills cond and updates for every row from the condition
                        // assembly, using this parameter's UsedParams.
                        computeParameter(parameterSettings.resetCondition1, parameterSettings.reset1Asm, data, handlerArrays, parameterInitInfo,
                            cond, updates, ref crdIndependentFields, perDayValInfo, perMonthValInfo, deviceParameter.UsedParams, localHandlers);
                        // Condition 1 goes through fillForward and condition 2 through
                        // fillBackward before edges are detected, and the two place the reset at
                        // different offsets.
                        fillForward(cond, updates);
                        object value = deviceParameter.defaultReturnValue();
                        // Rows i, j and k are consecutive. A falling edge between i and j resets
                        // row k, one row after the edge. For example, cond = T,T,F,F resets row 3.
                        // An edge ending on the last row causes no reset.
                        for (int i = 0, j = 1, k = j + 1; k < length; i++, j++, k++)
                        {
                            if (cond[i] && !cond[j])
                            {
                                parameterArrayOperator.set(value, k);
                                // The reset row is forced to Modified so later stages use it, even
                                // if it had no reading.
                                updateFlags[k] |= ValueUpdateType.Modified;
                                // When switch-off sticking is active, the rows it extended after
                                // the reset are cleared too. The walk passes over detector-false
                                // rows and stops at the first modified detector-true row not
                                // marked in skip.
                                if (parameterSettings.stickingAfterSwitchOffAbs > 0)
                                    for (int l = k + 1; l < length; l++)
                                    {
                                        if ((updateFlags[l] & ValueUpdateType.Modified) == ValueUpdateType.Modified && checkEmptiness(parameterArray, l))
                                        {
                                            if (!skip[l]) break;
                                            parameterArrayOperator.set(value, l);
                                        }
                                    }
                            }
                        }
                    }
                    if (parameterSettings.reset2Asm.asm != null)
                    {
                        bool[] cond = new bool[length];
                        ValueUpdateType[] updates = new ValueUpdateType[length];
                        computeParameter(parameterSettings.resetCondition2, parameterSettings.reset2Asm, data, handlerArrays, parameterInitInfo,
                            cond, updates, ref crdIndependentFields, perDayValInfo, perMonthValInfo, deviceParameter.UsedParams, localHandlers);
                        fillBackward(cond, updates);
                        object value = deviceParameter.defaultReturnValue();
                        // Condition 2 resets row j itself, the first row where it is false. For
                        // example, cond = T,F resets row 1.
                        for (int i = 0, j = 1; j < length; i++, j++)
                        {
                            if (cond[i] && !cond[j])
                            {
                                parameterArrayOperator.set(value, j);
                                updateFlags[j] |= ValueUpdateType.Modified;
                                if (parameterSettings.stickingAfterSwitchOffAbs > 0)
                                    for (int k = j + 1; k < length; k++)
                                    {
                                        if ((updateFlags[k] & ValueUpdateType.Modified) == ValueUpdateType.Modified && checkEmptiness(parameterArray, k))
                                        {
                                            if (!skip[k]) break;
                                            parameterArrayOperator.set(value, k);
                                        }
                                    }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the correction assembly over each file described in loaderInfo and writes non-empty
        /// results into the table at rows starting from filesIndices[i]. It then drops flagged
        /// corrected rows near uncorrected ones. Each loader's expectedLength is added to
        /// ndsExpectedLen, and crdIndependentFields may be replaced by the loaders' fields.
        /// </summary>
        private static void CalculateModifiable(DeviceParameter deviceParameter, DataArrays data, HandlerArrays handlerArrays,
            int arraysIndex, ref CrdIndependentFields crdIndependentFields, ParameterInitInfo parameterInitInfo,
            ValInfoLists perDayValInfo, ValInfoLists perMonthValInfo, bool localHandlers,
            LoaderInfo[] loaderInfo, int[] filesIndices, ref int ndsExpectedLen)
        {
            DateTime[] dateTimes = data.udt;
            Array[] tabular = data.tabular;
            Array parameterArray = tabular[arraysIndex];
            ValueUpdateType[] updateFlags = tabular[arraysIndex + 1] as ValueUpdateType[];
            int length = parameterArray.Length;
            int last = length - 1;
            BaseOperator parameterArrayOperator = ArrayOperations.operatorCreators[(int)deviceParameter._returnType](parameterArray);
            bool[] skip = null;
            ModifiableSettings parameterSettings = deviceParameter.settings as ModifiableSettings;
            // When the settings are missing or filtration is off, a fresh container is used. The
            // asm check below then decides whether any correction runs.
            AssemblyContainer correction = parameterSettings is null || !parameterSettings.valuesFiltration 
                ? new AssemblyContainer() : parameterSettings.correctAsm;
            if (correction.asm != null)
            {
                if (parameterSettings.skipCorrectValues)
                {
                    skip = new bool[length];
                    if (deviceParameter.type != DeviceParameterType.Event)
                    {
                        // For non-event parameters whose first modified row is not Initial, that
                        // row's value is copied into every earlier row, whatever their flags.
                        int firstIndication = Array.FindIndex(updateFlags, item => (item & ValueUpdateType.Modified) == ValueUpdateType.Modified);
                        if (firstIndication >= 0)
                            if ((updateFlags[firstIndication] & ValueUpdateType.Initial) != ValueUpdateType.Initial)
                            {
                                object val = parameterArrayOperator.get(firstIndication);
                                for (int i = 0; i < firstIndication; i++)
                                    parameterArrayOperator.set(val, i);
                            }
                    }
                }
                // One loader per file is built before any loading, so the parallel and sequential
                // paths share them and the cleanup loop can reach each of them.
                loaderData<object>[] aloaders = new loaderData<object>[loaderInfo.Length];
                for (int i = 0; i < loaderInfo.Length; i++)
                {
                    loaderData<object> loader = new loaderData<object>(correction, data, parameterInitInfo, perDayValInfo, perMonthValInfo,
                        default(ReturnType), deviceParameter.UsedParams, 0, null, null, null);
                    loader.arrays.copyModifiedFlags(null);
                    aloaders[i] = loader;
                }

                void loadFunc(int i)
                {
                    loaderData<object> loader = aloaders[i];
                    // Loads the file into this loader with fixed arguments.
                    loader.load(loaderInfo[i].fil, 15104, 44);
                }
                void iterCompute(int i)
                {
                    loaderData<object> loader = aloaders[i];
                    // The detector is chosen from the loader's own channel type at arraysIndex,
                    // not from this parameter's return type.
                    EmptinessDetectionDelegate checkEmptiness = ArrayOperations.emptinessDetectors[(int)loader.channels.structure[arraysIndex]];
                    object value;
                    // Clips the loop to rows that both the file range and the loader window cover.
                    // end is inclusive, and loader row j maps to table row filesIndex + j - start.
                    int start = Math.Max(loaderInfo[i].fileIdIndex, loader.arrays.index);
                    int end = Math.Min(loader.arrays.lastIndex, (int)loader.const_end);
                    int filesIndex = filesIndices[i];
                    for (int j = start; j <= end; j++)
                    {
                        // The entry point is invoked statically with the relative row and the
                        // loader, and its result is read from slot 2 of the loader's channel
                        // arrays.
                        correction.asm.EntryPoint.Invoke(null, new object[] { j - start, loader });
                        value = loader.channels.Tabular[arraysIndex].GetValue(2);
                        // An empty result keeps the value already in the table.
                        if (!checkEmptiness(loader.channels.Tabular[arraysIndex], 2))
                            parameterArrayOperator.set(value, filesIndex + j - start);
                        // Records the loader's skip flag for each processed row, for the interval
                        // pass at the end.
                        if (skip != null)
                            skip[filesIndex + j - start] = loader.skip;
                        // Arrays below arraysIndex are walked in strides of three and refreshed
                        // from the loader's slot 2 at the same table row. Empty values are not
                        // written, but the third array of each group is written unconditionally.
                        for (int k = 0; k < arraysIndex; k += 3)
                        {
                            BaseOperator arrayOperator = ArrayOperations.operatorCreators[(int)loader.channels.structure[k + 1]]
                                (data.tabular[k + 1]);
                            if (deviceParameter._returnType == ReturnType.Guid)
                            {
                                if (!loader.channels.Tabular[k].GetValue(2).Equals(Guid.Empty))
                                    arrayOperator.set(loader.channels.Tabular[k].GetValue(2),
                                        filesIndices[i] + j - start);
                            }
                            else
                            {
                                EmptinessDetectionDelegate isEmpty = ArrayOperations.emptinessDetectors[(int)loader.channels.structure[k + 1]];
                                if (!isEmpty(loader.channels.Tabular[k], 2))
                                    arrayOperator.set(loader.channels.Tabular[k].GetValue(2),
                                        filesIndices[i] + j - start);
                            }
                            data.tabular[k + 2].SetValue(loader.channels.Tabular[k + 2].GetValue(2),
                                filesIndices[i] + j - start);
                        }
                        // The row's timestamp is also taken from the loader, so the timestamps
                        // follow the corrected data.
                        data.udt[filesIndices[i] + j - start] = loader.channels.udt[2];
                    }
                }

                try
                {
                    // Files run in parallel only for local handlers with more than one file. Each
                    // worker uses its own loader but writes into the shared table and skip arrays.
                    if (localHandlers && loaderInfo.Length > 1)
                    {
                        Parallel.For(0, loaderInfo.Length, new ParallelOptions { MaxDegreeOfParallelism = MaxDegreeOfParallelism.TabularComputingFiles }, i => { loadFunc(i); iterCompute(i); });
                    }
                    else
                    {
                        for (int i = 0; i < loaderInfo.Length; i++)
                        {
                            // With partialCalc, the file is loaded twice before the computation
                            // runs.
                            if (correction.partialCalc)
                            {
                                loadFunc(i);
                                loadFunc(i);
                                iterCompute(i);
                            }
                            else
                            {
                                loadFunc(i);
                                iterCompute(i);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged with the parameter name and not rethrown, so cleanup
                    // still runs for every loader. From Parallel.For they arrive wrapped in an
                    // AggregateException, whose Message is the aggregate's message.
                    GlobalSettings.LogError("При агрегации значений параметра \"" + deviceParameter.name + "\" возникла ошибка. " + ex.Message,
                        ex, module: null);
                }

                for (int i = 0; i < loaderInfo.Length; i++)
                {
                    loaderData<object> loader = aloaders[i];
                    if (!correction.partialCalc)
                    {
                        // Unless partialCalc is set, each loader's fields take in the current
                        // modified flags and then replace the caller's crdIndependentFields. After
                        // several files, the last loader's fields are left in place, each having
                        // combined the previous result.
                        CrdIndependentFields c = loader.arrays;
                        c.combineModifiedFlags(crdIndependentFields);
                        crdIndependentFields = c;
                    }
                    loader.arrays.Dispose();
                    loader.arrange();
                    ndsExpectedLen += loader.expectedLength;
                }
            }
            // Runs only when skip was allocated, that is, when a correction ran with
            // skipCorrectValues.
            if (parameterSettings.skipCorrectValues && !(skip is null))
            {
                // Forward pass. Each uncorrected row moves key to the next row's time plus the
                // interval. Corrected rows that are modified and dated before key lose their
                // flags. With a 60 s setting (59.5 s) and a next row at 10:00:10, corrected rows
                // before 10:01:09.5 are dropped.
                if (parameterSettings.skipCorrectAfterInterval > 0)
                {
                    TimeSpan settingsInterval = TimeSpan.FromSeconds(parameterSettings.skipCorrectAfterInterval - 0.5);
                    DateTime key = dateTimes.First();
                    for (int i = 0, j = 1; i < length; i++, j++)
                    {
                        if (skip[i])
                        {
                            if ((updateFlags[i] & ValueUpdateType.Modified) == ValueUpdateType.Modified
                                && (dateTimes[i] < key))
                            {
                                // XOR flips both bits: a row with Modified and Valid ends with
                                // neither, and a row with only Modified ends with only Valid.
                                updateFlags[i] ^= ValueUpdateType.Modified | ValueUpdateType.Valid;
                            }
                        }
                        else key = dateTimes[j < length ? j : i] + settingsInterval;
                    }
                }
                // Backward pass, run only when the last timestamp is not before baseDateTime. Each
                // uncorrected row sets key to its time minus the interval, and earlier corrected
                // rows dated after key are dropped. Since key starts at the last timestamp,
                // trailing corrected rows with no later uncorrected row stay.
                if (parameterSettings.skipCorrectBeforeInterval > 0)
                {
                    TimeSpan settingsInterval = TimeSpan.FromSeconds(parameterSettings.skipCorrectBeforeInterval - 0.5);
                    DateTime key = dateTimes.Last();
                    if (key >= baseDateTime)
                        for (int i = last; i >= 0; i--)
                        {
                            if (skip[i])
                            {
                                if ((updateFlags[i] & ValueUpdateType.Modified) == ValueUpdateType.Modified
                                    && key < dateTimes[i])
                                {
                                    updateFlags[i] ^= ValueUpdateType.Modified | ValueUpdateType.Valid;
                                }
                            }
                            else key = dateTimes[i] - settingsInterval;
                        }
                }
            }
        }

        /// <summary>
        /// Drops outliers among the modified rows of a double column by toggling their flags. The
        /// values themselves are left unchanged.
        /// </summary>
        private static void FilterSpikes(DeviceParameter deviceParameter, DataArrays data, HandlerArrays handlerArrays, int arraysIndex)
        {
            Array[] tabular = data.tabular;
            Array parameterArray = tabular[arraysIndex];
            ValueUpdateType[] updateFlags = tabular[arraysIndex + 1] as ValueUpdateType[];
            int length = parameterArray.Length;
            ModifiableSettings parameterSettings = deviceParameter.settings as ModifiableSettings;
            int modified = updateFlags.Count(flag => (flag & ValueUpdateType.Modified) == ValueUpdateType.Modified);
            if (modified > 0)
            {
                DateTime[] dateTimes = data.udt;
                double[] array = (double[])parameterArray;
                double threshold = parameterSettings.spikeTolerance;
                // Compact lists of the modified rows, captured once. Rows already marked as spikes
                // therefore still count in later averages.
                int[] indices = new int[modified];
                Double[] values = new Double[modified];
                for (int i = 0, j = 0; i < length && j < modified; i++)
                    if ((updateFlags[i] & ValueUpdateType.Modified) == ValueUpdateType.Modified)
                    {
                        indices[j] = i;
                        values[j] = array[i];
                        j++;
                    }
                // A sliding window is used when handlerArrays.firstIndex is non-negative.
                // Otherwise every modified row is compared with one global mean.
                if (handlerArrays.firstIndex >= 0)
                {
                    // The window spans half the averaging interval on each side. A setting of 10
                    // gives plus or minus 5 minutes.
                    TimeSpan settingsInterval = TimeSpan.FromMinutes(parameterSettings.spikeAveragingInterval / 2d);

                    // start and end are inclusive positions in the compact lists. sum covers the
                    // window's values that IsNormal accepts, and failures counts the rest. The
                    // window begins as position 0 alone.
                    int start = 0, end = 0;
                    double sum = 0;
                    int failures = 0;

                    if (IsNormal(values[end]))
                        sum += values[end];
                    else failures++;
                    for (int i = 0, ii = modified - 1; i < modified; i++)
                    {
                        int ind = indices[i];
                        DateTime lowTime = dateTimes[ind] - settingsInterval, highTime = dateTimes[ind] + settingsInterval;
                        // Drops positions that fell below the window's lower bound, reversing
                        // their contribution to sum or failures.
                        while (start < i && dateTimes[indices[start]] < lowTime)
                        {
                            if (IsNormal(values[start]))
                                sum -= values[start];
                            else failures--;
                            start++;
                        }
                        // The pre-increment advances end even when the new row lies past the
                        // window. That row's value is not added, and the check after the loop
                        // steps end back.
                        while (end < ii && dateTimes[indices[++end]] <= highTime)
                        {
                            if (IsNormal(values[end]))
                                sum += values[end];
                            else failures++;
                        }
                        if (end > 0 && (dateTimes[indices[end]] > highTime)) end--;

                        // A window holding only one row gives no basis for comparison, so the row
                        // is kept.
                        if (start >= end) continue;

                        // With spikePassEdgeValues, only rows that have window neighbours on both
                        // sides are tested. Any value IsNormal rejects in the window skips the
                        // test.
                        if (!parameterSettings.spikePassEdgeValues || (start < i && i < end))
                            if (failures == 0)
                            {
                                // The mean includes the tested row. For a window of 10, 10, 40,
                                // 10, 10 the mean is 16, so with a tolerance of 20 the 40 is
                                // dropped (24 > 20) and each 10 is kept (6).
                                if (Math.Abs(array[ind] - (sum / (end - start + 1))) > threshold)
                                    updateFlags[ind] ^= ValueUpdateType.Modified | ValueUpdateType.Valid;
                            }
                    }
                }
                else
                {
                    // The global mean over all modified values, each compared with the same
                    // tolerance.
                    double avg = values.Sum() / modified;
                    for (int i = 0; i < modified; i++)
                    {
                        int ind = indices[i];
                        if (Math.Abs(array[ind] - avg) > threshold)
                            updateFlags[ind] ^= ValueUpdateType.Modified | ValueUpdateType.Valid;
                    }
                }
            }
        }

        /// <summary>
        /// Holds a double column steady: each later modified row within noiseTolerance of the
        /// reference takes the reference value, and a larger move becomes the new reference. With a
        /// tolerance of 0.5, the values 10.0, 10.3, 10.6, 10.2 become 10.0, 10.0, 10.6, 10.6.
        /// </summary>
        private static void ReduceNoise(DeviceParameter deviceParameter, DataArrays data, int arraysIndex)
        {
            Array[] tabular = data.tabular;
            Array parameterArray = tabular[arraysIndex];
            ValueUpdateType[] updateFlags = tabular[arraysIndex + 1] as ValueUpdateType[];
            int length = parameterArray.Length;
            ModifiableSettings parameterSettings = deviceParameter.settings as ModifiableSettings;
            int firstModified = Array.FindIndex(updateFlags, flag => (flag & ValueUpdateType.Modified) == ValueUpdateType.Modified);
            if (firstModified >= 0)
            {
                double threshold = parameterSettings.noiseTolerance;
                double[] array = (double[])parameterArray;
                // The reference starts at the first modified row, which itself is never changed.
                // Unmodified rows are skipped and do not move it.
                double last = array[firstModified];
                for (int i = firstModified + 1; i < length; i++)
                    if ((updateFlags[i] & ValueUpdateType.Modified) == ValueUpdateType.Modified)
                    {
                        double dif = array[i] - last;
                        if (-threshold <= dif && dif <= threshold)
                            array[i] = last;
                        else last = array[i];
                    }
            }
        }
    }
}
