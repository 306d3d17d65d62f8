/*
 * A mutable value type that holds a track point's attributes, area point, time and implements
 * count.
 */
using System;
using GarraTix;

namespace ZennoDor.Modules.ProcessedAreaCalculation
{
  public struct TrackPointSplit
  {
    public int implements;
    public TrackPointAttrs attrs;
    public AreaPoint areaPoint;
    public DateTime udt;
  }
}
