using System;

namespace GarraTix
{
	/// <summary>
	/// A module the host has loaded.
	/// </summary>
	public class ModuleInfo
	{
		public IAutoGRAPHModule module;
	}
}
