/*
 * Extracts flat "steps" (stretches where a device input's reading holds steady) from recorded
 * device data, for tare calibration. UpdateDataItems reads the records for one input in a time
 * range and turns each into a TareGraphItem. It then sorts the items by time, links each to its
 * predecessor and publishes them through DataItems. Taring then scans those items for runs whose
 * per-item delta stays within a threshold and returns one TareStep per run that lasts long enough.
 * DependsOnSupply chooses between comparing raw deltas with a mode-based step value and comparing
 * supply-relative deltas with an averaged step value.
 */
namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    using GarraTix;
    using BINParser;
    using JetBrains.Annotations;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public partial class TareCalibrator
    {
        #region Fields, Constructors

        private readonly IZennoDor mShellProvider;
        private readonly int mDeviceNumber;

        /// <summary>
        /// Time-sorted items from the last load; null means nothing is loaded, and UpdateData
        /// publishes that state as an empty collection.
        /// </summary>
        private TareGraphItem[]? mItems;
        private ReadOnlyCollection<TareGraphItem> mDataItems;
        /// <summary>
        /// Chooses the taring strategy: true uses supply-relative deltas with averaging, false uses
        /// absolute ADC deltas with the mode.
        /// </summary>
        private bool mDependsOnSupply;

        public TareCalibrator(IZennoDor shellProvider, int deviceNumber)
        {
            this.mShellProvider = shellProvider;
            this.mDeviceNumber = deviceNumber;
            // Called here so DataItems is a valid empty collection as soon as the object is
            // constructed, before any data is loaded.
            this.UpdateData();
        }

        #endregion

        #region Properties

        public ReadOnlyCollection<TareGraphItem> DataItems
        {
            get => this.mDataItems;
            private set => this.mDataItems = value;
        }

        /// <summary>
        /// Read by Taring on every call, so changing it affects only later calls.
        /// </summary>
        public bool DependsOnSupply
        {
            get => this.mDependsOnSupply;
            set => this.mDependsOnSupply = value;
        }

        #endregion

        #region TareCalibrator (public methods)

        public TareStep[] Taring(double maxDeltaThreshold, TimeSpan minStepLength)
        {
            // With no items loaded, or an empty load, the result is an empty array rather than
            // null.
            if (!(this.mItems?.Any() ?? false))
                return new TareStep[0];

            IEnumerable<TareStep> returnValue = this.mDependsOnSupply
                ? TaringRelative(this.mItems, maxDeltaThreshold, minStepLength, GetStepValueAvg)
                : TaringAbsolute(this.mItems, maxDeltaThreshold, minStepLength, GetStepValueMode);

            // The taring methods are lazy iterators, so all step detection happens during this
            // ToArray call.
            return returnValue.ToArray();
        }

        public void UpdateDataItems(DeviceInput deviceInput, DateTime dateTimeFrom, DateTime dateTimeTo)
        {
            // Clearing first means DataItems stays empty if reading or conversion below throws.
            Clear();

            IEnumerable<DeviceRecord> records = this.ReadData(deviceInput, dateTimeFrom, dateTimeTo);

            // ReadData is lazy, so the files are read and filtered only when ToArray runs here;
            // records for which GetItem returns null are dropped.
            this.mItems = records
                .Select(e => GetItem(e, deviceInput))
                .Where(e => e != null)
                .OrderBy(e => e.DateTime)
                .ToArray();

            // Each item after the first gets the item before it in time as PrevItem, and the first
            // item keeps no predecessor.
            if (this.mItems.Any())
            {
                TareGraphItem prev = this.mItems.First();
                foreach (TareGraphItem item in this.mItems.Skip(1))
                {
                    item.PrevItem = prev;
                    prev = item;
                }
            }

            this.UpdateData();
        }

        public void Clear()
        {
            this.mItems = null;
            this.UpdateData();
        }

        /// <summary>
        /// Filters the loaded items by an inclusive time range and averages them, which assumes
        /// data has been loaded.
        /// </summary>
        public TareGraphValue GetStepValueAvg(DateTime dateTimeFrom, DateTime dateTimeTo)
            => GetStepValueAvg(this.mItems.Where(e => e.DateTime >= dateTimeFrom && e.DateTime <= dateTimeTo).ToArray());

        #endregion

        #region TareCalibrator (private methods)

        /// <summary>
        /// Wraps the current array in a read-only view without copying it, so callers cannot change
        /// the item list.
        /// </summary>
        private void UpdateData()
        {
            TareGraphItem[] items = this.mItems ?? new TareGraphItem[0];
            this.DataItems = new ReadOnlyCollection<TareGraphItem>(items);
        }
        
        private static TareGraphItem? GetItem(DeviceLLSRecord record, DeviceInput deviceInput)
        {
            // The low two bits of the input value select one of the four level-sensor channels in
            // the record.
            int num = (int)deviceInput & 3;
            return new TareGraphItem { Value = { AdcValue = record.Values[num].Value } };
        }

        [CanBeNull]
        private static TareGraphItem GetItem(DeviceLLSExtRecord record, DeviceInput deviceInput)
        {
            // The low bit picks the record slot, and the item is kept only if that slot's sensor
            // ID equals the input value plus one; otherwise null is returned and the item is
            // dropped.
            int sensorId = (int)deviceInput + 1;
            LLSExtItem value = record.Values[(int)deviceInput & 1];
            if (value.SensorID == sensorId)
                return new TareGraphItem { Value = { AdcValue = value.Value } };
            return null;
        }

        private static TareGraphItem? GetItem(DeviceCounterRecord record, DeviceInput deviceInput)
        {
            // Counter inputs start at value 8, so this maps them to slot 0 or 1; the stored value
            // is divided by 100.
            int num = ((int)deviceInput - 8) & 1;
            return new TareGraphItem { Value = { AdcValue = record.Values[num].Value / 100.0 } };
        }

        /// <summary>
        /// Among these overloads, only this one fills Voltage, which supply-relative taring needs;
        /// analog inputs start at value 16.
        /// </summary>
        private static TareGraphItem? GetItem(DeviceAnalogRecord record, DeviceInput deviceInput)
        {
            int num = (int)deviceInput - 16;
            return new TareGraphItem
            {
                Value =
                {
                    AdcValue = record.Values[num].Raw,
                    Voltage = record.InternalVoltageRaw
                }
            };
        }

        private static TareGraphItem? GetItem(DeviceCAN2Record record, DeviceInput deviceInput)
        {
            // CAN2 inputs start at value 18, so subtracting 18 gives the slot index.
            int num = (int)deviceInput - 18;
            return new TareGraphItem { Value = { AdcValue = record.Values[num].Value } };
        }

        private IEnumerable<DeviceRecord> ReadData(DeviceInput deviceInput, DateTime dateTimeFrom, DateTime dateTimeTo)
        {
            IEnumerable<RecordType> includedRecTypes = GetIncludedRecTypes(deviceInput);

            // Reads this device's files from the shell's data folder for the time range, then
            // keeps only the record types that carry the requested input.
            IEnumerable<DeviceRecord> filteredResult =
                from e in AbstractLoader.ReadFiles(new[] { ((GarraTix.UI.IZennoDor)this.mShellProvider).GetDataFolder() }, this.mDeviceNumber, (RecordType)(-100), dateTimeFrom, dateTimeTo)
                where includedRecTypes.Contains(e.TypeId)
                select e;

            return filteredResult.OrderBy(e => e.DT);
        }

        /// <summary>
        /// Level-sensor inputs also accept raw-data records, and every other group maps to its own
        /// record type; an unlisted input throws ArgumentOutOfRangeException.
        /// </summary>
        private static IEnumerable<RecordType> GetIncludedRecTypes(DeviceInput deviceInput)
        {
            return deviceInput switch
            {
                DeviceInput.DeviceLLS0 or DeviceInput.DeviceLLS1 or DeviceInput.DeviceLLS2 or DeviceInput.DeviceLLS3 => (IEnumerable<RecordType>)new RecordType[2]
                {
                    RecordType.DeviceLLSRec,
                    RecordType.DeviceRawDataRec
                },
                DeviceInput.DeviceLLSExt0 or DeviceInput.DeviceLLSExt1 or DeviceInput.DeviceLLSExt2 or DeviceInput.DeviceLLSExt3 => (IEnumerable<RecordType>)new RecordType[2]
                {
                    RecordType.DeviceLLSExtRec,
                    RecordType.DeviceRawDataRec
                },
                DeviceInput.DeviceCounter0 or DeviceInput.DeviceCounter1 => (IEnumerable<RecordType>)new RecordType[1]
                {
                    RecordType.DeviceCounterRec
                },
                DeviceInput.DeviceDCI0 or DeviceInput.DeviceDCI1 => (IEnumerable<RecordType>)new RecordType[1]
                {
                    RecordType.DeviceDCIRec
                },
                DeviceInput.DeviceCAN0 or DeviceInput.DeviceCAN1 => (IEnumerable<RecordType>)new RecordType[1]
                {
                    RecordType.DeviceCANRec
                },
                DeviceInput.DeviceJ1939_0 or DeviceInput.DeviceJ1939_1 => (IEnumerable<RecordType>)new RecordType[1]
                {
                    RecordType.DeviceJ1939Rec
                },
                DeviceInput.DeviceAnalog0 or DeviceInput.DeviceAnalog1 => (IEnumerable<RecordType>)new RecordType[1]
                {
                    RecordType.DeviceAnalogRec
                },
                DeviceInput.DeviceSoftwareTimer0 or DeviceInput.DeviceSoftwareTimer1 or DeviceInput.DeviceSoftwareTimer2 or DeviceInput.DeviceSoftwareTimer3 or DeviceInput.DeviceSoftwareTimer4 or DeviceInput.DeviceSoftwareTimer5 => (IEnumerable<RecordType>)new RecordType[1]
                {
                    RecordType.DeviceSoftwareTimerRec
                },
                _ => throw new ArgumentOutOfRangeException(nameof(deviceInput), deviceInput, null)
            };
        }

        private static IEnumerable<TareStep> TaringRelative(
            [NotNull] IList<TareGraphItem> items,
            double maxDeltaThreshold,
            TimeSpan minStepLength,
            Func<IList<TareGraphItem>, TareGraphValue> avgItemSelector)
        {
            // Supply-relative mode applies only if every item has a delta-to-voltage ratio; one
            // missing ratio sends the whole set to absolute taring.
            bool isAdcDeltaRatioDefined = true;
            double deltaSum = 0.0;
            foreach (var item in items)
            {
                if (!item.DeltaAdcVoltageRatio.HasValue)
                {
                    isAdcDeltaRatioDefined = false;
                    break;
                }
                else
                    deltaSum += item.Value.Voltage.Value;
            }

            if (isAdcDeltaRatioDefined)
            {
                // Scales the threshold by the mean supply voltage. For example, a threshold of 10
                // with a mean voltage of 12.5 gives 0.8.
                maxDeltaThreshold = maxDeltaThreshold / (deltaSum / items.Count);

                double? deltaAdc;

                // Same run scan as TaringAbsolute, but compares each item's delta-to-voltage ratio
                // instead of its raw ADC delta.
                for (int startIndex = 1; startIndex < items.Count; startIndex++)
                {
                    deltaAdc = items[startIndex].DeltaAdcVoltageRatio;
                    if (Math.Abs(deltaAdc.Value) > maxDeltaThreshold)
                        continue;

                    int stepLastIndex = startIndex + 1;
                    while (stepLastIndex < items.Count)
                    {
                        deltaAdc = items[stepLastIndex].DeltaAdcVoltageRatio;
                        if (Math.Abs(deltaAdc.Value) > maxDeltaThreshold)
                            break;

                        stepLastIndex++;
                    }
                    int stepFirstIndex = startIndex - 1;

                    DateTime stepTimeFrom = items[stepFirstIndex].DateTime;
                    DateTime stepTimeTo = items[stepLastIndex - 1].DateTime;

                    if ((stepTimeTo - stepTimeFrom) >= minStepLength)
                        yield return new TareStep(stepTimeFrom, stepTimeTo, GetStepValueAvg(items, stepFirstIndex, stepLastIndex - 1, minStepLength, avgItemSelector));

                    startIndex = stepLastIndex;
                }
            }
            else
            {
                // Fallback keeps the unscaled threshold but still uses the averaging selector that
                // was passed in.
                foreach (TareStep step in TaringAbsolute(items, maxDeltaThreshold, minStepLength, avgItemSelector))
                    yield return step;
            }
        }

        private static IEnumerable<TareStep> TaringAbsolute(
            [NotNull] IList<TareGraphItem> items, 
            double maxDeltaThreshold, 
            TimeSpan minStepLength,
            Func<IList<TareGraphItem>, TareGraphValue> avgItemSelector)
        {
            double? deltaAdc;

            // Item 0 is never tested, because a run is found through the delta of its second item.
            // A run that starts at index i therefore begins at item i-1.
            for (int startIndex = 1; startIndex < items.Count; startIndex++)
            {
                deltaAdc = items[startIndex].DeltaAdc;
                if (Math.Abs(deltaAdc.Value) > maxDeltaThreshold)
                    continue;

                // Extends the run while consecutive deltas stay within the threshold, and
                // stepLastIndex stops at the first item that breaks it or at the end.
                int stepLastIndex = startIndex + 1;
                while (stepLastIndex < items.Count)
                {
                    deltaAdc = items[stepLastIndex].DeltaAdc;
                    if (Math.Abs(deltaAdc.Value) > maxDeltaThreshold)
                        break;

                    stepLastIndex++;
                }
                // The step covers items stepFirstIndex through stepLastIndex-1, which is at least
                // two items.
                int stepFirstIndex = startIndex - 1;

                DateTime stepTimeFrom = items[stepFirstIndex].DateTime;
                DateTime stepTimeTo = items[stepLastIndex - 1].DateTime;

                // Short runs are discarded, but the scan still jumps past them.
                if ((stepTimeTo - stepTimeFrom) >= minStepLength)
                    yield return new TareStep(stepTimeFrom, stepTimeTo, GetStepValueAvg(items, stepFirstIndex, stepLastIndex - 1, minStepLength, avgItemSelector));

                // Jumping to stepLastIndex is safe: the loop increment then skips the item that
                // broke the run, and that item's delta exceeded the threshold, so it could not
                // start a run anyway.
                startIndex = stepLastIndex;
            }
        }

        /// <summary>
        /// Walks back from the last item to the first one at least stepMinDuration earlier and
        /// averages only from there on, so the value comes from the settled tail of the step. For
        /// example, with items at 0 to 100 s and a 30 s minimum, items from 70 s to 100 s are used.
        /// </summary>
        private static TareGraphValue GetStepValueAvg(IList<TareGraphItem> items, int startIndex, int lastIndex, TimeSpan stepMinDuration, Func<IList<TareGraphItem>, TareGraphValue> avgItemSelector)
        {
            DateTime firstTime = items[lastIndex].DateTime;
            // Callers pass only steps at least stepMinDuration long, so the walk always stops
            // inside the step; a zero duration leaves just the last item.
            for (int num = lastIndex; num >= startIndex; num--)
            {
                if (firstTime - items[num].DateTime >= stepMinDuration)
                {
                    startIndex = num;
                    break;
                }
            }

            TareGraphValue item = 
                avgItemSelector(items.Skip(startIndex).Take(lastIndex - startIndex + 1).ToArray());

            return item;
        }

        // Наиболее часто встречающееся значение выборки
        private static TareGraphValue GetStepValueMode(IList<TareGraphItem> items)
        {
            // анализируем только АЦП, ибо напряжение может не совпадать из-за различных качеств контактов.

            IOrderedEnumerable<IGrouping<double, TareGraphItem>> orderedEnumerable = 
                items.GroupBy(e => e.Value.AdcValue).OrderByDescending(e => e.Count());

            // Grouped by the exact ADC value, with the largest group first.
            IGrouping<double, TareGraphItem> first = orderedEnumerable.First();
            int firstCount = first.Count();
            double halfCount = items.Count / 2.0;
            // The most frequent value wins if it holds more than half the items, or exactly half
            // when the rest split into at least two other values. For example, 6 of 10 wins, but a
            // 5/5 split between two values does not.
            if (firstCount > halfCount || (firstCount == halfCount && orderedEnumerable.Count() > 2))
                return first.First().Value;

            // With no clear majority, the smallest ADC value in the sample is returned.
            TareGraphValue? minValue = null;

            foreach (TareGraphItem item in items)
            {
                if ((minValue == null) || (item.Value.AdcValue < minValue.AdcValue))
                {
                    minValue = item.Value;
                }
            }
            return minValue;
        }
        
        private static TareGraphValue GetStepValueAvg(IList<TareGraphItem> items)
        {
            // Both fields start at zero so that the sums below do not begin from unset values.
            var answer = new TareGraphValue();
            answer.AdcValue = 0;
            answer.Voltage = 0;

            int cnt = 0;
            foreach (TareGraphItem item in items)
            {
                cnt++;
                answer.AdcValue += item.Value.AdcValue;
                if (item.Value.Voltage.HasValue)
                {
                    // Items without a voltage add nothing to the sum.
                    answer.Voltage += item.Value.Voltage;
                }
            }

            answer.AdcValue = Math.Round(answer.AdcValue / cnt, 2);
            // Both averages divide by the full item count and round to two decimals, so items
            // without a voltage lower the averaged voltage.
            answer.Voltage = Math.Round(answer.Voltage.Value / cnt, 2);

            return answer;
        }

        #endregion
    }
}
