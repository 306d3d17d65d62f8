namespace KML
{
    // The kinds of KML objects 019's geofence layer sorts a file's objects by. A placemark is an object with a geometry
    // (the polygons, lines and points this library reads); the reader makes no overlays, object arrays or bare
    // coordinate objects, so nothing is of those kinds.
    public abstract class KMLPlacemark : KMLGeoObject
    {
    }

    public abstract class KMLGroundOverlay : KMLGeoObject
    {
    }

    public abstract class KMLPhotoOverlay : KMLGeoObject
    {
    }

    public abstract class KMLGeoObjectArray : KMLGeoObject
    {
    }

    public abstract class KMLCoordinatesObject : KMLGeoObject
    {
    }
}
