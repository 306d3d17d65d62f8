/*
 * Plain mutable bag of per-point flags, two plane points, a geo location, two positions and a key,
 * with no behaviour of its own; every flag starts false.
 */
using System;
using GeoClasses;
using JallaDex;

class PointEditState{
	internal bool IsVisible;
	internal bool IsEnabled;
	internal bool IsSelected;
	internal bool IsLocked;
	internal bool IsModified;
	internal bool IsHidden;
	internal bool IsReadOnly;
	internal bool IsExpanded;
	internal bool IsEditing;
	internal bool IsDragging;
	internal bool IsCurrent;
	internal bool IsValid;
	internal bool HasGeometry;
	internal bool HasPoint;
	internal bool HasLabel;
	internal bool IsClosed;
	internal bool IsFiltered;
	internal bool IsHighlighted;
	internal bool IsAnchored;
	internal bool IsTemporary;
	internal PointDouble Origin;
	internal PointDouble Destination;
	internal ChpEditViewGeoСoordinates Location;
	/// <summary>
	/// Index and Ordinal start at -1, outside any zero-based position.
	/// </summary>
	internal int Index = -1;
	internal int Ordinal = -1;
	internal Guid Key=Guid.Empty;
}
