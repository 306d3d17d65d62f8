using System;

namespace GarraTix
{
	/// <summary>
	/// Gives the serial number of a device (IZennoDor.GetSerialNumber in the form a helper takes it).
	/// </summary>
	public delegate int? GetSerialNo(Guid guid);
}
