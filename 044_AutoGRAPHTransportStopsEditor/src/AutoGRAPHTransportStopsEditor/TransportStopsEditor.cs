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
	public class TransportStopsEditor : GarraTix.Modules.SimpleModule, GarraTix.IViewer
	{
		/// <summary>The stops of the selected group, as one KML layer whose ID is the group's GUID.</summary>
		protected KMLFile kmlFileGeoFence = new KMLFile(string.Empty);

		/// <summary>The selected stop in kmlFileGeoFence, or null.</summary>
		protected KMLBaseObject selectGeoFence;

		public virtual void InvalidSources(GarraTix.IZennoDor shellProvider, GarraTix.SourceChangeType changeType, Guid senderGuid)
		{
		}

		/// <summary>The stops are geofences, so the geofence selector goes with this module.</summary>
		public override Tuple<string, string> RecommendedClassName(Type baseType)
		{
			if (baseType == typeof(GarraTix.IGeoFenceSelector))
				return new Tuple<string, string>(string.Empty, "GeoFenceSelector");
			return null;
		}
	}
}
