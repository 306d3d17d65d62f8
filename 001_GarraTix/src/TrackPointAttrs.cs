using System;

namespace GarraTix
{
	/// <summary>
	/// Marks on a track point: filtered coordinates, drain (implement raised), interpolated, marked,
	/// a break in the track, a stop longer than shown.
	/// </summary>
	[Flags]
	public enum TrackPointAttrs
	{
		None = 0,
		CrdFiltration = 1,
		Drain = 2,
		Interpolated = 4,
		Marked = 8,
		NotContinuousTrack = 16,
		OverMaxVisStop = 32
	}
}
