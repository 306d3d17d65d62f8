using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
	/// <summary>
	/// A server's answer to the online provider's log-on (written from the module's calls: SyncServerDevices and
	/// LoadServersFromNodes): the devices the user may read there, the log-on's result and the passwords the server's
	/// loaders then log on with.
	/// </summary>
	internal sealed class DeviceLoadResult
	{
		/// <summary>The serial numbers of the devices the user may read on the server.</summary>
		public HashSet<int> Result { get; set; }

		/// <summary>The same set, as SyncServerDevices names it.</summary>
		public HashSet<int> AccessibleDevices { get => Result; set => Result = value; }

		public ServerAuthenticateResult AuthResult { get; set; }

		// the log-on the loaders use: the program's (else the expert's) password and the user's (else the expert user's)
		public string ProgrammPsw { get; set; }
		public string ExpertPsw { get; set; }
		public string UserPsw { get; set; }
		public string ExpertUserPsw { get; set; }
	}
}
