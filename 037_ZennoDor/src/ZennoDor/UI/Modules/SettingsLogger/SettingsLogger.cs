/*
 * Implements the module interface without doing anything: the lifecycle, change, import and log
 * callbacks have empty bodies, lookups return null or an empty sequence, and validation wraps the
 * given instance with false. The class keeps no fields, so its members share no state and need no
 * call order.
 */
using GarraTix;
using System;
using System.Collections.Generic;

namespace ZennoDor.UI.Modules.SettingsLogger
{
	[ModuleInfo("Settings logger", "", "", "SettingsLogger", false)]
    public sealed class SettingsLogger : GarraTix.UI.IAutoGRAPHModule
    {
		#region IAutoGRAPHModule

		/// <summary>
		/// No state is set up here, so Close has nothing to release.
		/// </summary>
		void IAutoGRAPHModule.Initialize(IZennoDor shellProvider)
		{

		}

		void IAutoGRAPHModule.FireChanges(IZennoDor shellProvider, SettingsType changeType,
		   ElementType settingsElement, PrevSettingsDelegates prevSettingsCallback, Guid valueID)
		{

		}

		Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type t)
		{
			// Null rather than a pair of names, so no class name is recommended.
			return null;
		}

		SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider,
		   object settingInstance, List<string> errors, Guid shellSelector)
		{
			// The errors list is not touched, and the instance passed in goes back inside the
			// result unchanged.
			return new SettingsValidateResult(false, settingInstance);
		}

		/// <summary>
		/// Every argument is ignored, so the ref settings objects come back exactly as they were
		/// passed.
		/// </summary>
		void IAutoGRAPHModule.ImportSettings(ElementType settingsElement, string backupFolder,
		   Dictionary<string, string> CopyList, object connectionParams,
		   object connectionParamsNLogLogger, ref object modComSettingsObject,
		   ref object modIndSettingsObject, ref object grpSettingsObject,
		   ref object elmSettingsObject, int importFlags)
		{

		}

		/// <summary>
		/// Same as the other overload: the nested copy list is ignored and no ref argument is
		/// reassigned.
		/// </summary>
		void IAutoGRAPHModule.ImportSettings(ElementType settingsElement,
		   string backupFolder,
		   Dictionary<string, Dictionary<string, ElementImportData>> CopyList,
		   object connectionParams, object connectionParamsNLogLogger,
		   ref object modComSettingsObject, ref object modIndSettingsObject,
		   ref object grpSettingsObject, ref object elmSettingsObject,
		   int importFlags)
		{

		}

		void IAutoGRAPHModule.Close(IZennoDor shellProvider)
		{

		}

	   public GarraTix.UI.ModuleControl[] GetModuleControls(
		   GarraTix.UI.IZennoDor shellProvider, GarraTix.SettingsType type,
		   GarraTix.ElementType element, GarraTix.UI.ModuleControlsFlags flags,
		   object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject,
		   object elmComSettingsObject)
		{
			// Null, not an empty array.
			return null;
		}

		IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid localityCode)
		{
			// The yield break makes this an iterator, so callers get an empty sequence, never
			// null.
			yield break;
	   }

	   IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider,
		   SettingsType type, ElementType element)
	   {
		   // Null rather than an array of settings objects.
		   return null;
	   }

        /// <summary>
        /// Empty body, so server log requests are discarded.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.UI.ServerLog type, GarraTix.HostSetting settingsHost, Guid shellSelector)
        {
            
        }
        #endregion
    }
}
