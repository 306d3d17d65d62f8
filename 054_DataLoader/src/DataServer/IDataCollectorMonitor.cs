/*
 * Callbacks a data collector raises when a device connects or disconnects, when a packet arrives,
 * when a configuration or message arrives, and when the collector starts or stops. Each callback
 * receives the collector as its source.
 */
namespace DataServer
{
	public interface IDataCollectorMonitor
	{
		void OnConnected (DataCollectorBase source, int serial);
		void OnDisconnected (DataCollectorBase source, int serial);
		void OnPacket (DataCollectorBase source, BlockItem block);
		void OnConfigChanged (DataCollectorBase source, int serial, string data);
		void OnMessage (DataCollectorBase source, int serial, string data);
		void OnStart (DataCollectorBase source);
		void OnStop (DataCollectorBase source);
	}
}
