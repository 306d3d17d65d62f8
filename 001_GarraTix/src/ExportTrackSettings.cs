using System;

namespace GarraTix
{
	public class ExportTrackSettings
	{
	}
}
