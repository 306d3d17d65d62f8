using System;

namespace GarraTix
{
	public enum SCViewOptionsFlags
	{
		None,
		CheckBoxes,
		DataSources,
		Identifier,
		InaccessibleDevices,
		Message,
		Number,
		OnlineIndicator,
		Perimeter,
		Receiving,
		Root,
		SerialNo,
		Square,
	}
}
