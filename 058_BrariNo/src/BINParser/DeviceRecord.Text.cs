using System;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace BINParser
{
	public partial class DeviceRecord
	{
		/// <summary>
		/// The record in full, as the data viewer's hint shows it: its kind, then each public field of its kind as
		/// 'name'=value (an array's items as 'name(index)'=value, a structure's fields as 'name/field'=value).
		/// </summary>
		public string ToStringEx()
		{
			var text = new StringBuilder(TypeId.ToString());
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				Append(text, field.Name, field.GetValue(this));
			return text.ToString();
		}

		private static void Append(StringBuilder text, string name, object value)
		{
			if (value is Array items)
			{
				for (int i = 0; i < items.Length; i++)
					Append(text, name + "(" + i + ")", items.GetValue(i));
				return;
			}
			if (value != null && value.GetType().IsValueType && !value.GetType().IsPrimitive && !value.GetType().IsEnum
				&& !(value is DateTime) && !(value is decimal) && !(value is Guid) && !(value is TimeSpan))
			{
				foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					Append(text, name + "/" + field.Name, field.GetValue(value));
				return;
			}
			text.Append(' ').Append('\'').Append(name).Append("'=")
				.Append(value is IFormattable formattable ? formattable.ToString(null, CultureInfo.InvariantCulture) : value?.ToString());
		}
	}
}
