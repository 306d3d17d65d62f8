namespace ZennoDor.UI.Modules.TimeSpanSelector
{
	/// <summary>
	/// The periods the time span selector's list offers, in the order of its actions (each value indexes the action
	/// that sets its period). The settings keep the value as 035's ZennoDor.Modules.TimeSpanSelector.TimeSpanMode, whose first five values and
	/// whose previous day, week and month are the same numbers.
	/// </summary>
	public enum TimeSpanMode
	{
		Period,
		CurrentHour,
		CurrentDay,
		CurrentWeek,
		CurrentMonth,
		Last30Minutes,
		Last24Hours,
		Last20Minutes,
		Last10Minutes,
		Last5Minutes,
		LastDay,
		LastWeek,
		LastMonth
	}
}
