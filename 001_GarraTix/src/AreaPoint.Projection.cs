using System;
using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// What the processed-area calculations (035's ProcessedAreaCalculation, 014's FieldsProcessing) do with a point
	/// (written from their calls): a point is projected (scaled UTM metres), moved onto the image (X to the right, Y down
	/// from the origin), read as a pixel, and given the WGS84 coordinates it stands for. Callers compare points to null
	/// and share them between polygons, so it is a class; two points at the same place are equal.
	/// </summary>
	public partial class AreaPoint
	{
		/// <summary>The WGS84 coordinates of the point (set from the track point, or from a nearby one).</summary>
		public Coordinates Coordinates { get; set; }

		/// <summary>Scales the projected point (metres to pixels).</summary>
		public void SetScale(double scaleFactor)
		{
			X *= scaleFactor;
			Y *= scaleFactor;
		}

		/// <summary>
		/// Puts the projected point (Y to the north) onto the image whose origin is given: X is shifted, Y is counted
		/// down from the origin's Y (the inverse of what GetScaledWGSCoords reads back).
		/// </summary>
		public void Move(AreaPoint origin)
		{
			X += origin.X;
			Y = origin.Y - Y;
		}

		/// <summary>The pixel of the point.</summary>
		public Point ToPoint()
		{
			return new Point((int)Math.Round(X), (int)Math.Round(Y));
		}

		public PointF ToPointF()
		{
			return new PointF((float)X, (float)Y);
		}

		/// <summary>
		/// Gives the point the coordinates it stands for, from those of a nearby point on the image (the track point it was
		/// built from) and the degrees of latitude and of longitude a pixel spans; returns the point.
		/// </summary>
		public AreaPoint CalculatePointCoordinates(AreaPoint center, double latitudePerPixel, double longitudePerPixel)
		{
			Coordinates c = center.Coordinates;
			if (c != null)
				Coordinates = new Coordinates(c.longitude + (X - center.X) * longitudePerPixel, c.latitude + (center.Y - Y) * latitudePerPixel, c.altitude);
			return this;
		}

		public override bool Equals(object obj)
		{
			return obj is AreaPoint p && p.X.Equals(X) && p.Y.Equals(Y);
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ (Y.GetHashCode() * 397);
		}
	}
}
