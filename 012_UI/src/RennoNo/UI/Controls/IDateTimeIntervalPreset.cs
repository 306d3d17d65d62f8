using System;

namespace RennoNo.UI.Controls
{
	/// <summary>
	/// A preset of <see cref="DateTimeIntervalSelector"/>: sets the interval it stands for, its values of the given kind.
	/// </summary>
	public interface IDateTimeIntervalPreset
	{
		bool SetDateTimeInterval(DateTimeKind kind, out DateTime currentStartDateTime, out DateTime currentEndDateTime);
	}
}
