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
        TRIPS = Group,
        // as 036's stages viewer names them: the controlled parameters (all of them, with their statuses, with their variables); a tab's stages matched by GUID, by name, by parameter, or any other; shown if they coincide
        AlwaysControlled = Any, AlwaysControlledAndStatuses = Parameter, AlwaysControlledAndVariables = Alias, ByGUID = Group, ByName = Alias, ByParameter = Parameter, Other = Any, ShowIfCoincide = Parameter,
  }
}
