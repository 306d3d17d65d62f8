using System;

namespace GarraTix
{
	/// <summary>
	/// The module that keeps the devices' data base.
	/// </summary>
	public interface IDeviceDataBase : IAutoGRAPHModule
	{
	}
}
