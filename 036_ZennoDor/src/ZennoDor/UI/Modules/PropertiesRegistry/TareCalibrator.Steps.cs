namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GarraTix;
    using BINParser;

    // What the taring form and the step search ask of the calibrator besides (037's twin holds the same): a record's graph
    // item by its kind, a step's value as its most frequent reading, the average over a period of the chart.
    public partial class TareCalibrator
    {
        /// <summary>The item of the input in a record of a kind that carries it (at the record's time); null for the others.</summary>
        private static TareGraphItem? CreateGraphItem(DeviceRecord record, DeviceInput deviceInput)
        {
            TareGraphItem? item = record switch
            {
                DeviceLLSRecord lls => CreateGraphItem(lls, deviceInput),
                DeviceLLSExtRecord llsExt => CreateGraphItem(llsExt, deviceInput),
                DeviceCounterRecord counter => CreateGraphItem(counter, deviceInput),
                DeviceAnalogRecord analog => CreateGraphItem(analog, deviceInput),
                DeviceCAN2Record can => CreateGraphItem(can, deviceInput),
                _ => null,
            };
            if (item != null)
                item.DateTime = record.DT;
            return item;
        }

        /// <summary>
        /// A step's value by its readings (not the voltage, which differs with the contacts): the most frequent one when it
        /// holds more than half of them (or half, with more than two values), else the least.
        /// </summary>
        private static TareGraphValue ComputeAdcValue(IList<TareGraphItem> items)
        {
            var groups = items.GroupBy(e => e.Value.AdcValue).OrderByDescending(e => e.Count()).ToArray();
            int firstCount = groups[0].Count();
            double halfCount = items.Count / 2.0;
            if (firstCount > halfCount || (firstCount == halfCount && groups.Length > 2))
                return groups[0].First().Value;
            return items.OrderBy(e => e.Value.AdcValue).First().Value;
        }

        /// <summary>The average of the chart's items in the period (the form's value of a selected stretch).</summary>
        public TareGraphValue GetStepValueAvg(DateTime dateTimeFrom, DateTime dateTimeTo) =>
            ComputeAverageValue(this.DataItems.Where(e => e.DateTime >= dateTimeFrom && e.DateTime <= dateTimeTo).ToArray());
    }
}
