// The figure check's tests (KmlSelectionEditor.GetTable), which no file holds: a point repeated at once, and the
// crossings of a line's or outline's own edges (on the longitude/latitude plane, at the point where two edges meet).
using System.Collections.Generic;
using KML;

namespace JallaDex.UI
{
	internal partial class KmlSelectionEditor
	{
		private static bool SamePoint(KMLSinglePoint a, KMLSinglePoint b) => a.Lat == b.Lat && a.Lng == b.Lng;

		private static void CheckFigure(KMLMultipointObject figure, bool closed, List<Entry> entries)
		{
			List<KMLSinglePoint> points = figure.Points;
			var edges = new List<(KMLSinglePoint From, KMLSinglePoint To)>();
			for (int i = 1; i < points.Count; i++)
			{
				if (SamePoint(points[i], points[i - 1]))
				{
					entries.Add(new Entry(figure.Name, TypeErrorCheckFigure.RepeatingPoint, points[i]));
					continue;
				}
				edges.Add((points[i - 1], points[i]));
			}
			// An outline is closed by its last edge back to the first point (unless the points already end there).
			if (closed && points.Count > 2 && !SamePoint(points[points.Count - 1], points[0]))
				edges.Add((points[points.Count - 1], points[0]));
			for (int i = 0; i < edges.Count; i++)
			{
				for (int j = i + 2; j < edges.Count; j++)
				{
					if (closed && i == 0 && j == edges.Count - 1)
						continue; // the closing edge meets the first one at the start point
					KMLSinglePoint crossing = Crossing(edges[i].From, edges[i].To, edges[j].From, edges[j].To);
					if (crossing != null)
						entries.Add(new Entry(figure.Name, TypeErrorCheckFigure.Intersection, crossing));
				}
			}
		}

		// The point where the segments ab and cd cross, or null when they don't.
		private static KMLSinglePoint Crossing(KMLSinglePoint a, KMLSinglePoint b, KMLSinglePoint c, KMLSinglePoint d)
		{
			double rx = b.Lng - a.Lng, ry = b.Lat - a.Lat, sx = d.Lng - c.Lng, sy = d.Lat - c.Lat;
			double denominator = rx * sy - ry * sx;
			if (denominator == 0d)
				return null;
			double t = ((c.Lng - a.Lng) * sy - (c.Lat - a.Lat) * sx) / denominator;
			double u = ((c.Lng - a.Lng) * ry - (c.Lat - a.Lat) * rx) / denominator;
			if (t < 0d || t > 1d || u < 0d || u > 1d)
				return null;
			return new KMLSinglePoint(a.Lat + t * ry, a.Lng + t * rx);
		}
	}
}
