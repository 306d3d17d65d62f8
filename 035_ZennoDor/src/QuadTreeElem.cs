using GarraTix;

namespace ZennoDor
{
    /// <summary>
    /// This a quad tree node element with bounding box and custom user data.
    /// </summary>
    public class QuadTreeElem
    {
        public BoundingBox BoundingBox;
        public readonly ElementNode GeoFence;

        public QuadTreeElem(ElementNode geofence)
        {
            this.GeoFence = geofence;
            // The box is copied once from the geofence cache here, so later changes to the cache
            // do not move the element within the tree.
            this.BoundingBox = new BoundingBox(geofence.geoCache.MinCoord, geofence.geoCache.MaxCoord);
        }
    }
}
