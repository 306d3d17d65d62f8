using System;

namespace GarraTix
{
	/// <summary>
	/// The comparisons of a value with a threshold, indexed by Operator.
	/// </summary>
	public static class CompareOperations
	{
		public static readonly Func<double, double, bool>[] compare =
		{
			(v, t) => v == t,	// Equal
			(v, t) => v != t,	// NotEqual
			(v, t) => v > t,	// Greater
			(v, t) => v < t,	// Less
			(v, t) => v >= t,	// MoreOrEqual
			(v, t) => v <= t,	// LessOrEqual
			null, null, null, null, null, null,	// the arithmetic operators join values, they compare none
			(v, t) => true,	// None (any value)
			(v, t) => ((long)v & (long)t) != 0,	// BitMask
		};
	}
}
