/*
 * Edits a selection of KML figures on a map. The selection is kept as records that pair each
 * object with its style and the index of its drawn element. Methods change geometry or style in
 * place and then rebuild that entry of the caller's element array so the map shows the change.
 * Vertex moves go through the map control, which fills a position from a vertex's coordinates,
 * takes the pixel shift and fills the position again from the shifted values. A move is written
 * only when longitude stays within ±180 and latitude within ±85; circles are checked through
 * IsValidCircle instead. Several single-object operations read the first selected record, so
 * callers must have a selection before using them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using GarraTix;
using GeoClasses;
using KML;

namespace JallaDex.UI
{
	internal partial class KmlSelectionEditor
	{
		/// <summary>
		/// Gate for the element-array overload of MoveSelectedPoints: while this is false that call
		/// returns at once and nothing moves.
		/// </summary>
		internal bool IsDirty;
		internal bool IsLocked;

		/// <summary>
		/// Set once by the constructor and read back through Mode.
		/// </summary>
		internal ChpEditMode EditMode;
		internal ChpEditMode Mode => EditMode;
		internal HitResult PrimarySelection;
		/// <summary>
		/// GetCentroid uses this for a selected line or outline: it must hold exactly one point,
		/// and that point's coordinates become the centroid.
		/// </summary>
		internal HitResult ReferenceSelection;
		internal EditCursor ActiveTool;

		internal KmlSelectionEditor(ChpEditMode editMode)
		{
			EditMode = editMode;
		}

		/// <summary>
		/// The selection. Each record's ElementIndex points into the caller's element array, and
		/// the first record is the one that PrimaryGeoObject, PrimaryStyle and the vertex methods
		/// work on.
		/// </summary>
		protected List<EditRecord> SelectedItems = new List<EditRecord>();

		/// <summary>
		/// Hooks like this one answer false, null or nothing in this class and leave the element
		/// array and history as they are; a derived editor overrides the ones its mode needs.
		/// </summary>
		internal virtual bool TryRestoreSelection(ref FlowKeyProvider[] elements, KMLFile file, Stack<EditRecord> history, IZennoDor shell)
		{
			return false;
		}

		internal virtual bool TryRevertFromFile(ref FlowKeyProvider[] elements, KMLFile file, Stack<EditRecord> history, IZennoDor shell)
		{
			return false;
		}

		internal virtual bool CanApply()
		{
			return false;
		}
		// The check of the edited figures (the view's check command; its faults are listed in the check window): a
		// point repeated at once, a line or outline crossing itself, two outlines crossing. Succeeded: none found.
		internal virtual Table GetTable()
		{
			var entries = new List<Entry>();
			var outlines = new List<KMLMultipointObject>();
			// Only multipoint figures with a point list are checked; a polygon counts as closed
			// for CheckFigure and is also kept for the crossing test below.
			foreach (EditRecord record in SelectedItems)
			{
				var figure = record.GeoObject as KMLMultipointObject;
				if (figure?.Points == null)
					continue;
				CheckFigure(figure, figure is KMLPolygon, entries);
				if (figure is KMLPolygon)
					outlines.Add(figure);
			}
			// Each unordered pair of outlines is tested once. With three outlines the pairs are
			// (0,1), (0,2) and (1,2). A crossing is reported under the first outline's name, at
			// the second outline's first point.
			for (int i = 0; i < outlines.Count; i++)
				for (int j = i + 1; j < outlines.Count; j++)
					if (JallaDex.Mathematics.IsCrossPolygone(outlines[i].Points, outlines[j].Points))
						entries.Add(new Entry(outlines[i].Name, TypeErrorCheckFigure.CrossPolygones, outlines[j].Points[0]));
			return new Table(entries.ToArray(), entries.Count == 0);
		}

		internal virtual bool TryApplyStyle(ref FlowKeyProvider[] elements, KMLFile file, Stack<EditRecord> history, IZennoDor shell, bool apply, KMLGeoObject geoObject, KMLStyle style, ItemIndex itemIndex)
		{
			return false;
		}

		internal virtual bool TryStoreSelection(ref FlowKeyProvider[] elements, KMLFile file, Stack<EditRecord> history, IZennoDor shell)
		{
			return false;
		}

		internal virtual PointEditState CreateOverlayAt(Stack<EditRecord> history, FlowKeyProvider[] elements, bool flag, KmlFeatureCopier[] features, EditCursor cursor, double x, double y)
		{
			return null;
		}

		internal virtual bool CanMerge()
		{
			return false;
		}

		internal virtual bool IsPointInBounds(PointDouble position)
		{
			return false;
		}

		/// <summary>
		/// Moves every selected object by a pixel offset, then rebuilds its drawn element with the
		/// same style so the map follows the new geometry.
		/// </summary>
		internal virtual void MoveSelectedPoints(MapControl2 mapControl, object context, FlowKeyProvider[] elements, int dx, int dy, ItemIndex itemIndex)
		{
			if (!IsDirty)
				return;
			for (int index = 0; index < SelectedItems.Count; index++)
			{
				EditRecord record = SelectedItems[index];
				MoveSelectedPoints(mapControl, context, record.GeoObject, dx, dy);
				elements[record.ElementIndex] = FlowKeyProvider.CreateFor(record.GeoObject, record.Style, itemIndex);
			}
		}

		/// <summary>
		/// Moves one object in place. A polygon moves its outer ring first; if that ring would
		/// leave the coordinate range, nothing moves. After the outer ring has moved, each hole
		/// moves on its own, so a hole that would leave the range stays put while the other holes
		/// still move.
		/// </summary>
		internal virtual void MoveSelectedPoints(MapControl2 mapControl, object context, KMLGeoObject geoObject, double dx, double dy)
		{
			KMLPolygon polygon = geoObject as KMLPolygon;
			if (polygon != null)
			{
				if (!MoveRing(mapControl, context, polygon.Points, dx, dy))
					return;
				List<List<KMLSinglePoint>> holes = polygon.Holes;
				if (holes == null)
					return;
				for (int index = 0; index < holes.Count; index++)
				{
					MoveRing(mapControl, context, holes[index], dx, dy);
				}
				return;
			}
			KMLPoint point = geoObject as KMLPoint;
			if (point != null)
			{
				// The circle's centre takes the same round trip as a vertex: map position, plus
				// offset, back to coordinates.
				PointDouble position = new PointDouble();
				mapControl.DrawObject(point.Lat, point.Lng, position, context);
				position.Longitude += dx;
				position.Latitude += dy;
				mapControl.DrawLabel(position.Longitude, position.Latitude, position, context);
				// The move is dropped when the circle at its new centre, with its present radius,
				// fails IsValidCircle.
				if (!CirclePlacemark.IsValidCircle(position.Latitude, position.Longitude, point.Radius))
					return;
				point.Lat = position.Latitude;
				point.Lng = position.Longitude;
				return;
			}
			KMLPolyline polyline = geoObject as KMLPolyline;
			if (polyline != null)
				MoveRing(mapControl, context, polyline.Points, dx, dy);
		}

		internal virtual void NotifyStyleChanged(ref FlowKeyProvider[] elements, IZennoDor shell, KMLFile file, Stack<EditRecord> history, KMLGeoObject geoObject, KMLStyle style, ItemIndex itemIndex)
		{
		}

		internal virtual void NotifyStyleChanged(ref FlowKeyProvider[] elements, IZennoDor shell, KMLFile file, Stack<EditRecord> history, KMLGeoObjectKMLStyle[] styledObjects, ItemIndex itemIndex)
		{
		}

		/// <summary>
		/// Copies the outer ring of each further selected object into the first selected polygon as
		/// a new hole. Every point is cloned, so later edits to the new hole do not move the source
		/// object. The sources stay in place. Returns the target's element index when at least one
		/// hole was added, otherwise -1.
		/// </summary>
		internal virtual int CloneHoleRings()
		{
			// The first record must pass HasEnoughPoints before anything is copied; if it does
			// not, the method returns -1.
			if (!ControlIdSource.HasEnoughPoints(SelectedItems[0].GeoObject))
				return -1;
			KMLPolygon target = SelectedItems[0].GeoObject as KMLPolygon;
			int targetIndex = SelectedItems[0].ElementIndex;
			List<List<KMLSinglePoint>> holes = target.Holes;
			int holeCount = holes.Count;
			for (int index = 1; index < SelectedItems.Count; index++)
			{
				EditRecord record = SelectedItems[index];
				if (ControlIdSource.HasEnoughPoints(record.GeoObject))
				{
					List<KMLSinglePoint> points = (record.GeoObject as KMLPolygon).Points;
					KMLSinglePoint[] copy = new KMLSinglePoint[points.Count];
					for (int pointIndex = 0; pointIndex < points.Count; pointIndex++)
					{
						copy[pointIndex] = (KMLSinglePoint)points[pointIndex].Clone();
					}
					holes.Add(new List<KMLSinglePoint>(copy));
				}
			}
			// Comparing with the count taken before the loop tells whether any hole was added. For
			// example, 2 holes before and 3 after returns the target index.
			if (holeCount != holes.Count)
				return targetIndex;
			return -1;
		}

		/// <summary>
		/// The element index of the only selected object, or -1 when zero or several objects are
		/// selected.
		/// </summary>
		internal int GetSingleId()
		{
			return SelectedItems.Count == 1 ? SelectedItems[0].ElementIndex : -1;
		}

		internal int GetCount()
		{
			return SelectedItems.Count;
		}

		internal KMLGeoObject PrimaryGeoObject
		{
			get
			{
				return SelectedItems[0].GeoObject;
			}
		}

		internal KMLStyle PrimaryStyle
		{
			get
			{
				return SelectedItems[0].Style;
			}
		}

		/// <summary>
		/// Linear search of the selection by element index.
		/// </summary>
		internal bool ContainsId(int elementIndex)
		{
			int index = 0;
			while (index < SelectedItems.Count)
			{
				if (SelectedItems[index].ElementIndex == elementIndex)
					return true;
				++index;
			}
			return false;
		}

		/// <summary>
		/// Gives the object a style key in the file. If an equal style is already registered, its
		/// key is reused for both the object and the style, and nothing is added. Otherwise the
		/// style goes in under its own ID. Returns true only when a style was added.
		/// </summary>
		internal static bool RegisterStyle(KMLFile file, KMLGeoObject geoObject, KMLStyle style)
		{
			bool isNew = true;
			foreach (KeyValuePair<string, KMLStyle> keyValuePair in file.Styles)
			{
				if (style.IsEqual(keyValuePair.Value))
				{
					geoObject.StyleID = keyValuePair.Key;
					style.ID = keyValuePair.Key;
					isNew = false;
					break;
				}
			}
			if (isNew)
			{
				file.Styles.Add(style.ID, style);
				geoObject.StyleID = style.ID;
			}
			return isNew;
		}

		/// <summary>
		/// Inserts a new vertex at PointIndex in the outer ring or in the chosen hole, with
		/// altitude zero. Vertices from that index onward shift up by one. If the first selected
		/// object is not a multipoint figure, nothing happens.
		/// </summary>
		internal void InsertIntermediateVertex(SelectionPoint point, IntermediateCoordinates coordinates)
		{
			KMLMultipointObject target = SelectedItems[0].GeoObject as KMLMultipointObject;
			if (target == null)
				return;
			(point.IsHole ? (target as KMLPolygon).Holes[point.HoleIndex] : target.Points).Insert(point.PointIndex, new KMLSinglePoint(coordinates.Latitude, coordinates.Longitude, 0.0) { Altitude = 0.0 });
		}

		/// <summary>
		/// Deletes the given vertices from the first selected figure. Returns false for a null or
		/// empty list, or when the figure is not a multipoint object.
		/// </summary>
		internal bool RemoveVertices(SelectionPoint[] points)
		{
			if (points == null)
				return false;
			if (points.Length == 0)
				return false;
			KMLMultipointObject target = SelectedItems[0].GeoObject as KMLMultipointObject;
			if (target == null)
				return false;
			// The rings are copied first so that every PointIndex refers to the positions before
			// any removal, and vertices are then removed by reference. For example, removing
			// indices 1 and 2 from [A,B,C,D] takes out B and C and leaves [A,D]. Removing by live
			// index would take out B and then D.
			KMLSinglePoint[] outerPoints = target.Points.ToArray();
			KMLPolygon polygon = target as KMLPolygon;
			KMLSinglePoint[][] holePoints = null;
			if (polygon != null && polygon.Holes.Count > 0)
			{
				holePoints = new KMLSinglePoint[polygon.Holes.Count][];
				for (int index = 0; index < holePoints.Length; index++)
				{
					holePoints[index] = polygon.Holes[index].ToArray();
				}
			}
			for (int index = 0; index < points.Length; index++)
			{
				SelectionPoint point = points[index];
				if (point.IsHole)
				{
					int holeIndex = point.HoleIndex;
					polygon.Holes[holeIndex].Remove(holePoints[holeIndex][point.PointIndex]);
				}
				else
				{
					target.Points.Remove(outerPoints[point.PointIndex]);
				}
			}
			return true;
		}

		/// <summary>
		/// Shifts the chosen vertices of the first selected figure by a pixel offset. Either all of
		/// them move or none do.
		/// </summary>
		internal bool MoveVertices(SelectionPoint[] points, MapControl2 mapControl, object context, int dx, int dy)
		{
			if (points == null)
				return false;
			if (points.Length == 0)
				return false;
			KMLMultipointObject target = SelectedItems[0].GeoObject as KMLMultipointObject;
			if (target == null)
				return false;
			PointDouble[] positions = new PointDouble[points.Length];
			// First pass: compute every new position and reject the whole move if any vertex would
			// leave the longitude or latitude range.
			for (int index = 0; index < points.Length; index++)
			{
				SelectionPoint point = points[index];
				KMLSinglePoint vertex = (point.IsHole ? (target as KMLPolygon).Holes[point.HoleIndex] : target.Points)[point.PointIndex];
				PointDouble position = new PointDouble();
				mapControl.DrawObject(vertex.Lat, vertex.Lng, position, context);
				mapControl.DrawLabel(position.Longitude + dx, position.Latitude + dy, position, context);
				if (position.Longitude < -180.0 || position.Longitude > 180.0 || position.Latitude < -85.0 || position.Latitude > 85.0)
					return false;
				positions[index] = position;
			}
			// Second pass: write the coordinates, and update each selection point's stored
			// coordinates so its handle matches the vertex.
			for (int index = 0; index < points.Length; index++)
			{
				SelectionPoint point = points[index];
				KMLSinglePoint vertex = (point.IsHole ? (target as KMLPolygon).Holes[point.HoleIndex] : target.Points)[point.PointIndex];
				PointDouble position = positions[index];
				vertex.Lat = position.Latitude;
				vertex.Lng = position.Longitude;
				point.Coordinates.SetIntermediateCoordinates(position.Latitude, position.Longitude);
			}
			return true;
		}

		/// <summary>
		/// Drags one selection point to a position already given in coordinates. For a line or
		/// outline, the vertex moves. For a circle, the position is taken as a point on the rim and
		/// only the radius changes.
		/// </summary>
		internal bool MovePoint(SelectionPoint point, PointDouble position)
		{
			if (position.Longitude < -180.0 || position.Longitude > 180.0 || position.Latitude < -85.0 || position.Latitude > 85.0)
				return false;
			KMLMultipointObject target = SelectedItems[0].GeoObject as KMLMultipointObject;
			if (target != null)
			{
				KMLSinglePoint vertex = point.IsHole ? (target as KMLPolygon).Holes[point.HoleIndex][point.PointIndex] : target.Points[point.PointIndex];
				vertex.Lat = position.Latitude;
				vertex.Lng = position.Longitude;
				point.Coordinates.SetIntermediateCoordinates(position.Latitude, position.Longitude);
				return true;
			}
			KMLPoint circle = SelectedItems[0].GeoObject as KMLPoint;
			if (circle == null)
				return false;
			// The radius is the distance from the centre, cut to a whole number and capped at
			// 100000. For example, a distance of 150000.7 becomes 150000 and then 100000. The
			// radius is set only if the circle still passes IsValidCircle.
			int radius = (int)JallaDex.Mathematics.GetDistance(circle.Lat, circle.Lng, position.Latitude, position.Longitude);
			if (radius > 100000)
			{
				radius = 100000;
			}
			if (CirclePlacemark.IsValidCircle(circle.Lat, circle.Lng, radius))
			{
				circle.Radius = radius;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Moves the first selected circle's centre, keeping its radius. It succeeds only inside
		/// the coordinate range and when IsValidCircle holds at the new centre.
		/// </summary>
		internal bool SetPointPosition(PointDouble position)
		{
			if (position.Longitude < -180.0 || position.Longitude > 180.0 || position.Latitude < -85.0 || position.Latitude > 85.0)
				return false;
			KMLPoint point = SelectedItems[0].GeoObject as KMLPoint;
			if (point == null)
				return false;
			if (CirclePlacemark.IsValidCircle(position.Latitude, position.Longitude, point.Radius))
			{
				point.Lat = position.Latitude;
				point.Lng = position.Longitude;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Sets one radius on every selected circle. Radii outside 1 to 100000 are refused
		/// outright.
		/// </summary>
		internal bool ApplyPointStyle(FlowKeyProvider[] elements, int radius, int styleIndex)
		{
			if (radius < 1)
				return false;
			if (radius > 100000)
				return false;
			bool changed = false;
			ItemIndex itemIndex = new ItemIndex(styleIndex);
			for (int index = 0; index < SelectedItems.Count; index++)
			{
				EditRecord record = SelectedItems[index];
				KMLPoint point = record.GeoObject as KMLPoint;
				// A circle that would fail IsValidCircle at this radius keeps its old radius while
				// the others change. The result is true if at least one circle changed.
				if (point != null && CirclePlacemark.IsValidCircle(point.Lat, point.Lng, radius))
				{
					int elementIndex = record.ElementIndex;
					KMLStyle style = record.Style;
					point.Radius = radius;
					elements[elementIndex] = FlowKeyProvider.CreateFor(point, style, itemIndex);
					changed = true;
				}
			}
			return changed;
		}

		/// <summary>
		/// Sets Exterior on every selected polyline and rebuilds its element. Other object types
		/// are skipped, and the result is true if any polyline was found.
		/// </summary>
		internal bool ApplyPolylineStyle(FlowKeyProvider[] elements, int exterior, int styleIndex)
		{
			bool changed = false;
			ItemIndex itemIndex = new ItemIndex(styleIndex);
			for (int index = 0; index < SelectedItems.Count; index++)
			{
				EditRecord record = SelectedItems[index];
				KMLPolyline polyline = record.GeoObject as KMLPolyline;
				if (polyline != null)
				{
					int elementIndex = record.ElementIndex;
					KMLStyle style = record.Style;
					polyline.Exterior = exterior;
					elements[elementIndex] = FlowKeyProvider.CreateFor(polyline, style, itemIndex);
					changed = true;
				}
			}
			return changed;
		}

		/// <summary>
		/// Replaces only the alpha of each selected fill colour and keeps its red, green and blue.
		/// Color.FromArgb throws when alpha is outside 0 to 255. The record's style object is
		/// changed in place before the element is cloned with it.
		/// </summary>
		internal bool ApplyFillColor(FlowKeyProvider[] elements, int alpha)
		{
			if (SelectedItems.Count <= 0)
				return false;
			for (int index = 0; index < SelectedItems.Count; index++)
			{
				EditRecord record = SelectedItems[index];
				int elementIndex = record.ElementIndex;
				KMLStyle style = record.Style;
				style.Fill.Color = Color.FromArgb(alpha, style.Fill.Color);
				elements[elementIndex] = FlowKeyProvider.CloneWithStyle(elements[elementIndex], style);
			}
			return true;
		}

		internal bool ApplyLineWidth(FlowKeyProvider[] elements, float width)
		{
			if (SelectedItems.Count <= 0)
				return false;
			for (int index = 0; index < SelectedItems.Count; index++)
			{
				EditRecord record = SelectedItems[index];
				int elementIndex = record.ElementIndex;
				KMLStyle style = record.Style;
				style.Line.Width = width;
				elements[elementIndex] = FlowKeyProvider.CloneWithStyle(elements[elementIndex], style);
			}
			return true;
		}

		/// <summary>The selected objects' line colour (the style's line), as ApplyLineWidth sets the width.</summary>
		internal bool ChangeLineColor(FlowKeyProvider[] elements, Color color)
		{
			if (SelectedItems.Count <= 0)
				return false;
			for (int index = 0; index < SelectedItems.Count; index++)
			{
				EditRecord record = SelectedItems[index];
				int elementIndex = record.ElementIndex;
				KMLStyle style = record.Style;
				style.Line.Color = color;
				elements[elementIndex] = FlowKeyProvider.CloneWithStyle(elements[elementIndex], style);
			}
			return true;
		}

		/// <summary>The selected objects' fill colour, keeping the fill's alpha (which ApplyFillColor sets).</summary>
		internal bool ChangeFillColor(FlowKeyProvider[] elements, Color color)
		{
			if (SelectedItems.Count <= 0)
				return false;
			for (int index = 0; index < SelectedItems.Count; index++)
			{
				EditRecord record = SelectedItems[index];
				int elementIndex = record.ElementIndex;
				KMLStyle style = record.Style;
				// The new colour's own alpha is discarded so the transparency set by
				// ApplyFillColor survives.
				style.Fill.Color = Color.FromArgb(style.Fill.Color.A, color);
				elements[elementIndex] = FlowKeyProvider.CloneWithStyle(elements[elementIndex], style);
			}
			return true;
		}

		/// <summary>
		/// Changes only the item index carried by each selected element; the styles and geometry
		/// are left untouched.
		/// </summary>
		internal bool ApplyIconStyle(FlowKeyProvider[] elements, int iconIndex)
		{
			if (SelectedItems.Count <= 0)
				return false;
			ItemIndex itemIndex = new ItemIndex(iconIndex);
			for (int index = 0; index < SelectedItems.Count; index++)
			{
				int elementIndex = SelectedItems[index].ElementIndex;
				elements[elementIndex] = FlowKeyProvider.CloneWithContext(elements[elementIndex], itemIndex);
			}
			return true;
		}

		/// <summary>
		/// The first element whose GeoObject matches, or -1 when there is none or the array is
		/// null.
		/// </summary>
		internal int FindIndexOf(FlowKeyProvider[] elements, KMLGeoObject geoObject)
		{
			if (elements == null)
				return -1;
			for (int index = 0; index < elements.Length; index++)
			{
				if (elements[index].GeoObject == geoObject)
					return index;
			}
			return -1;
		}

		/// <summary>
		/// Moves every point of one ring by a pixel offset. It returns false for a null or empty
		/// ring, and leaves the ring unchanged when any point would leave the coordinate range.
		/// </summary>
		protected bool MoveRing(MapControl2 mapControl, object context, List<KMLSinglePoint> points, double dx, double dy)
		{
			if (points == null)
				return false;
			if (points.Count <= 0)
				return false;
			// Every position is computed before any point is written, so a rejected ring is left
			// as it was and never half moved.
			PointDouble[] positions = new PointDouble[points.Count];
			for (int index = 0; index < points.Count; index++)
			{
				KMLSinglePoint point = points[index];
				PointDouble position = new PointDouble();
				mapControl.DrawObject(point.Lat, point.Lng, position, context);
				position.Longitude += dx;
				position.Latitude += dy;
				mapControl.DrawLabel(position.Longitude, position.Latitude, position, context);
				if (position.Longitude < -180.0 || position.Longitude > 180.0 || position.Latitude < -85.0 || position.Latitude > 85.0)
					return false;
				positions[index] = position;
			}
			for (int index = 0; index < points.Count; index++)
			{
				KMLSinglePoint point = points[index];
				PointDouble position = positions[index];
				point.Lat = position.Latitude;
				point.Lng = position.Longitude;
			}
			return true;
		}

		/// <summary>
		/// Builds a bounds snapshot, copying the previous one when it is given. Center gets the
		/// middle, Pivot the upper corner (largest latitude and longitude) and Anchor the lower
		/// corner. Objects that are neither multipoint figures nor circles get an unchanged copy.
		/// </summary>
		internal static PointSnapshot ComputeBounds(KMLBaseObject geoObject, PointSnapshot previous)
		{
			PointSnapshot snapshot = previous == null ? new PointSnapshot() : new PointSnapshot(previous);
			KMLMultipointObject multipoint = geoObject as KMLMultipointObject;
			if (multipoint != null)
			{
				// The start values lie outside any valid coordinate, so the first point replaces
				// them.
				double minLat = 400.0;
				double minLng = 400.0;
				double maxLat = -400.0;
				double maxLng = -400.0;
				KMLSinglePoint center = new KMLSinglePoint(0.0, 0.0, 0.0);
				List<KMLSinglePoint> points = multipoint.Points;
				for (int index = 0; index < points.Count; index++)
				{
					double lat = points[index].Lat;
					double lng = points[index].Lng;
					center.Lat += lat;
					center.Lng += lng;
					if (minLat > lat)
						minLat = lat;
					if (minLng > lng)
						minLng = lng;
					if (maxLat < lat)
						maxLat = lat;
					if (maxLng < lng)
						maxLng = lng;
				}
				// Center is the plain mean of the outer ring's vertices; holes play no part. For
				// example, points (10,20) and (30,40) give center (20,30), Pivot (30,40) and
				// Anchor (10,20). With no points the center is NaN (0/0), and the corners keep 400
				// and -400.
				center.Lat /= points.Count;
				center.Lng /= points.Count;
				snapshot.Center = center;
				snapshot.Pivot = new KMLSinglePoint(maxLat, maxLng, 0.0);
				snapshot.Anchor = new KMLSinglePoint(minLat, minLng, 0.0);
			}
			else if (geoObject is KMLPoint)
			{
				KMLPoint point = geoObject as KMLPoint;
				double lat = point.Lat;
				double lng = point.Lng;
				double radius = point.Radius;
				snapshot.Center = new KMLSinglePoint(lat, lng, 0.0);
				PointDouble corner = new PointDouble();
				// For a circle, the two calls fill corner in turn: the first result becomes Pivot
				// and the second becomes Anchor.
				JallaDex.Mathematics.AxesEllipse(lat, lng, radius, corner);
				double maxLat = corner.Latitude;
				double maxLng = corner.Longitude;
				JallaDex.Mathematics.AxesEllipseInvert(lat, lng, radius, corner);
				double minLat = corner.Latitude;
				double minLng = corner.Longitude;
				snapshot.Pivot = new KMLSinglePoint(maxLat, maxLng, 0.0);
				snapshot.Anchor = new KMLSinglePoint(minLat, minLng, 0.0);
			}
			return snapshot;
		}

		/// <summary>
		/// Returns perimeter or length first and area second, or null when the object has too few
		/// points or is of another type.
		/// </summary>
		internal ValueFormatter ComputeLengthAndArea(KMLBaseObject geoObject, IZennoDor shell)
		{
			KMLPolygon polygon = geoObject as KMLPolygon;
			if (polygon != null)
			{
				if (polygon.Points.Count <= 2)
					return null;
				double perimeter = 0.0;
				double area = 0.0;
				// With a shell, both values come from its calculation, which gives the area in
				// Item1 and the perimeter in Item2. Without one, they are summed here.
				if (shell != null)
				{
					Tuple<double, double> result = shell.CalculateSquarePerimeter(polygon);
					area = result.Item1;
					perimeter = result.Item2;
				}
				else
				{
					List<KMLSinglePoint> points = polygon.Points;
					for (int index = 0; index < points.Count; index++)
					{
						KMLSinglePoint current = points[index];
						// The modulo adds the closing edge. With 3 points the edges are 0→1, 1→2
						// and 2→0.
						KMLSinglePoint next = points[(index + 1) % points.Count];
						perimeter += JallaDex.Mathematics.GetDistance(current.Lat, current.Lng, next.Lat, next.Lng);
					}
					area = JallaDex.Mathematics.GetAreaPolygone(points);
					// The area of each hole with at least 3 points is taken off the outer area.
					if (polygon.Holes.Count > 0)
					{
						for (int index = 0; index < polygon.Holes.Count; index++)
						{
							List<KMLSinglePoint> hole = polygon.Holes[index];
							if (hole.Count > 2)
								area -= JallaDex.Mathematics.GetAreaPolygone(hole);
						}
					}
				}
				return new ValueFormatter(perimeter, area);
			}
			if (geoObject is KMLPolyline)
			{
				KMLPolyline polyline = geoObject as KMLPolyline;
				if (polyline.Points.Count <= 1)
					return null;
				double length = 0.0;
				List<KMLSinglePoint> points = polyline.Points;
				for (int index = 1; index < points.Count; index++)
				{
					KMLSinglePoint previous = points[index - 1];
					KMLSinglePoint current = points[index];
					length += JallaDex.Mathematics.GetDistance(previous.Lat, previous.Lng, current.Lat, current.Lng);
				}
				// A line is open, so there is no closing edge, and -1 is passed as its area.
				return new ValueFormatter(length, -1.0);
			}
			if (geoObject is KMLPoint)
			{
				// For a circle, radius 100 gives a circumference of about 628.3 and an area of
				// about 31415.9.
				double radius = (geoObject as KMLPoint).Radius;
				return new ValueFormatter(2.0 * Math.PI * radius, Math.PI * radius * radius);
			}
			return null;
		}

		/// <summary>
		/// Removes the holes of a polygon that have fewer than 3 points.
		/// </summary>
		protected void PruneSmallHoles(KMLGeoObject geoObject)
		{
			KMLPolygon polygon = geoObject as KMLPolygon;
			if (polygon == null)
				return;
			List<List<KMLSinglePoint>> holes = polygon.Holes;
			if (holes == null || holes.Count <= 0)
				return;
			// The loop walks a copy of the hole list so that removals do not shift the items still
			// to be visited.
			List<KMLSinglePoint>[] snapshot = holes.ToArray();
			for (int index = 0; index < snapshot.Length; index++)
			{
				List<KMLSinglePoint> hole = snapshot[index];
				if (hole.Count < 3)
					holes.Remove(hole);
			}
		}

		internal virtual KmlFeatureCopier[] GetSourceStyles()
		{
			return null;
		}

		/// <summary>
		/// Places copies of the given features, with new IDs, through the NotifyStyleChanged hook.
		/// This works only while nothing is selected; otherwise it returns false.
		/// </summary>
		internal virtual bool TransformStyles(MapControl2 mapControl, object context, KmlFeatureCopier[] features, double x, double y, ref FlowKeyProvider[] elements, IZennoDor shell, KMLFile file, Stack<EditRecord> history, ItemIndex itemIndex)
		{
			if (features == null)
				return false;
			if (SelectedItems.Count != 0)
				return false;
			// When (x,y) lies strictly inside the map area, the copies are shifted so that the
			// mean of the features' centroids lands on that spot. Otherwise the copies keep the
			// positions of their sources.
			if (0.0 < x && x < mapControl.AreaWidth && 0.0 < y && y < mapControl.AreaHeight)
			{
				KMLGeoObjectKMLStyle[] moved = new KMLGeoObjectKMLStyle[features.Length];
				double lat = 0.0;
				double lng = 0.0;
				int count = 0;
				for (int index = 0; index < features.Length; index++)
				{
					KMLSinglePoint centroid = features[index].GetCentroid();
					if (centroid != null)
					{
						lat += centroid.Lat;
						lng += centroid.Lng;
						count++;
					}
				}
				// Features without a centroid are left out of the mean but are still copied and
				// moved. If none of them has a centroid, nothing is placed.
				if (count <= 0)
					return false;
				lat /= count;
				lng /= count;
				PointDouble center = new PointDouble();
				mapControl.DrawObject(lat, lng, center, context);
				// Example: centroids (10,20) and (12,22) give a mean of (11,21). If that mean maps
				// to (300,200) and the target is (400,250), every copy moves by 100 and 50.
				double dx = x - center.Longitude;
				double dy = y - center.Latitude;
				for (int index = 0; index < features.Length; index++)
				{
					KmlFeatureCopier feature = features[index];
					KMLGeoObject copy = feature.CloneWithNewId();
					MoveSelectedPoints(mapControl, context, copy, dx, dy);
					moved[index] = new KMLGeoObjectKMLStyle(copy, feature.Style);
				}
				NotifyStyleChanged(ref elements, shell, file, history, moved, itemIndex);
				return true;
			}
			KMLGeoObjectKMLStyle[] copies = new KMLGeoObjectKMLStyle[features.Length];
			for (int index = 0; index < features.Length; index++)
			{
				KmlFeatureCopier feature = features[index];
				KMLGeoObject copy = feature.CloneWithNewId();
				copies[index] = new KMLGeoObjectKMLStyle(copy, feature.Style);
			}
			NotifyStyleChanged(ref elements, shell, file, history, copies, itemIndex);
			return true;
		}

		internal virtual bool HasChanges()
		{
			return false;
		}

		internal virtual bool CanSimplify()
		{
			return false;
		}

		internal virtual KMLGeoObjectKMLStyle[] BuildStyledShapes(FlowKeyProvider[] elements, ItemIndex itemIndex)
		{
			return null;
		}

		/// <summary>
		/// Returns a centre only when exactly one object is selected. For a line or outline this is
		/// the single reference point; for a circle it is the centre, if IsValidPoint accepts it.
		/// In every other case it returns null.
		/// </summary>
		protected PointDouble GetCentroid()
		{
			PointDouble centroid = null;
			if (SelectedItems.Count != 1)
				return centroid;
			KMLMultipointObject multipoint = SelectedItems[0].GeoObject as KMLMultipointObject;
			if (multipoint != null)
			{
				if (ReferenceSelection == null || ReferenceSelection.Points.Length != 1)
					return centroid;
				centroid = new PointDouble();
				centroid.Latitude = ReferenceSelection.Points[0].Coordinates.Latitude;
				centroid.Longitude = ReferenceSelection.Points[0].Coordinates.Longitude;
				return centroid;
			}
			KMLPoint point = SelectedItems[0].GeoObject as KMLPoint;
			if (IsValidPoint(point))
			{
				centroid = new PointDouble();
				centroid.Latitude = point.Lat;
				centroid.Longitude = point.Lng;
			}
			return centroid;
		}

		/// <summary>
		/// A point is rejected when it is null or when either coordinate equals double.MaxValue.
		/// </summary>
		protected bool IsValidPoint(KMLPoint point)
		{
			if (point == null)
				return false;
			if (point.Lat == double.MaxValue)
				return false;
			return point.Lng != double.MaxValue;
		}

		internal virtual Guid GetEditId()
		{
			return Guid.Empty;
		}

		internal virtual bool TryShiftVertex(MapControl2 mapControl, object context, int x1, int y1, int x2, int y2)
		{
			return false;
		}

		internal virtual KMLGeoObjectKMLStyle GetFirstStyledShape()
		{
			return null;
		}

		internal virtual KMLGeoObjectKMLStyle GetLastStyledShape()
		{
			return null;
		}

		internal virtual bool TryAssignStyle(int styleIndex, FlowKeyProvider[] elements, ItemIndex itemIndex)
		{
			return false;
		}

		internal virtual bool TryAssignOverlay(FlowKeyProvider[] elements, ItemIndex itemIndex)
		{
			return false;
		}

		internal virtual KMLGeoObjectKMLStyle[] GetStylesAt(SelectionPoint point)
		{
			return null;
		}

		/// <summary>
		/// Copies AgSettings and then the metadata entries from source to target. Nothing happens
		/// when either object, or either metadata collection, is null.
		/// </summary>
		internal static void CopyMetadata(KMLGeoObject target, KMLGeoObject source)
		{
			KMLMetadata targetMetadata = null;
			KMLMetadata sourceMetadata = null;
			if (target != null && source != null)
			{
				targetMetadata = target.Metadata;
				sourceMetadata = source.Metadata;
				target.AgSettings = source.AgSettings;
			}
			if (targetMetadata == null || sourceMetadata == null)
				return;
			if (sourceMetadata.Count > 0)
			{
				foreach (KeyValuePair<string, KMLMetaItem> item in sourceMetadata)
				{
					// Keys are compared upper-cased against three string-table entries, and a
					// matching entry is skipped. An entry that is copied keeps its original key.
					string key = item.Key.ToUpper();
					if (key != StringTable.Lookup(9428) && key != StringTable.Lookup(9433) && key != StringTable.Lookup(9410))
						targetMetadata.Add(item.Key, item.Value);
				}
			}
		}

		/// <summary>
		/// Simplifies the selected lines and outlines with the given tolerance and rebuilds only
		/// the elements that changed. A figure is replaced only when its point count changes.
		/// </summary>
		internal bool SimplifyLines(FlowKeyProvider[] elements, int styleIndex, double tolerance)
		{
			bool changed = false;
			ItemIndex itemIndex = new ItemIndex(styleIndex);
			for (int index = 0; index < SelectedItems.Count; index++)
			{
				EditRecord record = SelectedItems[index];
				KMLPolyline polyline = record.GeoObject as KMLPolyline;
				if (polyline != null)
				{
					if (polyline.Points == null || polyline.Points.Count <= 2)
						continue;
					int count = polyline.Points.Count;
					List<KMLSinglePoint> simplified = JallaDex.Mathematics.ApproximationLine(polyline.Points, tolerance);
					if (count == simplified.Count)
						continue;
					int elementIndex = record.ElementIndex;
					KMLStyle style = record.Style;
					polyline.Points = simplified;
					elements[elementIndex] = FlowKeyProvider.CreateFor(polyline, style, itemIndex);
					changed = true;
					continue;
				}
				KMLPolygon polygon = record.GeoObject as KMLPolygon;
				if (polygon == null)
					continue;
				// Outlines need more than 3 points, and lines more than 2, before any
				// simplification is tried.
				if (polygon.Points == null || polygon.Points.Count <= 3)
					continue;
				bool polygonChanged = false;
				List<KMLSinglePoint> ring = new List<KMLSinglePoint>(polygon.Points);
				int ringCount = ring.Count;
				// The first point is appended so that the closing edge takes part in the
				// approximation, and the last point is dropped again afterwards. For example, 5
				// points become 6; if the result has 4 points, 3 remain after the drop, which is
				// accepted because at least 3 points are left and the count changed.
				ring.Add(ring[0]);
				ring = JallaDex.Mathematics.ApproximationLine(ring, tolerance);
				ring.RemoveAt(ring.Count - 1);
				if (ring.Count > 2 && ringCount != ring.Count)
				{
					polygon.Points = ring;
					polygonChanged = true;
				}
				if (polygon.Holes != null)
				{
					for (int holeIndex = 0; holeIndex < polygon.Holes.Count; holeIndex++)
					{
						if (polygon.Holes[holeIndex].Count > 3)
						{
							ring = new List<KMLSinglePoint>(polygon.Holes[holeIndex]);
							ringCount = ring.Count;
							ring.Add(ring[0]);
							ring = JallaDex.Mathematics.ApproximationLine(ring, tolerance);
							ring.RemoveAt(ring.Count - 1);
							if (ring.Count > 2 && ringCount != ring.Count)
							{
								polygon.Holes[holeIndex] = ring;
								polygonChanged = true;
							}
						}
					}
				}
				if (polygonChanged)
				{
					int elementIndex = record.ElementIndex;
					KMLStyle style = record.Style;
					elements[elementIndex] = FlowKeyProvider.CreateFor(polygon, style, itemIndex);
					changed = true;
				}
			}
			return changed;
		}

		/// <summary>
		/// Writes each selected line or outline to its own file in the folder; other object types
		/// are skipped. One failed write makes the result false, but the remaining objects are
		/// still written.
		/// </summary>
		internal bool SaveShapesToFolder(string folder)
		{
			bool result = true;
			char[] invalidChars = Path.GetInvalidFileNameChars();
			HashSet<string> usedPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			for (int index = 0; index < SelectedItems.Count; index++)
			{
				EditRecord record = SelectedItems[index];
				KMLPolyline polyline = record.GeoObject as KMLPolyline;
				if (polyline != null)
				{
					// The object's name becomes the file name only if it has no characters that
					// are invalid in file names; otherwise a random name is used.
					string polylinePath = IsValidFileName(polyline.Name, invalidChars) ? polyline.Name : Path.GetRandomFileName();
					polylinePath += StringTable.Lookup(9417);
					polylinePath = Path.Combine(folder, polylinePath);
					// Paths already used in this batch, compared case-insensitively, are replaced
					// with random names until one is unused.
					while (!usedPaths.Add(polylinePath))
						polylinePath = Path.Combine(folder, Path.GetRandomFileName() + StringTable.Lookup(9417));
					if (!PolylineShape.ExportPolylineToFile(polylinePath, polyline, record.Style))
						result = false;
					continue;
				}
				KMLPolygon polygon = record.GeoObject as KMLPolygon;
				if (polygon == null)
					continue;
				string polygonPath = IsValidFileName(polygon.Name, invalidChars) ? polygon.Name : Path.GetRandomFileName();
				polygonPath += StringTable.Lookup(9417);
				polygonPath = Path.Combine(folder, polygonPath);
				while (!usedPaths.Add(polygonPath))
					polygonPath = Path.Combine(folder, Path.GetRandomFileName() + StringTable.Lookup(9417));
				if (!ControlIdSource.SaveAsKml(polygonPath, polygon, record.Style))
					result = false;
			}
			return result;
		}

		/// <summary>
		/// Writes every selected object, whatever its type, through SaveStyledCopy. Naming and
		/// clash handling work as in SaveShapesToFolder, but with a different extension entry.
		/// </summary>
		internal bool SaveAllShapes(string folder)
		{
			bool result = true;
			char[] invalidChars = Path.GetInvalidFileNameChars();
			HashSet<string> usedPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			for (int index = 0; index < SelectedItems.Count; index++)
			{
				EditRecord record = SelectedItems[index];
				KMLGeoObject geoObject = record.GeoObject;
				string path = IsValidFileName(geoObject.Name, invalidChars) ? geoObject.Name : Path.GetRandomFileName();
				path += StringTable.Lookup(9420);
				path = Path.Combine(folder, path);
				while (!usedPaths.Add(path))
					path = Path.Combine(folder, Path.GetRandomFileName() + StringTable.Lookup(9420));
				if (!FlowKeyProvider.SaveStyledCopy(path, geoObject, record.Style))
					result = false;
			}
			return result;
		}

		private bool IsValidFileName(string name, char[] invalidChars)
		{
			// The invalid characters are escaped into a single character class, and the name
			// passes when none of them occur in it.
			Regex regex = new Regex("[" + Regex.Escape(new string(invalidChars)) + "]");
			return !regex.IsMatch(name);
		}

		/// <summary>
		/// Builds a polygon from a polyline with at least 3 points; any other input gives null. The
		/// name, style key and metadata are carried over, and the polyline itself is left
		/// unchanged.
		/// </summary>
		internal static KMLGeoObject ConvertToPolygon(KMLGeoObject geoObject)
		{
			KMLPolyline polyline = geoObject as KMLPolyline;
			if (polyline == null)
				return null;
			if (polyline.Points == null || polyline.Points.Count <= 2)
				return null;
			KMLPolygon polygon = new KMLPolygon();
			polygon.Name = polyline.Name;
			List<KMLSinglePoint> points = new List<KMLSinglePoint>(polyline.Points);
			// The ring is closed for the duplicate removal and reopened afterwards. If 2 or fewer
			// points remain, the polyline's original points are used instead.
			points.Add(points[0]);
			points = JallaDex.Mathematics.ApproximationLineOnlyDuplicate(points);
			points.RemoveAt(points.Count - 1);
			polygon.Points = points.Count > 2 ? points : new List<KMLSinglePoint>(polyline.Points);
			polygon.StyleID = polyline.StyleID;
			// CopyMetadata adds nothing when the target has no metadata, so an empty collection is
			// created first.
			if (polygon.Metadata == null)
				polygon.Metadata = new KMLMetadata();
			CopyMetadata(polygon, polyline);
			return polygon;
		}

		/// <summary>
		/// Writes the supported selected objects into a new KML file named after the path without
		/// its extension. Returns false when nothing was written or an exception occurred.
		/// </summary>
		internal bool ExportToKml(string path)
		{
			bool result;
			try
			{
				KMLFile file = new KMLFile(Path.GetFileNameWithoutExtension(path), Array.Empty<KMLBaseObject>());
				for (int index = 0; index < SelectedItems.Count; index++)
				{
					EditRecord record = SelectedItems[index];
					if (FlowKeyProvider.IsSupported(record.GeoObject))
					{
						// The style and object are cloned, so the style PelriMex set by RegisterStyle
						// do not touch the objects shown on the map.
						KMLStyle style = record.Style.Clone() as KMLStyle;
						KMLGeoObject copy = record.GeoObject.Clone() as KMLGeoObject;
						RegisterStyle(file, copy, style);
						file.Items.Add(copy);
					}
				}
				// If no object was supported, no file is written.
				if (file.Items.Count > 0)
				{
					file.CleanupStyles();
					file.ToXDocument().Save(path);
					file = null;
					result = true;
				}
				else
				{
					file = null;
					result = false;
				}
			}
			catch (Exception ex)
			{
				// Any failure while building or saving is traced and reported only as false.
				Trace.WriteLine("FCAH.fv: " + ex.Message);
				result = false;
			}
			return result;
		}
	}
}
