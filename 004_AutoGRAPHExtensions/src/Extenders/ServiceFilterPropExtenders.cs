/*
 * Reads an element's properties from the global settings and keeps only the types listed in
 * AllowedPropTypes. It turns values that are tare tables or weekdays into the shapes callers
 * expect. FilterProps builds a FilterPropsResult holding every allowed property. FilterProp looks
 * up a single property by name, and only when its type is allowed. Both resolve time-dependent
 * PropertyTable values to the entry that is current at DateTime.UtcNow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using AutoGRAPHService;
using ZennoDor.Modules.DeviceDataHandler;
using BrariNo;

namespace AutoGRAPH.Extensions.Extenders
{
    public static class ServiceFilterPropExtenders
    {
        /// <summary>
        /// Whitelist shared by FilterProps and FilterProp; properties of any other type are dropped
        /// from both results.
        /// </summary>
        public static readonly PropType[] AllowedPropTypes = new[]
        {
            PropType.PROPTYPE_INT, PropType.PROPTYPE_FLOAT, PropType.PROPTYPE_STRING,PropType.PROPTYPE_TIME,
            PropType.PROPTYPE_TARE, PropType.PROPTYPE_SELECT_W_REVEAL, PropType.PROPTYPE_SELECT_NO_REVEAL,
            PropType.PROPTYPE_DATE, PropType.PROPTYPE_DEV, PropType.PROPTYPE_SCALE_FILL, PropType.PROPTYPE_DEVICE_MAC
        };
        public static FilterPropsResult FilterProps(this IGlobalSettings settings, ElementType elementType, Guid elementId)
        {
            // Each of the three lookups falls back to an empty collection when the settings return
            // null, so the filtering below never sees null.
            var propTypes = settings.GetPropTypes(elementType, elementId, ElementType.ET_UNKNOWN) ?? new Dictionary<string, PropType>();
            var propValues = settings.GetPropValues(elementType, elementId, ElementType.ET_UNKNOWN) ?? new SortedDictionary<string, object>();
            var propValuesTables = settings.GetPropValueTables(elementType, elementId, ElementType.ET_UNKNOWN) ?? new SortedDictionary<string, object>();

            return new FilterPropsResult(
                propTypes.Where(p => propTypes.ContainsKey(p.Key) && AllowedPropTypes.Contains(propTypes[p.Key]))
                .ToDictionary(w => w.Key, w => (RPropType) w.Value),
                propValues.Where(p => propTypes.ContainsKey(p.Key) && AllowedPropTypes.Contains(propTypes[p.Key])).ToDictionary(w => w.Key, w =>
                    w.Value != null
                        ? propertyConverter(w.Value)
                        : propValuesTables.TryGetValue(w.Key, out var propTable) && propTable is PropertyTable table
                            ? table.Entries == null || table.Entries.Length == 0
                                ? null
                                : propertyConverter(table.Entries[table.GetCurrentEntryIndex(DateTime.UtcNow)].value)
                            : null));
        }

        public static object FilterProp(this IGlobalSettings settings, ElementType elementType, Guid elementId,
            string propertyName)
        {
            var pName =
                (settings.GetPropTypes(elementType, elementId, ElementType.ET_UNKNOWN) ??
                 new Dictionary<string, PropType>())
                .Where(p => p.Key == propertyName && AllowedPropTypes.Contains(p.Value))
                .Select(p => p.Key).FirstOrDefault();
            // pName holds the requested name only if the element has that property with an allowed
            // type; otherwise it is null from FirstOrDefault.
            return pName.IfNotNull(propName =>
            {
                var prop = new RegistryProperty() {name = propName};
                // The name is passed in a fresh RegistryProperty, and prop.value is read back from
                // that same object after the call.
                settings.GetProps(elementType, elementId, ElementType.ET_UNKNOWN, true,
                    new RegistryProperty[] {prop});
                return prop.value is PropertyTable table
                    ? table.Entries == null || table.Entries.Length == 0
                        ? null
                        : propertyConverter(table.Entries[table.GetCurrentEntryIndex(DateTime.UtcNow)].value)
                    : propertyConverter(prop.value);
            });
        }

        /// <summary>
        /// Tare tables become their ClassFactory.RTareTable form and weekdays become their integer
        /// value; every other value is returned unchanged.
        /// </summary>
        private static object propertyConverter(object o)
        {
            switch (o)
            {
                case TareTable tt: return ClassFactory.RTareTable(tt);
                case FDayOfWeek fDayOfWeek: return (int) fDayOfWeek;
                default: return o;
            }
        }

    }

    public class FilterPropsResult
    {
        public readonly Dictionary<string, RPropType> PropertyTypes;
        public readonly Dictionary<string, object> PropertyValues;
        public readonly RProperty[] Properties;

        /// <summary>
        /// One RProperty is made per type entry, so a name that has a type but no value still
        /// appears, with Value null.
        /// </summary>
        internal FilterPropsResult(Dictionary<string, RPropType> PropertyTypes, Dictionary<string, object> PropertyValues)
        {
            this.PropertyTypes = PropertyTypes;
            this.PropertyValues = PropertyValues;
            Properties = PropertyTypes.Select(p =>
                new RProperty()
                {
                    Name = p.Key, 
                    Type = p.Value, 
                    Value = PropertyValues.TryGetValue(p.Key, out var pr) ? pr : null
                }).ToArray();
        }
    }
}
