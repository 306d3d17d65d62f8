using System;

namespace GarraTix
{
	/// <summary>
	/// The module that selects implements (the host finds it by this type).
	/// </summary>
	public interface IImplementSelector : IAutoGRAPHModule
	{
	}
}
