using System;

namespace GarraTix
{
	/// <summary>
	/// A point where a monitored value entered or left a watched condition: where in the data it is
	/// (Index), when the value was recorded (DTEvent) and when it was checked (DTCheck), the value
	/// before and at it, the place, and the parameters' values at it, just before it, in the final
	/// (current) data and in the last tabular row.
	/// </summary>
	public class SwitchPointInfo
	{
		public SwitchPointInfo(int index, DateTime dtEvent, object valuePrev, object value, Coordinates point, string address,
			ParametersSnapshotResult snapshotCurrent, ParametersSnapshotResult snapshotPrevious,
			ParametersSnapshotResult snapshotFinal, ParametersSnapshotResult snapshotTabular,
			SwitchPointType pointType, TimeSpan? duration)
		{
			Index = index;
			DTEvent = dtEvent;
			DTCheck = DateTime.UtcNow;
			ValuePrev = valuePrev;
			Value = value;
			Point = point;
			Address = address;
			SnapshotCurrent = snapshotCurrent;
			SnapshotPrevious = snapshotPrevious;
			SnapshotFinal = snapshotFinal;
			SnapshotTabular = snapshotTabular;
			PointType = pointType;
			Duration = duration;
		}

		public int Index { get; set; }
		public DateTime DTEvent { get; }
		public DateTime DTCheck { get; }
		public object ValuePrev { get; }
		public object Value { get; }
		public Coordinates Point { get; }
		public string Address { get; }
		public ParametersSnapshotResult SnapshotCurrent { get; }
		public ParametersSnapshotResult SnapshotPrevious { get; }
		public ParametersSnapshotResult SnapshotFinal { get; }
		public ParametersSnapshotResult SnapshotTabular { get; }
		public SwitchPointType PointType { get; }

		/// <summary>How long the value stayed as it was; null when no earlier point is known.</summary>
		public TimeSpan? Duration { get; set; }
	}
}
