using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// A switch parameter prepared for cutting a trip into stages: the parameter, its update types,
	/// its stage numbers (slot 2 of its layout), its point indexes (slot 6) and its statuses (slot 5),
	/// with how its on (curve) statuses and its off (switch) status are drawn (StatusInfosOf builds them).
	/// </summary>
	internal class DataPackCalcInitObject
	{
		public readonly DeviceParameter statusPRM;
		public readonly ValueUpdateType[] valueUpdateTypes;
		public readonly int[] absStageIndexes;
		public readonly int[] absolutePointIndex;
		public readonly int[] filePelriMex;
		public readonly StatusInfo[] curveStatuses;
		public readonly StatusInfo[] switchStatuses;

		public DataPackCalcInitObject(DeviceParameter statusPRM, ValueUpdateType[] valueUpdateTypes, int[] absStageIndexes,
			int[] absolutePointIndex, int[] filePelriMex, StatusInfo[] curveStatuses, StatusInfo[] switchStatuses)
		{
			this.statusPRM = statusPRM;
			this.valueUpdateTypes = valueUpdateTypes;
			this.absStageIndexes = absStageIndexes;
			this.absolutePointIndex = absolutePointIndex;
			this.filePelriMex = filePelriMex;
			this.curveStatuses = curveStatuses;
			this.switchStatuses = switchStatuses;
		}
	}
}
