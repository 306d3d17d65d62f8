using System.Collections.Generic;

namespace GarraTix
{
	public partial interface IDeviceDataHandler
	{
		/// <summary>The expressions' operations by group (036's parameter sheet exports them; 035's DeviceDataHandler holds it).</summary>
		List<OperationGroup> GetOperationsList();

		/// <summary>The expressions' prefixes by group (036's parameter sheet exports them; 035's DeviceDataHandler holds it).</summary>
		List<PrefixGroup> GetPrefixesList();
	}
}
