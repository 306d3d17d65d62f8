using System;
using System.Collections.Generic;
using KML;

namespace AutoGRAPHTransportStopsEditor
{
	/// <summary>
	/// The transport stops editor module: the core half of the UI module (045), which fills the
	/// stop layer (kmlFileGeoFence, with the selected stop in selectGeoFence) from the geofence
	/// selector and hands it to the editor panel.
	/// </summary>
	[GarraTix.ModuleInfoAttribute("Transport stops editor", "Basic", "Module for editing transport stops",
		"TransportStopsEditor", false)]
	public class TransportStopsEditor : GarraTix.IViewer, GarraTix.IAutoGRAPHModule
	{
		/// <summary>The stops of the selected group, as one KML layer whose ID is the group's GUID.</summary>
		protected KMLFile kmlFileGeoFence = new KMLFile(string.Empty);

		/// <summary>The selected stop in kmlFileGeoFence, or null.</summary>
		protected KMLBaseObject selectGeoFence;

		public virtual void InvalidSources(GarraTix.IZennoDor shellProvider, GarraTix.SourceChangeType changeType, Guid senderGuid)
		{
		}

		void GarraTix.IAutoGRAPHModule.Initialize(GarraTix.IZennoDor shellProvider)
		{
		}

		/// <summary>The stops are geofences, so the geofence selector goes with this module.</summary>
		Tuple<string, string> GarraTix.IAutoGRAPHModule.RecommendedClassName(Type baseType)
		{
			if (baseType == typeof(GarraTix.IGeoFenceSelector))
				return new Tuple<string, string>(string.Empty, "GeoFenceSelector");
			return null;
		}

		GarraTix.IAutoGRAPHSettings[] GarraTix.IAutoGRAPHModule.GetSettingsObject(GarraTix.IZennoDor shellProvider,
			GarraTix.SettingsType settingsType, GarraTix.ElementType elementType)
		{
			// The stop settings are kept in each stop's KML metadata, not in settings objects.
			return null;
		}

		GarraTix.SettingsValidateResult GarraTix.IAutoGRAPHModule.SettingsObjectValidate(GarraTix.IZennoDor shellProvider,
			object settingObject, List<string> propertyNames, Guid senderGuid)
		{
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

		IEnumerable<GarraTix.IAutoGRAPHSettings> GarraTix.IAutoGRAPHModule.GetAffectCalculationSettings(GarraTix.IZennoDor shellProvider, Guid groupGuid)
		{
			return null;
		}
	}
}
