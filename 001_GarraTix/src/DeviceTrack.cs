using System;

namespace GarraTix
{
	/// <summary>
	/// A device's passes over areas with its implements, for the processed-area calculation.
	/// </summary>
	public class DeviceTrack
	{
		public Guid DeviceId { get; }

		public ImplementTrack[] ImplementTracks { get; }

		public DeviceTrack(Guid deviceId, ImplementTrack[] implementTracks)
		{
			DeviceId = deviceId;
			ImplementTracks = implementTracks;
		}
	}
}
