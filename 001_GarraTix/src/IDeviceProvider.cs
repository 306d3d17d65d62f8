using System;

namespace GarraTix
{
	/// <summary>
	/// A module that talks to the devices. Its requests for data, photos and route status are made through
	/// GarraTix.UI.IDeviceProvider, whose members take the UI shell.
	/// </summary>
	public interface IDeviceProvider : IAutoGRAPHModule
	{
	}
}
