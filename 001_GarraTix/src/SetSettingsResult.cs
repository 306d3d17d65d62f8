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
		NoChange,
		GroupOrElementNotFound,
		InvalidNode,
		DeleteRoot,
		// the same result under the names InstalledModuleSettings and InstalledModuleExtenders use
		SuccessfulOperation = Ok,
		NoError = Ok,
	}
}
