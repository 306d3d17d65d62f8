/*
 * States passed to SetState: disabled, stopped, or busy reading or erasing.
 */
namespace ZennoDor.Modules.OfflineDeviceProvider
{
  public enum OfflineProviderState
  {
    Disabled,
    Stopped,
    Reading,
    Erasing,
  }
}
