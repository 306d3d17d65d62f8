using System;
using System.Globalization;

namespace AutoGRAPHMonitor
{
	/// <summary>
	/// Shows a value in a parameter's format (a .NET format string; none: the value as it is).
	/// </summary>
	internal static class DataViewerFormatters
	{
		internal static string ToCustomString(object value, string format)
		{
			if (value == null)
				return "";
			if (string.IsNullOrEmpty(format) || !(value is IFormattable formattable))
				return value.ToString();
			try
			{
				return formattable.ToString(format, CultureInfo.CurrentCulture);
			}
			catch (FormatException)
			{
				return value.ToString();
			}
		}
	}
}
