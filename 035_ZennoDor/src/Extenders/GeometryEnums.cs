namespace ZennoDor.Extenders
{
  /// <summary>
  /// The members are ordered and valued implicitly from 0, so do not reorder them.
  /// </summary>
  public enum ClassifyEnum
  {
    LEFT,
    RIGHT,
    BEYOND,
    BEHIND,
    BETWEEN,
    ORIGIN,
    DESTINATION
  }

  public enum ePointToPoly
  {
    INSIDE,
    OUTSIDE,
    BOUNDARY
    ,
    // the name 066's FilterByGeo uses
    Outside = OUTSIDE,
    // the name 019's map shapes use
    Inside = INSIDE
  }

  /// <summary>
  /// Implicit values from 0 as well.
  /// </summary>
  public enum edgeTypeEnum
  {
    TOUCHING,
    CROSSING,
    INESSENTIAL
  }
}
