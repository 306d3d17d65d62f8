using System;
using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// How an element (or group) is shown: its time zone, description and alias, the radius of its
	/// work zone, whether its cursor blinks (the blinking condition holds), the cursor's colour and its
	/// images.
	/// </summary>
	public class ViewProperties
	{
		public TimeZoneInfo timeZone;
		public object description;
		public string alias;
		public double workZone;
		public bool blinking;
		public Color cursorColor;
		public ImageProperties[] images;

		public ViewProperties(TimeZoneInfo timeZone, object description, string alias, double workZone, bool blinking, Color cursorColor, ImageProperties[] images)
		{
			this.timeZone = timeZone;
			this.description = description;
			this.alias = alias;
			this.workZone = workZone;
			this.blinking = blinking;
			this.cursorColor = cursorColor;
			this.images = images;
		}
	}
}
