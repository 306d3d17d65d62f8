using System;

namespace GarraTix
{
	/// <summary>
	/// The format of a device's binary data file (as a source's view settings record it).
	/// </summary>
	public enum BinFormatType
	{
		Unknown,
	}
}
