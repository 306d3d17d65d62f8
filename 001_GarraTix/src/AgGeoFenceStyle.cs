using System.Drawing;
using KML;

namespace GarraTix
{
	/// <summary>How a geofence is drawn: its fill and line colours and the line's width (a KML style's).</summary>
	public class AgGeoFenceStyle
	{
		public AgGeoFenceStyle()
		{
		}

		public AgGeoFenceStyle(Color fillColor, Color lineColor, double lineWidth)
		{
			FillColor = fillColor;
			LineColor = lineColor;
			LineWidth = lineWidth;
		}

		public AgGeoFenceStyle(KMLStyle style)
			: this(style.Fill?.Color ?? Color.Empty, style.Line?.Color ?? Color.Empty, style.Line?.Width ?? 1.0)
		{
		}

		public Color FillColor { get; set; }

		public Color LineColor { get; set; }

		public double LineWidth { get; set; }

		/// <summary>The style's id, made anew when the geofence style sheet changes the style.</summary>
		public System.Guid ID { get; set; }

		public bool IsEquals(AgGeoFenceStyle other)
		{
			return other != null && FillColor.ToArgb() == other.FillColor.ToArgb() && LineColor.ToArgb() == other.LineColor.ToArgb() && LineWidth == other.LineWidth;
		}

		public KMLStyle GetKMLStyle()
		{
			return new KMLStyle(FillColor, LineColor, LineWidth);
		}
	}
}
