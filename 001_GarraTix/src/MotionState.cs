using System;

namespace GarraTix
{
	/// <summary>
	/// The motion state of a record (HandlerArrays.motion, one byte a record); 0 is a stop.
	/// </summary>
	public enum MotionState : byte
	{
		Moving = 1,
		Flight,

		// the same value under the name the processed area uses: a record counts in the area while moving
		valueArea = Moving,
	}
}
