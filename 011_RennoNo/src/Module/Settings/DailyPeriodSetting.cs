using System;

namespace RennoNo.Module.Settings
{
    /// <summary>
    /// Holds a time of day and a periodicity count for a daily schedule; neither value is
    /// range-checked.
    /// </summary>
    public class DailyPeriodSetting : IPeriodSetting
	{
		private TimeSpan _time;
		private uint _periodicity;

		public TimeSpan Time
		{
			get => _time;
			set => _time = value;
		}

		public uint Periodicity
		{
			get => _periodicity;
			set => _periodicity = value;
		}

		/// <summary>The run Periodicity days after the day of <paramref name="prev"/>, at Time.</summary>
		public DateTime CalcNextRunDateTime(DateTime prev) => prev.Date.AddDays(_periodicity).Add(_time);
	}
}
