/*
 * Setting converter for property-registry GrpComSettings. Convert returns an edited clone: every
 * property value is wrapped in a PropertyTable, missing binary content is replaced by empty
 * arrays, and times are shifted by UTCOffset. BeforeUpdate reverses this before saving. It deletes
 * the item's stored properties, checks names, coerces values to their declared types, drops table
 * rows with a duplicate period, shifts times by the negated zone base offset and saves through
 * PropertyImporter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using GarraTix;
using AutoGRAPH.Extensions;
using ZennoDor;
using ZennoDor.Extenders;
using ZennoDor.Modules.PropertiesRegistry;
using DBLayer;
using ImportExport;
using Map.Extensions.Extenders;
using Map.Extensions.Models;
using Shared;

namespace Map.Extensions.Settings.Converters
{
	class PropertyRegistry_GrpCom: ISettingConverter
	{

		public object Convert(InstalledModule module, PreloadObjectResult r, TimeSpan UTCOffset, object settingsObject)
		{
			// The clone keeps the caller's settings object unchanged. A settingsObject of another
			// type makes the cast throw.
			var template = ((GrpComSettings)settingsObject).CloneObject<GrpComSettings>();
			if (template == null)
				return null;

			if (template.properties != null)
			{
				foreach (var t in template.properties)
				{
					var pt = t.value as PropertyTable;

					if (pt == null || pt.items == null)
					{
						// A plain value becomes a one-row table with no start or end date, holding
						// the value (empty string when null) and the comment. When both value and
						// comment are null, the table stays empty.
						pt = new PropertyTable(t.type) {items = new SortedSet<PropertyTableItem>() };
						if (t.value != null || t.comment != null)
							pt.addEntry(new PropertyTableItem(null, null, t.value??string.Empty) {comment = t.comment});
						t.value = pt;
					}
				}
			}
			else
				template.properties = new RegistryProperty[0];

			var bindataProps = template.properties.Where(p => p.type == PropType.Byte || p.type == PropType.image);
			foreach (var p in bindataProps)
			{
				var t = p.value as PropertyTable;
				if (t?.items != null)
				{
					foreach (var it in t.items)
					{
						// Byte and image rows always end up holding a RegistryPropertyBinaryData
						// with non-null content, so a null value or null content becomes an empty
						// array.
						if (it.value == null)
							it.value = new RegistryPropertyBinaryData {content = new byte[] {}};

						if (it.value is RegistryPropertyBinaryData rpbd && rpbd.content == null)
							rpbd.content = new byte[] {};
					}
				}
			}

			template.properties.Shift(UTCOffset);

			return template;
		}

		public bool BeforeUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, DBStorage stg, object settingsObject)
		{
			// The delete runs before the type check, so the item's stored properties for this org
			// are removed even when false is returned.
			EntityFramework.Extensions.Delete_Extensions.DeleteByQuery( stg.Properties.Where(p => p.UID == item.UID && p.IDC == settings.ID));

			if (!(settingsObject is GrpComSettings template) || template.properties == null)
				return false;

			foreach(var t in template.properties)
			{
				// A property with an empty or whitespace name aborts the whole update with a
				// FieldRequired error.
				if(String.IsNullOrWhiteSpace(t.name))
					throw new WebAccessException(AutoGRAPH.Extensions.Localizer.Common.FieldRequired);

				if (t.value is PropertyTable pt)
				{
					if (pt.items != null)
					{
						foreach (var i in pt.items)
						{
							i.value = fixType(t.type, i.value);
						}
						// Rows are keyed by start and end formatted with "u", and a null date adds
						// nothing to the key, so two rows without dates both get the key "_". Only
						// the first row for each key is kept.
						pt.items = new SortedSet<PropertyTableItem>(pt.items.GroupBy(p=> (p.startDT?.ToString("u")??null) + "_" + (p.endDT?.ToString("u")??null)).Select(p=>p.First()));
					}
				}
				else
					t.value = fixType(t.type, t.value);
			}

			template.properties.Shift(-parms.TZInfo.BaseUtcOffset);

			stg.Save(new PropertyImporter(stg, settings.ID).UpdateProperties(item.UID, template));
			return true;

		}

		/// <summary>
		/// For guid, spradio, mpradio and popup properties, a string is parsed into a Guid.
		/// Non-strings and unparsable strings become null, and values of other types pass through
		/// unchanged.
		/// </summary>
		object fixType(PropType type, object value)
		{
			return value == null ? null:
			type == PropType.guid ? value is String s && Guid.TryParse(s, out var g) ? g : null :
			type == PropType.spradio ? value is String s1 && Guid.TryParse(s1, out var g1) ? g1 : null :
			type == PropType.mpradio ? value is String s2 && Guid.TryParse(s2, out var g2) ? g2 : null :
			type == PropType.popup ? value is String s3 && Guid.TryParse(s3, out var g3) ? g3 : null :
			value;

		}

		public bool AfterUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, object settingsObject, object originalSettingsObject)
		{
			return false;
		}
	}
}
