/*
 * Callback set for reporting an offline device provider's progress: attachment, connection by
 * serial, device init and disconnect, paged data arrival, state changes and log lines.
 */
using USB;

namespace ZennoDor.Modules.OfflineDeviceProvider
{
  public interface IOfflineInfoProgress
  {
    void DataArrived(int page, int pagesTotal);

    void Attach(OfflineDeviceProvider provider);

    void Connected(int serial);

    void Disconnected(DeviceInfo device);

    void Init(DeviceInfo device);

    void SetState(OfflineProviderState state);

    void AddLog(DeviceInfo device, string msg);
  }
}
