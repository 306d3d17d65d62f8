/*
 * A context bar button keeps its commands in a single string.
 */
namespace ZennoDor.Modules.DeviceCommandSender.Settings
{
  public interface IContextBarButton
  {
    string Commands { get; set; }
  }
}
