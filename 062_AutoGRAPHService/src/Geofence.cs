/*
 * Geofence shapes. RGeoFenceBase holds an identity, an optional parent link, a polygon flag, a
 * value R and coordinates kept as separate Lat and Lng arrays. RGeoFenceHole stores its
 * coordinates the same way. RGeoFence adds an image name and integer display settings.
 */
using System;

namespace AutoGRAPHService
{
    public class RGeoFence: RGeoFenceBase
    {
        public string ImageName { get; set; }
        public int ImageHue { get; set; }        
        public int Fill { get; set; }
        public int Line { get; set; }
        public int LineWidth { get; set; }
    }

    public class RGeoFenceBase
    {
        public Guid ID { get; set; }
        public Guid? ParentID { get; set; }
        public string Name { get; set; }
        public bool IsPolygon { get; set; }
        public double R { get; set; }
        public double[] Lat { get; set; }
        public double[] Lng { get; set; }
        public RGeoFenceHole[] Holes { get; set; }
    }

    public class RGeoFenceHole
    {
        public double[] Lat { get; set; }
        public double[] Lng { get; set; }
    }
}
