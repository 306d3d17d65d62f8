/*
 * Builds a new polygon, polyline or radius point and commits it into a KML file. CreateGeoObject
 * makes an empty shape, IsPointInBounds grows it from clicked coordinates, and HasChanges takes
 * the last vertex back off. CanSimplify and CanMerge check whether the shape holds enough data.
 * Committing runs RegisterStyle and then AddToFolder, which appends the object to file.Items,
 * sends the change to the shell and stores the viewer's images on the object's PointSnapshot tag.
 * The history array is grown or replaced by ref, and the instance members read SelectedItems[0],
 * so at least one selected record must exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using JallaDex;
using JallaDex.UI;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using GeoClasses;
using KML;

internal class GeometryEditMode : KmlSelectionEditor
{
	/// <summary>
	/// Starts in New mode and is marked dirty before any point is added.
	/// </summary>
	internal GeometryEditMode()
		: base(ChpEditMode.New)
	{
		IsDirty = true;
	}

	internal override bool TryRestoreSelection(ref FlowKeyProvider[] history, KMLFile file, Stack<EditRecord> edits, IZennoDor shell)
	{
		int idx = SelectedItems[ 0 ].Index;
		// Cuts history down to the selected record's index, dropping that entry and every later
		// one; for example, index 3 on a 5-entry array keeps entries 0 to 2.
		Array.Resize(ref history, idx);
		return true;
	}

	internal override bool TryRevertFromFile(ref FlowKeyProvider[] history, KMLFile file, Stack<EditRecord> edits, IZennoDor shell)
	{
		// Nothing is committed unless the shape passes the point-count or radius check.
		if (!CanSimplify())
			return false;

		int idx = SelectedItems[ 0 ].Index;
		KMLStyle style = SelectedItems[ 0 ].Style;
		KMLGeoObject geoObject = SelectedItems[ 0 ].GeoObject;

		RegisterStyle(file, geoObject, style);
		AddToFolder(shell, file, geoObject);
		// Overwrites the slot at the record's index instead of appending, so the provider that
		// TryApplyStyle built with an item index is replaced by one built without it.
		history[ idx ] = FlowKeyProvider.CreateFor(geoObject, style, null);
		PushEdit(edits, SelectedItems[ 0 ]);
		return true;
	}

	internal override bool CanSimplify()
	{
		var geoObject = SelectedItems[ 0 ].GeoObject;

		// A polygon needs at least 3 points, a polyline at least 2 and a point a positive radius;
		// any other object type fails.
		if (geoObject is KMLPolygon)
			return ( (KMLMultipointObject)geoObject ).Points.Count > 2;

		if (geoObject is KMLPolyline)
			return ( (KMLMultipointObject)geoObject ).Points.Count > 1;

		if (geoObject is KMLPoint)
			return ( (KMLPoint)geoObject ).Radius > 0;

		return false;
	}

	internal override bool TryApplyStyle(ref FlowKeyProvider[] history, KMLFile file, Stack<EditRecord> edits, IZennoDor shell, bool flag, KMLGeoObject geoObject, KMLStyle style, ItemIndex itemIndex)
	{
		// A null history counts as empty, so the first record lands at index 0; a 2-entry history
		// gets the new provider at index 2.
		int idx = history == null ? 0 : history.Length;

		Array.Resize(ref history, idx + 1);
		history[ idx ] = FlowKeyProvider.CreateFor(geoObject, style, itemIndex);
		// The record is appended to SelectedItems, so members that read SelectedItems[0] act on
		// the first selected record.
		SelectedItems.Add(new EditRecord(idx, geoObject, style));
		return true;
	}

	internal override bool CanMerge()
	{
		var geoObject = SelectedItems[ 0 ].GeoObject;

		// A multipoint shape qualifies once it has any point, and a point qualifies only if
		// IsValidPoint accepts it.
		if (geoObject is KMLMultipointObject)
			return ( (KMLMultipointObject)geoObject ).Points.Count > 0;

		if (geoObject is KMLPoint)
			return IsValidPoint((KMLPoint)geoObject);

		return false;
	}

	internal override bool IsPointInBounds(PointDouble point)
	{
		// Coordinates outside longitude -180..180 or latitude -85..85 are rejected before the
		// shape is changed.
		if (point.Longitude < -180)
			return false;
		if (point.Longitude > 180)
			return false;
		if (point.Latitude < -85)
			return false;
		if (point.Latitude > 85)
			return false;

		var multipoint = SelectedItems[ 0 ].GeoObject as KMLMultipointObject;
		if (multipoint != null)
		{
			// For multipoint shapes, each accepted click appends a vertex at altitude 0.
			multipoint.Points.Add(new KMLSinglePoint(point.Latitude,point.Longitude,0){Altitude = 0});
			return true;
		}

		var circle = SelectedItems[ 0 ].GeoObject as KMLPoint;
		if (circle == null)
			return false;

		// double.MaxValue in either coordinate means no centre has been set yet, as
		// CreateGeoObject leaves it, so the first click sets the centre with radius 0.
		if (circle.Lng == double.MaxValue || circle.Lat == double.MaxValue)
		{
			circle.Lng = point.Longitude;
			circle.Lat = point.Latitude;
			circle.Radius = 0;
			return true;
		}

		// Later clicks set the radius from the centre-to-click distance, cut to an int and capped
		// at 100000; for example, 150000.7 becomes 100000.
		int radius = (int)Mathematics.GetDistance(circle.Lat,circle.Lng,point.Latitude,point.Longitude);
		if (radius > 100000)
			radius = 100000;

		// If IsValidCircle rejects the radius, the previous radius stays and the method returns
		// false.
		if (!CirclePlacemark.IsValidCircle(circle.Lat,circle.Lng,radius))
			return false;

		circle.Radius = radius;
		return true;
	}

	/// <summary>
	/// Polygon and polyline get an empty point list and a fresh Guid, and exterior is stored only
	/// on the polyline; any other mode yields a point with both coordinates at MaxValue.
	/// </summary>
	internal KMLGeoObject CreateGeoObject(ParamNewMode mode, int exterior)
	{
		if (mode == ParamNewMode.Polygon)
		{
			var polygon = new KMLPolygon();
			polygon.Points = new List<KMLSinglePoint>();
			polygon.ID = Guid.NewGuid();
			return polygon;
		}

		if (mode == ParamNewMode.Polyline)
		{
			var polyline = new KMLPolyline();
			polyline.Points = new List<KMLSinglePoint>();
			polyline.ID = Guid.NewGuid();
			polyline.Exterior = exterior;
			return polyline;
		}

		var point = new KMLPoint();
		var circle = point;

		circle.Lat = circle.Lng = double.MaxValue;

		point.Radius = 0;

		point.ID = Guid.NewGuid();
		return point;
	}

	internal static void AddToFolder(IZennoDor shell, KMLFile file, KMLGeoObject geoObject)
	{
		var path = new List<Guid>(20);
		var node = shell.GetElementNodeInfo(ElementType.GeoFence,file.ID);

		// Walks up from the file's node through its parents, inserting each at the front so the
		// array runs from the root down to the file's own node.
		while (node != null)
		{
			path.Insert(0,node.GUID);
			node = node.Parent;
		}

		var pathPelrimex = path.ToArray();

		// The snapshot carries the file ID and folder path and is attached as the tag before the
		// object joins file.Items.
		PointSnapshot snapshot = ComputeBounds(geoObject,null);
		snapshot.Id = file.ID;
		snapshot.ChildPelrimex = pathPelrimex;
		geoObject.Tag = snapshot;
		file.Items.Add(geoObject);

		shell.ApplyNodeChanges(file.ID,file.Items,file.Styles);

		// After the shell applies the change, the object is made current in the viewer, and any
		// image properties the viewer returns are copied onto the snapshot.
		var viewer = (IViewerProvider)shell.Viewer;
		viewer.SetCurrentGSGroupOrGeoFence(geoObject.ID);

		ViewProperties properties = viewer.GetGroupOrElementProps(ElementType.GeoFence,geoObject.ID,null);
		if (properties != null)
			snapshot.Images = MapOverlayBase.ToUiImageProperties(properties.images);
	}

	/// <summary>
	/// Computes the path once, calls ApplyNodeChanges once for all objects and makes the last one
	/// current; a null or empty array does nothing.
	/// </summary>
	internal static void AddAllToFolder(IZennoDor shell, KMLFile file, KMLGeoObject[] geoObjects)
	{
		if (geoObjects == null || geoObjects.Length == 0)
			return;

		var path = new List<Guid>(20);

		var node = shell.GetElementNodeInfo(ElementType.GeoFence,file.ID);

		while (node != null)
		{
			path.Insert(0,node.GUID);
			node = node.Parent;
		}

		var pathPelrimex = path.ToArray();

		for (int idx = 0; idx < geoObjects.Length; idx++)
		{
			var geoObject = geoObjects[ idx ];
			var snapshot = ComputeBounds(geoObject,null);
			snapshot.Id = file.ID;
			snapshot.ChildPelrimex = pathPelrimex;
			geoObject.Tag = snapshot;
			file.Items.Add(geoObject);
		}

		shell.ApplyNodeChanges(file.ID,file.Items,file.Styles);

		var viewer = (IViewerProvider)shell.Viewer;
		viewer.SetCurrentGSGroupOrGeoFence(geoObjects [ (geoObjects.Length -1) ].ID);
		{
			for (var idx = 0; idx < geoObjects.Length; idx++)
			{
				var geoObject = geoObjects [ idx ];
				// Reads back the snapshot attached in the first loop, so each object's images land
				// on its own tag.
				var snapshot = geoObject.Tag as PointSnapshot;
				var properties = viewer.GetGroupOrElementProps(ElementType.GeoFence,geoObject.ID,null);
				if (properties != null)
				{
					snapshot.Images = MapOverlayBase.ToUiImageProperties(properties.images);
				}
			}
		}
	}

	internal static void PushEdit(Stack<EditRecord> edits, EditRecord record)
	{
		record.Kind = EditKind.Modified; //not new

		edits.Push(record);
	}

	internal static void ApplyStyledObject(ref FlowKeyProvider[] history, IZennoDor shell, KMLFile file, Stack<EditRecord> edits, KMLGeoObject geoObject, KMLStyle style)
	{
		var appliedStyle = style;

		// A null style falls back to a default built from an alpha-0x80 red colour, green and 4.
		if (appliedStyle == null)
			appliedStyle = new KMLStyle(Color.FromArgb(0x80,0xFF,0x00,0x00),Color.Green,4);

		geoObject.StyleID = appliedStyle.ID;

		// The record's index is the current history length, which is the slot its provider takes
		// when appended below.
		var record = new EditRecord(history.Length,geoObject,appliedStyle);
		appliedStyle = record.Style;
		geoObject = record.GeoObject;

		RegisterStyle(file,geoObject,appliedStyle);
		AddToFolder(shell,file,geoObject);

		var newItems = new List<FlowKeyProvider>(history);
		newItems.Add(FlowKeyProvider.CreateFor(geoObject,appliedStyle,null));

		// With a null edits stack, the object is still committed but no record is pushed.
		if (edits != null)
			PushEdit(edits,record);

		// history is replaced by a new array, so the caller's reference changes.
		history = newItems.ToArray();
	}

	internal static void ApplyStyledObjects(ref FlowKeyProvider[] history, IZennoDor shell, KMLFile file, Stack<EditRecord> edits, KMLGeoObjectKMLStyle[] items)
	{
		if (items == null || items.Length == 0)
			return;

		var geoObjects = new KMLGeoObject[ items.Length ];
		var records = new EditRecord[ items.Length ];
		var newItems = new List<FlowKeyProvider>(history);
		// count starts at the old history length and rises per item, so each record's index
		// matches its provider's position; with 4 entries and 2 items, the records get indexes 4
		// and 5.
		int count = newItems.Count;

		for (int idx = 0; idx < items.Length; idx++)
		{
			KMLGeoObject geoObject = items[ idx ].GeoObject;
			KMLStyle style = items[ idx ].Style ?? new KMLStyle(Color.FromArgb(128,255,0,0),Color.Green,4);

			geoObject.StyleID = style.ID;
			var record = new EditRecord(count,geoObject,style);
			style = record.Style;
			geoObject = record.GeoObject;
			RegisterStyle(file,geoObject,style);
			geoObjects[ idx ] = geoObject;
			records[ idx ] = record;
			count++;
		}

		// Each object is styled and registered first, then all are added to the folder in one
		// batch.
		AddAllToFolder(shell,file,geoObjects);

		for (int idx = 0; idx < records.Length; idx++)
		{
			var record = records[ idx ];
			newItems.Add(FlowKeyProvider.CreateFor(record.GeoObject,record.Style,null));
			if (edits != null)
				PushEdit(edits,record);
		}

		history = newItems.ToArray();
	}

	internal override bool HasChanges()
	{
		// On a multipoint shape with points, the last vertex is removed and the method returns
		// true; points and empty shapes return false unchanged.
		var multipoint = SelectedItems[ 0 ].GeoObject as KMLMultipointObject;
		if (multipoint == null)
			return false;
		if (multipoint.Points.Count == 0)
			return false;

		multipoint.Points.RemoveAt(multipoint.Points.Count - 1);

		return true;
	}

	internal override bool CanApply()
	{
		// Applies the same test as CanMerge.
		return CanMerge();
	}

}
