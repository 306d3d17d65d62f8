using System;

namespace GarraTix.ModuleProviders
{
	/// <summary>
	/// The device data handler as other modules see it: a device's sources, the notice that
	/// sources changed, and the folders its photos are kept in.
	/// </summary>
	public interface IDeviceDataHandlerProvider
	{
		SourceInfo[] GetSourcesInfo(Guid guid);

		void InvalidSources(SourceChangeType changeType, Guid guid);

		/// <summary>The folders the devices' photos are kept in.</summary>
		string[] GetPhotoFolders();
	}
}
