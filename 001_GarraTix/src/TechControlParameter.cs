using System;

namespace GarraTix
{
	/// <summary>
	/// A parameter an inspected object's inspections fall due by: the interval between them and the margins before
	/// its end at which a reminder and an alert are raised (in the parameter's units, or in days for the DateTime one).
	/// </summary>
	public class TechControlParameter
	{
		public string Name;
		public double interval;
		public double reminder;
		public double alert;

		public double Interval { get => interval; set => interval = value; }

		public double Reminder { get => reminder; set => reminder = value; }

		public double Alert { get => alert; set => alert = value; }
	}
}
