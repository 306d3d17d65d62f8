/*
 * Converts stored element properties into JPropertyValue items, turning each value into a string
 * according to its PropType. Convert walks the input in order and leaves out any property whose
 * type has no case here. File and Image values become URLs that urlFactory builds for the
 * Properties GetFile and GetImage actions, using the property ID and the stored hash.
 */
using Map.Extensions.Models;
using DBLayer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using AutoGRAPH.Extensions;


namespace Map.Extensions.Builders
{
	public class JPropertyConverter
	{
		private readonly IUrlFactory urlFactory;

		public JPropertyConverter(IUrlFactory urlFactory)
		{
			this.urlFactory = urlFactory;
		}

		public JPropertyValue[] Convert(DBElementProperty[] elementProperties)
		{
			var items = new List<JPropertyValue>();
			foreach (var p in elementProperties)
			{
				var val = convertValue(p);
				if (val != null)
					items.Add(val);
			}
			return items.ToArray();
		}

		private JPropertyValue convertValue(DBElementProperty prop)
		{
			switch (prop.IDT)
			{
				case PropType.Unknown:
				case PropType.String:
				case PropType.DateTime:
				case PropType.Time:
				case PropType.Double:
				case PropType.Phone:
				case PropType.Address:
					// Text-like types pass ValueString through, and a null value becomes an empty
					// string.
					return new JPropertyValue(prop.Name, prop.IDT) { value = prop.ValueString ?? "" };
				case PropType.Color:
					// ValueInt is read as ARGB. Color.FromArgb gives an unnamed color, so for
					// example 0xFFFF0000 becomes "#FF0000" and the alpha is lost.
					return new JPropertyValue(prop.Name, prop.IDT) { value = prop.ValueInt == null ? "" : ColorTranslator.ToHtml(Color.FromArgb((int)prop.ValueInt.Value)) };
				case PropType.Bool:
					// Only a positive value counts as true and gives "1". Zero, negative and null
					// values give an empty string.
					return new JPropertyValue(prop.Name, prop.IDT) { value = (int)(prop.ValueInt ?? 0) > 0 ? "1" : "" };
				case PropType.Integer:
					// A null value is written as "0".
					return new JPropertyValue(prop.Name, prop.IDT) { value = ((int)(prop.ValueInt ?? 0)).ToString() };
				// The caption repeats ValueString, which is also the hash passed in the URL.
				case PropType.File:
					return new JPropertyValue(prop.Name, prop.IDT)
					{
						value = urlFactory.Action("GetFile", "Properties", new
						{
							id = prop.ID,
							hash = prop.ValueString,
							filename = ""
						})
						,
						caption = prop.ValueString
					};
				case PropType.Image:
					return new JPropertyValue(prop.Name, prop.IDT)
					{
						value = urlFactory.Action("GetImage", "Properties", new
						{
							id = prop.ID,
							hash = prop.ValueString,
							filename = ""
						})
					};
			case PropType.Combo:
				// The numeric selection goes into value, and ValueString into caption.
				return new JPropertyValue(prop.Name, prop.IDT) { value = ((int)(prop.ValueInt ?? 0)).ToString(), caption = prop.ValueString };
			}
			// Returning null tells Convert to skip the property.
			return null;
		}
	}
}
