namespace ZennoDor.Modules.DeviceCommandSender.Settings
{
  /// <summary>
  /// A context bar item that holds other items (a submenu) rather than commands.
  /// </summary>
  public interface IContextBarMenu : IContextBarItem
  {
  }
}
