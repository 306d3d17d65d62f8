/*
 * Every progress callback is implemented with an empty body, so an instance can be passed wherever
 * the interface is required and all notifications it receives are ignored.
 */
using USB;

namespace ZennoDor.Modules.OfflineDeviceProvider
{
  public sealed class OnlineInfoProgressStub : IOfflineInfoProgress
  {
    public OnlineInfoProgressStub()
    {
    }

    public void Connected(int serial)
    {
    }

    public void Init(DeviceInfo device)
    {
    }

    public void Disconnected(DeviceInfo device)
    {
    }

    public void Attach(OfflineDeviceProvider provider)
    {
    }

    public void SetState(OfflineProviderState state)
    {
    }

    public void DataArrived(int page, int pagesTotal)
    {
    }

    public void AddLog(DeviceInfo device, string msg)
    {
    }
  }
}
