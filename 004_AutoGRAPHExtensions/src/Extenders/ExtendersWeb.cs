/*
 * Converts stored element properties to display text and back. GetCurrentGFStyle walks up a node's
 * parent chain. AsStringFirst and AsStrings build on AsString, which turns a DBElementProperty
 * into text and resolves stored guids to names through the settings collections. Split works the
 * other way: it turns a RegistryProperty's value into a PropertySplitResult, which AssignTo then
 * writes onto a DBElementProperty. Both day-of-week paths use convert to test System.DayOfWeek
 * values against FDayOfWeek flags. ParamsToColumns builds a grid column layout from parameter
 * descriptions.
 */
using GarraTix;
using GarraTix.Classes;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using System.Linq;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;

namespace AutoGRAPH.Extensions.Extenders
{
    public static class ExtendersWeb
    {
        /// <summary>
        /// Gets the current geo-fence style current element node.
        /// </summary>
        /// <param name="en">The en.</param>
        /// <param name="settings">The settings.</param>
        /// <returns>AgGeoFenceStyle.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static AgGeoFenceStyle GetCurrentGFStyle(this ElementNode en, IGlobalSettings settings)
        {
            // Returns the first non-null style found on this node or any ancestor. A node whose
            // lookup throws is skipped the same way as one that returns null, so null comes back
            // only after the whole chain has been tried.
            while (en != null)
                try
                {
                    // If settings is not a GlobalSettings, the as-cast passes null to the lookup.
                    var result = en.GetGeoFenceStyle(settings as GlobalSettings);
                    if (result != null)
                        return result;
                    en = (ElementNode)en.Parent;
                }
                catch { en = (ElementNode)en.Parent; }
            return null;
        }

        /// <summary>
        /// Extends for converting a dictionary of eleements and properties to first directory of string result element.
        /// </summary>
        /// <param name="elements">The elements.</param>
        /// <returns>The property values of the first element as strings.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [System.Diagnostics.DebuggerStepThrough]
        public static Dictionary<string, string> AsStringFirst(this Dictionary<Guid, Dictionary<string, DBElementProperty>> elements, IGlobalSettings settings)
        { return elements.FirstOrDefault().Value?.ToDictionary(c => c.Key, c => c.Value?.AsString(settings) ?? "") ?? new Dictionary<string, string>(); }

        /// <summary>
        /// Extends for converting a dictionary of eleements and properties to result elements.
        /// </summary>
        /// <param name="elements">The elements.</param>
        /// <returns>The property values of every element as strings.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [System.Diagnostics.DebuggerStepThrough]
        public static Dictionary<Guid, Dictionary<string, string>> AsStrings(this Dictionary<Guid, Dictionary<string, DBElementProperty>> elements, IGlobalSettings settings) { return elements.ToDictionary(p => p.Key, p => p.Value.ToDictionary(c => c.Key, c => c.Value?.AsString(settings) ?? "")); }

        /// <summary>
        /// Extends For converting an element property to result element..
        /// </summary>
        /// <param name="ep">The element property.</param>
        /// <returns>System.String.</returns>
        public static string AsString(this DBElementProperty ep, IGlobalSettings settings)
        {
            // Dispatches on the stored type id. Each branch reads the slot its matching Split
            // branch fills, or ValueString for the guid-reference kinds.
            switch (ep.IDT)
            {
                // Reference kinds expect a guid string. When it parses and is found in the
                // matching settings collection, the name is shown. Otherwise the raw string is
                // shown, or "" if it is null.
                case PropType.PropTypeElement: return Guid.TryParse(ep.ValueString, out var dG) && settings.Devices.TryGetElement(dG, out var d) ? d.Name : ep.ValueString ?? "";
                case PropType.PropTypeDriver: return Guid.TryParse(ep.ValueString, out var drG) && settings.Drivers.TryGetElement(drG, out var dr) ? dr.Name : ep.ValueString ?? "";
                case PropType.PropTypeGeofence: return Guid.TryParse(ep.ValueString, out var gG) && settings.GeoFences.TryGetElement(gG, out var gf) ? gf.Name : ep.ValueString ?? "";
                case PropType.PropTypeImplement: return Guid.TryParse(ep.ValueString, out var iG) && settings.Implements.TryGetElement(iG, out var im) ? im.Name : ep.ValueString ?? "";
                // A null, zero or negative ValueInt reads as Off, and only a positive value reads
                // as On.
                case PropType.PropTypeBool: return !(ep.ValueInt.GetValueOrDefault() > 0d) ? Localizer.Common.Off : Localizer.Common.On;
                // A null ValueInt prints as "0". Invariant culture keeps the decimal point
                // independent of the user's locale.
                case PropType.PropTypeDouble: case PropType.PropTypedBTimeSpan: return ep.ValueInt.GetValueOrDefault().ToString(CultureInfo.InvariantCulture);
                // ValueInt is read as FDayOfWeek flags. Days are visited in DayOfWeek order,
                // Sunday first, so flags for Monday and Sunday print Sunday's shortest UI-culture
                // name, then Monday's, joined by a comma. A value with no day flags gives "".
                case PropType.PropTypeFDayOfWeek: var assigned = (FDayOfWeek)(int)ep.ValueInt.GetValueOrDefault();
                    var dtf = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;
                    var list = new List<string>(7);
                    foreach (var v in Enum.GetValues(typeof(DayOfWeek)).OfType<DayOfWeek>())
                        if (assigned.HasFlag(convert(v)))
                            list.Add(dtf.GetShortestDayName(v));
                    return string.Join(",", list);
                default: return ep.ValueString ?? "";
            }
        }

