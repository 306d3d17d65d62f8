using System;
using System.Linq;
using MsgPack.Serialization;

namespace AutoGRAPHMonitor
{
	/// <summary>
	/// A monitoring rule: the parameter it watches, its condition (a RuleType) on Value1 (and Value2),
	/// when it reports, its severity, what it does (Action), its schedule and extra conditions.
	/// comparerIn and comparerOut, the checks of entering and leaving the condition, are set from
	/// Condition and the type of Value1 when the rule is put to work (RuleContainer).
	/// </summary>
	public class RuleSetting
	{
		/// <summary>The format values are shown with in notifications (the parameter's own).</summary>
		public static readonly string Format = null;

		public Guid ID { get; set; } = Guid.NewGuid();
		public string Parameter { get; set; }
		public int Condition { get; set; } = (int)RuleType.Equal;

		[MessagePackRuntimeType]
		public object Value1 { get; set; }

		[MessagePackRuntimeType]
		public object Value2 { get; set; }

		public int Severity { get; set; }

		/// <summary>Seconds the condition must last before the rule reports.</summary>
		public int MinDuration { get; set; }

		public RuleExecuteType ExecType { get; set; } = RuleExecuteType.Start;
		public RuleAction Action { get; set; }
		public RuleSettingSchedule Schedule { get; set; }
		public RuleValidatorParam ValidatorParam { get; set; }
		public RuleValidatorSpeed ValidatorSpeed { get; set; }
		public bool IsWEB { get; set; }
		public bool IsDesktop { get; set; } = true;
		public bool IsTripParam { get; set; }
		/// <summary>A rule switched off in the device's rule list: 023's module starts it inactive.</summary>
		public bool Disabled { get; set; }

		[MessagePackIgnore]
		public RuleSettingComparers.ComparerDelegate comparerIn;

		[MessagePackIgnore]
		public RuleSettingComparers.ComparerDelegate comparerOut;

		/// <summary>
		/// True when the schedule is on and the moment (now when none is given, local time) is outside
		/// it: in Simple mode a day that is off or an hour whose bit is clear (days from Monday, bit h
		/// for hour h); in Custom mode a time in no range of the day (Flags: bit d for day d from Monday).
		/// </summary>
		public bool IsScheduleRestricted(DateTime? at = null)
		{
			if (Schedule == null || !Schedule.Enabled)
				return false;
			var time = at ?? DateTime.Now;
			int day = ((int)time.DayOfWeek + 6) % 7;
			if (Schedule.Mode == RuleSettingScheduleMode.Custom)
				return !(Schedule.CustomItems ?? new RuleSettingScheduleCustomItem[0]).Any(c =>
					(c.Flags & (1 << day)) != 0 && c.From <= time.TimeOfDay && time.TimeOfDay < c.To);
			var items = Schedule.Items;
			if (items == null || day >= items.Length)
				return false;
			return !items[day].Enabled || (items[day].Flags & (1 << time.Hour)) == 0;
		}

		public override string ToString()
		{
			return $"{ID}: {Parameter} {(RuleType)Condition} {Value1}";
		}
	}
}
