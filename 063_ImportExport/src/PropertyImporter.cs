/*
 * Reads property settings stored under the "PropertiesRegistry" key on imported groups and
 * elements and turns them into DBElementProperty rows, which are then bulk-inserted through
 * DBStorage. The public batch method gathers rows per element through the per-element overload.
 * That overload dispatches on the property type to typed converters, which all go through
 * getPropertyValues or getFileValues. Both helpers accept either a single value or a PropertyTable
 * of dated items. Several paths write the converted value back into the settings object, so the
 * caller's GroupStore and ElementStore data is changed by an import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Globalization;
using Newtonsoft.Json.Linq;

using GarraTix;
using DBLayer;
using DBLayer.DBExtenders;
using ZennoDor;
using ZennoDor.Modules;
using PropertiesRegistry = ZennoDor.Modules.PropertiesRegistry;
using DeviceDataHandler = ZennoDor.Modules.DeviceDataHandler;
using Microsoft.EntityFrameworkCore;
using AutoGRAPH.Extensions.Extenders;
using Shared;
using EntityFramework.Extensions;


namespace ImportExport
{
   public class PropertyImporter
   {
      /// <summary>
      /// Key passed to GetSettingsByClass to find the property settings on each group and element.
      /// </summary>
      private const string MODULE_PROP_REGISTRY = "PropertiesRegistry";
      /// <summary>
      /// Organisation id stamped onto every row built by this instance.
      /// </summary>
      private readonly int orgId;
      readonly DBStorage stg;

       public PropertyImporter(DBStorage stg, int orgId)
      {
         this.stg = stg;
         this.orgId = orgId;
      }

      public void UpdateProperties(GroupStore[] groups, ElementStore[] items)
      {
         // Rows from all groups and elements are gathered first, so that a single bulk insert
         // covers the whole import.
         List<DBElementProperty> all = new List<DBElementProperty>();
         if (groups != null)
            foreach (GroupStore gs in groups)
         {
            PropertiesRegistry.GrpComSettings cs = gs.GrpComSettings.GetSettingsByClass<PropertiesRegistry.GrpComSettings>(MODULE_PROP_REGISTRY);
            // A missing settings block or an empty property list adds no rows for that group.
            if (cs?.properties == null || !cs.properties.Any())
               continue;

            all.AddRange(UpdateProperties(gs.GUID, cs));
         }

         if (items != null)
            foreach (ElementStore es in items)
         {
            PropertiesRegistry.GrpComSettings cs = es.GrpComSettings.GetSettingsByClass<PropertiesRegistry.GrpComSettings>(MODULE_PROP_REGISTRY);
            if (cs?.properties == null || !cs.properties.Any())
               continue;

            all.AddRange(UpdateProperties(es.GUID, cs));
         }

         // If no group or element has properties, the bulk insert is still created, with an empty
         // array.
         var bulk = stg.BulkInsert<DBElementProperty>().Add(all.ToArray());
         // Take is called repeatedly with 999 as its second argument, and each returned query is
         // executed. A null result ends the loop.
         while (true)
         {
            var parametrizedQuery = bulk.Take(null, 999);
            if (parametrizedQuery == null)
               break;

            stg.Exec(parametrizedQuery, null);
         }

      }

      public List<DBElementProperty> UpdateProperties(Guid elementID, PropertiesRegistry.GrpComSettings settings)
      {
         // A single timestamp is shared by every row of this element, so all of its properties
         // carry the same time.
         DateTime dtNOW = DateTime.UtcNow;
         List<DBElementProperty> ret = new List<DBElementProperty>();
         // Directory entries are skipped and yield no rows. A type that matches no case below also
         // yields nothing.
         foreach (var prop in settings.properties.Where(p => !p.IsDirectory).ToArray())
         {
            try
            {
               switch (prop.type)
               {
                  case PropType.checkbox:
                     foreach (var propItem in getPropertyValues<bool>(prop))
                        ret.Add(new DBElementProperty(orgId, elementID, dtNOW, propItem.SD, propItem.ED, prop) { Comment = propItem.Comment, ValueInt = propItem.Value ? 1 : 0 });
                     break;
                  case PropType.date:
                     foreach (var propItem in getPropertyValues<DateTime>(prop))
                        ret.Add(new DBElementProperty(orgId, elementID, dtNOW, propItem.SD, propItem.ED, prop) { Comment = propItem.Comment, ValueString = propItem.Value == default(DateTime) ? "" : propItem.Value.ToString("dd.MM.yyyy") });
                     break;
                  case PropType.text:
                  case PropType.html:
                     foreach (var propItem in getPropertyValues<string>(prop))
                        ret.Add(new DBElementProperty(orgId, elementID, dtNOW, propItem.SD, propItem.ED, prop) { Comment = propItem.Comment, ValueString = (propItem.Value ?? "").Length > 1024 ? (propItem.Value ?? "").Substring(0, 1024) : propItem.Value });
                     break;
                  case PropType.file:
                  case PropType.image:
                     ret.AddRange(getFileValues(prop, elementID, dtNOW));
                     break;
                  case PropType.number:
                     ret.AddRange(importNumber(prop, elementID, dtNOW));
                     break;
                  case PropType.time:
                     foreach (var propItem in getPropertyValues<DateTime>(prop))
                        ret.Add(new DBElementProperty(orgId, elementID, dtNOW, propItem.SD, propItem.ED, prop) { Comment = propItem.Comment, ValueString = propItem.Value == default(DateTime) ? "" : propItem.Value.ToString("HH:mm") });
                     break;
                  // The values are rewritten in place as ARGB ints before getPropertyValues<int>
                  // runs, because Convert.ChangeType cannot turn a "#rgb" string into an int. For
                  // example, "#FF0000" becomes -65536, and an empty string becomes 0.
                  case PropType.table:
                     // Конвертируем цвета (во всех таблицах может быть цвет).
                     if (prop.value is PropertyTable propVal)
                     {
                        if (propVal.items != null)
                           foreach (PropertyTableItem pti in propVal.items)
                           {
                              object val = pti.value;
                              // Numbers parsed from JSON arrive as long and are narrowed to int
                              // here.
                              if (val is long)
                              {
                                 pti.value = (int)(long)val;
                              }
                              else if (pti.value is string valueStr) // #rgb
                                 pti.value = string.IsNullOrEmpty(valueStr) ? 0 : ColorTranslator.FromHtml(valueStr).ToArgb();
                           }
                     }
                     else
                     {
                        // Это обычный цвет
                        object val = prop.value;
                        if (val is long)
                        {
                           prop.value = (int)(long)val;
                        }
                        else if (prop.value is string valueStr) // #rgb
                           prop.value = string.IsNullOrEmpty(valueStr) ? 0 : ColorTranslator.FromHtml(valueStr).ToArgb();
                     }
                     // ValueString holds the HTML form of the stored colour. An int of 0 is stored
                     // as an empty string instead of being converted.
                     foreach (var propItem in getPropertyValues<int>(prop))
                        ret.Add(new DBElementProperty(orgId, elementID, dtNOW, propItem.SD, propItem.ED, prop) { 
                           Comment = propItem.Comment, 
                           ValueInt = propItem.Value, 
                           ValueString = propItem.Value == 0 ? "" : ColorTranslator.ToHtml(Color.FromArgb(propItem.Value))});
                     break;
                  case PropType.radio:
                     ret.AddRange(importRadio(prop, elementID, dtNOW));
                     break;
                  case PropType.progress:
                     ret.AddRange(importProgressBar(prop, elementID, dtNOW));
                     break;
                  case PropType.multitext:
                     foreach (var propItem in getPropertyValues<string>(prop))
                        ret.Add(new DBElementProperty(orgId, elementID, dtNOW, propItem.SD, propItem.ED, prop) { Comment = propItem.Comment, ValueString = propItem.Value ?? "" });
                     break;
                  case PropType.code:
                  case PropType.modbusPath:
                  case PropType.ethernetPath:
                  case PropType.classPath:
                     // Text that cannot be parsed gives Guid.Empty instead of failing. Because a
                     // converter is passed, the parsed Guid replaces the raw value inside the
                     // settings.
                     foreach (var propItem in getPropertyValues<Guid>(prop, o => Guid.TryParse(o, out Guid res) ? res : Guid.Empty))
                        ret.Add(new DBElementProperty(orgId, elementID, dtNOW, propItem.SD, propItem.ED, prop) { Comment = propItem.Comment, ValueString = propItem.Value.ToString(), ValueBinary = propItem.Value.ToByteArray() });
                     break;
                  case PropType.DeviceSchedule:
                     // Text that cannot be parsed as an int falls back to 0 before it is cast to
                     // FDayOfWeek.
                     foreach (var propItem in getPropertyValues<DeviceDataHandler.FDayOfWeek>(prop, o => (DeviceDataHandler.FDayOfWeek)(int.TryParse(o, out int res) ? res : 0)))
                        ret.Add(new DBElementProperty(orgId, elementID, dtNOW, propItem.SD, propItem.ED, prop) { Comment = propItem.Comment, ValueString = propItem.Value.ToString(), ValueInt = (int)propItem.Value });
                     break;
               }
            }
            catch (Exception e)
            {
               // Any conversion or save error is rethrown as a WebDataException that names the
               // element id, the property name and the type. The original stack trace is not kept.
               throw new WebDataException(string.Format("Import/updateProperties: Can't convert or save property ([{0}] {1}/{2}: {3}", elementID, prop.name, prop.type, e.Message));
            }
         }

         return ret;
      }

      /// <summary>
      /// A table yields one result per item, with that item's start, end and comment. A table with
      /// null items yields an empty array. A plain value yields one result with null start and end
      /// and the property's own comment.
      /// </summary>
      private PropertyValueResult<T>[] getPropertyValues<T>(RegistryProperty prop, Func<string, T> customConverter = null)
      {
         if (prop.value is PropertyTable propVal)
         {
            // property is a table
            return propVal.items != null ? propVal.items.Select(p =>
            {
               T v = convertNullableValue(p.value);
               // The converted value is written back only when a custom converter is used.
               if (customConverter != null)
                  p.value = v;

               return new PropertyValueResult<T>(v, p.startDT, p.endDT, p.comment);
            }).ToArray() : new PropertyValueResult<T>[0];
         }
         else
         {
            // property is a simple value (not a table)
            T pValue = convertNullableValue(prop.value);
            if (customConverter != null)
               prop.value = pValue;

            return new[] { new PropertyValueResult<T>(pValue, null, null, prop.comment) };
         }

         // Null or empty-text input gives default(T). Otherwise the custom converter receives
         // text, with an enum first turned into its numeric string, or Convert.ChangeType is
         // applied with invariant culture. For example, "1.5" converts to the decimal 1.5.
         T convertNullableValue(object o) => o == null || o.ToString() == "" ? default(T) : customConverter != null ? customConverter(o.GetType().IsEnum ? Convert.ChangeType(o, typeof(long)).ToString() : o.ToString()) : (T)Convert.ChangeType(o, typeof(T), CultureInfo.InvariantCulture);
      }

      /// <summary>
      /// The value is truncated toward zero through double, so 2.7 is stored as 2 in both ValueInt
      /// and ValueString.
      /// </summary>
      private DBElementProperty[] importRadio(RegistryProperty prop, Guid targetUID, DateTime dtNOW) =>
         getPropertyValues<decimal>(prop)
         .Select(propItem => new DBElementProperty(orgId, targetUID, dtNOW, propItem.SD, propItem.ED, prop) { Comment = propItem.Comment, ValueInt = (int)(double)propItem.Value, ValueString = ((int)(double)propItem.Value).ToString(), _Created = DateTime.UtcNow }).ToArray();

      private DBElementProperty[] importProgressBar(RegistryProperty prop, Guid targetUID, DateTime dtNOW) =>
         getPropertyValues<decimal>(prop)
         .Select(propItem => new DBElementProperty(orgId, targetUID, dtNOW, propItem.SD, propItem.ED, prop) { Comment = propItem.Comment, ValueInt = (double)propItem.Value, _Created = DateTime.UtcNow }).ToArray();

      /// <summary>
      /// The value is first converted as decimal. If that throws, for instance when a value is too
      /// large for decimal, the conversion is repeated as double.
      /// </summary>
      private DBElementProperty[] importNumber(RegistryProperty prop, Guid targetUID, DateTime dtNOW)
      {
         try
         {
            return getPropertyValues<decimal>(prop)
               .Select(p => new DBElementProperty(orgId, targetUID, dtNOW, p.SD, p.ED, prop) { Comment = p.Comment, ValueInt = (double)p.Value, ValueString = ((double)p.Value).ToString(CultureInfo.InvariantCulture), _Created = DateTime.UtcNow })
               .ToArray();
         }
         catch
         {
            return getPropertyValues<double>(prop)
               .Select(p => new DBElementProperty(orgId, targetUID, dtNOW, p.SD, p.ED, prop) { Comment = p.Comment, ValueInt = p.Value, ValueString = p.Value.ToString(CultureInfo.InvariantCulture), _Created = DateTime.UtcNow })
               .ToArray();
         }
      }

      /// <summary>
      /// ValueInt holds the content length in bytes. Each item's value is replaced in place by the
      /// decoded binary data.
      /// </summary>
      private DBElementProperty[] getFileValues(RegistryProperty prop, Guid targetUID, DateTime dtNOW)
      {
         if (prop.value is PropertyTable propVal)
         {
            // property is a table
            return propVal.items == null ? new DBElementProperty[0] :
               propVal.items.Select(p =>
               {
                  RegistryPropertyBinaryData val = getFileValue(p.value);
                  // Table items whose value cannot be resolved to file data are dropped without an
                  // error.
                  if (val == null)
                     return null;

                  p.value = val;
                  return new DBElementProperty(orgId, targetUID, dtNOW, p.startDT, p.endDT, prop) { Comment = p.comment, ValueString = val.name, ValueBinary = val.content, ValueInt = val.content?.Length, _Created = DateTime.UtcNow };
               }).Where(p => p != null).ToArray();
         }
         else
         {
            // property is a simple value (not a table)
            RegistryPropertyBinaryData val = getFileValue(prop.value);
            if (val == null)
               return new DBElementProperty[0];

            prop.value = val;
            // A plain value gets no comment and no start or end dates.
            return new[] { new DBElementProperty(orgId, targetUID, dtNOW, null, null, prop) { ValueString = val.name, ValueBinary = val.content, ValueInt = val.content?.Length, _Created = DateTime.UtcNow } };
         }
      }

      private RegistryPropertyBinaryData getFileValue(object value)
      {
         // Data decoded by an earlier run is passed through unchanged, so importing the same
         // settings again does not decode it twice.
         if (value is RegistryPropertyBinaryData res1)
         {
            return res1;
         }
         // A JSON object needs both "content" and "name" properties. If either is missing, the
         // result is null.
         if (value is JObject jVal)
         {
            string content = jVal.Property("content")?.Value.ToString();
            string name = jVal.Property("name")?.Value.ToString();
            if (content == null || name == null)
               return null;

            var byteArray = convertFromBase64(content);
            if (byteArray == null)
               return null;

            return new RegistryPropertyBinaryData() { content = byteArray, name = name };
         }

         return null;
      }

      /// <summary>
      /// Returns null unless the text starts with "data:" and contains "base64,". Everything after
      /// the marker is decoded, so "data:image/png;base64,AAEC" gives the bytes 0, 1, 2. Malformed
      /// base64 throws FormatException.
      /// </summary>
      private static byte[] convertFromBase64(string dataImageBase64)
      {
         if (!dataImageBase64.StartsWith("data:", StringComparison.InvariantCulture))
            return null;
         string base64 = "base64,";
         var startIndex = dataImageBase64.IndexOf(base64, StringComparison.InvariantCulture);
         if (startIndex < 0)
            return null;
         return Convert.FromBase64String(dataImageBase64.Substring(startIndex + base64.Length));
      }
   }

   /// <summary>
   /// Immutable carrier for one converted value together with its optional validity start, end and
   /// comment.
   /// </summary>
   sealed class PropertyValueResult<T>
   {
      internal readonly DateTime? SD;
      internal readonly DateTime? ED;
      internal readonly T Value;
      internal readonly string Comment;

      internal PropertyValueResult(T value, DateTime? sd, DateTime? ed, string comment)
      {
         SD = sd;
         ED = ed;
         Value = value;
         Comment = comment;
      }
   }
}
