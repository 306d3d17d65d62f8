/*
 * Models the stage report sent to mobile clients: MobileStageResult holds column headers and one
 * row of string values per stage, and MobileStageResultEx holds the same headers over rows grouped
 * by trip. Both build their headers from parameter-to-name dictionaries. A parameter with a parent
 * group is prefixed with that group's caption and a newline, and an optional status column comes
 * first. MobileStageResult.applySplitters puts a trip divisor header first and puts each trip
 * row's joined splitter text in front of its values. UpdateTankLevels totals the fuel added and
 * drained from the raw values the builder stores in each row's CollectRaw, then reads the first
 * and last fuel level from a trip array.
 */
using GarraTix;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using System;
using System.Globalization;
using static AutoGRAPH.Extensions.Localizer;
using AutoGRAPH.Extensions.Extenders;

namespace Map.Extensions.Models
{
    public class MobileStageResult
    {
        public string Name { get; set; }

        public string Caption { get; set; }

        public string[] Names { get; set; }

        public string[] OptionalNames { get; set; }

        public MobileStageFuelInfo FirstLevel { get; set; }

        public MobileStageFuelInfo LastLevel { get; set; }

        /// <summary>
        /// Total refuelled volume as text with two decimals and the unit; set only by
        /// UpdateTankLevels.
        /// </summary>
        public string FuelUps { get; set; }

        public string FuelDowns { get; set; }

        public MobileStagePoint FirstLocation { get; set; }

        public MobileStagePoint LastLocation { get; set; }

