namespace ZennoDor.Modules.StagesViewer
{
  /// <summary>
  /// No is 0, which is the default.
  /// </summary>
  public enum GroupFootersVisibility
  {
    No,
    Expanded,
    All
  }

  public enum ParametersFilter
  {
    Any,
    Group,
    Parameter,
    Alias
  }
}
