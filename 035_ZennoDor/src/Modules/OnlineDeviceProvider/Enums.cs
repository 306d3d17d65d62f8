namespace ZennoDor.Modules.OnlineDeviceProvider
{
  /// <summary>
  /// None is 0, the default.
  /// </summary>
  public enum DataSource
  {
    None,
    Server,
    Folder,
    // the names 036's option sheet and settings import give them: the server on this machine as the factory set it
    // (the default), the remote hosts listed, the scheme's own data folder
    LocalHostFactory = None,
    RemoteHost = Server,
    RemotePoint = Server,
    LocalHostControlCenterSpecified = Folder,
  }

  public enum LoaderState
  {
    None,
    Loading,
    Failed,
    // the names 036's loaders and device rows give the same states: a download under way, none, a device row waiting
    Command = Loading,
    Empty = None,
    WaitingConnect = Loading,
    // the loader's failure as its host view shows it (036's OnlineDeviceProviderServer)
    Exception = Failed,
    // a loader at work, as 036's panel asks its host views
    Running = Loading,
  }

  public enum ViewMode
  {
    LeftToRight,
    Tabbed,
    // the names 036's panel gives them: every server's view side by side in one scrolling page, or one tab a server
    MultipleTabs = LeftToRight,
    OneTab = Tabbed,
  }
}
