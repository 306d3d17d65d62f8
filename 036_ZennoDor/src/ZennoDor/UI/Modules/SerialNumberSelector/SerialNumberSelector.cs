/*
 * Adds the UI module interface to the base serial number selector. Both interface members do
 * nothing: ServerLog is empty and GetModuleControls returns null, so this module handles no server
 * log entries and offers no controls.
 */
using System;
using GarraTix;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.SerialNumberSelector
{
	public sealed class SerialNumberSelector : ZennoDor.Modules.SerialNumberSelector.SerialNumberSelector, GarraTix.UI.IAutoGRAPHModule
	{
		public SerialNumberSelector()
			: base()
		{
		}

		#region AutoGRAPHModuleBase impl

		void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog log, HostSetting hostSetting, Guid deviceInstanceId)
		{
		}

		public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element,
			ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject,
			object elmComSettingsObject)
		{
			// Null is returned rather than an empty array, so any caller that iterates the result
			// needs a null check first.
			return null;
		}
		#endregion AutoGRAPHModuleBase impl
	}
}
