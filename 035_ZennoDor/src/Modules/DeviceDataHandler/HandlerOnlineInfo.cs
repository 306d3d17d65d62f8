using System;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// What the online worker keeps for one device: its serial number (a changed number starts it
	/// anew) and the online info it last read.
	/// </summary>
	public class HandlerOnlineInfo
	{
		public Guid guid;
		public int serialNo;
		public OnlineInfo[] onlineInfoArray;

		public HandlerOnlineInfo(Guid guid, int serialNo)
		{
			this.guid = guid;
			this.serialNo = serialNo;
		}

		/// <summary>A copy for another worker: the same device, the same info read so far.</summary>
		public HandlerOnlineInfo(HandlerOnlineInfo source)
		{
			guid = source.guid;
			serialNo = source.serialNo;
			onlineInfoArray = source.onlineInfoArray;
		}
	}
}