        public MobileStageResultItem[] Items { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public MobileStageResult()
        {
        }

        /// <summary>
        /// Copies only the two header arrays from the source; Name, Caption, fuel and location
        /// fields stay unset.
        /// </summary>
        public MobileStageResult(MobileStageResult from, IEnumerable<MobileStageResultItem> items)
        {
            Names = from.Names;
            OptionalNames = from.OptionalNames;
            Items = items.ToArray();
        }

        /// <summary>
        /// Header order is the status name when it is non-empty, then the required names in
        /// dictionary order; a parameter in group "Engine" named "Hours" becomes "Engine\nHours".
        /// </summary>
        public MobileStageResult(Dictionary<DevPrmInfo, string> names, Dictionary<DevPrmInfo, string> optionalNames, IEnumerable<MobileStageResultItem> items, string statusName = null)
        {
            var _names = new List<string>();
            if (!String.IsNullOrEmpty(statusName))
                _names.Add(statusName);
            _names.AddRange(names.Select(p => (p.Key.parentGroup != null ? p.Key.parentGroup.caption + "\n" : "") + p.Value));
            Names = _names.ToArray();
            OptionalNames = optionalNames.Select(p => (p.Key.parentGroup != null ? p.Key.parentGroup.caption + "\n" : "") + p.Value).ToArray();
            Items = items.ToArray();
        }

        /// <summary>
        /// Each call adds one more leading column, so calling it twice would shift headers and
        /// values out of step.
        /// </summary>
        internal MobileStageResult applySplitters()
        {
            Names = (new[] { Common.TripDivisor }).Concat(Names).ToArray();
            foreach (var result in Items.OfType<MobileStageTripResultItem>())
                result.Values = (new[] { result.SplittersString }).Concat(result.Values).ToArray();
            return this;
        }

        /// <summary>
        /// For each row, the combined up/down field wins, then the up-only field, then the
        /// down-only field; only boxed doubles count, and rows with no match are dropped. With tank
        /// "Tank1" and CollectRaw["Tank1FuelUpDnVol"] = -12.5, the row counts as a 12.5 drain.
        /// Totals use invariant "F2", giving for example "12.50 L".
        /// </summary>
        public void UpdateTankLevels(Array[] trip, string tankFieldName, DevPrmInfo[] parmsTrip, string strLitres)
        {
            var fieldName = tankFieldName + F_UPDN;
            var fieldNameUp = tankFieldName + F_UP;
            var fieldNameDn = tankFieldName + F_DN;
            var rawValues = Items.Select
                (
                    i =>
                    {
                        if (i.CollectRaw == null) return null;
                        object o;
                        if (i.CollectRaw.TryGetValue(fieldName, out o) && (o is double))
                        {
                            var d = (double)o;
                            // A NaN value lands on the refuel side, because the test is !(d < 0)
                            // rather than d >= 0.
                            return !(d < 0) 
                                ? new FuelRawValues(0.0, d)
                                : new FuelRawValues(-d, 0.0);
                        }
                        object p;
                        if (i.CollectRaw.TryGetValue(fieldNameUp, out p) && (p is double))
                        {
                            var d = (double)p;
                            return new FuelRawValues(0, d);
                        }
                        object n;
                        if (i.CollectRaw.TryGetValue(fieldNameDn, out n) && (n is double))
                        {
                            var d = (double)n;
                            return new FuelRawValues(d, 0);
                        }
                        return null;
                    }
                )
                .Where(i => i != null)
                .ToArray();
            if (rawValues.Any())
            {
                FuelDowns = rawValues.Sum(i => i.FuelDown).ToString("F2", CultureInfo.InvariantCulture) + " " + strLitres;
                FuelUps = rawValues.Sum(i => i.FuelUp).ToString("F2", CultureInfo.InvariantCulture) + " " + strLitres;
            }
            else
            {
                // With no usable raw values the totals read "0" plus the unit, without decimals.
                FuelDowns = "0 " + strLitres;
                FuelUps = "0 " + strLitres;
            }
            // When trip is null, FirstLevel and LastLevel keep their earlier values.
            if (trip != null)
                updateTripFuelLevels(trip, tankFieldName, parmsTrip, strLitres);
        }

        /// <summary>
        /// Finds the tank's level parameter marked AddValueType.First or AddValueType.Second. It
        /// reads element 0 of the trip array at that parameter's creationIndex, and the cast fails
        /// unless the element is a boxed double. A parameter that IsValid rejects leaves the
        /// matching level null.
        /// </summary>
        private void updateTripFuelLevels(Array[] trip, string tankFieldName, DevPrmInfo[] parmsTrip, string strLitres)
        {
            var fieldNameLevel = tankFieldName + F_LEVEL;
            var fuelLevelFirst = parmsTrip.FirstOrDefault(c => c.name == fieldNameLevel && c.addValueType == AddValueType.First);
            var fuelLevelLast = parmsTrip.FirstOrDefault(c => c.name == fieldNameLevel && c.addValueType == AddValueType.Second);
            FirstLevel = fuelLevelFirst.IsValid() && trip != null ? new MobileStageFuelInfo(fuelLevelFirst.caption, Common.ValueFirst, (double)trip[fuelLevelFirst.creationIndex].GetValue(0), strLitres) : null;
            LastLevel = fuelLevelLast.IsValid() && trip != null ? new MobileStageFuelInfo(fuelLevelLast.caption, Common.ValueLast, (double)trip[fuelLevelLast.creationIndex].GetValue(0), strLitres) : null;
        }

        /// <summary>
        /// Suffixes appended to a tank field name, e.g. "Tank1" + F_UP gives "Tank1FuelUpVol".
        /// </summary>
        public const string F_UPDN = "FuelUpDnVol";
        public const string F_UP = "FuelUpVol";
        public const string F_DN = "FuelDnVol";
        public const string F_LEVEL = "FuelLevel";
    }

    /// <summary>
    /// One trip group in the extended result: its position, splitter labels, start and end points,
    /// and its stage rows.
    /// </summary>
    public class MobileStageTripResultEx
    {
        public int Index { get; set; }

        public string[] Splitters { get; set; }

        public MobileStagePoint FirstLocation { get; set; }

        public MobileStagePoint LastLocation { get; set; }

        public MobileStageResultItemEx[] Items { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public MobileStageTripResultEx()
        {
        }

        internal MobileStageTripResultEx(int index, string[] splitters, MobileStagePoint firstLocation, MobileStagePoint lastLocation, MobileStageResultItemEx[] items)
        {
            Index = index;
            Splitters = splitters;
            FirstLocation = firstLocation;
            LastLocation = lastLocation;
            Items = items;
        }
    }

