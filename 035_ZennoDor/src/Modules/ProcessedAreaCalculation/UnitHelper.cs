/*
 * Copies a Unit's settings and adds working state for area calculation: three-slot start and end
 * edge point arrays with separate fill counts, two pairs of left and right widths, and a polygon
 * fill colour.
 */
using GarraTix;

namespace ZennoDor.Modules.ProcessedAreaCalculation
{
    public class UnitHelper : Unit
    {
        public readonly AreaPoint[] StartEdgePoints = new AreaPoint[3];
        public readonly AreaPoint[] EndEdgePoints = new AreaPoint[3];

        /// <summary>
        /// Number of used slots in StartEdgePoints, since the array keeps its fixed length of
        /// three.
        /// </summary>
        public int StartEdgePointsNum = 0;
        public int EndEdgePointsNum = 0;

        public double LeftWidth;
        public double RightWidth;

        public double LeftWidth2;
        public double RightWidth2;

        /// <summary>
        /// Copies six settings from the given unit one by one; the edge and width state keeps its
        /// default values.
        /// </summary>
        public UnitHelper(Unit unit)
        {
            Name = unit.Name;
            Width = unit.Width;
            Offset = unit.Offset;
            Sensor = unit.Sensor;
            IsTransparent = unit.IsTransparent;
            TrackColor = unit.TrackColor;
        }

        /// <summary>
        /// The fill of the unit's track polygons: its track colour, half see-through for a transparent unit.
        /// </summary>
        public System.Drawing.Color GetColor()
        {
            return IsTransparent ? System.Drawing.Color.FromArgb(128, TrackColor) : TrackColor;
        }
    }
}
