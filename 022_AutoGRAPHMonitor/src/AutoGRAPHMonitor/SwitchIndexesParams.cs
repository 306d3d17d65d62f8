using GarraTix;

namespace AutoGRAPHMonitor
{
	/// <summary>
	/// What the switch search of a batch of device data needs: the data (Arrays), its tabular and final
	/// parts, and the values each rule saw last (PreviousValues). For final data the final part is
	/// also the one searched (Tabular).
	/// </summary>
	public class SwitchIndexesParams
	{
		public readonly RuleValueAccumulator PreviousValues;
		public readonly DataArrays Arrays;
		public readonly SwitchInfoParams Final;
		public readonly SwitchInfoParams Tabular;

		public SwitchIndexesParams(RuleValueAccumulator previousValues, DataArrays arrays, bool isFinal)
		{
			PreviousValues = previousValues;
			Arrays = arrays;
			Final = new SwitchInfoParams(arrays.udt, arrays.crds, arrays.finalPrmsGroupInfoArray, arrays.final);
			Tabular = isFinal ? Final : new SwitchInfoParams(arrays.udt, arrays.crds, arrays.tabularPrmsGroupInfoArray, arrays.tabular);
		}
	}
}
