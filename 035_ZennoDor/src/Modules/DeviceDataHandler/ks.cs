using System;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// What the multithreaded computing of one tabular parameter keeps between its passes: the
	/// statuses of its full pass (dzn) and the fields it computed (dzo).
	/// </summary>
	internal struct ks
	{
		public Tuple<DevSwitchPrmStatusInfo[], int> dzn;
		public CrdIndependentFields dzo;
	}
}
