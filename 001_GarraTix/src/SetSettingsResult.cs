using System;

namespace GarraTix
{
	public enum SetSettingsResult
	{
		Ok,
		InternalError,
		NoMemoryAllocated,
		NoModuleOverrides,
		NoModulesSet,
		// the same result under the name InstalledModuleSettings uses
		SuccessfulOperation = Ok,
	}
}
