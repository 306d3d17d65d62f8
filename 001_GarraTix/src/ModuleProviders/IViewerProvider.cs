using System;
using System.Collections.Generic;

namespace GarraTix.ModuleProviders
{
	public interface IViewerProvider
	{
		/// <summary>The group or device selected in the device selector.</summary>
		Guid GetCurrentDSGroupOrDevice();

		/// <summary>Stores the map edits of a group's objects (and their styles) in the group.</summary>
		void ApplyNodeChanges(Guid parentGuid, List<KML.KMLBaseObject> kmlObjects, Dictionary<string, KML.KMLStyle> kmlStyles);
	}
}
