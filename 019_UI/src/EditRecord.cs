using System;
using GeoClasses;

using KML;

internal class EditRecord {
	internal EditRecord(int index, KMLGeoObject geoObject, KMLStyle style) {
		this.Index = index;
		// The clone and style copy keep the state from before the edit, next to the live objects.
		this.ClonedGeoObject = (KMLGeoObject)geoObject.Clone();
		this.StyleCopy = new KMLStyle(style);
		this.GeoObject = geoObject;
		this.Style = style;
	}

	internal int Index = -1;

	internal EditKind Kind;

	internal KMLGeoObject ClonedGeoObject;

	internal KMLStyle StyleCopy;

	internal KMLGeoObject GeoObject;

	internal KMLStyle Style;

	// The editors read the record's element and its copies from when it was taken under these names.
	internal int ElementIndex => Index;
	internal KMLGeoObject OriginalGeoObject => ClonedGeoObject;
	internal KMLStyle OriginalStyle => StyleCopy;
}
