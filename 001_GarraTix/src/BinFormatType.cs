using System;

namespace GarraTix
{
	/// <summary>
	/// The format of a device's binary data file (as a source's view settings record it).
	/// </summary>
	public enum BinFormatType
	{
		Unknown,
		Hst,
		Srv,
		Hst2,

		// the format whose sources are limited by their samples (the second limit), as the device data handler's provider names it
		NEW_90_SAMPLES = Srv,
	}
}
