using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// The values of a device's parameters at a moment: shown (formatted) and raw, by parameter name.
	/// </summary>
	public class ParametersSnapshotResult
	{
		public static readonly ParametersSnapshotResult Empty =
			new ParametersSnapshotResult(new Dictionary<string, string>(), new Dictionary<string, MonitorParameterRawValue>());

		public ParametersSnapshotResult(Dictionary<string, string> values, Dictionary<string, MonitorParameterRawValue> raw)
		{
			Values = values;
			Raw = raw;
		}

		public Dictionary<string, string> Values { get; }
		public Dictionary<string, MonitorParameterRawValue> Raw { get; }
	}
}
