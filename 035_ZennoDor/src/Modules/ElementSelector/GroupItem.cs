/*
 * Describes one group entry with its own new GUID, a type code, a parameter list and a
 * locale-dependent description, read and written for the locale resolved from the container on
 * each access.
 */
using GarraTix;
using GarraTix.Extenders;
using ZennoDor.Classes;
using DryIoc;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Polenter.Serialization;
using System;
using System.Collections.Generic;

namespace ZennoDor.Modules.ElementSelector
{
	public class GroupItem
	{
		public Guid GroupItemGuid { get; set; }

		public int GroupType { get; set; }

		public List<string> ParamsList { get; set; }
		/// <summary>
		/// Описание элемента
		/// </summary>
		[JsonProperty("_description")]
		public StoreMultiCaption description { get; set; }
		/// <summary>
		/// Appears in JSON under the name description, while the stored multi-caption uses
		/// _description. Reads give the empty string when no caption store exists, and writes are
		/// dropped in that case.
		/// </summary>
		[MessagePackIgnore]
		[ExcludeFromSerialization]
		[JsonProperty("description")]
		public string _description
		{
			get
			{
				if (description != null)
				{
					return description.get("", cur);
				}
				return "";
			}
			set
			{
				if (description != null)
				{
					description.set("", value, cur);
				}
			}
		}
		[MessagePackIgnore]
		[ExcludeFromSerialization]
		[JsonIgnore]
		private string cur => GlobalSettings.Container.Resolve<ILocale>().Locale;
		[MessagePackIgnore]
		[ExcludeFromSerialization]
		[JsonIgnore]
		public string caption
		{
			get => description.@get(string.Empty, cur);
			// Creates the caption store on demand and drops it back to null when the write leaves
			// it empty.
			set
			{
				if (description == null)
				{
					description = new StoreMultiCaption();
				}
				description.set(string.Empty, value, cur);
				if (description.IsEmpty())
					description = null;
			}
		}

		public GroupItem()
		{
			GroupItemGuid = Guid.NewGuid();
			ParamsList = new List<string>();
		}
	}
}
