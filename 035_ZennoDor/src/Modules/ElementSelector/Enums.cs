namespace ZennoDor.Modules.ElementSelector
{
  /// <summary>
  /// Implicit values, so the member order sets the stored numbers.
  /// </summary>
  public enum Grouping
  {
    None,
    ByParameters,
    // as 036's element selector names them
    Off = None,
    On = ByParameters
  }

  public enum Sort
  {
    Ascending,
    Descending,
    // the orders 036's element selector offers: by the date an element was made, by the date of its last data, by its source
    ByCreationDate,
    ByMeasurementDate,
    SourceInfo
  }

  public enum View
  {
    Files,
    TimeSpan,
    // the element selector's views: its tree and its plain list
    Tree,
    Regular
  }
}
