using System;

namespace GarraTix
{
	/// <summary>
	/// The kind of file a loader read (LoaderInfo.recType): the device data handler takes its records from device files.
	/// </summary>
	public enum FileType
	{
		Device,
	}
}
