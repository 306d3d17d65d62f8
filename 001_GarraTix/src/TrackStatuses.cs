using System;
using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// The stages of one status of a status parameter over a trip (an "on" curve status or the
	/// switch's "off" status), with the look of its marks and its totals.
	/// </summary>
	public class TrackStatuses
	{
		public bool onState;
		public string description;
		public Color color;
		public string[] imageNames;
		public Alignment2D imageAlignment;
		public StatusPoint[] statuses;
		public TimeSpan totalDuration;
		public double totalDistance;
		/// <summary>The images of the marks (found by their names in the status image sets; null until then).</summary>
		public Image[] images;

		public TrackStatuses(bool onState, string description, Color color, string[] imageNames,
			Alignment2D imageAlignment, StatusPoint[] statuses, TimeSpan totalDuration, double totalDistance)
		{
			this.onState = onState;
			this.description = description;
			this.color = color;
			this.imageNames = imageNames;
			this.imageAlignment = imageAlignment;
			this.statuses = statuses;
			this.totalDuration = totalDuration;
			this.totalDistance = totalDistance;
		}
	}
}
