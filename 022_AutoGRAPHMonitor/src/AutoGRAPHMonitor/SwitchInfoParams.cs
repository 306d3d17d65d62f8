using System;
using System.Collections.Generic;
using GarraTix;

namespace AutoGRAPHMonitor
{
	/// <summary>
	/// One kind of device data (tabular or final) as the switch search reads it: the times (Key) and
	/// places (Value) of its rows, its parameters (Parameters, the groups' parameters in order) and their
	/// value arrays (Values).
	/// </summary>
	public class SwitchInfoParams
	{
		public readonly DateTime[] Key;
		public readonly Coordinates[] Value;
		public readonly DevPrmInfo[] Parameters;
		public readonly Array[] Values;

		public SwitchInfoParams(DateTime[] udt, Coordinates[] crds, DevPrmsGroupInfo[] parms, Array[] values)
		{
			Key = udt ?? new DateTime[0];
			Value = crds ?? new Coordinates[0];
			var list = new List<DevPrmInfo>();
			Collect(parms, list);
			Parameters = list.ToArray();
			Values = values;
		}

		private static void Collect(DevPrmsGroupInfo[] parms, List<DevPrmInfo> list)
		{
			if (parms == null)
				return;
			foreach (var p in parms)
			{
				if (p is DevPrmInfo parm)
					list.Add(parm);
				Collect(p.devPrmInfoArray, list);
			}
		}
	}
}
