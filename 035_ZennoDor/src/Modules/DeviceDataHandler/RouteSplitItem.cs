using System;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// A stretch of the track covered by one custom route: the route and its reserve, and the
	/// first and last time index of the stretch.
	/// </summary>
	internal class RouteSplitItem
	{
		public Guid OpGuid { get; }
		public Guid OpGuid1 { get; }
		public int TimeIndexFirst { get; }
		public int TimeIndexLast { get; }

		public RouteSplitItem(Guid opGuid, Guid opGuid1, int timeIndexFirst, int timeIndexLast)
		{
			OpGuid = opGuid;
			OpGuid1 = opGuid1;
			TimeIndexFirst = timeIndexFirst;
			TimeIndexLast = timeIndexLast;
		}
	}
}
