namespace ZennoDor.Modules.ElementSelector
{
  /// <summary>
  /// Implicit values, so the member order sets the stored numbers.
  /// </summary>
  public enum Grouping
  {
    None,
    ByParameters
  }

  public enum Sort
  {
    Ascending,
    Descending
  }

  public enum View
  {
    Files,
    TimeSpan
  }
}
