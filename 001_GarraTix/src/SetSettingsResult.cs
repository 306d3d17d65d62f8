using System;

namespace GarraTix
{
	public enum SetSettingsResult
	{
	}
}
