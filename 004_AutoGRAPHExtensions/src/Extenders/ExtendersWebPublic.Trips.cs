namespace AutoGRAPH.Extensions.Extenders
{
  using System;
  using System.Linq;

  using GarraTix;

  public static partial class ExtendersWebPublic
  {
    /// <summary>
    /// Writes a trip's begin and end into the trip table (its "DateTime" parameter's begin and end values, as 066's
    /// stage lists read them): the times of the trip's first and last entry, moved by the offset. A table without those
    /// parameters, or whose column holds no dates, stays as it is.
    /// </summary>
    public static void UpdateTripBeginEnd(DataArrays data, int tripIndex, TripRange range, TimeSpan UTCOffset = default)
    {
      if (data?.trip == null || data.tripPrmsGroupInfoArray == null || data.udt == null)
        return;
      foreach (var p in data.tripPrmsGroupInfoArray.Flatten().Where(p => p.name == "DateTime"))
      {
        var column = p.creationIndex >= 0 && p.creationIndex < data.trip.Length ? data.trip[p.creationIndex] : null;
        if (column == null || tripIndex >= column.Length || !column.GetType().GetElementType().IsAssignableFrom(typeof(DateTime)))
          continue;
        if (p.addValueType == AddValueType.Begin)
          column.SetValue(data.udt[range.startPos].Add(UTCOffset), tripIndex);
        else if (p.addValueType == AddValueType.End)
          column.SetValue(data.udt[range.endPos].Add(UTCOffset), tripIndex);
      }
    }
  }
}
