using System;
using GarraTix;

namespace ZennoDor
{
	// The per-type operations of ArrayOperations' tables (indexed by ReturnType) that DeviceParameter's computations call.

	/// <summary>Whether the value at index of a parameter's column is empty (no value).</summary>
	public delegate bool EmptinessDetectionDelegate(Array values, int index);

	/// <summary>Whether the value at index sticks to (repeats) the previous value.</summary>
	public delegate bool StickyIdentificator(Array values, int index, object previous);

	/// <summary>Adds the value at index to the running total (a one-element array) and writes the total there.</summary>
	public delegate void TotalVresetHandler(Array values, Array total, int index);

	/// <summary>As TotalVresetHandler, keeping the total within minimum and maximum (when given).</summary>
	public delegate void ResetLimitationHandlerP(Array values, Array total, double? minimum, double? maximum, int index);

	/// <summary>The rate of change from previous (the value at lastIndex) to the value at index, per the time between them.</summary>
	public delegate double TotalHandler_2args_with_prev_result_step(Array values, object previous, int lastIndex, int index, DateTime[] times);

	/// <summary>Fills the samples between start and end (two flagged samples) of a series.</summary>
	public delegate void CycleOperation(Array values, int start, int end, DataArrays arrays, bool accumulation);
}
