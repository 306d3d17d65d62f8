using System;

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
	}
}
