/*
 * Extends a unit with working state for area calculation: up to three start and end edge points
 * with their counts, plus two pairs of left and right widths. The constructor copies the source
 * unit's name, width, transparency, offset, sensor and track colour.
 */
using GarraTix;

namespace AutoGRAPHFieldsProcessing
{
   public class UnitHelper : Unit
   {
      public readonly AreaPoint[] StartEdgePoints = new AreaPoint[3];
      public int StartEdgePointsNum;
      public readonly AreaPoint[] EndEdgePoints = new AreaPoint[3];
      public int EndEdgePointsNum;
      public double LeftWidth;
      public double RightWidth;
      public double LeftWidth2;
      public double RightWidth2;
      public UnitHelper(Unit unit)
      {
         Name = unit.Name;
         Width = unit.Width;
         IsTransparent = unit.IsTransparent;
         Offset = unit.Offset;
         Sensor = unit.Sensor;
         TrackColor = unit.TrackColor;
      }      
   }
}
