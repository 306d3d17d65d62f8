using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class DeviceParameter
    {
        // The runs of one parameter's calculation over one loader's records.
        sealed partial class CalculationContext
        {
            /// <summary>Runs the loader's calculation over each of its records.</summary>
            internal void calculateLoader(int loader) => run(loader, false);

            /// <summary>A partial run: a record whose read inputs did not change since the one before keeps that one's value.</summary>
            internal void calculateLoaderPartially(int loader) => run(loader, true);

            /// <summary>One loader of a calculation run over the loaders in parallel.</summary>
            internal void calculateLoaderInParallel(int loader) => run(loader, parameter.asm.partialCalc);

            /// <summary>
            /// Each record's inputs are pushed into the calculation, its value computed into the parameter's column, and
            /// the update kind of the inputs it read added to the record's flags, with IsValue (the record holds a value: the
            /// final's last value takes it) and Calculated (the Active bit, which the rule check takes).
            /// </summary>
            void run(int loader, bool partially)
            {
                var calculator = calculators[loader];
                var expression = calculator.instance;
                if (expression == null)
                    return;
                var column = ArrayOperations.operatorCreators[(int)(parameter?._returnType ?? valuesType)](values);
                int first = loaderOffsets[loader], end = first + loaders[loader].items.Count;
                for (int row = first; row < end; row++)
                {
                    calculator.setValues(row);
                    bool entryChanged = expression is CrdDependentFields entry && setEntry(entry, row);
                    if (partially && row > first && !entryChanged && calculator.checkChangesFlags(row, first) == 0)
                    {
                        column.set(column.get(row - 1), row);
                        continue;
                    }
                    expression.___Invoke(values, row, null);
                    flags[row] |= calculator.checkChangesFlags(row, first) | ValueUpdateType.IsValue | ValueUpdateType.Calculated;
                    calculator.tickCount++;
                }
            }

            /// <summary>
            /// The entry's own fields that a per-entry expression reads (CrdDependentFields): its time, position, distance
            /// run, inputs and motion (the data's and the handler's arrays by record), the distance from the fix before and
            /// the speed to the next fix (the handler's arrays by fix, that at or before the entry); true when any of them
            /// changed (a partial run then computes the entry).
            /// </summary>
            bool setEntry(CrdDependentFields entry, int row)
            {
                var before = (entry.DT, entry.Lat, entry.Lon, entry.Distance, entry.NextSpeed, entry.PrevDist, entry.Inputs, entry.Motion);
                entry.DT = data.udt[row];
                int fix = handlers.ciArr != null && row < handlers.ciArr.Length ? handlers.ciArr[row] : -1;
                if (data.crds != null && row < data.crds.Length)
                {
                    entry.Lat = data.crds[row].latitude;
                    entry.Lon = data.crds[row].longitude;
                }
                if (data.run != null && row < data.run.Length)
                    entry.Distance = data.run[row];
                if (data.flags != null && row < data.flags.Length)
                    entry.Inputs = (int)data.flags[row];
                if (handlers.motion != null && row < handlers.motion.Length)
                    entry.Motion = handlers.motion[row];
                if (fix >= 0 && handlers.dist != null && fix < handlers.dist.Length)
                    entry.PrevDist = handlers.dist[fix];
                if (fix >= 0 && handlers.speed != null && fix < handlers.speed.Length)
                    entry.NextSpeed = handlers.speed[fix];
                return before != (entry.DT, entry.Lat, entry.Lon, entry.Distance, entry.NextSpeed, entry.PrevDist, entry.Inputs, entry.Motion);
            }
        }
    }
}
