/*
 * Registers a module with the host through an attribute and implements the module interface with
 * inert members. Lifecycle, change and import calls do nothing, settings queries return null, and
 * validation reports false while handing back the object it was given. The only branching logic
 * maps one requested base type to a recommended class name.
 */
using System;
using System.Collections.Generic;

namespace AutoGRAPHTasksEditor
{
	[GarraTix.ModuleInfoAttribute("Driver display: Tasks editor", "Basic", "Module for working with tasks of driver display",
		"TasksEditor", false)]
	public class AutoGRAPHTasksEditor : GarraTix.IViewer, GarraTix.IAutoGRAPHModule
	{
		public virtual void InvalidSources(GarraTix.IZennoDor shellProvider, GarraTix.SourceChangeType changeType, System.Guid senderGuid)
		{
		}

		#region IAutoGRAPHModule Members

		void GarraTix.IAutoGRAPHModule.Initialize(GarraTix.IZennoDor shellProvider)
		{

		}

		/// <summary>
		/// The type is compared by exact identity, so a type derived from IGeoFenceSelector gets
		/// null. A match yields an empty first item and "GeoFenceSelector" as the second.
		/// </summary>
		Tuple<string, string> GarraTix.IAutoGRAPHModule.RecommendedClassName(Type baseType)
		{
			if (baseType == typeof(GarraTix.IGeoFenceSelector))
				return new Tuple<string, string>(string.Empty, "GeoFenceSelector");
			return null;
		}

		GarraTix.IAutoGRAPHSettings[]
			GarraTix.IAutoGRAPHModule.GetSettingsObject(GarraTix.IZennoDor shellProvider,
			GarraTix.SettingsType settingsType, GarraTix.ElementType elementType)
		{
			// Returns null rather than an empty array, so callers must check for null before
			// enumerating.
			return null;
		}

		GarraTix.SettingsValidateResult GarraTix.IAutoGRAPHModule.SettingsObjectValidate(GarraTix.IZennoDor shellProvider,
			object settingObject, List<string> propertyNames, Guid senderGuid)
		{
			// Always reports false and returns the incoming object unchanged. The property names
			// and sender GUID are never read.
			return new GarraTix.SettingsValidateResult(false, settingObject);
		}

		void GarraTix.IAutoGRAPHModule.FireChanges(GarraTix.IZennoDor shellProvider,
			GarraTix.SettingsType settingsType, GarraTix.ElementType elementType,
			GarraTix.PrevSettingsDelegates prevSettingsDelegate, Guid senderGUID)
		{

		}

		void GarraTix.IAutoGRAPHModule.ImportSettings(GarraTix.ElementType elementType, string elementName,
			Dictionary<string, string> settingsExemplars, object settingsAG, object settingsDevice,
			ref object ag, ref object device, ref object chartsOnAG, ref object chartsOnDevices,
			int autoGRAPHDBVersion)
		{
		}
		/// <summary>
		/// Both overloads leave every ref argument exactly as passed in.
		/// </summary>
		void GarraTix.IAutoGRAPHModule.ImportSettings(GarraTix.ElementType elementType, string elementName,
			Dictionary<string, Dictionary<string, GarraTix.ElementImportData>> settingsDevices,
			object settingsAG, object settingsDevice,
			ref object autoGRAPH, ref object device, ref object chartsOnAutoGRAPH, ref object chartsOnDevices,
			int autoGRAPHDBVersion)
		{
		}
		void GarraTix.IAutoGRAPHModule.Close(GarraTix.IZennoDor shellProvider)
		{

		}
		#endregion

		IEnumerable<GarraTix.IAutoGRAPHSettings> GarraTix.IAutoGRAPHModule.GetAffectCalculationSettings(GarraTix.IZennoDor shellProvider, Guid groupGuid)
		{
			// Returns null, not an empty sequence.
			return null;
		}
	}
}
