using System;
using System.Collections;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// A group of values an expression reads from other parameters (a nested Internal_* class of the generated
	/// class): SetValues loads the entry's values from the tabular and total arrays at the given offsets and
	/// clears the read flags; each getter sets its flag, so ReadStatus tells which values the expression used.
	/// </summary>
	public abstract class ExpressionBaseInternal
	{
		public abstract void SetValues(Array[] tabularArrays, List<int> tabularOffsets, int tabularIndex, Array[] totalArrays, List<int> totalOffsets, int totalIndex);

		/// <summary>Loads the entry's values from the tabular arrays alone (a group that reads no totals).</summary>
		public void SetValues(Array[] tabularArrays, List<int> tabularOffsets, int tabularIndex)
		{
			SetValues(tabularArrays, tabularOffsets, tabularIndex, null, null, 0);
		}

		public abstract BitArray ReadStatus();
	}
}
