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
		// the names 036's element editor uses: the settings' removal done, and its result before it is tried
		OK = Ok,
		SettingsWasRemoved = Ok,
		PropertyIsLocked = DeleteRoot + 1,
	}
}
