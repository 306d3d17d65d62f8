/*
 * Edits a selection of features in a KML file. Each selected feature is held as an EditRecord that
 * pairs a working geo object and style with the originals, and every change is mirrored into three
 * places: the FlowKeyProvider display array, the file's item list, and the shell through
 * ApplyNodeChanges. TryApplyStyle builds the selection from the active tool's index.
 * TryRevertFromFile commits edits and TryStoreSelection deletes the selection; both push records
 * onto the history stack, and TryRestoreSelection pops that stack one record at a time. Other
 * methods derive new shapes from the selection or summarise it into a PointEditState.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using JallaDex;
using JallaDex.UI;
using GeoClasses;
using KML;

/// <summary>
/// Runs in ChpEditMode.Merger and starts out locked and dirty.
/// </summary>
internal class KmlFeatureEditor : KmlSelectionEditor {
	internal KmlFeatureEditor() : base(ChpEditMode.Merger) {
		IsLocked = true;
		IsDirty = true;
	}

	/// <summary>
	/// With a live selection, this only puts each selected slot back to its original object and
	/// style, leaving the file and history untouched. With no selection, it undoes the newest
	/// history record. It returns false only when the selection and the history are both empty.
	/// </summary>
	internal override bool TryRestoreSelection(ref FlowKeyProvider[] items, KMLFile file, Stack<EditRecord> history, IZennoDor shell) {
		if (SelectedItems.Count > 0) {
			for (int i = 0; i < SelectedItems.Count; i++) {
				EditRecord record = SelectedItems[i];
				items[record.Index] = FlowKeyProvider.CreateFor(record.OriginalGeoObject, record.OriginalStyle, null);
			}
			return true;
		}

		if (history.Count <= 0)
			return false;

		EditRecord last = history.Pop();
		int index = last.Index;
		List<FlowKeyProvider> list;
		// An Added record is undone by dropping its display slot and removing its object from the
		// file. No style is registered on this path.
		if (last.Kind == EditKind.Added) {
			list = new List<FlowKeyProvider>(items);
			list.RemoveAt(index);
			items = list.ToArray();
			file.Items.Remove(last.GeoObject);
			shell.ApplyNodeChanges(file.ID, file.Items, file.Styles);
			return true;
		}

		KMLGeoObject geoObject = last.OriginalGeoObject;
		KMLStyle style = last.OriginalStyle;
		// A Removed record goes back into the display array at its recorded index, but it is
		// appended to the end of file.Items. The two orders can therefore differ.
		if (last.Kind == EditKind.Removed) {
			list = new List<FlowKeyProvider>(items);
			list.Insert(index, FlowKeyProvider.CreateFor(geoObject, style, null));
			items = list.ToArray();
			file.Items.Add(geoObject);
		} else {
			items[index] = FlowKeyProvider.CreateFor(geoObject, style, null);
			int position = file.Items.IndexOf(last.GeoObject);
			file.Items[position] = geoObject;
		}
		RegisterStyle(file, geoObject, style);
		shell.ApplyNodeChanges(file.ID, file.Items, file.Styles);
		return true;
	}

	/// <summary>
	/// Commits each selected record. If its object or style differs from the original, the edited
	/// version goes into the list and the file; if not, the original display entry is rebuilt.
	/// Unsupported objects are deleted instead. Each changed record is pushed separately, so one
	/// call can add several undo steps. It returns true whenever the selection is non-empty, even
	/// when nothing changed.
	/// </summary>
	internal override bool TryRevertFromFile(ref FlowKeyProvider[] items, KMLFile file, Stack<EditRecord> history, IZennoDor shell) {
		if (SelectedItems.Count <= 0)
			return false;

		bool anyChanged = false;
		List<FlowKeyProvider> list = new List<FlowKeyProvider>(items);
		for (int i = 0; i < SelectedItems.Count; i++) {
			bool changed = false;
			EditRecord record = SelectedItems[i];
			FlowKeyProvider item = items[record.Index];
			// Items are looked up in the untouched items array but located in list, which shrinks
			// as unsupported items are removed. For example, with selected indices 2 and 5 where
			// record 2 is removed, the second item now sits at list index 4, and record.Index
			// becomes 4.
			int position = list.IndexOf(item);
			record.Index = position;
			KMLGeoObject geoObject = record.GeoObject;
			KMLStyle style = record.Style;
			KMLGeoObject originalGeoObject = record.OriginalGeoObject;
			KMLStyle originalStyle = record.OriginalStyle;

			if (FlowKeyProvider.IsSupported(geoObject)) {
				if (!style.IsEqual(originalStyle)) {
					RegisterStyle(file, geoObject, style);
					changed = true;
				}
				if (!geoObject.IsEqual(originalGeoObject))
					changed = true;

				if (changed) {
					// Before the edited object replaces the original, small holes are pruned and
					// its Tag is recomputed from the previous PointSnapshot.
					PruneSmallHoles(geoObject);
					geoObject.Tag = ComputeBounds(geoObject, geoObject.Tag as PointSnapshot);
					list[position] = FlowKeyProvider.CreateFor(geoObject, style, null);
					int filePosition = file.Items.IndexOf(originalGeoObject);
					file.Items[filePosition] = geoObject;
				} else {
					// Unchanged records get a display entry built with null instead of the
					// ItemIndex used when they were selected.
					list[position] = FlowKeyProvider.CreateFor(originalGeoObject, originalStyle, null);
				}
			} else {
				// Removing an entry shifts every later one, so the active tool's index is found
				// again by reference to the entry it pointed at.
				FlowKeyProvider current = ActiveTool != null ? list[ActiveTool.Index] : null;
				list.Remove(item);
				if (current != null)
					ActiveTool.Index = list.IndexOf(current);
				file.Items.Remove(originalGeoObject);
				record.Kind = EditKind.Removed;
				changed = true;
			}

			if (changed) {
				history.Push(record);
				anyChanged = true;
			}
		}
		items = list.ToArray();

		// The shell is notified once per call, and only when at least one record changed.
		if (anyChanged)
			shell.ApplyNodeChanges(file.ID, file.Items, file.Styles);
		return true;
	}

	/// <summary>
	/// Returns true as soon as any selected record's object or style differs from its original. An
	/// empty selection yields false.
	/// </summary>
	internal override bool HasChanges() {
		for (int i = 0; i < SelectedItems.Count; i++) {
			EditRecord record = SelectedItems[i];
			if (!record.GeoObject.IsEqual(record.OriginalGeoObject))
				return true;
			if (!record.Style.IsEqual(record.OriginalStyle))
				return true;
		}
		return false;
	}

	/// <summary>
	/// With no active tool, any selection is committed and cleared, and the method returns false.
	/// With a tool and either an empty selection or append set, the tool's item is added unless
	/// ContainsId already reports it. Otherwise the current selection is committed and replaced by
	/// the tool's item alone. In both selecting paths, the object and style are taken from items at
	/// the tool's index.
	/// </summary>
	internal override bool TryApplyStyle(ref FlowKeyProvider[] items, KMLFile file, Stack<EditRecord> history, IZennoDor shell, bool append, KMLGeoObject geoObject, KMLStyle style, ItemIndex itemIndex) {
		EditCursor cursor = ActiveTool;
		if (cursor == null) {
			if (SelectedItems.Count > 0) {
				TryRevertFromFile(ref items, file, history, shell);
				SelectedItems.Clear();
			}
			return false;
		}

		if (SelectedItems.Count == 0 || append) {
			int index = ActiveTool.Index;
			if (ContainsId(index))
				return false;
			geoObject = items[index].GeoObject;
			style = items[index].Style;
			SelectedItems.Add(new EditRecord(index, geoObject, style));
			items[index] = FlowKeyProvider.CreateFor(geoObject, style, itemIndex);
			return true;
		}

		TryRevertFromFile(ref items, file, history, shell);
		SelectedItems.Clear();
		int current = ActiveTool.Index;
		geoObject = items[current].GeoObject;
		style = items[current].Style;
		SelectedItems.Add(new EditRecord(current, geoObject, style));
		items[current] = FlowKeyProvider.CreateFor(geoObject, style, itemIndex);
		return true;
	}

	/// <summary>
	/// Deletes every selected item from the display array and the file. Each record is marked
	/// Removed and pushed, so each one undoes separately. SelectedItems itself is not cleared here.
	/// </summary>
	internal override bool TryStoreSelection(ref FlowKeyProvider[] items, KMLFile file, Stack<EditRecord> history, IZennoDor shell) {
		if (SelectedItems.Count <= 0)
			return false;

		List<FlowKeyProvider> list = new List<FlowKeyProvider>(items);
		for (int i = 0; i < SelectedItems.Count; i++) {
			EditRecord record = SelectedItems[i];
			FlowKeyProvider item = items[record.Index];
			record.Index = list.IndexOf(item);
			list.Remove(item);
			file.Items.Remove(record.OriginalGeoObject);
			record.Kind = EditKind.Removed;
			history.Push(record);
		}
		items = list.ToArray();
		shell.ApplyNodeChanges(file.ID, file.Items, file.Styles);
		return true;
	}

	/// <summary>
	/// Summarises the selection in one pass. Radius and exterior come from the first point or
	/// polyline found, or stay -1 if there is none. Mergeable requires at least two items, all
	/// multipoint, each able to merge with the first item. For example, the selection [point with
	/// radius 50, polyline] gives allPoints false, noPoints false and radius 50, so IsDragging and
	/// IsCurrent are both true.
	/// </summary>
	internal override PointEditState CreateOverlayAt(Stack<EditRecord> history, FlowKeyProvider[] items, bool readOnly, KmlFeatureCopier[] clipboard, EditCursor cursor, double longitude, double latitude) {
		bool hasChanges = HasChanges();
		bool hasHoles = false;
		bool adjacent = false;
		bool mergeable = true;
		bool allValid = true;
		bool allPoints = true;
		bool noPoints = true;
		bool allPolylines = true;
		bool noPolylines = true;
		int radius = -1;
		int exterior = -1;

		if (SelectedItems.Count > 0) {
			if (SelectedItems.Count == 1) {
				KMLPolygon polygon = SelectedItems[0].GeoObject as KMLPolygon;
				hasHoles = polygon != null && polygon.Holes != null && polygon.Holes.Count > 0;
			} else if (SelectedItems.Count == 2) {
				KMLGeoObject first = SelectedItems[0].GeoObject;
				KMLGeoObject second = SelectedItems[1].GeoObject;
				if (ControlIdSource.IsMultipoint(first) && ControlIdSource.IsMultipoint(second))
					adjacent = items[SelectedItems[0].Index].CanMergeWith(items[SelectedItems[1].Index]);
			}

			mergeable = SelectedItems.Count > 1 && ControlIdSource.IsMultipoint(SelectedItems[0].GeoObject);
			FlowKeyProvider firstItem = items[SelectedItems[0].Index];
			for (int i = 0; i < SelectedItems.Count; i++) {
				KMLGeoObject geoObject = SelectedItems[i].GeoObject;
				if (mergeable && i > 0) {
					if (!ControlIdSource.IsMultipoint(geoObject) || !firstItem.CanMergeWith(items[SelectedItems[i].Index]))
						mergeable = false;
				}
				if (allValid)
					allValid = FlowKeyProvider.IsSupported(geoObject);
				if (noPoints)
					noPoints = !(geoObject is KMLPoint);
				if (radius == -1) {
					KMLPoint point = geoObject as KMLPoint;
					if (IsValidPoint(point))
						radius = point.Radius;
				}
				if (allPoints)
					allPoints = geoObject is KMLPoint;
				if (exterior == -1) {
					KMLPolyline polyline = geoObject as KMLPolyline;
					if (polyline != null)
						exterior = polyline.Exterior;
				}
				if (allPolylines)
					allPolylines = geoObject is KMLPolyline;
				if (noPolylines)
					noPolylines = !(geoObject is KMLPolyline);
			}
		} else {
			allPolylines = false;
			noPolylines = false;
			allPoints = false;
			noPoints = false;
			allValid = false;
			mergeable = false;
		}

		PointDouble center = GetCentroid();
		PointEditState state = new PointEditState() { IsExpanded = allValid };
		state.IsEditing = clipboard != null && SelectedItems.Count == 0;
		state.IsVisible = hasChanges;
		state.IsEnabled = hasChanges || history.Count > 0 || SelectedItems.Count > 0;
		state.IsSelected = SelectedItems.Count > 0;
		state.HasPoint = adjacent;
		state.HasLabel = SelectedItems.Count == 2 && allPolylines;
		state.IsLocked = mergeable;
		state.IsModified = hasHoles;
		state.IsHidden = SelectedItems.Count == 1 && SelectedItems[0].GeoObject is KMLPolyline;
		state.IsDragging = SelectedItems.Count > 0 && !noPoints;
		state.IsCurrent = SelectedItems.Count > 0 && !noPolylines;
		state.IsValid = ReferenceSelection != null;
		state.IsClosed = !allPoints && ReferenceSelection == null && SelectedItems.Count > 0;
		state.IsTemporary = SelectedItems.Count == 1 && allPolylines && ReferenceSelection != null && ReferenceSelection.IsSingleStop();
		state.IsFiltered = !allPoints && SelectedItems.Count > 0;
		state.IsHighlighted = SelectedItems.Count > 0;
		state.IsAnchored = !allPoints && SelectedItems.Count > 0;
		state.Destination = center;
		state.Origin = new PointDouble() { Longitude = longitude, Latitude = latitude };
		state.Ordinal = exterior;
		state.Index = radius;
		// Key falls back to Guid.Empty when there is no cursor or the cursor has no object.
		state.Key = (cursor == null || cursor.GeoObject == null) ? Guid.Empty : cursor.GeoObject.ID;
		state.IsReadOnly = readOnly;
		return state;
	}

	/// <summary>
	/// Both overloads hand the work to GeometryEditMode and ignore itemIndex.
	/// </summary>
	internal override void NotifyStyleChanged(ref FlowKeyProvider[] items, IZennoDor shell, KMLFile file, Stack<EditRecord> history, KMLGeoObject geoObject, KMLStyle style, ItemIndex itemIndex) {
		GeometryEditMode.ApplyStyledObject(ref items, shell, file, history, geoObject, style);
	}

	internal override void NotifyStyleChanged(ref FlowKeyProvider[] items, IZennoDor shell, KMLFile file, Stack<EditRecord> history, KMLGeoObjectKMLStyle[] objects, ItemIndex itemIndex) {
		GeometryEditMode.ApplyStyledObjects(ref items, shell, file, history, objects);
	}

	/// <summary>
	/// All or nothing. A single unsupported object empties the list, and both that case and an
	/// empty selection return null.
	/// </summary>
	internal override KmlFeatureCopier[] GetSourceStyles() {
		List<KmlFeatureCopier> copies = new List<KmlFeatureCopier>();
		for (int i = 0; i < SelectedItems.Count; i++) {
			EditRecord record = SelectedItems[i];
			KMLGeoObject geoObject = record.GeoObject;
			if (!FlowKeyProvider.IsSupported(geoObject)) {
				copies.Clear();
				break;
			}
			copies.Add(new KmlFeatureCopier(geoObject, record.Style));
		}

		if (copies.Count <= 0)
			return null;
		return copies.ToArray();
	}

	internal override bool CanApply() {
		return SelectedItems.Count > 0;
	}

	/// <summary>
	/// For exactly one selected polygon with holes, strips the holes from the working polygon and
	/// its display entry. It returns one new polygon per hole, each with a fresh Guid, the
	/// polygon's name and its own copy of the style. For example, three holes produce three
	/// polygons. The returned shapes are not added to the file here.
	/// </summary>
	internal override KMLGeoObjectKMLStyle[] BuildStyledShapes(FlowKeyProvider[] items, ItemIndex itemIndex) {
		if (SelectedItems.Count != 1)
			return null;

		KMLPolygon polygon = SelectedItems[0].GeoObject as KMLPolygon;
		if (polygon == null)
			return null;

		List<List<KMLSinglePoint>> holes = polygon.Holes;
		if (holes == null || holes.Count <= 0)
			return null;

		KMLStyle style = SelectedItems[0].Style;
		polygon.Holes = new List<List<KMLSinglePoint>>();
		int index = SelectedItems[0].Index;
		items[index] = FlowKeyProvider.CreateFor(polygon, style, itemIndex);

		KMLGeoObjectKMLStyle[] result = new KMLGeoObjectKMLStyle[holes.Count];
		string name = polygon.Name;
		for (int i = 0; i < result.Length; i++) {
			KMLStyle holeStyle = new KMLStyle(style);
			KMLPolygon hole = new KMLPolygon(Guid.NewGuid(), name, holeStyle, holes[i].ToArray());
			result[i] = new KMLGeoObjectKMLStyle(hole, holeStyle);
		}
		return result;
	}

	/// <summary>
	/// Returns the ID only when exactly one feature is selected.
	/// </summary>
	internal override Guid GetEditId() {
		if (SelectedItems.Count == 1)
			return SelectedItems[0].GeoObject.ID;
		return Guid.Empty;
	}

	/// <summary>
	/// Hit test over the selection. Every vertex of each multipoint object, and each single point,
	/// is passed through map.DrawObject with screenPoint. The filled values are then checked
	/// against the rectangle with strict bounds, so a vertex lying exactly on an edge does not
	/// count. It returns true at the first hit.
	/// </summary>
	internal override bool TryShiftVertex(MapControl2 map, object tag, int left, int top, int right, int bottom) {
		for (int i = 0; i < SelectedItems.Count; i++) {
			EditRecord record = SelectedItems[i];
			KMLMultipointObject multipoint = record.GeoObject as KMLMultipointObject;
			if (multipoint != null) {
				List<KMLSinglePoint> points = multipoint.Points;
				if (points == null)
					continue;

				PointDouble screenPoint = new PointDouble();
				for (int j = 0; j < points.Count; j++) {
					KMLSinglePoint point = points[j];
					map.DrawObject(point.Lat, point.Lng, screenPoint, tag);
					if (left < screenPoint.Longitude && screenPoint.Longitude < right && top < screenPoint.Latitude && screenPoint.Latitude < bottom)
						return true;
				}
				continue;
			}

			KMLPoint single = record.GeoObject as KMLPoint;
			if (single == null)
				continue;

			PointDouble position = new PointDouble();
			map.DrawObject(single.Lat, single.Lng, position, tag);
			if (left < position.Longitude && position.Longitude < right && top < position.Latitude && position.Latitude < bottom)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Merges two selected polygons. A result with two or fewer points is rejected, and so is one
	/// whose point count equals either input's, which is treated as no real union. For example,
	/// inputs of 4 and 5 points with a 5-point result give null. Holes from both polygons are kept,
	/// while the name, style ID, metadata and style come from the first.
	/// </summary>
	internal override KMLGeoObjectKMLStyle GetFirstStyledShape() {
		if (SelectedItems.Count != 2)
			return null;

		EditRecord first = SelectedItems[0];
		EditRecord second = SelectedItems[1];
		KMLPolygon firstPolygon = first.GeoObject as KMLPolygon;
		KMLPolygon secondPolygon = second.GeoObject as KMLPolygon;
		if (firstPolygon == null || secondPolygon == null)
			return null;

		List<KMLSinglePoint> points = Mathematics.MergerPolygone(firstPolygon.Points, secondPolygon.Points);
		if (points == null || points.Count <= 2 || firstPolygon.Points.Count == points.Count || secondPolygon.Points.Count == points.Count)
			return null;

		KMLPolygon merged = new KMLPolygon();
		merged.Points = points;
		merged.StyleID = firstPolygon.StyleID;
		merged.Name = firstPolygon.Name;
		if (merged.Metadata == null)
			merged.Metadata = new KMLMetadata();
		if (firstPolygon.Holes != null && firstPolygon.Holes.Count > 0)
			merged.Holes.AddRange(firstPolygon.Holes);
		if (secondPolygon.Holes != null && secondPolygon.Holes.Count > 0)
			merged.Holes.AddRange(secondPolygon.Holes);
		CopyMetadata(merged, firstPolygon);
		return new KMLGeoObjectKMLStyle(merged, first.Style);
	}

	/// <summary>
	/// Polyline counterpart of the polygon merge. Here only a null result is rejected, and there
	/// are no holes to carry.
	/// </summary>
	internal override KMLGeoObjectKMLStyle GetLastStyledShape() {
		if (SelectedItems.Count != 2)
			return null;

		EditRecord first = SelectedItems[0];
		EditRecord second = SelectedItems[1];
		KMLPolyline firstLine = first.GeoObject as KMLPolyline;
		KMLPolyline secondLine = second.GeoObject as KMLPolyline;
		if (firstLine == null || secondLine == null)
			return null;

		List<KMLSinglePoint> points = Mathematics.MergerPolyline(firstLine.Points, secondLine.Points);
		if (points == null)
			return null;

		KMLPolyline merged = new KMLPolyline();
		merged.Points = points;
		merged.StyleID = firstLine.StyleID;
		merged.Name = firstLine.Name;
		if (merged.Metadata == null)
			merged.Metadata = new KMLMetadata();
		CopyMetadata(merged, firstLine);
		return new KMLGeoObjectKMLStyle(merged, first.Style);
	}

	/// <summary>
	/// Replaces each selected point's working object with a polygon built from its position, radius
	/// and segments. The original is kept, so commit and restore treat the conversion as an
	/// ordinary edit. Returns true if at least one point was converted.
	/// </summary>
	internal override bool TryAssignStyle(int segments, FlowKeyProvider[] items, ItemIndex itemIndex) {
		bool converted = false;
		for (int i = 0; i < SelectedItems.Count; i++) {
			EditRecord record = SelectedItems[i];
			KMLPoint point = record.GeoObject as KMLPoint;
			if (point == null)
				continue;

			List<KMLSinglePoint> points = Mathematics.ConvertPointToPolygone(point.Lat, point.Lng, point.Radius, segments);
			if (points == null)
				continue;

			KMLPolygon polygon = new KMLPolygon();
			polygon.Name = point.Name;
			polygon.Points = points;
			polygon.StyleID = point.StyleID;
			if (point.Tag is PointSnapshot)
				polygon.Tag = new PointSnapshot(point.Tag as PointSnapshot);
			if (polygon.Metadata == null)
				polygon.Metadata = new KMLMetadata();
			CopyMetadata(polygon, point);

			record.GeoObject = polygon;
			items[record.Index] = FlowKeyProvider.CreateFor(record.GeoObject, record.Style, itemIndex);
			converted = true;
		}
		return converted;
	}

	/// <summary>
	/// Same pattern as the point conversion, but ConvertToPolygon decides for each type. Null
	/// results are skipped, and only the PointSnapshot tag is copied across here.
	/// </summary>
	internal override bool TryAssignOverlay(FlowKeyProvider[] items, ItemIndex itemIndex) {
		bool converted = false;
		for (int i = 0; i < SelectedItems.Count; i++) {
			EditRecord record = SelectedItems[i];
			KMLGeoObject source = record.GeoObject;
			KMLGeoObject polygon = ConvertToPolygon(source);
			if (polygon == null)
				continue;

			if (source.Tag is PointSnapshot)
				polygon.Tag = new PointSnapshot(source.Tag as PointSnapshot);
			record.GeoObject = polygon;
			items[record.Index] = FlowKeyProvider.CreateFor(record.GeoObject, record.Style, itemIndex);
			converted = true;
		}
		return converted;
	}

	/// <summary>
	/// Splits the single selected polyline at an interior vertex into two lines that share that
	/// vertex. For example, with 5 points and vertex 2, the head is points 0 to 2 and the tail is
	/// points 2 to 4. Each half gets a new Guid, its own style copy, the Exterior value and the
	/// metadata. The source line itself is left unmodified.
	/// </summary>
	internal override KMLGeoObjectKMLStyle[] GetStylesAt(SelectionPoint selection) {
		KMLGeoObjectKMLStyle[] result = null;
		if (SelectedItems.Count != 1 || selection == null)
			return result;

		KMLPolyline line = SelectedItems[0].GeoObject as KMLPolyline;
		if (line == null)
			return result;

		List<KMLSinglePoint> points = line.Points;
		if (points == null || points.Count <= 2)
			return result;

		int vertex = selection.VertexIndex;
		if (vertex <= 0 || vertex >= points.Count - 1)
			return result;

		KMLStyle style = SelectedItems[0].Style;
		string name = line.Name;
		List<KMLSinglePoint> head = points.GetRange(0, vertex + 1);
		List<KMLSinglePoint> tail = points.GetRange(vertex, points.Count - vertex);

		KMLStyle headStyle = new KMLStyle(style);
		KMLPolyline headLine = new KMLPolyline(Guid.NewGuid(), name, headStyle, head);
		headLine.Exterior = line.Exterior;
		if (headLine.Metadata == null)
			headLine.Metadata = new KMLMetadata();
		CopyMetadata(headLine, line);

		KMLStyle tailStyle = new KMLStyle(style);
		KMLPolyline tailLine = new KMLPolyline(Guid.NewGuid(), name, tailStyle, tail);
		tailLine.Exterior = line.Exterior;
		if (tailLine.Metadata == null)
			tailLine.Metadata = new KMLMetadata();
		CopyMetadata(tailLine, line);

		result = new KMLGeoObjectKMLStyle[2];
		result[0] = new KMLGeoObjectKMLStyle(headLine, headStyle);
		result[1] = new KMLGeoObjectKMLStyle(tailLine, tailStyle);
		return result;
	}
}
