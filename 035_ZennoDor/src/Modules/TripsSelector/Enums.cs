namespace ZennoDor.Modules.TripsSelector
{
  public enum AGFixedStyle
  {
    None,
    Left,
    Right
  }

  /// <summary>
  /// None is 0 and means no failure reason. The other members name what was missing.
  /// </summary>
  public enum AreaCalcResult
  {
    None,
    NoGFSelector,
    NoGeoFences,
    NoOption,
    NoImplements
  }

  public enum AreaGrouping
  {
    None,
    ByArea,
    ByDevice
  }

  public enum GFShareCondition
  {
    None,
    Arrival,
    Departure,
    Inside,
    Outside
  }

  public enum GroupItemView
  {
    Short,
    Normal,
    Detail
  }

  /// <summary>
  /// Chooses whether a trip joins the one before it or the one after it.
  /// </summary>
  public enum TripJoinTo
  {
    Prev,
    Next
  }
}
