using System;

namespace GarraTix
{
	/// <summary>
	/// Flags can be combined; None means no flags.
	/// </summary>
	[Flags]
	public enum ModuleControlsFlags
	{
		None = 0,
		SecuritySettings = 0x01
	}
}
