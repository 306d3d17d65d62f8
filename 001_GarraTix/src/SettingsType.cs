using System;

namespace GarraTix
{
	public enum SettingsType
	{
	}
}
