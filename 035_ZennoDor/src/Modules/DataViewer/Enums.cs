namespace ZennoDor.Modules.DataViewer
{
  /// <summary>
  /// This enum is separate from the TripsSelector enum of the same name, even though their members
  /// are the same.
  /// </summary>
  public enum AGFixedStyle
  {
    None,
    Left,
    Right
  }

  /// <summary>
  /// The name View is also used in ElementSelector, which is why namespaces must qualify it.
  /// </summary>
  public enum View
  {
    Group,
    Data,

    // the same two values under the names 036's panel saves and restores them by (the header view, the view mode)
    Source = Group, GridGraphs = Group,
    Model = Data, Plots = Data
  }
}
