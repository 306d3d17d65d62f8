using System;
using System.Collections.Generic;

namespace GarraTix.UI.ModuleProviders
{
	/// <summary>
	/// The viewer provider of the WinForms program: what the core's viewer provider offers, and what
	/// the UI modules ask of it besides.
	/// </summary>
	public interface IViewerProvider : GarraTix.ModuleProviders.IViewerProvider
	{
		/// <summary>The folders the photos are kept under; a photo viewer searches the first.</summary>
		string[] GetPhotoFolders();

		/// <summary>The selected geofence (or group of geofences).</summary>
		Guid GetCurrentGSGroupOrGeoFence();

		/// <summary>The selected driver (or group of drivers).</summary>
		Guid GetCurrentDrSGroupOrDriver();

		/// <summary>The selected implement (or group of implements).</summary>
		Guid GetCurrentISGroupOrImplement();

		/// <summary>The view properties of a group's children.</summary>
		Dictionary<Guid, ViewProperties> GetGroupChildrenProps(ElementType element, Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict = null);

		/// <summary>New chat messages came in: the device selectors mark the devices that have them.</summary>
		void NewMessage();

		/// <summary>Where the trips selector starts its trip (the stages viewer loads its stages from there).</summary>
		PositionType GetStartPosition();

		/// <summary>The viewer's trips selector, and the data bases its data comes from (a source list offers them).</summary>
		Guid GetTripsSelectorGuid();

		Guid[] GetDataBaseGuidArray();
	}
}
