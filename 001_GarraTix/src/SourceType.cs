using System;

namespace GarraTix
{
	public enum SourceType
	{
		None,
		DataFile3,
		DB,
		Default,
		Device,
		Logs,
		Operative,
		Original,
		ST_Archive,
		Track,
		Online,
		Archive,
		memory,
		hdd5,
		Srv,
		DataBase,
		NetDataBase,
		NotSet,
		Photo,
		GPS,
	}
}
