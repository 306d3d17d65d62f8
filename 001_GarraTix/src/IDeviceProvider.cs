using System;

namespace GarraTix
{
	/// <summary>
	/// A module that talks to the devices. Its requests for data, photos and route status are made through
	/// GarraTix.UI.IDeviceProvider, whose members take the UI shell.
	/// </summary>
	public interface IDeviceProvider : IAutoGRAPHModule
	{
		// the devices the provider reaches, and the news that the data base's sources changed (the data base's provider
		// asks and tells each device provider linked to it)
		IDeviceAccessInfo GetDevAccessInfo(IZennoDor shellProvider);

		void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid);

		// the devices whose data the provider is receiving now (the device selector marks them)
		System.Collections.Generic.HashSet<Guid> GetReceivingArray(IZennoDor shellProvider);
	}
}
