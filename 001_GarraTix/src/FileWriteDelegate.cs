using System;

namespace GarraTix
{
	/// <summary>
	/// Raised by a device loader when it has written a device's file: the device, its serial number, the bytes written
	/// and the file's path.
	/// </summary>
	public delegate void FileWriteDelegate(Guid deviceGuid, int serial, int size, string fileName);
}
