using System;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// What the multithreaded computing of one tabular parameter keeps between its passes: the
	/// statuses of its full pass and the fields it computed.
	/// </summary>
	internal struct ParallelParameterResult
	{
		public Tuple<DevSwitchPrmStatusInfo[], int> statuses;
		public CrdIndependentFields fields;
	}
}
