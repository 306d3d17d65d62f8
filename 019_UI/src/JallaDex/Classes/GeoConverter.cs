// The geofence editor's converter between screen and map points (in no file), written from its caller (the map
// panel makes it with the getter of its current map control): a point on the map control's screen to degrees and
// back, on the map control the panel shows at the time.
using System;
using GeoClasses;
using JallaDex.UI;

namespace JallaDex.Classes
{
    internal sealed class GeoConverter
    {
        private readonly Func<MapControl2> getMap;

        internal GeoConverter(Func<MapControl2> getMap)
        {
            this.getMap = getMap;
        }

        /// <summary>The screen point's place in degrees (Longitude = x), on the current map.</summary>
        internal PointDouble ToGeo(float x, float y)
        {
            MapControl2 map = getMap();
            return map?.ConvertScreenPoint(x, y, map.GetOverlay());
        }

        /// <summary>The place's point on the current map's screen (Longitude = x, Latitude = y).</summary>
        internal PointDouble ToScreen(double latitude, double longitude)
        {
            MapControl2 map = getMap();
            if (map == null)
                return null;
            var point = new PointDouble();
            map.DrawObject(latitude, longitude, point, map.GetOverlay());
            return point;
        }
    }
}