        /// <summary>
        /// Splits the datasource property to elements.
        /// </summary>
        /// <param name="rp">The datasource property isntance.</param>
        /// <param name="settings">The global settings.</param>
        /// <returns>Element as Value String.</returns>
        public static PropertySplitResult Split(this RegistryProperty rp, IGlobalSettings settings)
        {
            // A table-valued property is reduced to its previous-or-current entry. A null table
            // entry or a null plain value yields an empty result whose ValueString is "".
            var obj = rp.value;
            if (obj is PropertyTable pt)
                obj = pt.GetPrevOrCurrentEntry()?.value;

            if (obj == null) return new PropertySplitResult();

            switch (rp.type)
            {
                case PropType.PropTypeString:
                case PropType.PropTypeFunc:
                    return new PropertySplitResult(valueString: obj.ToString());
                case PropType.PropTypeDouble:
                    // A decimal is turned into a double first. Any value ChangeType cannot convert
                    // falls back to its plain ToString, so a parse failure never escapes.
                    if (obj is decimal dValue) obj = (double)dValue;
                    try
                    { return new PropertySplitResult(valueString: ((double)Convert.ChangeType(obj, typeof(double), CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture)); }
                    catch { return new PropertySplitResult(obj.ToString()); }

                case PropType.PropTypeDate:
                    // The text is a two-digit day, two-digit month and four-digit year separated
                    // by dots. Non-DateTime values fall through to the ToString fallback at the
                    // end.
                    if (obj is DateTime d1) return new PropertySplitResult(valueString: d1.ToString("dd.MM.yyyy"));
                    break;

                case PropType.PropTypeTimeSpan:
                    // ValueInt holds whole seconds, truncated. The text shows the Hours component
                    // and two-digit minutes: 1 h 5 min 30 s gives ValueInt 3930 and "1:05".
                    if (obj is TimeSpan ts1) return new PropertySplitResult(valueInt: (int)ts1.TotalSeconds, valueBinary: null, valueString: ts1.Hours.ToString() + ":" + ts1.Minutes.ToString("D2"));
                    // For a DateTime, only the 24-hour time of day is kept, and ValueInt stays
                    // null.
                    if (obj is DateTime d2) return new PropertySplitResult(valueString: d2.ToString("HH:mm"));
                    break;

                case PropType.PropTypeColor:
                    // ValueInt keeps the full ARGB int. The text is ColorTranslator's HTML form,
                    // which has no alpha channel.
                    if (obj is int color) return new PropertySplitResult(valueInt: color, valueBinary: null, valueString: ColorTranslator.ToHtml(Color.FromArgb(color)));
                    break;

                case PropType.PropTypeBool:
                    // Stores 1 or 0, which AsString reads back as On or Off because it tests for a
                    // positive value.
                    if (obj is bool b1) return new PropertySplitResult(valueInt: b1 ? 1 : 0, valueBinary: null, valueString: b1 ? Localizer.Common.On : Localizer.Common.Off);
                    break;

                case PropType.PropTypeFDayOfWeek:
                    if (!(obj is FDayOfWeek d)) break;
                    var assigned = d;
                    var dtf = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;
                    var list = new List<string>(7);
                    foreach (var v in Enum.GetValues(typeof(DayOfWeek)).OfType<DayOfWeek>())
                        if (assigned.HasFlag(convert(v)))
                            list.Add(dtf.GetShortestDayName(v));
                    // ValueInt keeps the raw flag bits. The text is built the same way as in
                    // AsString.
                    return new PropertySplitResult(valueInt: (int)d, valueBinary: null, valueString: string.Join(",", list));

                // The guid is stored as its 16-byte array, with the element name as text. A
                // non-guid or unknown guid returns an empty result rather than reaching the
                // ToString fallback.
                case PropType.PropTypeElement: if (obj is Guid eG && settings.Devices.TryGetElement(eG, out var elem)) return new PropertySplitResult(valueInt: null, valueBinary: eG.ToByteArray(), valueString: elem.Name); return new PropertySplitResult();
                case PropType.PropTypeGeofence: if (obj is Guid gG && settings.GeoFences.TryGetElement(gG, out var geo)) return new PropertySplitResult(valueInt: null, valueBinary: gG.ToByteArray(), valueString: geo.Name); return new PropertySplitResult();
                case PropType.PropTypeImplement: if (obj is Guid iG && settings.Implements.TryGetElement(iG, out var impl)) return new PropertySplitResult(valueInt: null, valueBinary: iG.ToByteArray(), valueString: impl.Name); return new PropertySplitResult();
                case PropType.PropTypeDriver: if (obj is Guid drG && settings.Drivers.TryGetElement(drG, out var driver)) return new PropertySplitResult(valueInt: null, valueBinary: drG.ToByteArray(), valueString: driver.Name); return new PropertySplitResult();
            }
            // Reached by the branches that break out, and by types with no case of their own.
            return new PropertySplitResult(obj.ToString() ?? "");
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        static ZennoDor.Modules.DeviceDataHandler.FDayOfWeek convert(DayOfWeek item)
        {
            // Values outside the seven named days map to None.
            switch (item)
            {
                case DayOfWeek.Monday: return ZennoDor.Modules.DeviceDataHandler.FDayOfWeek.Monday;
                case DayOfWeek.Tuesday: return ZennoDor.Modules.DeviceDataHandler.FDayOfWeek.Tuesday;
                case DayOfWeek.Wednesday: return ZennoDor.Modules.DeviceDataHandler.FDayOfWeek.Wednesday;
                case DayOfWeek.Thursday: return ZennoDor.Modules.DeviceDataHandler.FDayOfWeek.Thursday;
                case DayOfWeek.Friday: return ZennoDor.Modules.DeviceDataHandler.FDayOfWeek.Friday;
                case DayOfWeek.Saturday: return ZennoDor.Modules.DeviceDataHandler.FDayOfWeek.Saturday;
                case DayOfWeek.Sunday: return ZennoDor.Modules.DeviceDataHandler.FDayOfWeek.Sunday;
                default: return ZennoDor.Modules.DeviceDataHandler.FDayOfWeek.None;
            }
        }

        public static JUserColumns ParamsToColumns(this DevPrmsGroupInfo[] parms, Dictionary<string, int> gridColumnWidths, MobileColumnItems tripColumns, ILocale locale)
        {
            // Before any column is built, every nested parameter whose row is still 0 is set to
            // ValueRow.Right. This changes the caller's objects.
            foreach (var par in parms.Where(p => p.devPrmInfoArray != null).SelectMany(p => p.devPrmInfoArray)) if (par.row == 0) par.row = ValueRow.Right;
            if (gridColumnWidths == null) gridColumnWidths = new Dictionary<string, int>();

            int totalWidth = 0;
            var list = new List<JUserColumn>();
            // The first pass takes only DevPrmInfo entries. Each JUserColumn constructor adds its
            // width to totalWidth through the ref.
            foreach (var par in parms.OfType<DevPrmInfo>())
                list.Add(new JUserColumn(par, locale, tripColumns, gridColumnWidths, ref totalWidth));
            // Groups are updated before the remaining entries are added, so those later columns
            // keep the Group numbers assigned here, which start at 1 and follow array order.
            list.UpdateGroups();
            int groupIndex = 1;
            foreach (var par in parms)
                if (!(par is DevPrmInfo))
                    list.Add(new JUserColumn(par, locale, tripColumns, gridColumnWidths, ref totalWidth) { Group = groupIndex++ });

            // A null tripColumns counts as inherited.
            return new JUserColumns(tripColumns?.IsInherited ?? true, list.ToArray(), totalWidth);
        }
    }
}
