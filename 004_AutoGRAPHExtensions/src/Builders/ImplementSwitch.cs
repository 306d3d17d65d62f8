/*
 * Describes implement switches along a track for JSON output. Runs of equal implement ids in the
 * data arrays become ImplementSwitch items with start and end times. Update fills in name, image
 * and units from the implement and area-calculation settings. ConvertWithTrackPoints turns the
 * times into track point indexes stored in From and To.
 */
using GarraTix;
using AutoGRAPH.Extensions.Extenders;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace AutoGRAPH.Extensions.Builders
{
    public class ImplementSwitch
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        public ImplementUnit[] Units { get; set; }
        /// <summary>
        /// Stays -1 until ConvertWithTrackPoints sets the track point indexes.
        /// </summary>
        public int To { get; set; } = -1;
        public int From { get; set; } = -1;

        /// <summary>
        /// Set only by the internal constructor and left out of JSON, so a deserialized switch has
        /// default dates.
        /// </summary>
        [JsonIgnore]
        public DateTime DateTo { get; }

        [JsonIgnore]
        public DateTime DateFrom { get; }

        /// <summary>
        /// ONLY FOR SERIALIZATION
        /// </summary>
        [Obsolete("ONLY FOR SERIALIZATION")]
        public ImplementSwitch()
        {

        }

        internal ImplementSwitch(Guid uid, DateTime dateFrom, DateTime dateTo)
        {
            this.ID = uid;
            DateFrom = dateFrom;
            DateTo = dateTo;

        }
    }

    public class ImplementUnit
    {
        public string Name { get; set; }
        public double Width { get; set; }
        public double Offset { get; set; }
        public bool Transparent { get; set; }
        public string Color { get; set; }

        /// <summary>
        /// ONLY FOR SERIALIZATION
        /// </summary>
        [Obsolete("ONLY FOR SERIALIZATION")]
        public ImplementUnit()
        {
        }

        internal ImplementUnit(Unit from)
        {
            Name = from.Name;
            Width = from.Width;
            Offset = from.Offset;
            var color = System.Drawing.Color.FromArgb(from.TrackColor.ToArgb());
            // Alpha is appended as two uppercase hex digits, e.g. alpha 128 adds "80".
            Color = BrariNo.Helpers.ToHtml(color, true) + color.A.ToString("X2");
            Transparent = @from.IsTransparent;
        }
    }

    public static class ImplementSwitchExtenders
    {
        /// <summary>
        /// Yields one switch per run of equal implement PelriMex, with the first and last time of the
        /// run. Yields nothing when either array is missing or implement is empty.
        /// </summary>
        public static IEnumerable<ImplementSwitch> GetImplementSwitches(this DataArrays arr, int startPos, int endPos)
        {
            if (arr.implement is null || arr.udt is null || !arr.implement.Any())
            {
                yield break;
            }

            // Example: implement [a, a, b, b, b] with startPos 0 and endPos 5 yields (a, udt[0],
            // udt[1]) and (b, udt[2], udt[4]). A run that reaches past endPos is followed to its
            // end in the whole array.
            int currentIndex = startPos;
            while (currentIndex < endPos)
            {
                var uid = arr.implement[currentIndex];

                var startTime = currentIndex;
                while (currentIndex < arr.implement.Length && arr.implement[currentIndex] == uid)
                {
                    currentIndex++;
                }

                yield return new ImplementSwitch(uid, arr.udt[startTime], arr.udt[currentIndex - 1]);
            }


        }

        public static ImplementSwitch[] Update(this IEnumerable<ImplementSwitch> items, IGlobalSettings settings, Func<MainImageProps, string> getImage)
        {
            var results = new List<ImplementSwitch>();
            // Without an area calculation no switch is returned at all.
            if (settings.CurrentAreaCalculation is null)
            {
                return results.ToArray();
            }

            // The switches are changed in place, and the same instances are returned.
            foreach (var impl in items.ToArray())
            {
                // Switches with an empty id are kept unchanged. Other switches are kept only when
                // both the implement element and its units are found, so unknown implements are
                // dropped.
                if (impl.ID == Guid.Empty)
                {
                    results.Add(impl);
                    continue;
                }

                if (settings.Implements.ElementGuids.TryGetValue(impl.ID, out var element) &&
                    ((settings.CurrentAreaCalculation?.Module as IProcessedAreaCalculation)?.GetUnits(impl.ID) is Unit[] units))
                {
                    impl.Name = element.Name;
                    impl.Image = getImage(settings.GetImage(ElementType.Implements, element.GUID));
                    impl.Units = units.Select(p => new ImplementUnit(p)).ToArray();


                    results.Add(impl);
                }
            }

            return results.ToArray();
        }

        public static ImplementSwitch[] ConvertWithTrackPoints(this IEnumerable<ImplementSwitch> items, TrackPoint[] points)
        {
            var result = items.ToArray();
            foreach (var item in result)
            {

                // BinarySearch needs points sorted in the order the comparer uses.
                int startPos = System.Array.BinarySearch(points, new TrackPoint { udt = item.DateFrom }, new TrackPointDateTimeComparer());
                int endPos = System.Array.BinarySearch(points, new TrackPoint { udt = item.DateTo }, new TrackPointDateTimeComparer());

                // An exact time gives its own index. Otherwise the complement gives the insertion
                // point, and the point before it is taken. Example: point times [10, 20, 30] and
                // DateFrom 25 give ~2, so From is 1. A date before every point gives -1.
                item.From = startPos < 0 ? ~startPos - 1 : startPos;
                item.To = endPos < 0 ? ~endPos - 1 : endPos;
            }

            return result;
        }

    }
}
