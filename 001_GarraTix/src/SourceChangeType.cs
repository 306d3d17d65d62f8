using System;

namespace GarraTix
{
	public enum SourceChangeType
	{
		ForceReloadData,
		SourceSettingAdded,
		SourceSettingRemoved,
		User,
	}
}
