/*
 * Implements every monitor callback as a no-op. DataCollectorGSM uses it when no monitor is
 * passed, so its calls on monitor always have a target and do nothing.
 */
namespace DataServer
{
    public sealed class DataCollectorMonitorStub : IDataCollectorMonitor
    {
        void IDataCollectorMonitor.OnConnected(DataCollectorBase source, int serial) { }
        void IDataCollectorMonitor.OnDisconnected(DataCollectorBase source, int serial) { }

        void IDataCollectorMonitor.OnStart(DataCollectorBase source) { }
        void IDataCollectorMonitor.OnStop(DataCollectorBase source) { }

        void IDataCollectorMonitor.OnPacket(DataCollectorBase source, BlockItem block) { }
        void IDataCollectorMonitor.OnConfigChanged(DataCollectorBase source, int serial, string data) { }
        void IDataCollectorMonitor.OnMessage(DataCollectorBase source, int serial, string data) { }
    }
}
