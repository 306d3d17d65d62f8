namespace ZennoDor.Modules.StagesViewer
{
  /// <summary>
  /// No is 0, which is the default.
  /// </summary>
  public enum GroupFootersVisibility
  {
    No,
    Expanded,
    All,
    // the same three under the names of 036's menu items (hidden, summary, always), in the same order
    DontShowAnything = No,
    Summary = Expanded,
    Diagram = All
  }

  public enum ParametersFilter
  {
    Any,
    Group,
    Parameter,
    Alias,
    // a stage switched off (004's settings service leaves it out)
    None,
    // a stage over one group of parameters, as 004's settings service names it
    SingleGroup = Group,
        // the trip stages over a group, as 004's ClassFactory names them
        TRIPS = Group
  }
}
