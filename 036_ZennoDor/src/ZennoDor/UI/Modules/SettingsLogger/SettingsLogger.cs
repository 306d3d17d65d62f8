/*
 * Registers, through its ModuleInfo attribute, a module that implements both the core and the UI
 * module interfaces but does no work. Every void member is empty. The settings and control queries
 * return null or an empty sequence, and validation hands back false together with the old value.
 * No state is kept, so the shell may call these members in any order and as often as it likes.
 */
using System.Collections.Generic;
using GarraTix;
using GarraTix.UI;
using System;

namespace ZennoDor.UI.Modules.SettingsLogger
{
	[ModuleInfo("Settings logger", "", "", "SettingsLogger", false)]
	public sealed class SettingsLogger : GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule
	{

		#region IAutoGRAPHModule impl

		void GarraTix.IAutoGRAPHModule.Initialize(GarraTix.IZennoDor shellProvider)
		{
		}

		IEnumerable<IAutoGRAPHSettings> GarraTix.IAutoGRAPHModule.GetAffectCalculationSettings(GarraTix.IZennoDor shellProvider, Guid deviceInstanceId)
		{
			// yield break makes this an iterator, so callers get an empty sequence that is not
			// null, unlike the array-returning members here.
			yield break;
		}

		IAutoGRAPHSettings[] GarraTix.IAutoGRAPHModule.GetSettingsObject(GarraTix.IZennoDor shellProvider, SettingsType type, ElementType element)
		{
			// Null rather than an empty array, so a caller must check for null before it reads
			// element 0.
			return null;
		}

		void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog log, HostSetting hostSetting, Guid deviceInstanceId)
		{
		}

		public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element,
			ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject,
			object elmComSettingsObject)
		{
			return null;
		}

		void GarraTix.IAutoGRAPHModule.FireChanges(GarraTix.IZennoDor shellProvider, SettingsType type, ElementType element, PrevSettingsDelegates PrevSettings, Guid deviceInstanceId)
		{
		}

		Tuple<string, string> GarraTix.IAutoGRAPHModule.RecommendedClassName(Type settingsType)
		{
			return null;
		}

		SettingsValidateResult GarraTix.IAutoGRAPHModule.SettingsObjectValidate(GarraTix.IZennoDor shellProvider, object oldSettingsValue, List<string> errorList, Guid deviceInstanceId)
		{
			// Every input gets the same result, built from false and the old value passed back
			// unchanged. errorList is never appended to.
			return new SettingsValidateResult(false, oldSettingsValue);
		}

		/// <summary>
		/// The two overloads differ only in the shape of text2: a flat string map here and nested
		/// element import data below. Both ignore all their inputs and leave every ref argument as
		/// the caller passed it.
		/// </summary>
		void GarraTix.IAutoGRAPHModule.ImportSettings(ElementType type, string text1, Dictionary<string, string> text2, object modComSettingsObject, object grpComSettingsObject, ref object modCalSettingsObject, ref object modSimulSettingsObject, ref object modCont, ref object extModuleExportData, Int32 exportVersion)
		{
		}
		void GarraTix.IAutoGRAPHModule.ImportSettings(ElementType type, string text1, Dictionary<string, Dictionary<string, ElementImportData>> text2, object modComSettingsObject, object grpComSettingsObject, ref object modCalSettingsObject, ref object modSimulSettingsObject, ref object modCont, ref object extModuleExportData, Int32 exportVersion)
		{
		}



		void GarraTix.IAutoGRAPHModule.Close(GarraTix.IZennoDor shellProvider)
		{

		}

		#endregion IAutoGRAPHModule impl
	}
}
