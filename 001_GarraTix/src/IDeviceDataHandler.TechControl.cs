using System;

namespace GarraTix
{
	public partial interface IDeviceDataHandler
	{
		/// <summary>The device's parameters the tech control reads (036's TechControlProvider calls it; 035's DeviceDataHandler holds it).</summary>
		DevPrmInfo[] GetTechControlPrms(IZennoDor shellProvider, Guid guid);
	}
}
