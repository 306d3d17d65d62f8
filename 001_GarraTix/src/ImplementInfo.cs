using System;
using GarraTix;

// In the namespace its callers name; it sits in the core because DataArrays holds the processed-area rows.
namespace ZennoDor
{
    /// <summary>
    /// One row of the processed-area report: an area, a device in it or an implement of that device (Type says
    /// which), with its name and number, the area in all, done, left, overlapped (and its depth) and the shares of
    /// the whole, the map and image files of the area, the track polygons and the image of the element. ID and
    /// ParentID tie the rows into a tree.
    /// </summary>
    public class ImplementInfo
    {
        public ElementType Type;
        public Guid AreaId;
        public Guid DeviceId;
        public Guid ImplementId;
        public string Name;
        public string Number;
        public double? Total;
        public double Complete;
        public double Incomplete;
        public double Overlap;
        public double FullOverlap;
        public int MaxOverlapDepth;
        public double CompletePercents;
        public double? IncompletePercents;
        public double OverlapPercents;
        public string MapFileName;
        public string ImgFileName;
        public IUnitPolygon[] trackPolygonsForArea;
        public MainImageProps ImageProps;
        // the index of its image among the trips selector's images (set when the panel adds it)
        public int ImageIndex = -1;
        public int ID;
        public int ParentID;

        public ImplementInfo() { }

        /// <summary>
        /// The row of an area, with the area as calculated in all.
        /// </summary>
        public ImplementInfo(Guid areaId, AreaInfo areaInfo) : this(ElementType.Area, areaInfo.CommomArea)
        {
            AreaId = areaId;
        }

        /// <summary>
        /// The row of a device in an area, with the part of the area it processed.
        /// </summary>
        public ImplementInfo(Guid areaId, DeviceArea deviceArea) : this(ElementType.Device, deviceArea.Area)
        {
            AreaId = areaId;
            DeviceId = deviceArea.Id;
        }

        /// <summary>
        /// The row of an implement of a device in an area, with the part of the area it processed.
        /// </summary>
        public ImplementInfo(Guid areaId, Guid deviceId, ImplementArea implementArea) : this(ElementType.Implement, implementArea.Area)
        {
            AreaId = areaId;
            DeviceId = deviceId;
            ImplementId = implementArea.Id;
        }

        private ImplementInfo(ElementType type, Area area)
        {
            Type = type;
            if (area == null)
                return;
            Total = area.Total;
            Complete = area.Complete;
            Incomplete = area.Incomplete;
            Overlap = area.Overlap;
            FullOverlap = area.FullOverlap;
            MaxOverlapDepth = area.MaxOverlapDepth;
            if (area.Total > 0)
            {
                CompletePercents = Complete * 100d / area.Total;
                IncompletePercents = Incomplete * 100d / area.Total;
                OverlapPercents = Overlap * 100d / area.Total;
            }
        }
    }
}
