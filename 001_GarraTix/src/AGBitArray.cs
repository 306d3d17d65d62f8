using System.Collections;

namespace GarraTix
{
	/// <summary>
	/// A fixed number of flags, one per record, all false at first.
	/// </summary>
	public sealed class AGBitArray
	{
		private readonly BitArray bits;

		public AGBitArray(int length)
		{
			bits = new BitArray(length);
		}

		private AGBitArray(BitArray bits)
		{
			this.bits = bits;
		}

		/// <summary>The flags of a BitArray (the same flags, not a copy).</summary>
		public static implicit operator AGBitArray(BitArray bits)
		{
			return bits == null ? null : new AGBitArray(bits);
		}

		public int Length => bits.Length;

		public bool this[int index]
		{
			get => bits[index];
			set => bits[index] = value;
		}

		public void SetAll(bool value) => bits.SetAll(value);
		public void SetTrue() => bits.SetAll(true);
		public void SetFalse() => bits.SetAll(false);
	}
}
