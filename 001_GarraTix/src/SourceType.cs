using System;

namespace GarraTix
{
	public enum SourceType
	{
		None,
		DataFile3,
		Default,
		Device,
		Logs,
		Operative,
		Original,
		ST_Archive,
		Track,
	}
}
