using BrariNo;
using System;
using System.Globalization;
using System.Linq;

// The interval selector's presets the download dialog (DownloadSettingsForm) adds and no file of 012 holds, written
// beside PrevYearDateTimeIntervalPreset: "current" runs from the start of the period to now, "last" is the length of
// the period up to now, "previous" the whole period before the current one.
namespace RennoNo.UI.Controls
{
	/// <summary>The user's own interval: the selector keeps the dates shown.</summary>
	public sealed class UserDefinedDateTimeIntervalPreset : IDateTimeIntervalPreset
	{
		public bool SetDateTimeInterval(DateTimeKind kind, out DateTime currentStartDateTime, out DateTime currentEndDateTime)
		{
			currentStartDateTime = currentEndDateTime = default;
			return false;
		}
	}

	/// <summary>A preset whose week starts on the given day.</summary>
	public abstract class WeekDateTimeIntervalPresetBase : IDateTimeIntervalPreset
	{
		protected readonly DayOfWeek FirstDayOfWeek;

		protected WeekDateTimeIntervalPresetBase(DayOfWeek firstDayOfWeek) => FirstDayOfWeek = firstDayOfWeek;

		/// <summary>The neutral culture of a two-letter language name (null for an unknown one).</summary>
		public static CultureInfo GetCultureInfo(string twoLetterLang) =>
			CultureInfo.GetCultures(CultureTypes.NeutralCultures)
				.FirstOrDefault(item => string.Compare(item.TwoLetterISOLanguageName, twoLetterLang, StringComparison.OrdinalIgnoreCase) == 0)
			?? CultureInfo.InvariantCulture;

		protected DateTime GetStartOfWeek(DateTime dateTime) => dateTime.Date.AddDays(-(((int)dateTime.DayOfWeek - (int)FirstDayOfWeek + 7) % 7));

		protected static DateTime Now(DateTimeKind kind) => kind == DateTimeKind.Local ? DateTime.Now : DateTime.UtcNow;

		public abstract bool SetDateTimeInterval(DateTimeKind kind, out DateTime currentStartDateTime, out DateTime currentEndDateTime);
	}

	public class CurrWeekDateTimeIntervalPreset : WeekDateTimeIntervalPresetBase
	{
		public CurrWeekDateTimeIntervalPreset(DayOfWeek firstDayOfWeek) : base(firstDayOfWeek) { }

		public override bool SetDateTimeInterval(DateTimeKind kind, out DateTime currentStartDateTime, out DateTime currentEndDateTime)
		{
			currentEndDateTime = Now(kind);
			currentStartDateTime = GetStartOfWeek(currentEndDateTime);
			return true;
		}
	}

	public class PrevWeekDateTimeIntervalPreset : WeekDateTimeIntervalPresetBase
	{
		public PrevWeekDateTimeIntervalPreset(DayOfWeek firstDayOfWeek) : base(firstDayOfWeek) { }

		public override bool SetDateTimeInterval(DateTimeKind kind, out DateTime currentStartDateTime, out DateTime currentEndDateTime)
		{
			currentEndDateTime = GetStartOfWeek(Now(kind));
			currentStartDateTime = currentEndDateTime.AddDays(-7);
			return true;
		}
	}

	public class CurrMonthDateTimeIntervalPreset : IDateTimeIntervalPreset
	{
		public bool SetDateTimeInterval(DateTimeKind kind, out DateTime currentStartDateTime, out DateTime currentEndDateTime)
		{
			currentEndDateTime = kind == DateTimeKind.Local ? DateTime.Now : DateTime.UtcNow;
			currentStartDateTime = Helpers.FloorMonth(currentEndDateTime);
			return true;
		}
	}

	public class CurrYearDateTimeIntervalPreset : IDateTimeIntervalPreset
	{
		public bool SetDateTimeInterval(DateTimeKind kind, out DateTime currentStartDateTime, out DateTime currentEndDateTime)
		{
			currentEndDateTime = kind == DateTimeKind.Local ? DateTime.Now : DateTime.UtcNow;
			currentStartDateTime = Helpers.FloorYear(currentEndDateTime);
			return true;
		}
	}

	public class PrevMonthDateTimeIntervalPreset : IDateTimeIntervalPreset
	{
		public bool SetDateTimeInterval(DateTimeKind kind, out DateTime currentStartDateTime, out DateTime currentEndDateTime)
		{
			currentEndDateTime = Helpers.FloorMonth(kind == DateTimeKind.Local ? DateTime.Now : DateTime.UtcNow);
			currentStartDateTime = currentEndDateTime.AddMonths(-1);
			return true;
		}
	}

	public class LastWeekDateTimeIntervalPreset : IDateTimeIntervalPreset
	{
		public bool SetDateTimeInterval(DateTimeKind kind, out DateTime currentStartDateTime, out DateTime currentEndDateTime)
		{
			currentEndDateTime = kind == DateTimeKind.Local ? DateTime.Now : DateTime.UtcNow;
			currentStartDateTime = currentEndDateTime.AddDays(-7);
			return true;
		}
	}

	public class LastMonthDateTimeIntervalPreset : IDateTimeIntervalPreset
	{
		public bool SetDateTimeInterval(DateTimeKind kind, out DateTime currentStartDateTime, out DateTime currentEndDateTime)
		{
			currentEndDateTime = kind == DateTimeKind.Local ? DateTime.Now : DateTime.UtcNow;
			currentStartDateTime = currentEndDateTime.AddMonths(-1);
			return true;
		}
	}

	public class LastYearDateTimeIntervalPreset : IDateTimeIntervalPreset
	{
		public bool SetDateTimeInterval(DateTimeKind kind, out DateTime currentStartDateTime, out DateTime currentEndDateTime)
		{
			currentEndDateTime = kind == DateTimeKind.Local ? DateTime.Now : DateTime.UtcNow;
			currentStartDateTime = currentEndDateTime.AddYears(-1);
			return true;
		}
	}
}
