/*
 * Models tare graph samples: TareStep records a time span with its reading, and TareGraphItem
 * holds one timestamped reading and derives per-second rates against a preceding item. The rates
 * are computed only when PrevItem is assigned, so DateTime and the value's fields must be set
 * first. Later edits to either item leave the rates stale. TareGraphValue pairs a raw ADC reading
 * with an optional voltage and derives their ratio.
 */
using System;

#nullable enable

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public class TareStep
    {
        public DateTime Start { get; private set; }

        public DateTime End { get; private set; }

        public TareGraphValue Value { get; private set; }

        public TareStep(DateTime start, DateTime end, TareGraphValue value)
        {
            Start = start;
            End = end;
            Value = value ?? throw new ArgumentNullException(nameof(value));
        }
    }

    public class TareGraphItem
    {
        private TareGraphItem? _mPrevItem;
        private DateTime _mDateTime;
        private double _mDeltaAdc;
        private double? _mDeltaAdcVoltageRatio;

        private readonly TareGraphValue _mValue = new TareGraphValue();

        public DateTime DateTime
        {
            get => _mDateTime;
            set => _mDateTime = value;
        }

        public TareGraphValue Value => _mValue;

        public double DeltaAdc
        {
            get => _mDeltaAdc;
            private set => _mDeltaAdc = value;
        }

        public double? DeltaAdcVoltageRatio
        {
            get => _mDeltaAdcVoltageRatio;
            private set => _mDeltaAdcVoltageRatio = value;
        }

        public TareGraphItem? PrevItem
        {
            get => _mPrevItem;
            // Assigning computes each rate as the difference over elapsed seconds: ADC 100, then
            // 120 two seconds later, gives DeltaAdc 10. The ratio rate is set only when both items
            // have a voltage. Assigning null clears both rates.
            set
            {
                _mPrevItem = value;
                if (value is not null)
                {
                    double deltaTime = (DateTime - PrevItem!.DateTime).TotalSeconds;

                    DeltaAdc = (Value.AdcValue - _mPrevItem!.Value.AdcValue) / deltaTime;

                    double? curVoltageAdcRatio = Value.AdcVoltageRatio;

                    double? prevVoltageAdcRatio = _mPrevItem.Value.AdcVoltageRatio;

                    if (curVoltageAdcRatio is not null && prevVoltageAdcRatio is not null)
                    {
                        DeltaAdcVoltageRatio = (curVoltageAdcRatio.Value - prevVoltageAdcRatio.Value) / deltaTime;
                    }
                }
                else
                {
                    DeltaAdc = 0;

                    DeltaAdcVoltageRatio = default;
                }
            }
        }

        public double AdcValue => Value.AdcValue;

        public double? Voltage => Value.Voltage;

        public double? AdcVoltageRatio => Value.AdcVoltageRatio;
    }

    public class TareGraphValue
    {
        public double AdcValue;

        public double? Voltage;

        /// <summary>
        /// Null when no voltage is present. A zero voltage yields infinity or NaN from double
        /// division.
        /// </summary>
        public double? AdcVoltageRatio => Voltage.HasValue ? AdcValue / Voltage.Value : (double?)null;
    }
}
