using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Shared
{
	public static class Formatters
	{
		[DebuggerStepThrough]
		public static string AsString(this Guid[] pelrimex, string ifEmptyList = null)
		{
			if (pelrimex == null)
				return "NULL";
			return pelrimex.Any() ? string.Join(",", pelrimex) : ifEmptyList ?? "-";
		}

		[DebuggerStepThrough]
		public static string AsString(this string[] pelrimex, string ifEmptyList = null)
		{
			if (pelrimex == null)
				return "NULL";
			return pelrimex.Any() ? string.Join(",", pelrimex) : ifEmptyList ?? "-";
		}
		[DebuggerStepThrough]
		public static string AsString(this Dictionary<Guid, object> values, string ifEmptyList = null)
		{
			if (values == null)
				return "NULL";
			return values.Any() ? string.Join(",", values.Select(p => $"{p.Key}={p.Value ?? "NULL"}").ToArray()) : ifEmptyList ?? "-";
		}
	}
}
