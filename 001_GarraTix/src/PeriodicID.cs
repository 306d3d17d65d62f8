using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// An identifier that holds for a period (an open end is null). Two are equal when their
	/// identifiers and periods are equal, so one identifier can stand in a dictionary once per period.
	/// </summary>
	public sealed class PeriodicID<T> : IEquatable<PeriodicID<T>>
	{
		public readonly T id;

		public readonly DateTime? startDT;

		public readonly DateTime? endDT;

		public PeriodicID(T id, DateTime? startDT, DateTime? endDT)
		{
			this.id = id;
			this.startDT = startDT;
			this.endDT = endDT;
		}

		public bool Equals(PeriodicID<T> other)
		{
			return other != null && EqualityComparer<T>.Default.Equals(id, other.id) && startDT == other.startDT && endDT == other.endDT;
		}

		public override bool Equals(object obj) => Equals(obj as PeriodicID<T>);

		public override int GetHashCode()
		{
			int hash = id == null ? 0 : EqualityComparer<T>.Default.GetHashCode(id);
			hash = hash * 31 + startDT.GetHashCode();
			return hash * 31 + endDT.GetHashCode();
		}

		public override string ToString() => id?.ToString();
	}
}
