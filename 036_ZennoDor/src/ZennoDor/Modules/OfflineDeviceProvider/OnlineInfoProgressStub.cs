/*
 * Each progress callback has an empty body, so a caller can pass this object wherever progress
 * reporting is required and every event is simply ignored.
 */
using System.Windows.Forms;

namespace ZennoDor.Modules.OfflineDeviceProvider
{
	/// <summary>
	/// Служебный класс-заглушка.
	/// </summary>
	public sealed class OnlineInfoProgressStub : IOfflineInfoProgress
	{
		public void Connected(int serial) { }

		public void Init(USB.DeviceInfo device) { }

		public void Disconnected(USB.DeviceInfo device) { }

		public void Attach(OfflineDeviceProvider provider) { }

		public void SetState(OfflineProviderState state) { }

		/// <summary>
		/// The page and total counts are neither checked nor stored.
		/// </summary>
		public void DataArrived(int page, int pagesTotal) { }

		public void AddLog(USB.DeviceInfo device, string msg) { }
	}
}
