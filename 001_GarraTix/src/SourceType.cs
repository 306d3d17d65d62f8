using System;

namespace GarraTix
{
	public enum SourceType
	{
		None,
		DB,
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
