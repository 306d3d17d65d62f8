using System;
using System.Linq;

namespace DBLayer
{
    /// <summary>
    /// Colours of car states, stored as JSON; Default is used when neither org nor group sets them.
    /// </summary>
    public class CarStateColorSettings
    {
        public static CarStateColorSettings Default => new CarStateColorSettings();

        /// <summary>
        /// Three thresholds, highest Value first (VeryOld, Old, New: 066's OrgSaveModel); Value is the age of
        /// the last data in minutes from which its state holds.
        /// </summary>
        public CarStateColorSettingsItem[] Thresholds { get; set; } = new CarStateColorSettingsItem[0];

        /// <summary>The colour (hex, no '#') of a car without data.</summary>
        public string NoData { get; set; } = "808080";

        /// <summary>The state of data last received at dateUTC: the first threshold its age reaches, else the smallest one's.</summary>
        public CarLAState GetState(DateTime dateUTC)
        {
            if (dateUTC == DateTime.MinValue || Thresholds == null || Thresholds.Length == 0)
                return CarLAState.NoData;
            var age = DateTime.UtcNow.Subtract(dateUTC).TotalMinutes;
            var sorted = Thresholds.OrderByDescending(p => p.Value).ToArray();
            return (sorted.FirstOrDefault(p => age >= p.Value) ?? sorted.Last()).State;
        }

        public string GetColor(CarLAState state)
        {
            return Thresholds?.FirstOrDefault(p => p.State == state)?.Color ?? NoData;
        }
    }

    public class CarStateColorSettingsItem
    {
        public CarLAState State { get; set; }
        public int Value { get; set; }
        public string Color { get; set; }

        public CarStateColorSettingsItem() { }
        public CarStateColorSettingsItem(CarLAState state, int value, string color)
        {
            State = state;
            Value = value;
            Color = color;
        }
    }
}
