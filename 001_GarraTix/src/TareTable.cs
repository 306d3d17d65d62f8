using System.Linq;
using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>How a calibration table is read between its points.</summary>
	public enum ApproximationType
	{
		Linear,
		Logarithmic,
		/// <summary>Straight lines between neighbouring points: the Linear kind, as ComputeTareEntry names it.</summary>
		Piecewise = Linear,
		/// <summary>The Lagrange polynomial through all the points.</summary>
		Lagrange = 2,
		/// <summary>Each point's value held up to the next point (the stairs the taring form's preview draws).</summary>
		Step = 3,
	}

	/// <summary>
	/// A calibration (tare) table: the points that turn a sensor's reading (and, where the table
	/// depends on it, the supply voltage) into the measured value, kept in order of the reading.
	/// </summary>
	public partial class TareTable
	{
		public SortedSet<TareTableItem> items { get; set; } = new SortedSet<TareTableItem>();

		public bool dependsOnSupply { get; set; }

		public ApproximationType approximation { get; set; }

		/// <summary>A copy of the table with copies of its points.</summary>
		public TareTable Clone()
		{
			return new TareTable
			{
				items = new SortedSet<TareTableItem>(items.Select(i => new TareTableItem { inputVal = i.inputVal, outputVal = i.outputVal, supplyVal = i.supplyVal })),
				dependsOnSupply = dependsOnSupply,
				approximation = approximation,
				AutoTaringSettings = AutoTaringSettings == null ? null : new AutoTaringSettings { DeviceInput = AutoTaringSettings.DeviceInput, TaringPeriodStart = AutoTaringSettings.TaringPeriodStart, TaringPeriodEnd = AutoTaringSettings.TaringPeriodEnd },
			};
		}
	}

	/// <summary>A point of a calibration table: the reading, the value it stands for, and the supply voltage.</summary>
	public class TareTableItem : IComparable<TareTableItem>
	{
		// virtual: the taring form's chart points (036) keep their constant lines in step with them
		public virtual double? inputVal { get; set; }

		public virtual double? outputVal { get; set; }

		public virtual double? supplyVal { get; set; }

		public int CompareTo(TareTableItem other)
		{
			int c = Nullable.Compare(inputVal, other.inputVal);
			if (c == 0)
				c = Nullable.Compare(supplyVal, other.supplyVal);
			return c != 0 ? c : Nullable.Compare(outputVal, other.outputVal);
		}
	}
}