    public class MobileStageResultEx
    {
        /// <summary>
        /// Private setter so applySplitters can replace the header array.
        /// </summary>
        public string[] Names { get; private set; }

        public string[] OptionalNames { get; }

        public MobileStagePointEx FirstLocation { get; }

        public MobileStagePointEx LastLocation { get; }

        public MobileStageTripResultEx[] Items { get; }

        /// <summary>
        /// Stored as the caller's dictionary reference, not copied.
        /// </summary>
        public Dictionary<string, int> ItemCountByStage { get; }

        internal MobileStageResultEx(Dictionary<DevPrmInfo, string> names, Dictionary<DevPrmInfo, string> optionalNames, IEnumerable<MobileStageTripResultEx> items, string statusName, Dictionary<string, int> itemCountByStage)
        {
            var _names = new List<string>();
            if (!String.IsNullOrEmpty(statusName))
                _names.Add(statusName);
            _names.AddRange(names.Select(p => (p.Key.parentGroup != null ? p.Key.parentGroup.caption + "\n" : "") + p.Value ));
            Names = _names.ToArray();
            OptionalNames = optionalNames.Select(p => (p.Key.parentGroup != null ? p.Key.parentGroup.caption + "\n" : "") + p.Value).ToArray();
            Items = items.ToArray();
            ItemCountByStage = itemCountByStage;
        }

        internal MobileStageResultEx applySplitters()
        {
            Names = (new[] { Common.TripDivisor }).Concat(Names).ToArray();
            foreach (var result in Items.OfType<MobileStageTripResultItem>())
                result.Values = (new[] { result.SplittersString }).Concat(result.Values).ToArray();
            return this;
        }
    }

    /// <summary>
    /// A tank level line: Name is the caption, a space and the modifier; Level is invariant "F2"
    /// plus the unit, so 40.456 with "l" gives "40.46 l".
    /// </summary>
    public class MobileStageFuelInfo
    {
        public string Name { get; set; }

        public string Level { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public MobileStageFuelInfo()
        {
        }

        internal MobileStageFuelInfo(string caption, string modifier, double level, string unit)
        {
            Name = caption + " " + modifier;
            Level = level.ToString("F2", CultureInfo.InvariantCulture) + " " + unit;
        }
    }

    public class MobileStageResultItem
    {
        /// <summary>
        /// Raw values per requested field name, used only for the fuel totals; internal and
        /// excluded from JSON.
        /// </summary>
        [JsonIgnore]
        internal Dictionary<string, object> CollectRaw;

        /// <summary>
        /// The builder numbers stage rows from 0 across all trips and gives trip total rows -1.
        /// </summary>
        public int Index { get; set; }

        public string Name { get; set; }

        public int Status { get; set; }

        public string Icon { get; set; }

        public string[] Values { get; set; }

        public string[] OptionalValues { get; set; }

        public MobileStagePoint FirstLocation { get; set; }

        public MobileStagePoint LastLocation { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public MobileStageResultItem()
        {
        }

        internal MobileStageResultItem(int index, string[] values, string[] optionalValues)
        {
            Index = index;
            Values = values;
            OptionalValues = optionalValues;
        }
    }

    public class MobileStageResultItemEx : MobileStageResultItem
    {
        public string Sensor { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public MobileStageResultItemEx()
        {
        }

        internal MobileStageResultItemEx(int index, string[] values, string[] optionalValues) : base(index, values, optionalValues)
        {
        }
    }

    /// <summary>
    /// One row's drained and added volume; UpdateTankLevels leaves at least one of the two at zero.
    /// </summary>
    public class FuelRawValues
    {
        internal readonly double FuelDown;
        internal readonly double FuelUp;

        internal FuelRawValues(double FuelDown, double FuelUp)
        {
            this.FuelDown = FuelDown;
            this.FuelUp = FuelUp;
        }
    }
}
