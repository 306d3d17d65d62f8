/*
 * Text helpers for logs and keys: arrays and Guid-keyed dictionaries as comma-joined lists, and
 * bytes to and from hex digits.
 */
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
			// A null array gives "NULL". An empty one gives ifEmptyList, or "-" when that is null.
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
			// Each pair prints as key=value, with a null value shown as NULL.
			return values.Any() ? string.Join(",", values.Select(p => $"{p.Key}={p.Value ?? "NULL"}").ToArray()) : ifEmptyList ?? "-";
		}

		/// <summary>
		/// count bytes from offset as hex digits, two a byte; a negative count runs to the end.
		/// </summary>
		public static string ToHex(this byte[] data, int offset = 0, int count = -1)
		{
			// Digits are upper case, so the bytes 0x0A and 0xFF give "0AFF".
			if (count < 0)
				count = data.Length - offset;
			var sb = new System.Text.StringBuilder(count * 2);
			for (int i = offset; i < offset + count; i++)
				sb.Append(data[i].ToString("X2"));
			return sb.ToString();
		}

		/// <summary>The bytes of a text of hex digits, two a byte (ToHex's reverse).</summary>
		public static byte[] FromHex(this string hex)
		{
			// Only hex.Length / 2 bytes are read, so an odd last digit is dropped. Convert.ToByte
			// with base 16 accepts either letter case.
			var buff = new byte[hex.Length / 2];
			for (int i = 0; i < buff.Length; i++)
				buff[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
			return buff;
		}
	}
}
