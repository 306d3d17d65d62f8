/*
 * Post-processes one parameter column of the tabular data in place. Each parameter owns two
 * adjacent arrays: its values at index and its ValueUpdateType flags at index + 1, and only rows
 * whose flags include valid take part. CarryValues shifts valid values by one valid slot,
 * CalculateTotal builds running totals with optional resets, accumulation conditions and rate
 * filtering, CalculateSpecific derives per-unit values, and FilterRfid replaces tag reads with one
 * voted tag per stretch of motion area. Condition arrays come from computeParameter and pass
 * through fillForward or fillBackward before the loops use them.
 */
using GarraTix;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class DeviceParameter : DeviceParametersGroup
    {
        /// <summary>
        /// Moves each valid value to the next valid slot (Driver) or to the previous one
        /// (Depiction); the slot the walk starts from keeps its own value, and invalid slots are
        /// neither read nor written. With valid values A, B, C, Driver yields A, A, B and Depiction
        /// yields B, C, C. Any other kind, or a column with no valid row, is left untouched.
        /// </summary>
        static void CarryValues(DeviceParameter prm, DataArrays data, int index)
        {
            Array[] tabular = data.tabular;
            Array values = tabular[index];
            var flags = tabular[index + 1] as ValueUpdateType[];
            int count = values.Length;
            // op gives object-level get and set access to the untyped column, chosen by the
            // parameter's return type, so the same loops serve every element type.
            var op = ArrayOperations.operatorCreators[(int)prm._returnType](values);
            switch (prm.kind)
            {
                case DeviceParameterKind.Driver:
                    {
                        // A row counts as valid when the valid bit is set, whatever other flag
                        // bits it carries.
                        int first = Array.FindIndex(flags, fl => (((byte)fl & (byte)ValueUpdateType.valid) == (byte)ValueUpdateType.valid));
                        if (first >= 0)
                        {
                            // carried holds the original value of the previous valid slot, and t
                            // saves the current value before it is overwritten, so each slot
                            // receives an unshifted value rather than one already moved.
                            object carried = op.get(first);
                            for (int z = first + 1; z < count; z++)
                            {
                                if (((byte)flags[z] & (byte)ValueUpdateType.valid) == (byte)ValueUpdateType.valid)
                                {
                                    object t = op.get(z);
                                    op.set(carried, z);
                                    carried = t;
                                }
                            }
                        }
                        break;
                    }

                case DeviceParameterKind.Depiction:
                    {
                        int lastValid = Array.FindLastIndex(flags, fl => (((byte)fl & (byte)ValueUpdateType.valid) == (byte)ValueUpdateType.valid));
                        if (lastValid >= 0)
                        {
                            // Mirror of the Driver case, walking from the last valid slot down
                            // towards index 0.
                            object carried = op.get(lastValid);
                            for (int z = lastValid - 1; z >= 0; z--)
                            {
                                if (((byte)flags[z] & (byte)ValueUpdateType.valid) == (byte)ValueUpdateType.valid)
                                {
                                    object t = op.get(z);
                                    op.set(carried, z);
                                    carried = t;
                                }
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Rewrites the column as a running total. Accumulable parameters add each accepted value
        /// into a total that starts from the default return value. Other types run the subtract
        /// handler from either the first valid value or the default, depending on initVal. Some
        /// rows may also gain the valid flag: reset rows, the rows just before them, and rows just
        /// before an accumulation condition flips. Nothing happens when no row is valid.
        /// </summary>
        static void CalculateTotal(DeviceParameter prm, DataArrays data, HandlerArrays handlers, int index, ref CrdIndependentFields crdFields, ParameterInitInfo initInfo, ValInfoLists valInfos, ValInfoLists extraValInfos, bool flag)
        {
            // Row timestamps; here they are used only by the rate check.
            DateTime[] times = data.udt;
            Array[] tabular = data.tabular;
            Array values = tabular[index];
            var flags = tabular[index + 1] as ValueUpdateType[];
            int count = values.Length;
            var op = ArrayOperations.operatorCreators[(int)prm._returnType](values);
            // All running state starts at the first valid row; earlier rows are only scanned for
            // reset edges.
            int first = Array.FindIndex(flags, fl => (((byte)fl & (byte)ValueUpdateType.valid) == (byte)ValueUpdateType.valid));
            if (first >= 0)
            {
                TotalVresetHandler handler;
                ResetLimitationHandlerP limitHandler = null;
                double? minimum = null;
                double? maximum = null;
                object total;
                // accumulate, reset1 and reset2 stay null when the matching condition has no
                // compiled code, and the main loop treats a null array as always false.
                bool[] accumulate = null;
                bool[] reset1 = null;
                bool[] reset2 = null;
                bool checkRate = false;
                // Unbounded defaults, so the rate window only matters when checkRate is set.
                double rateMin = double.MinValue;
                double rateMax = double.MaxValue;
                BitArray accumulateChanges = null;
                switch (prm.type)
                {
                    case DeviceParameterType.Accumulable:
                        {
                            var accSettings = (AccumulableSettings)prm.settings;
                            checkRate = accSettings.rateOfChange;
                            rateMin = -accSettings.rateOfChangeLimit;
                            rateMax = accSettings.rateOfChangeLimit;
                            // conditional is true when either accumulation condition has compiled
                            // code; it gates both the extra difference pass and the accumulate
                            // mask.
                            bool conditional = accSettings.accum1Asm.asm != null || accSettings.accum2Asm.asm != null;
                            Array saved = null;
                            if (accSettings.reset1Asm.asm != null)
                            {
                                // computeParameter fills reset1 and its flags per row, and
                                // fillForward is applied before use. The main loop reacts to a
                                // falling edge of this condition.
                                reset1 = new bool[count];
                                ValueUpdateType[] reset1Flags = new ValueUpdateType[count];
                                computeParameter(accSettings.resetCondition1, accSettings.reset1Asm, data, handlers, initInfo, reset1, reset1Flags, ref crdFields, valInfos, extraValInfos, prm.UsedParams,
                                    flag);
                                fillForward(reset1, reset1Flags);
                            }

                            if (accSettings.reset2Asm.asm != null)
                            {
                                // Reset condition 2 is prepared the same way but passed through
                                // fillBackward.
                                reset2 = new bool[count];
                                ValueUpdateType[] reset2Flags = new ValueUpdateType[count];
                                computeParameter(accSettings.resetCondition2, accSettings.reset2Asm, data, handlers, initInfo, reset2, reset2Flags, ref crdFields, valInfos, extraValInfos, prm.UsedParams,
                                    flag);
                                fillBackward(reset2, reset2Flags);
                            }

                            // differenceValue turns the column into differences before
                            // accumulation.
                            if (accSettings.differenceValue)
                            {
                                Array sc;
                                if (conditional)
                                {
                                    // A raw copy of the column is kept so the second difference
                                    // pass below can start again from unmodified values.
                                    saved = Array.CreateInstance(DevPrmInfo.returnTypes[(int)prm.returnType], count);
                                    Array.Copy(values, saved, count);
                                    // conditions holds accumulation condition 2 (or all true),
                                    // ANDed with condition 1 taken one row earlier. Row z keeps
                                    // condition2[z] && condition1[z - 1], and row 0 is forced
                                    // false because it has no earlier row.
                                    var conditions = new bool[count];
                                    if (accSettings.accum2Asm.asm != null)
                                    {
                                        var conditionFlags2 = new ValueUpdateType[count];
                                        computeParameter(accSettings.accumulationCondition2, accSettings.accum2Asm, data, handlers, initInfo, conditions, conditionFlags2, ref crdFields, valInfos,
                                            extraValInfos, prm.UsedParams, flag);
                                        fillBackward(conditions, conditionFlags2);
                                    }
                                    else
                                    {
                                        for (int z = 0; z < conditions.Length; z++)
                                        {
                                            conditions[z] = true;
                                        }
                                    }

                                    if (accSettings.accum1Asm.asm != null)
                                    {
                                        var conditions1 = new bool[count];
                                        ValueUpdateType[] conditionFlags1 = new ValueUpdateType[count];
                                        computeParameter(accSettings.accumulationCondition1, accSettings.accum1Asm, data, handlers, initInfo, conditions1, conditionFlags1, ref crdFields,
                                            valInfos, extraValInfos, prm.UsedParams, flag);
                                        fillForward(conditions1, conditionFlags1);
                                        // x9 trails z by one. With condition1 = T, F, T, row 1
                                        // uses condition1[0] and row 2 uses condition1[1].
                                        int x9 = 0;
                                        for (int z = 1; z < count; z++)
                                        {
                                            conditions[z] &= conditions1[x9];
                                            x9++;
                                        }

                                        conditions[0] = false;
                                    }

                                    // Wherever the combined condition flips after first, the row
                                    // before the flip is marked valid, so the difference pass has
                                    // a sample at each boundary. For example, conditions T, T, F
                                    // from first = 0 mark row 1.
                                    if (conditions != null)
                                    {
                                        bool state = conditions[first];
                                        for (int z = first + 1; z < count; z++)
                                        {
                                            if (state != conditions[z])
                                            {
                                                state = conditions[z];
                                                flags[z - 1] |= ValueUpdateType.valid;
                                            }
                                        }
                                    }
                                }

                                // The type's subtract handler runs on each valid row. Its running
                                // operand is sc, a one-element array seeded with the first valid
                                // value, and total takes sc's final content.
                                handler = ArrayOperations.subtractToHandlers[(int)prm._returnType];
                                sc = Array.CreateInstance(DevPrmInfo.returnTypes[(int)prm._returnType], 1);
                                total = op.get(first);
                                sc.SetValue(total, 0);
                                for (int z = first; z < count; z++)
                                {
                                    if (((byte)flags[z] & (byte)ValueUpdateType.valid) == (byte)ValueUpdateType.valid)
                                    {
                                        handler(values, sc, z);
                                    }
                                }

                                total = sc.GetValue(0);
                            }

                            if (conditional)
                            {
                                // Built the same way as conditions above. Valid rows where it is
                                // false are later held at the running total instead of being
                                // added.
                                accumulate = new bool[count];
                                if (accSettings.accum2Asm.asm != null)
                                {
                                    ValueUpdateType[] accumulateFlags2 = new ValueUpdateType[count];
                                    computeParameter(accSettings.accumulationCondition2, accSettings.accum2Asm, data, handlers, initInfo, accumulate, accumulateFlags2, ref crdFields, valInfos, extraValInfos,
                                        prm.UsedParams, flag);
                                    fillBackward(accumulate, accumulateFlags2);
                                }
                                else
                                {
                                    for (int z = 0; z < accumulate.Length; z++)
                                    {
                                        accumulate[z] = true;
                                    }
                                }

                                if (accSettings.accum1Asm.asm != null)
                                {
                                    var accumulate1 = new bool[count];
                                    ValueUpdateType[] accumulateFlags1 = new ValueUpdateType[count];
                                    computeParameter(accSettings.accumulationCondition1, accSettings.accum1Asm, data, handlers, initInfo, accumulate1, accumulateFlags1, ref crdFields, valInfos, extraValInfos,
                                        prm.UsedParams, flag);
                                    fillForward(accumulate1, accumulateFlags1);
                                    int x9 = 0;
                                    for (int z = 1; z < count; z++)
                                    {
                                        accumulate[z] &= accumulate1[x9];
                                        x9++;
                                    }

                                    accumulate[0] = false;
                                }

                                if (accumulate != null)
                                {
                                    // accumulateChanges marks the row before each flip of
                                    // accumulate from first onward. The main loop writes the
                                    // current total into those rows even when they are not valid.
                                    accumulateChanges = new BitArray(count);
                                    bool state = accumulate[first];
                                    for (int z = first + 1; z < count; z++)
                                    {
                                        if (state != accumulate[z])
                                        {
                                            state = accumulate[z];
                                            accumulateChanges[z - 1] = true;
                                        }
                                    }
                                }
                            }

                            if (accSettings.differenceValue)
                            {
                                if (conditional)
                                {
                                    // Restores the raw values and repeats the difference pass, now
                                    // with the boundary rows flagged valid, so the differences
                                    // cover the extended set of rows.
                                    Array.Copy(saved, values, count);
                                    handler = ArrayOperations.subtractToHandlers[(int)prm._returnType];
                                    var end = Array.CreateInstance(DevPrmInfo.returnTypes[(int)prm._returnType], 1);
                                    total = op.get(first);
                                    end.SetValue(total, 0);
                                    for (int z = first; z < count; z++)
                                    {
                                        if (((byte)flags[z] & (byte)ValueUpdateType.valid) == (byte)ValueUpdateType.valid)
                                        {
                                            handler(values, end, z);
                                        }
                                    }

                                    total = end.GetValue(0);
                                }
                            }

                            // Accumulable totals are built by adding. When limitation is on and at
                            // least one bound is set, the limited add handler is used instead and
                            // receives the nullable bounds.
                            handler = ArrayOperations.addToHandlers[(int)prm._returnType];
                            if (accSettings.limitation)
                            {
                                if (accSettings.lMinimalValue != null || accSettings.lMaximalValue != null)
                                {
                                    limitHandler = ArrayOperations.addLimitedToHandlers[(int)prm._returnType];
                                    minimum = accSettings.lMinimalValue;
                                    maximum = accSettings.lMaximalValue;
                                }
                            }

                            // Accumulation always starts from the parameter's default return
                            // value, whatever the difference passes left in total.
                            total = prm.defaultReturnValue();
                            break;
                        }

                    default:
                        {
                            var diffSettings = (DifferentialSettings)prm.settings;
                            handler = ArrayOperations.subtractToHandlers[(int)prm._returnType];
                            // An initVal of 0 starts the total at the first valid value; any other
                            // setting starts it at the default return value.
                            if (diffSettings.initVal == 0)
                            {
                                total = op.get(first);
                            }
                            else
                            {
                                total = prm.defaultReturnValue();
                            }

                            break;
                        }
                }

                // previous and lastIndex describe the last accepted row and feed the rate check.
                TotalHandler_2args_with_prev_result_step rateHandler = ArrayOperations.rateHandlers[(int)prm._returnType];
                object previous = op.get(first);
                // reset1Before and reset1Last hold reset 1 two rows and one row back; reset2Last
                // holds reset 2 one row back. A reset 2 edge is taken at the row where it turns
                // false, and a reset 1 edge one row later. For example, reset1 = T, F at rows 0
                // and 1 gives resetIndex 2.
                bool reset2Last = (reset2 != null && reset2[0]);
                bool reset1Last = (reset1 != null && reset1[0]);
                bool reset1Before = reset1Last;
                int resetIndex = -1;
                if (reset1 != null || reset2 != null)
                {
                    // Rows before first are scanned only to catch a reset edge lying before the
                    // first valid value; the first edge found stays pending.
                    for (int get = 0; get < first; get++)
                    {
                        bool reset1Now = (reset1 != null && reset1[get]);
                        bool reset2Now = (reset2 != null && reset2[get]);
                        if (reset1Before && !reset1Last)
                        {
                            resetIndex = get;
                            break;
                        }

                        if (reset2Last && !reset2Now)
                        {
                            resetIndex = get;
                            break;
                        }

                        reset1Before = reset1Last;
                        reset1Last = reset1Now;
                        reset2Last = reset2Now;
                    }
                }

                // current is the one-element running total that the handlers read and update.
                var current = Array.CreateInstance(DevPrmInfo.returnTypes[(int)prm._returnType], 1);
                current.SetValue(total, 0);
                int lastIndex = first;
                for (int z = first; z < count; z++)
                {
                    bool reset1Now = (reset1 != null && reset1[z]);
                    bool reset2Now = (reset2 != null && reset2[z]);
                    // Only one reset is pending at a time; later edges are ignored until the
                    // pending one is applied at a valid row.
                    if (resetIndex < 0 & reset1Before && !reset1Last)
                    {
                        resetIndex = z;
                    }

                    if (resetIndex < 0 & reset2Last && !reset2Now)
                    {
                        resetIndex = z;
                    }

                    if (((byte)flags[z] & (byte)ValueUpdateType.valid) == (byte)ValueUpdateType.valid)
                    {
                        bool skipped = false;
                        // Rows where accumulate is false take the current total without adding
                        // their own value.
                        if (accumulate != null && !accumulate[z])
                        {
                            op.setFrom(current, 0, z);
                            skipped = true;
                        }

                        if (!skipped)
                        {
                            if (checkRate)
                            {
                                // The rate handler compares this row with the last accepted one
                                // (previous at lastIndex) using the timestamps. A rate outside
                                // plus or minus rateOfChangeLimit keeps the total unchanged for
                                // this row. With a limit of 5, a rate of 7 is rejected and -3 is
                                // accepted.
                                double rate = rateHandler(values, previous, lastIndex, z, times);
                                if (rate < rateMin | rate > rateMax)
                                {
                                    op.setFrom(current, 0, z);
                                    skipped = true;
                                }
                            }
                        }

                        if (!skipped)
                        {
                            // previous stores the row's value before the handler rewrites it, so
                            // the next rate check uses the raw value.
                            previous = op.get(z);
                            if (limitHandler != null)
                            {
                                limitHandler(values, current, minimum, maximum, z);
                            }
                            else
                            {
                                handler(values, current, z);
                            }

                            lastIndex = z;
                        }

                        // A pending reset is applied at the first valid row at or after its edge.
                        // Both edge kinds give a resetIndex of at least 1, so beforeReset is
                        // always a real row.
                        if (resetIndex > 0)
                        {
                            // If the row before the reset holds no valid value, it receives the
                            // total reached so far and is marked valid with init cleared, so the
                            // column shows the level just before the drop.
                            int beforeReset = resetIndex - 1;
                            if (((byte)flags[beforeReset] & (byte)ValueUpdateType.valid) != (byte)ValueUpdateType.valid)
                            {
                                op.setFrom(current, 0, beforeReset);
                                flags[beforeReset] = (flags[beforeReset] & ~(ValueUpdateType.init | ValueUpdateType.valid)) | ValueUpdateType.valid;
                            }

                            // The total, the rate reference and the reset row restart at the
                            // default value. When the edge lies before z, row z is also
                            // overwritten with the default, discarding the value just accumulated
                            // there.
                            previous = prm.defaultReturnValue();
                            current.SetValue(prm.defaultReturnValue(), 0);
                            op.setFrom(current, 0, resetIndex);
                            flags[resetIndex] = (flags[resetIndex] & ~(ValueUpdateType.init | ValueUpdateType.valid)) | ValueUpdateType.valid;
                            if (resetIndex < z)
                            {
                                op.setFrom(current, 0, z);
                            }

                            resetIndex = -1;
                        }
                    }
                    else if (accumulateChanges != null && accumulateChanges[z])
                    {
                        // Invalid rows just before an accumulate flip are promoted to valid and
                        // show the running total.
                        flags[z] |= ValueUpdateType.valid;
                        op.setFrom(current, 0, z);
                    }

                    // Edge state advances on every row, valid or not, so edges are timed by row
                    // position.
                    reset1Before = reset1Last;
                    reset1Last = reset1Now;
                    reset2Last = reset2Now;
                }

                // A reset edge found after the last valid row is still applied to its row and the
                // row before it, as in the loop.
                if (resetIndex > 0)
                {
                    int beforeReset = resetIndex - 1;
                    if (((byte)flags[beforeReset] & (byte)ValueUpdateType.valid) != (byte)ValueUpdateType.valid)
                    {
                        op.setFrom(current, 0, beforeReset);
                        flags[beforeReset] = (flags[beforeReset] & ~(ValueUpdateType.init | ValueUpdateType.valid)) | ValueUpdateType.valid;
                    }

                    current.SetValue(prm.defaultReturnValue(), 0);
                    op.setFrom(current, 0, resetIndex);
                    flags[resetIndex] = (flags[resetIndex] & ~(ValueUpdateType.init | ValueUpdateType.valid)) | ValueUpdateType.valid;
                }
            }
        }

        /// <summary>
        /// Rewrites the double column according to the specific type. SpecificValue averages groups
        /// through differentiate and AverageGroupedValues. DiscreteDerivative divides by elapsed
        /// time or by a computed divisor. WeightedPartition keeps the range returned by
        /// differentiate.
        /// </summary>
        static void CalculateSpecific(DeviceParameter prm, DataArrays data, HandlerArrays handlers, int index, ref CrdIndependentFields crdFields, ParameterInitInfo initInfo, ValInfoLists valInfos, ValInfoLists extraValInfos, bool flag)
        {
            DateTime[] times = data.udt;
            TimeSpan[] intervals = handlers.interval;
            double[] run = data.run;
            Array[] tabular = data.tabular;
            Array column = tabular[index];
            var flags = tabular[index + 1] as ValueUpdateType[];
            int count = column.Length;
            int last = count - 1;
            var specSettings = (SpecificSettings)prm.settings;
            double[] divisors = null;
            if (specSettings.divisorAsm.asm != null)
            {
                // divisors is allocated inside the argument list, so it stays null when no divisor
                // expression exists; DiscreteDerivative then falls back to elapsed seconds.
                computeParameter<double>(specSettings.divisorExpression, ReturnType.Double, specSettings.divisorAsm, data, handlers, initInfo,
                    divisors = new double[count], null,
                    false, ref crdFields, valInfos, extraValInfos, prm.UsedParams, flag);
            }

            // The cast requires this parameter's column to be double[].
            double[] values = (double[])column;
            Tuple<int, int> valueTuple;
            switch (specSettings.type)
            {
                case SpecificType.SpecificValue:
                    {
                        bool[] conditions = null;
                        if (specSettings.calc1Asm.asm != null || specSettings.calc2Asm.asm != null)
                        {
                            // conditions holds calculation condition 1 (or all true), ANDed with
                            // condition 2 taken one row later. Row z keeps condition1[z] &&
                            // condition2[z + 1], and the last row is forced false because it has
                            // no later row. It stays null when neither condition is configured.
                            conditions = new bool[count];
                            if (specSettings.calc1Asm.asm != null)
                            {
                                ValueUpdateType[] conditionFlags1 = new ValueUpdateType[count];
                                computeParameter(specSettings.calculationCondition1, specSettings.calc1Asm, data, handlers, initInfo, conditions, conditionFlags1, ref crdFields, valInfos, extraValInfos, prm.UsedParams,
                                            flag);
                                fillForward(conditions, conditionFlags1);
                            }
                            else
                            {
                                for (int z = 0; z < conditions.Length; z++)
                                {
                                    conditions[z] = true;
                                }
                            }

                            if (specSettings.calc2Asm.asm != null)
                            {
                                var conditions2 = new bool[count];
                                ValueUpdateType[] conditionFlags2 = new ValueUpdateType[count];
                                computeParameter(specSettings.calculationCondition2, specSettings.calc2Asm, data, handlers, initInfo, conditions2, conditionFlags2, ref crdFields, valInfos, extraValInfos,
                                        prm.UsedParams, flag);
                                fillBackward(conditions2, conditionFlags2);
                                int target = 0;
                                for (int z = 1; z < count; z++)
                                {
                                    conditions[target] &= conditions2[z];
                                    target++;
                                }

                                conditions[last] = false;
                            }
                        }

                        // When differentiate returns a range, every row, not only that range, is
                        // marked valid with init cleared before averaging.
                        valueTuple = differentiate(times, intervals, run, values, flags, null, specSettings.differenceValue, false, specSettings.propToDistance);
                        if (valueTuple != null)
                        {
                            for (int z = 0; z < count; z++)
                            {
                                flags[z] = (flags[z] & ~ValueUpdateType.init) | ValueUpdateType.valid;
                            }
                        }

                        // The lambda measures a group's step as the difference of the step array
                        // between the group's end and start.
                        AverageGroupedValues(values, null, 0, last, specSettings.accumulationLimit, times, intervals, divisors, null, conditions, true, null, flags,
                            (steps, end, start) => steps[end] - steps[start]);
                        break;
                    }

                case SpecificType.DiscreteDerivative:
                    {
                        // z starts at the first valid row and later tracks the last row whose
                        // division succeeded.
                        int z = Array.FindIndex(flags, fl => (((byte)fl & (byte)ValueUpdateType.valid) == (byte)ValueUpdateType.valid));
                        if (z >= 0)
                        {
                            // With differenceValue, each later valid row becomes its raw value
                            // minus the raw value of the previous valid row. previous holds raw
                            // values, so 10, 15, 21 becomes 10, 5, 6.
                            if (specSettings.differenceValue)
                            {
                                double previous = values[z];
                                for (int j = z + 1; j < count; j++)
                                {
                                    if (((byte)flags[j] & (byte)ValueUpdateType.valid) == (byte)ValueUpdateType.valid)
                                    {
                                        double difference = values[j] - previous;
                                        previous = values[j];
                                        values[j] = difference;
                                    }
                                }
                            }

                            // The first valid row has no predecessor, so it drops out of the
                            // result.
                            flags[z] &= ~(ValueUpdateType.init | ValueUpdateType.valid);
                            for (int j = z + 1; j < count; j++)
                            {
                                if (((byte)flags[j] & (byte)ValueUpdateType.valid) == (byte)ValueUpdateType.valid)
                                {
                                    // The divisor is the span from the last accepted row z to row
                                    // j, in divisor units or elapsed seconds. A zero span
                                    // invalidates row j and leaves z in place. With times of 0,
                                    // 10, 10 and 30 s, row 2 is dropped and row 3 divides by 30 -
                                    // 10 = 20.
                                    double divisor = divisors != null ? (divisors[j] - divisors[z]) : (times[j] - times[z]).TotalSeconds;
                                    if (divisor == 0)
                                    {
                                        flags[j] &= ~ValueUpdateType.valid;
                                    }
                                    else
                                    {
                                        values[j] /= divisor;
                                        flags[j] |= ValueUpdateType.valid;
                                        z = j;
                                    }
                                }
                            }
                        }

                        break;
                    }

                case SpecificType.WeightedPartition:
                    {
                        // Only rows inside the inclusive range returned by differentiate are
                        // marked valid.
                        valueTuple = differentiate(times, intervals, run, values, flags, divisors, specSettings.differenceValue, specSettings.accumulableArray, false);
                        if (valueTuple != null)
                        {
                            for (int z = valueTuple.Item1; z <= valueTuple.Item2; z++)
                            {
                                flags[z] = (flags[z] & ~ValueUpdateType.init) | ValueUpdateType.valid;
                            }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Replaces the Guid tag column with one voted tag per group of valid rows inside a motion
        /// area, and with Guid.Empty outside such groups. It does nothing unless the return type is
        /// Guid, rfid filtration is on and the expression contains rfidvalue or tagnamevalue in
        /// all-lower or all-upper case.
        /// </summary>
        static void FilterRfid(DeviceParameter prm, DataArrays data, HandlerArrays handlers, int index)
        {
            if (prm._returnType != ReturnType.Guid) return;
            if (!((SwitchSettings)prm.settings).rfidFiltration) return;
            if (!prm.expression.Contains("rfidvalue") && !prm.expression.Contains("RFIDVALUE") &&
                !prm.expression.Contains("tagnamevalue") && !prm.expression.Contains("TAGNAMEVALUE")) return;
            DateTime[] times = data.udt;
            byte[] motion = handlers.motion;
            Array[] tabular = data.tabular;
            Array column = tabular[index];
            var flags = tabular[index + 1] as ValueUpdateType[];
            int count = column.Length;
            int last = count - 1;
            // inArea starts from the motion state. Runs of area rows spanning less than 599.5 s
            // from their first to their last row are cleared. When motion is null every row stays
            // outside, so every valid tag becomes Guid.Empty.
            var inArea = new BitArray(count);
            TimeSpan areaLimit = TimeSpan.FromSeconds(599.5);
            int areaStart = -1;
            if (motion != null)
                for (int z = 0; z < count; z++)
                {
                    inArea[z] = motion[z] == (byte)MotionState.valueArea;
                    if (!inArea[z])
                    {
                        if (areaStart >= 0)
                        {
                            // The span ends at the run's last row (z - 1), so a run of one row
                            // spans zero and is dropped.
                            if (times[z - 1] - times[areaStart] < areaLimit)
                                for (int j = areaStart; j < z; j++)
                                    inArea[j] = false;
                            areaStart = -1;
                        }
                    }
                    else if (areaStart < 0) areaStart = z;
                }

            // A run still open at the end is measured up to the last row.
            if (areaStart >= 0 && times[last] - times[areaStart] < areaLimit)
                for (int j = areaStart; j < count; j++)
                    inArea[j] = false;
            // Gaps between area rows spanning less than 59.5 s are then filled, joining nearby
            // areas. A short gap at the very start or end is filled too.
            TimeSpan gapLimit = TimeSpan.FromSeconds(59.5);
            int gapStart = -1;
            if (motion != null)
                for (int z = 0; z < count; z++)
                {
                    if (inArea[z])
                    {
                        if (gapStart >= 0)
                        {
                            if (times[z - 1] - times[gapStart] < gapLimit)
                            {
                                for (int j = gapStart; j < z; j++)
                                    inArea[j] = true;
                            }

                            gapStart = -1;
                        }
                    }
                    else if (gapStart < 0) gapStart = z;
                }

            if (gapStart >= 0 && times[last] - times[gapStart] < gapLimit)
            {
                for (int j = gapStart; j < count; j++)
                {
                    inArea[j] = true;
                }
            }

            TimeSpan repeatInterval = TimeSpan.FromSeconds(5);
            var tags = (Guid[])column;
            // counters maps each tag read in the current group to its vote count and the time it
            // was last seen.
            var counters = new Dictionary<Guid, Tuple<int, DateTime>>();
            int groupStart = -1;
            int groupEnd = 0;
            // assigned and assignedEnd remember the last non-empty winner and the last row of its
            // group.
            int assignedEnd = -1;
            Guid assigned = Guid.Empty;
            for (int z = 0; z < count; z++)
            {
                if (((byte)flags[z] & (byte)ValueUpdateType.valid) == (byte)ValueUpdateType.valid)
                {
                    if (!inArea[z])
                    {
                        // The first valid row outside the area closes the group that was open and
                        // decides its tag.
                        if (counters.Any())
                        {
                            // Tuple<int, DateTime> compares by count and then by time, so a tie on
                            // count goes to the tag seen most recently.
                            var ranked = counters.OrderByDescending(kvp => kvp.Value).ToArray();
                            // Counts are halved, and the top one is halved again; a winner needs
                            // that to exceed the runner-up's halved count. Top 10 against 3 gives
                            // 2 > 1 and wins, while top 8 against 4 gives 2 > 2 and yields
                            // Guid.Empty. A lone tag needs a count of at least 4.
                            int best = ranked[0].Value.Item1 / 2;
                            int second = ranked.Length >= 2 ? ranked[1].Value.Item1 / 2 : 0;
                            var winner = best / 2 > second ? ranked[0].Key : Guid.Empty;
                            // When the previous group had the same winner, writing starts right
                            // after that group's end, so the valid rows between the two groups,
                            // already set to Guid.Empty, take the tag too.
                            int from = (assigned != Guid.Empty) && (assigned == winner) ? assignedEnd + 1 : groupStart;
                            bool written = false;
                            // Every valid row in range gets the winner, which is Guid.Empty when
                            // no tag won.
                            for (int j = from; j <= groupEnd; j++)
                            {
                                if (((byte)flags[j] & (byte)ValueUpdateType.valid) == (byte)ValueUpdateType.valid)
                                {
                                    tags[j] = winner;
                                    written = true;
                                }
                            }

                            if (winner != Guid.Empty)
                            {
                                if (written && data.gfRawAreasOffset >= 0)
                                {
                                    // Row gfRawAreasOffset of gfRaw holds an area value per
                                    // column, and the walk goes back from from - 1 while that
                                    // value matches. If none of those rows has init or valid, the
                                    // earliest one is marked valid and strong and gets the winner;
                                    // any flagged row cancels this.
                                    var area = data.gfRaw[data.gfRawAreasOffset, from];
                                    int entry = -1;
                                    for (int z2 = from - 1; z2 >= 0; z2--)
                                    {
                                        if (data.gfRaw[data.gfRawAreasOffset, z2] != area) break;
                                        if ((flags[z2] & (ValueUpdateType.init | ValueUpdateType.valid)) != 0)
                                        {
                                            entry = -1;
                                            break;
                                        }

                                        entry = z2;
                                    }

                                    if (entry >= 0)
                                    {
                                        flags[entry] |= (ValueUpdateType.valid | ValueUpdateType.strong);
                                        tags[entry] = winner;
                                    }
                                }

                                assigned = winner;
                                assignedEnd = groupEnd;
                            }

                            // groupStart is cleared only when votes were counted, so area rows
                            // with no tag read merge into the next group.
                            groupStart = -1;
                            counters.Clear();
                        }

                        // Valid rows outside the area never keep a tag.
                        tags[z] = Guid.Empty;
                    }
                    else
                    {
                        if (groupStart < 0) groupStart = z;
                        groupEnd = z;
                        if (tags[z] != Guid.Empty)
                        {
                            // Reads on rows whose motion state is the value area weigh 2; reads on
                            // rows that were joined in by gap filling weigh 1.
                            int weight = motion[z] == (byte)MotionState.valueArea ? 2 : 1;
                            if (counters.TryGetValue(tags[z], out Tuple<int, DateTime> value))
                            {
                                // A repeat of the same tag within 5 s of its last sighting only
                                // refreshes the time, so a tag read continuously every few seconds
                                // counts once.
                                if (times[z] - value.Item2 > repeatInterval)
                                    counters[tags[z]] = new Tuple<int, DateTime>(value.Item1 + weight, times[z]);
                                else counters[tags[z]] = new Tuple<int, DateTime>(value.Item1, times[z]);
                            }
                            else counters.Add(tags[z], new Tuple<int, DateTime>(weight, times[z]));
                        }
                    }
                }
            }

            // A group still open at the end is decided the same way; the walk back into the raw
            // area is done only for a non-empty winner.
            if (counters.Any())
            {
                var ranked = counters.OrderByDescending(kvp => kvp.Value).ToArray();
                int best = ranked[0].Value.Item1 / 2;
                int second = ranked.Length >= 2 ? ranked[1].Value.Item1 / 2 : 0;
                var winner = best / 2 > second ? ranked[0].Key : Guid.Empty;
                int from = (assigned != Guid.Empty) && (assigned == winner) ? assignedEnd + 1 : groupStart;
                bool written = false;
                for (int j = from; j <= groupEnd; j++)
                {
                    if (((byte)flags[j] & (byte)ValueUpdateType.valid) == (byte)ValueUpdateType.valid)
                    {
                        tags[j] = winner;
                        written = true;
                    }
                }

                if (written && data.gfRawAreasOffset >= 0 && winner != Guid.Empty)
                {
                    var area = data.gfRaw[data.gfRawAreasOffset, from];
                    int entry = -1;
                    for (int z2 = from - 1; z2 >= 0; z2--)
                    {
                        if (data.gfRaw[data.gfRawAreasOffset, z2] != area) break;
                        if ((flags[z2] & (ValueUpdateType.init | ValueUpdateType.valid)) != 0)
                        {
                            entry = -1;
                            break;
                        }

                        entry = z2;
                    }

                    if (entry >= 0)
                    {
                        flags[entry] |= (ValueUpdateType.valid | ValueUpdateType.strong);
                        tags[entry] = winner;
                    }
                }

                counters.Clear();
            }
        }
    }
}
