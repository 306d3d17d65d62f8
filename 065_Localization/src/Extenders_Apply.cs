/*
 * Copies localized values onto the fields of an object that carry a chosen attribute. Each field
 * is matched by name against a localization dictionary and converted by a mapper chosen by the
 * field's declared type. The flat overload maps values directly. The nested overload treats each
 * matched entry as its own dictionary and recurses into the field's current value, so nested
 * objects are localized field by field. Clone makes a deep copy of a store by sending it through
 * JSON and back.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using NLog;
using Newtonsoft.Json;

namespace Localization
{
    public static class Extenders_Apply
    {
        /// <summary>
        /// Only public fields of the runtime type that carry ATTR are visited, and the field name
        /// must equal a dictionary key exactly. The same targetObject is returned after its fields
        /// are changed in place.
        /// </summary>
        public static T ApplyTo<T, ATTR>(this Dictionary<string, object> localization, T targetObject,
            Dictionary<Type, LocalizationMapperDelegate> mappers)
                where ATTR: Attribute
        {
            foreach (var p in targetObject.GetType().GetFields()
                                    .Where(p => p.GetCustomAttribute<ATTR>() != null)
                                .ToArray())
            {
                object localizedData;
                if (!localization.TryGetValue(p.Name, out localizedData)
                   || !mappers.TryGetValue(p.FieldType, out var mapper))
                     continue; // No such localization or unknown field type.

                // A field holding null is skipped, so a mapper never receives null source data.
                var data = p.GetValue(targetObject);
                if (data == null) continue;

                // The mapper gets the current field value and the localized data, and whatever it
                // returns replaces the field value.
                var result = mapper(data, localizedData);
                p.SetValue(targetObject, result);
            }
            return targetObject;
        }
        /// <summary>
        /// There is no mapper lookup at this level: the inner dictionary is applied to the field's
        /// value with the same ATTR and mappers, so the fields inside that value go through the
        /// flat overload.
        /// </summary>
        public static T ApplyTo<T, ATTR>(this Dictionary<string, Dictionary<string, object>> localization, T targetObject,
            Dictionary<Type, LocalizationMapperDelegate> mappers)
                where ATTR: Attribute
        {
            foreach (var p in targetObject.GetType().GetFields()
                                .Where(p => p.GetCustomAttribute<ATTR>() != null)
                                .ToArray())
            {
                if (!localization.TryGetValue(p.Name, out var localizedData))
                    continue;

                var fieldValue = p.GetValue(targetObject);
                if (fieldValue == null) continue;

                var result = localizedData.ApplyTo<object, ATTR>(fieldValue, mappers);

                // Writing the result back matters when the field holds a value type, because
                // GetValue returned a boxed copy that the recursive call changed.
                p.SetValue(targetObject, result);
            }
            return targetObject;
        }

        public static LocalizationStore Clone(this LocalizationStore store)
            => JsonConvert.DeserializeObject<LocalizationStore>(
                JsonConvert.SerializeObject(store));
    }
}
