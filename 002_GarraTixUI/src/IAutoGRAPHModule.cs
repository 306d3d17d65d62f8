/*
 * Extends the base module interface with UI members: building the module's controls for a settings
 * type and element from several settings objects, and receiving server log entries.
 */
using System;

namespace GarraTix.UI
{
	public interface IAutoGRAPHModule : GarraTix.IAutoGRAPHModule
	{
		ModuleControl[] GetModuleControls(IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject);

		void ServerLog(IZennoDor shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid senderGuid);
	}
}
