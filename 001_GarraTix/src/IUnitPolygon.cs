using System.Collections.Generic;
using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// A polygon of a processed area (the strip an implement covered), with its fill colour.
	/// </summary>
	public interface IUnitPolygon
	{
		List<AreaPoint> AreaPoints { get; }

		Color FillColor { get; }

		Coordinates[] PointsCoordinates { get; }

		double Area { get; }
	}
}
