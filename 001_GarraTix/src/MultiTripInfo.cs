using System;
using System.Collections.Generic;
using ZennoDor;

namespace GarraTix
{
	/// <summary>
	/// The trips of a device computed with its slave devices: the master's state and the sources of
	/// each slave it was computed from.
	/// </summary>
	public class MultiTripInfo
	{
		public OnlineInfo masterOnlineInfo;
		public Dictionary<Guid, SlaveSourcesInfo> slaveSourcesInfo;

		public MultiTripInfo(OnlineInfo masterOnlineInfo, Dictionary<Guid, SlaveSourcesInfo> slaveSourcesInfo)
		{
			this.masterOnlineInfo = masterOnlineInfo;
			this.slaveSourcesInfo = slaveSourcesInfo;
		}

		/// <summary>The trips were computed from the same slaves with the same sources and routes, unchanged.</summary>
		public bool SlaveSourceEquals(Dictionary<Guid, SlaveSourcesInfo> slaves)
		{
			return SameSlaves(slaves, true);
		}

		/// <summary>The trips were computed from the same parts of the same slaves' files, whether they changed since or not.</summary>
		public bool SlaveSourcePartEquals(Dictionary<Guid, SlaveSourcesInfo> slaves)
		{
			return SameSlaves(slaves, false);
		}

		private bool SameSlaves(Dictionary<Guid, SlaveSourcesInfo> slaves, bool unchanged)
		{
			if (slaveSourcesInfo == null || slaves == null) return slaveSourcesInfo == null && slaves == null;
			if (slaveSourcesInfo.Count != slaves.Count) return false;
			foreach (var pair in slaveSourcesInfo)
			{
				if (!slaves.TryGetValue(pair.Key, out var other)) return false;
				var mine = pair.Value;
				if (mine == null || other == null)
				{
					if (mine != other) return false;
					continue;
				}
				if (mine.serialNo != other.serialNo
					|| !OnlineInfo.SameSources(mine.sourcesInfo, other.sourcesInfo, unchanged)
					|| !OnlineInfo.SameSources(mine.routesInfo, other.routesInfo, unchanged))
					return false;
			}
			return true;
		}
	}
}
