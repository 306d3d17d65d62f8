using System;

namespace GarraTix
{
	/// <summary>
	/// The module that handles the data of the devices (parameters, statuses, trips).
	/// </summary>
	public interface IDeviceDataHandler : IAutoGRAPHModule
	{
	}
}
