using System;

namespace GarraTix.Classes
{
	/// <summary>
	/// A message for the program's users, shown by the message preview: its text (RTF), whether it is
	/// important (shown with a warning icon) or modal (no button to close it early), and how long it stays.
	/// </summary>
	public class Msg
	{
		public string Text { get; set; }
		public bool Important { get; set; }
		public bool Modal { get; set; }
		public TimeSpan Duration { get; set; }
	}
}
