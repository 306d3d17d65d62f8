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
		};
	}
}
