/*
 * Small extension helpers: a login-salted SHA-1 password hash, innermost-exception lookup,
 * calendar helpers that start the week on Monday, and file-extension stripping.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace Shared
{
	public static class Converters
	{
		/// <summary>
		/// Each thread gets its own SHA1, created lazily in PassHash, since one hash object must
		/// not be used by two threads at once.
		/// </summary>
		[ThreadStatic]
		private static SHA1 sha1;
		/// <summary>
		/// Вычисляет хэш пароль+логин (upper)
		/// </summary>
		public static byte[] PassHash(this string pass, string login)
		{
			if (sha1 == null)
				sha1 = new SHA1Managed();
			// The hashed text is the upper-cased login, a slash, then the password, as UTF-8:
			// login "ab" with password "x" gives "AB/x".
			return sha1.ComputeHash(Encoding.UTF8.GetBytes(login.ToUpper() + "/" + pass));
		}
		[DebuggerStepThrough, MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static Exception Flatten(this Exception e)
		{
			// A chain A → B → C returns C; an exception with no inner one is returned as is.
			while (e.InnerException != null)
			{
				e = e.InnerException;
			}
			return e;
		}
		/// <summary>
		/// Get the first date of the week of the current date.
		/// </summary>
		/// <param name="dt">dt</param>
		/// <returns>If current day of week is Monday, return Monday, Monday is regarded as the first day of the week.</returns>
		public static DateTime StartOfWeek(this DateTime dt) { return dt.Date.AddDays(-dt.GetDayOfWeek()); }

		/// <summary>
		/// Get the first date of the day of the current date.
		/// </summary>
		/// <param name="dt">дата</param>
		/// <returns>DateTime</returns>
		public static DateTime StartOfDay(this DateTime dt) { return dt.Date; }

		/// <summary>
		/// Get the first date of the hour of the current date.
		/// </summary>
		/// <param name="dt">дата</param>
		/// <returns>DateTime</returns>
		public static DateTime StartOfHour(this DateTime dt) { return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 0, 0, dt.Kind); }

		/// <summary>
		/// Get the first date of the month of the current date.
		/// </summary>
		/// <param name="dt">дата</param>
		/// <returns>DateTime</returns>
		public static DateTime StartOfMonth(this DateTime dt) { return new DateTime(dt.Year, dt.Month, 1, 0, 0, 0, dt.Kind); }

		public static int WeekOfMonth(this DateTime dt)
		{
			var from = new DateTime(dt.Year, dt.Month, 1);
			// Moves dt forward to the last day of its week, taking the first weekday from the
			// current culture. The week is then counted by that day.
			while (dt.Date.AddDays(1).DayOfWeek != CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek)
			{
				dt = dt.AddDays(1);
			}
			// With Monday as the first weekday and a month starting on a Monday, the 10th moves to
			// the 14th. The 13 days divided by 7 truncate to 1, plus 1 gives week 2.
			return (int)Math.Truncate(dt.Subtract(from).TotalDays / 7d) + 1;
		}
		/// <summary>
		/// Monday is 0 and Sunday 6, unlike DayOfWeek where Sunday is 0. StartOfWeek subtracts this
		/// number to reach Monday.
		/// </summary>
		public static int GetDayOfWeek(this DateTime dt)
		{
			switch (dt.DayOfWeek)
			{
				case DayOfWeek.Monday:    return 0;
				case DayOfWeek.Tuesday:   return 1;
				case DayOfWeek.Wednesday: return 2;
				case DayOfWeek.Thursday:  return 3;
				case DayOfWeek.Friday:    return 4;
				case DayOfWeek.Saturday:  return 5;
				case DayOfWeek.Sunday:    return 6;
				default: throw new InvalidDataException();
			}
		}

		public static string StripExtension(this string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
				return fileName;
			// Only the last dot part counts as the extension, so "archive.tar.gz" becomes
			// "archive.tar". A name without an extension comes back whole.
			var extLen = Path.GetExtension(fileName).Length;
			return extLen > 0 ? fileName.Substring(0, fileName.Length - extLen) : fileName;
		}
	}
}
