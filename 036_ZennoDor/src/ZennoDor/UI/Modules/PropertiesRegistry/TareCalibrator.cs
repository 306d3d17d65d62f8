/*
 * Loads one device input's logged records for a time window, turns them into time-ordered graph
 * items, and finds flat steps in that series for tare calibration. UpdateDataItems reads and
 * filters the device's record files, maps each record to a graph item and links each item to the
 * one before it; Clear drops them. Taring then scans the loaded items for runs where the
 * per-sample change stays within a threshold for at least a minimum duration. Each run becomes a
 * TareStep whose value is computed from its trailing window. DataItems always reflects the current
 * item array, empty when nothing is loaded.
 */
namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using GarraTix;
    using BINParser;

    public partial class TareCalibrator
    {
        private readonly IZennoDor shellProvider;

        /// <summary>
        /// Device whose record files LoadRecords reads.
        /// </summary>
        private readonly int deviceNumber;

        /// <summary>
        /// Time-ordered items from the last load; null after Clear or before any load.
        /// </summary>
        private TareGraphItem[] graphItems;

        public ReadOnlyCollection<TareGraphItem> DataItems { get; private set; }

        /// <summary>
        /// When true, Taring uses the voltage-normalised search with averaging; otherwise it uses
        /// the raw ADC search.
        /// </summary>
        public bool DependsOnSupply { get; set; }

        public TareCalibrator(IZennoDor shellProvider, int deviceNumber)
        {
            this.shellProvider = shellProvider;
            this.deviceNumber = deviceNumber;
            // Ensures DataItems is an empty collection rather than null before any load.
            this.RefreshDataItems();
        }

        public TareStep[] Taring(double maxDeltaThreshold, TimeSpan minStepLength)
        {
            // With nothing loaded there is nothing to scan, so an empty result is returned instead
            // of running the step search.
            if (this.graphItems == null || !this.graphItems.Any())
            {
                return new TareStep[0];
            }

            return (this.DependsOnSupply
                        ? FindVoltageSteps(
                            this.graphItems,
                            maxDeltaThreshold,
                            minStepLength,
                            ComputeAverageValue)
                        : FindAdcSteps(
                            this.graphItems,
                            maxDeltaThreshold,
                            minStepLength,
                            ComputeAdcValue))
                .ToArray();
        }

        public void UpdateDataItems(DeviceInput deviceInput, DateTime dateTimeFrom, DateTime dateTimeTo)
        {
            // Clearing first means that if record loading throws, for example on an unsupported
            // input, the calibrator is left empty rather than holding stale items.
            this.Clear();
            // Records that yield no item (CreateGraphItem returned null) are dropped here.
            IEnumerable<TareGraphItem> records =
                this.LoadRecords(deviceInput, dateTimeFrom, dateTimeTo).Select(e => CreateGraphItem(e, deviceInput)).Where(e => e != null);
            this.graphItems = records.OrderBy(e => e.DateTime).ToArray();
            if (this.graphItems.Any())
            {
                TareGraphItem tareGraphItem1 = this.graphItems.First();
                // Each item gets a PrevItem link to the item just before it in time, building a
                // chain from the second item onward; the first item keeps no predecessor.
                foreach (TareGraphItem tareGraphItem2 in this.graphItems.Skip(1))
                {
                    tareGraphItem2.PrevItem = tareGraphItem1;
                    tareGraphItem1 = tareGraphItem2;
                }
            }

            this.RefreshDataItems();
        }

        public void Clear()
        {
            this.graphItems = null;
            this.RefreshDataItems();
        }

        private void RefreshDataItems()
        {
            // A null array is replaced by an empty one so DataItems is never null; each call
            // builds a new wrapper, so callers must re-read the property after a load or Clear.
            TareGraphItem[] dataItems = this.graphItems ?? new TareGraphItem[0];
            this.DataItems = new ReadOnlyCollection<TareGraphItem>(dataItems);
        }

        private static TareGraphItem? CreateGraphItem(DeviceLLSRecord record, DeviceInput deviceInput)
        {
            // The low two bits of the input value select one of four slots; an input value of 6
            // picks Values[2].
            int index = (int)deviceInput & 3;
            return new TareGraphItem
                       {
                           Value = {AdcValue = record.Values[index].Value}
                       };
        }

        private static TareGraphItem? CreateGraphItem(DeviceLLSExtRecord record, DeviceInput deviceInput)
        {
            int num1 = (int)deviceInput + 1;

            // The low bit of the input value selects one of two slots, and the item is kept only
            // if that slot's SensorID equals the input value plus one; otherwise null is returned
            // and the record is skipped.
            int num2 = (int)deviceInput & 1;
            LLSExtItem llsExtItem = record.Values[num2];
            return llsExtItem.SensorID != num1
                       ? null
                       : new TareGraphItem
                             {
                                 Value = {AdcValue = llsExtItem.Value}
                             };
        }

        private static TareGraphItem? CreateGraphItem(DeviceCounterRecord record, DeviceInput deviceInput)
        {
            // Subtraction binds tighter than &, so this is ((int)deviceInput - 8) & 1; the stored
            // counter is then scaled down by 100.
            int index = (int)deviceInput - 8 & 1;
            return new TareGraphItem
                       {
                           Value = {AdcValue = record.Values[index].Value / 100.0}
                       };
        }

        private static TareGraphItem? CreateGraphItem(DeviceAnalogRecord record, DeviceInput deviceInput)
        {
            // This is the only mapping here that also fills Voltage, taken from the record's
            // internal supply reading.
            int index = (int)deviceInput - 16;
            return new TareGraphItem
                       {
                           Value =
                                   {
                                       AdcValue = record.Values[index].Raw,
                                       Voltage = record.InternalVoltageRaw
                                   }
                       };
        }

        private static TareGraphItem? CreateGraphItem(DeviceCAN2Record record, DeviceInput deviceInput)
        {
            int index = (int)deviceInput - 18;
            return new TareGraphItem
                       {
                           Value = {AdcValue = record.Values[index].Value}
                       };
        }

        private IEnumerable<DeviceRecord> LoadRecords(DeviceInput deviceInput, DateTime dateTimeFrom, DateTime dateTimeTo)
        {
            // Computed eagerly, so an unsupported input throws before any file is read.
            IEnumerable<RecordType> typesByInput = GetRecordTypes(deviceInput);
            // Files come from the shell's data folder for this device and time window; only
            // records of the matching types are kept, ordered by their timestamp.
            return AbstractLoader
                   .ReadFiles(new[] {((GarraTix.UI.IZennoDor)this.shellProvider).GetDataFolder()}, this.deviceNumber, dateFrom: dateTimeFrom, dateTo: dateTimeTo)
                   .Where(e => typesByInput.Contains(e.TypeId))
                   .OrderBy(e => e.DT);
        }

        private static IEnumerable<RecordType> GetRecordTypes(DeviceInput deviceInput)
        {
            switch (deviceInput)
            {
                case DeviceInput.LLS1:
                case DeviceInput.LLS2:
                case DeviceInput.LLS3:
                case DeviceInput.LLS4:
                    return new[] {RecordType.LLSData, RecordType.LLSExtData};
                case DeviceInput.LLS5:
                case DeviceInput.LLS6:
                case DeviceInput.LLS7:
                case DeviceInput.LLS8:
                    return new[] {RecordType.DeviceLLSExtData, RecordType.LLSExtData};
                case DeviceInput.Counter1:
                case DeviceInput.Counter2:
                    return new[] {RecordType.DeviceCounterData};
                case DeviceInput.Magneto1:
                case DeviceInput.Magneto2:
                    return new[] {RecordType.DeviceMagnetoData};
                case DeviceInput.Freq1:
                case DeviceInput.Freq2:
                    return new[] {RecordType.DeviceFreqData};
                case DeviceInput.Encoder1:
                case DeviceInput.Encoder2:
                    return new[] {RecordType.DeviceEncoderData};
                case DeviceInput.ADC1:
                case DeviceInput.ADC2:
                    return new[] {RecordType.DeviceAnalogData};
                case DeviceInput.CAN1:
                case DeviceInput.CAN2:
                case DeviceInput.CAN3:
                case DeviceInput.CAN4:
                case DeviceInput.CAN5:
                case DeviceInput.CAN6:
                    return new[] {RecordType.DeviceCAN2Data};
                default:
                    // Inputs not listed above are rejected rather than mapped to no records.
                    throw new ArgumentOutOfRangeException(nameof(deviceInput), deviceInput, null);
            }
        }

        private static IEnumerable<TareStep> FindVoltageSteps(
            IList<TareGraphItem> data, double maxDeltaThreshold, TimeSpan minStepLength,
            Func<IList<TareGraphItem>, TareGraphValue> valuesCompute)
        {
            // Sums voltage for as long as items carry a delta-to-voltage ratio; the loop stops at
            // the first item without one.
            double voltageDelta = 0;
            int samples = 0;
            foreach (TareGraphItem item in data)
            {
                if (!item.DeltaAdcVoltageRatio.HasValue)
                {
                    break;
                }

                voltageDelta += item.Value.Voltage.Value;
                samples++;
            }

            // If any item lacks the ratio, normalisation is impossible and the plain ADC search is
            // used for the whole series.
            if (samples != data.Count)
            {
                foreach (TareStep step in FindAdcSteps(data, maxDeltaThreshold, minStepLength, valuesCompute))
                {
                    yield return step;
                }

                yield break;
            }

            // Scales the threshold by the mean voltage: a threshold of 5 with a mean voltage of
            // 12.5 becomes 0.4, compared against the ratio values below.
            maxDeltaThreshold /= voltageDelta / data.Count;

            for (int i = 1; i < data.Count; i++)
            {
                if (Math.Abs(data[i].DeltaAdcVoltageRatio.Value) > maxDeltaThreshold)
                {
                    continue;
                }

                int j = i + 1;

                for (; j < data.Count; j++)
                {
                    if (Math.Abs(data[j].DeltaAdcVoltageRatio.Value) > maxDeltaThreshold)
                    {
                        break;
                    }
                }

                // The run starts one item before the first quiet item, since that item's delta is
                // measured from its predecessor; the names right and left are start and end
                // respectively.
                int right = i - 1;
                int left = j - 1;

                if (data[left].DateTime - data[right].DateTime < minStepLength)
                {
                    i = j;
                    continue;
                }

                yield return new TareStep(
                    data[right].DateTime,
                    data[left].DateTime,
                    ComputeStepValue(data, right, left, minStepLength, valuesCompute));

                i = j;
            }
        }

        /// <summary>
        /// Scans for runs of consecutive items whose |DeltaAdc| stays within the threshold. With
        /// threshold 2 and deltas (-, 1, 0.5, 9), i=1 starts a run, j stops at 3, and the step
        /// spans items 0 to 2.
        /// </summary>
        private static IEnumerable<TareStep> FindAdcSteps(
            IList<TareGraphItem> data, double maxDeltaThreshold, TimeSpan minStepLength,
            Func<IList<TareGraphItem>, TareGraphValue> valuesCompute)
        {
            // Scanning starts at 1 because the first item has no predecessor to measure a delta
            // from.
            for (int i = 1; i < data.Count; i++)
            {
                if (Math.Abs(data[i].DeltaAdc) > maxDeltaThreshold)
                {
                    continue;
                }

                int j = i + 1;

                for (; j < data.Count; j++)
                {
                    if (Math.Abs(data[j].DeltaAdc) > maxDeltaThreshold)
                    {
                        break;
                    }
                }

                int right = i - 1;
                int left = j - 1;
                DateTime dateFrom = data[right].DateTime;
                DateTime dateTo = data[left].DateTime;

                // Runs shorter than minStepLength are discarded.
                if (dateTo - dateFrom < minStepLength)
                {
                    i = j;
                    continue;
                }

                yield return new TareStep(dateFrom, dateTo, ComputeStepValue(data, right, left, minStepLength, valuesCompute));

                // Setting i to j makes the loop's increment skip item j, which already exceeded
                // the threshold.
                i = j;
            }
        }

        /// <summary>
        /// Callers pass the run's start as left and its end as right. Walking back from the end, it
        /// picks the latest item at least minStepLength before the end, so only the run's trailing
        /// window is measured. With times 0, 10, 20, 30, 40 s and a 15 s minimum, it stops at 20 s
        /// and uses items 20, 30 and 40.
        /// </summary>
        private static TareGraphValue ComputeStepValue(
            IList<TareGraphItem> data, int left, int right, TimeSpan minStepLength,
            Func<IList<TareGraphItem>, TareGraphValue> valuesCompute)
        {
            DateTime right2 = data[right].DateTime;
            for (int index = right; index >= left; index--)
            {
                if (right2 - data[index].DateTime >= minStepLength)
                {
                    left = index;
                    break;
                }
            }

            return valuesCompute(data.Skip(left).Take(right - left + 1).ToArray());
        }

        /// <summary>
        /// Averages ADC values and rounds to two decimals. Voltage is summed only where present but
        /// still divided by the total item count, and its sum starts at zero, so a result voltage
        /// always exists.
        /// </summary>
        private static TareGraphValue ComputeAverageValue(IList<TareGraphItem> items)
        {
            TareGraphValue result = new TareGraphValue { AdcValue = 0d, Voltage = 0d };
            int count = 0;
            foreach (TareGraphItem item in items)
            {
                result.AdcValue += item.Value.AdcValue;
                count++;
                if (item.Value.Voltage.HasValue)
                {
                    result.Voltage += item.Value.Voltage;
                }
            }

            result.AdcValue = Math.Round(result.AdcValue / count, 2);
            result.Voltage = Math.Round(result.Voltage.Value / count, 2);
            return result;
        }
    }
}
