/*
 * Extension helpers that turn entity collections into arrays and dictionaries and turn time spans,
 * distances and dates into display strings. Unit labels such as days, hours, meters and kilometers
 * come from the passed CommonFields, so the output follows whatever text it holds. The collection
 * helpers are independent one-liners. The TimeSpan and Double formatters delegate through nullable
 * and default-argument overloads to one core method each, and Elapse picks one of two private
 * prefix builders.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Diagnostics;
using System.Globalization;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using GarraTix.Classes;
using GarraTix.Localization;
using Shared;

namespace DBLayer
{
    public static class Formatters
    {

        [MethodImpl(MethodImplOptions.AggressiveInlining), DebuggerStepThrough]
        public static NameItem[] ToNameItems(this IEnumerable<INameItem> items)
        {
            return items.Select(p => new NameItem(p.ID, p.Name)).ToArray();
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining), DebuggerStepThrough]
        public static NameItem[] ToNameItems(this IQueryable<INameItem> items)
        {
            // The anonymous projection comes first so that only ID and Name are requested from the
            // query provider. The NameItem constructor then runs in memory after the first
            // ToArray.
            return items.Select(p => new { p.ID, p.Name }).ToArray().Select(p => new NameItem(p.ID, p.Name)).ToArray();
        }


        [MethodImpl(MethodImplOptions.AggressiveInlining), DebuggerStepThrough]
        public static Dictionary<int, string> ToNameDictionary<T>(this T[] items) where T : INameItem
        {
            // ToDictionary throws on a repeated ID. Use ToSafeDictionary when duplicates are
            // possible.
            return items.ToDictionary(p => p.ID, p => p.Name);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining), DebuggerStepThrough]
        public static Dictionary<K, T> ToSafeDictionary<K, T>(this T[] items, Func<T, K> getValue)
        {
            // Duplicate keys are skipped, so the first item with a given key wins. For keys [5, 7,
            // 5] the dictionary holds two entries, and the second 5 is dropped.
            var dict = new Dictionary<K, T>(items.Length);
            foreach (var item in items)
            {
                var key = getValue(item);
                if(!dict.ContainsKey(key))
                    dict.Add(key, item);
            }
            return dict;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining), DebuggerStepThrough]
        public static Guid[] ToUIDs<T>(this IEnumerable<T> objects, Func<T, bool> filter = null) where T : BaseUIDEntity
        {
            // A null filter keeps every object. Distinct below ensures each UID appears once even
            // if the source repeats entities.
            var res = objects;
            if (filter != null)
                res = res.Where(filter);

            return res.Select(p => p.UID).Distinct().ToArray();
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining), DebuggerStepThrough]
        public static Guid[] ToUIDs<T>(this IQueryable<T> objects) where T : BaseUIDEntity
        {
            return objects.Select(p => p.UID).ToArray();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining), DebuggerStepThrough]
        public static Int32[] ToPelriMex<T>(this IEnumerable<T> objects, Func<T, bool> filter = null) where T : BaseEntity
        {
            // Same as ToUIDs, but collects the int ID: a null filter keeps all objects and
            // Distinct removes repeated IDs.
            var res = objects;
            if (filter != null)
                res = res.Where(filter);

            return res.Select(p => p.ID).Distinct().ToArray();
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining), DebuggerStepThrough]
        public static Int32[] ToPelriMex<T>(this IQueryable<T> objects) where T : BaseEntity
        {
            return objects.Select(p => p.ID).Distinct().ToArray();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining), DebuggerStepThrough]
        public static Dictionary<Guid, String> AsStrings(this Dictionary<Guid, Dictionary<string, DBElementProperty>> elements,
            string propertyName)
            => elements.ToDictionary(p => p.Key,
                       p => p.Value.TryGetValue(propertyName, out var val) ? val?.ValueString ?? "" : "");


        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ToCustomString(this TimeSpan? obj, CommonFields ls)
        {
            if (!obj.HasValue) return "";
            return ToCustomString(obj.Value, ls);
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ToCustomString(this TimeSpan obj, CommonFields ls)
        {
            // With format false, every non-zero unit is listed rather than just the largest.
            return ToCustomString(obj, ls, false);
        }

        public static string ToCustomString(this TimeSpan obj, CommonFields ls, bool format)
        {
            try
            {
                // A zero span gives an empty string instead of "0" seconds.
                if (obj.Ticks == 0)
                    return "";

                string ret = "";

                var _Days = (Int32)obj.TotalDays;
                // Each unit is appended with a leading space and trimmed at the end. For 1 day 2 h
                // 30 min the result is "1 {str_Days} 2 {str_HoursShort} 30 {str_MinutesShort}", or
                // only "1 {str_Days}" when format is true, which returns at the first non-zero
                // unit.
                if (_Days > 0)
                {
                    ret += " " + _Days.ToString() + " " + ls.str_Days ;
                    if (format) return ret.Trim();
                }
                if (obj.Hours > 0)
                {
                    ret += " " + obj.Hours.ToString() + " " + ls.str_HoursShort ;
                    if (format) return ret.Trim();
                }
                if (obj.Minutes > 0)
                {
                    ret += " " + obj.Minutes.ToString() + " " + ls.str_MinutesShort ;
                    if (format) return ret.Trim();
                }
                // Spans under one minute replace everything with seconds only. For example, 45 s
                // gives "45 {str_SecondsShort}". Seconds are never shown for longer spans, so 90 s
                // gives "1 {str_MinutesShort}".
                if (obj.TotalMinutes < 1)
                {
                    ret = obj.Seconds.ToString() + " " + ls.str_SecondsShort;
                    return ret.Trim();
                }

                return ret.Trim();
            }
            catch 
            {
                // Any exception, for example from a null ls, produces an empty string instead of
                // propagating.
                return "";
            }
        }



        public static string ToCustomString(this Double value, CommonFields ls, bool isMeters = false)
        {
            // Without isMeters, value is treated as kilometers and scaled to meters. For example,
            // 2.5 becomes 2500 m, which prints "2.50 {str_Kilometers}", and 0.8 becomes 800, which
            // prints "800 {str_Meters}". Exactly 1000 m stays in meters because the test is
            // strictly greater.
            var metersValue = value * (isMeters ? 1 : 1000);
            if (metersValue > 1000)
            {
                return (metersValue / 1000).ToString("F2", CultureInfo.InvariantCulture) + " " + ls.str_Kilometers;
            }
            else
                return (metersValue).ToString("F0") + " " + ls.str_Meters;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ToCustomString(this Double? value, CommonFields ls, bool isMeters = false)
        {
            // Null and zero both give an empty string.
            return value.HasValue && value != 0 ? ToCustomString(value.Value, ls, isMeters) : "";
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ToCustomString(this DateTime obj)
        {
            return $"{obj:yyyy.MM.dd HH:mm:ss}";
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ToCustomString(this DateTime? obj)
        {
            // Null dates print as "-", not an empty string.
            if (obj == null)
                return "-";
            return ToCustomString(obj.Value);
        }




        public static String Elapse(this TimeSpan interval, CommonFields ls, Boolean isMore)
        {
            // isMore chooses a ">" prefix and otherwise "<" whenever the span is not a whole
            // number of the chosen unit.
            Func<Double, Double, string> left = isMore ? ElapseStr : ElapseLess;

            // The sign is dropped, so past and future spans format the same.
            if (interval < TimeSpan.Zero)
                interval = -interval;


            // The first unit whose total is below its limit is used, and the whole count of that
            // unit is the partial. For example, 90 minutes has TotalHours 1.5 and Hours 1, so with
            // isMore it gives ">1 {str_HoursShort}". Exactly 2 hours gives "2 {str_HoursShort}".
            if (interval.TotalMinutes < 1) return left(interval.TotalSeconds, interval.Seconds) + ls.str_SecondsShort;
            if (interval.TotalHours < 1) return left(interval.TotalMinutes, interval.Minutes) + ls.str_MinutesShort;
            if (interval.TotalDays < 1) return left(interval.TotalHours, interval.Hours) + ls.str_HoursShort;
            if (interval.TotalDays < 7) return left(interval.TotalDays, interval.Days) + ls.str_Days;
            // Weeks, months and years use integer division of Days by 7, 30 and 365. For example,
            // 10 days gives partial 1 and total 1.43, so the result is ">1 {str_Weeks}".
            if (interval.TotalDays < 30) return left(interval.TotalDays / 7, interval.Days / 7) + ls.str_Weeks;
            if (interval.TotalDays < 365) return left(interval.TotalDays / 30, interval.Days / 30) + ls.str_Months;
            return left(interval.TotalDays / 365, interval.Days / 365) + ls.str_Years;
        }

        

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static String ElapseStr(Double total, Double partial)
        {
            // The total equals the partial only when the span is an exact whole number of units,
            // so only then is the prefix empty.
            if (total <= partial)
                return "" + partial.ToString() + " ";
            else
                return ">" + partial.ToString() + " ";
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static String ElapseLess(Double total, Double partial)
        {
            if (total <= partial)
                return "" + partial.ToString() + " ";
            else
                return "<" + partial.ToString() + " ";
        }
    }
}
