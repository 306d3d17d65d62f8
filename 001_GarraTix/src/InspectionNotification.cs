using System;

namespace GarraTix
{
	/// <summary>
	/// How near an inspection is: within the alert margin, within the reminder margin, or neither.
	/// </summary>
	public enum InspectionNotification
	{
		NORMAL,
		REMINDER,
		ALERT,
	}
}
