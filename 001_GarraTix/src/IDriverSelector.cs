using System;

namespace GarraTix
{
	/// <summary>
	/// The module that selects drivers (the host finds it by this type).
	/// </summary>
	public interface IDriverSelector : IAutoGRAPHModule
	{
	}
}
