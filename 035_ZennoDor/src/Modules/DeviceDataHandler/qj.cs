using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// A switch parameter bound to its arrays (update types, the arrays at slots 2 and 6 of its
	/// layout and the status numbers at slot 5), with how its on and off statuses are drawn.
	/// </summary>
	internal class qj
	{
		public readonly DeviceParameter parameter;
		public readonly ValueUpdateType[] updated;
		public readonly int[] slot2;
		public readonly int[] slot6;
		public readonly int[] statuses;
		public readonly qi[] onStatuses;
		public readonly qi[] offStatuses;

		public qj(DeviceParameter parameter, ValueUpdateType[] updated, int[] slot2, int[] slot6, int[] statuses,
			qi[] onStatuses, qi[] offStatuses)
		{
			this.parameter = parameter;
			this.updated = updated;
			this.slot2 = slot2;
			this.slot6 = slot6;
			this.statuses = statuses;
			this.onStatuses = onStatuses;
			this.offStatuses = offStatuses;
		}
	}
}
