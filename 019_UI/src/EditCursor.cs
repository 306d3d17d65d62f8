/*
 * Pairs a KMLGeoObject with an integer Index, both set at construction.
 */
using System;
using KML;

internal class EditCursor {
	internal EditCursor(KMLGeoObject geoObject, int index) {
		this.GeoObject = geoObject;
		this.Index = index;
	}

	internal KMLGeoObject GeoObject;

	internal int Index;
}
