namespace ZennoDor.Modules.OnlineDeviceProvider
{
  /// <summary>
  /// None is 0, the default.
  /// </summary>
  public enum DataSource
  {
    None,
    Server,
    Folder
  }

  public enum LoaderState
  {
    None,
    Loading,
    Failed
  }

  public enum ViewMode
  {
    LeftToRight,
    Tabbed
  }
}
