using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// Up to four values kept together (e.g. the geofences a point is in); the values past those
	/// given keep their defaults. Two quadros are equal when their four values are.
	/// </summary>
	public struct Quadro<T> : IEquatable<Quadro<T>>, IComparable
	{
		public static readonly Quadro<T> Empty = new Quadro<T>();

		public T q1;
		public T q2;
		public T q3;
		public T q4;

		public Quadro(params T[] values)
		{
			q1 = values.Length > 0 ? values[0] : default(T);
			q2 = values.Length > 1 ? values[1] : default(T);
			q3 = values.Length > 2 ? values[2] : default(T);
			q4 = values.Length > 3 ? values[3] : default(T);
		}

		/// <summary>
		/// No value is set: all four have their defaults.
		/// </summary>
		public bool IsEmpty => Equals(Empty);

		/// <summary>
		/// The values that are set (those that differ from the default), in order.
		/// </summary>
		public T[] ToArray()
		{
			var comparer = EqualityComparer<T>.Default;
			var values = new List<T>(4);
			foreach (var value in new[] { q1, q2, q3, q4 })
				if (!comparer.Equals(value, default(T)))
					values.Add(value);
			return values.ToArray();
		}

		/// <summary>One of the four values is the given one.</summary>
		public bool Contains(T value)
		{
			var comparer = EqualityComparer<T>.Default;
			return comparer.Equals(q1, value) || comparer.Equals(q2, value) || comparer.Equals(q3, value) || comparer.Equals(q4, value);
		}

		/// <summary>Each value set in the other quadro is one of this one's.</summary>
		public bool ContainsAll(Quadro<T> other)
		{
			foreach (var value in other.ToArray())
				if (!Contains(value))
					return false;
			return true;
		}

		/// <summary>Puts the value in the first unset place, unless it is there already or all four are set.</summary>
		public void Add(T value)
		{
			var comparer = EqualityComparer<T>.Default;
			if (comparer.Equals(value, default(T)) || Contains(value)) return;
			if (comparer.Equals(q1, default(T))) q1 = value;
			else if (comparer.Equals(q2, default(T))) q2 = value;
			else if (comparer.Equals(q3, default(T))) q3 = value;
			else if (comparer.Equals(q4, default(T))) q4 = value;
		}

		/// <summary>Takes the value out; the values after it move up one place.</summary>
		public void Remove(T value)
		{
			var values = new List<T>(ToArray());
			if (!values.Remove(value)) return;
			this = new Quadro<T>(values.ToArray());
		}

		public static implicit operator Quadro<T>(T value)
		{
			return new Quadro<T>(value);
		}

		/// <summary>The first value.</summary>
		public static explicit operator T(Quadro<T> quadro)
		{
			return quadro.q1;
		}

		public bool Equals(Quadro<T> other)
		{
			var comparer = EqualityComparer<T>.Default;
			return comparer.Equals(q1, other.q1) && comparer.Equals(q2, other.q2) && comparer.Equals(q3, other.q3) && comparer.Equals(q4, other.q4);
		}

		public override bool Equals(object obj)
		{
			return obj is Quadro<T> other && Equals(other);
		}

		/// <summary>
		/// Orders quadros by their first value, then the second, third and fourth (the minimum and maximum of a
		/// series of quadros use it).
		/// </summary>
		public int CompareTo(object obj)
		{
			var other = (Quadro<T>)obj;
			var comparer = Comparer<T>.Default;
			int result = comparer.Compare(q1, other.q1);
			if (result == 0) result = comparer.Compare(q2, other.q2);
			if (result == 0) result = comparer.Compare(q3, other.q3);
			if (result == 0) result = comparer.Compare(q4, other.q4);
			return result;
		}

		public override int GetHashCode()
		{
			var comparer = EqualityComparer<T>.Default;
			return comparer.GetHashCode(q1) ^ (comparer.GetHashCode(q2) * 7) ^ (comparer.GetHashCode(q3) * 31) ^ (comparer.GetHashCode(q4) * 127);
		}

		public static bool operator ==(Quadro<T> a, Quadro<T> b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(Quadro<T> a, Quadro<T> b)
		{
			return !a.Equals(b);
		}
	}
}
