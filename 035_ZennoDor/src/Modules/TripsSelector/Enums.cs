namespace ZennoDor.Modules.TripsSelector
{
  public enum AGFixedStyle
  {
    None,
    Left,
    Right,
    // not fixed, as 036's trips selector names it
    Default = None,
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
    NoImplements,
    // as 036's trips selector names them: computed; no geofence selector linked, its map in error; no geofences chosen (no maps); no option; no implements (no area); the areas could not be made
    ok = None, GFAddressNotSelected = NoGFSelector, mapError = NoGFSelector, GFAreaNotSeleted = NoGeoFences, noMaps = NoGeoFences, OptionNotSeleted = NoOption, ImplementsNotSelected = NoImplements, noArea = NoImplements, error = 5,
  }

  public enum AreaGrouping
  {
    None,
    ByArea,
    ByDevice,
    // as 036's trips selector's area menu names them: by the processed area (product), by the device (equipment)
    Product = ByArea, Equipment = ByDevice,
    // as 036's trips selector's grouping list names them: by implement (the device's equipment), by geofence (the area)
    ByImplement = ByDevice, ByGeoFence = ByArea,
  }

  public enum GFShareCondition
  {
    None,
    Arrival,
    Departure,
    Inside,
    Outside,
    // as 036's sharer sheet names them, in the same order
    Status = None, SourceOfControl = Arrival, HMI = Departure, Limit = Inside, Trip = Outside,
  }

  public enum GroupItemView
  {
    Short,
    Normal,
    Detail,
    // as 036's trips selector names its group rows' views: rows only (short), rows and cards (normal), cards (detail)
    Rows = Short, RowsAndCards = Normal, Cards = Detail,
  }

  /// <summary>
  /// Chooses whether a trip joins the one before it or the one after it.
  /// </summary>
  public enum TripJoinTo
  {
    Prev,
    Next,
    // as 036's sharer sheet names them, in the same order
    Channels = Prev, Default = Next,
  }
}
