using System;

namespace GarraTix
{
	/// <summary>
	/// A map module other modules send signals to.
	/// </summary>
	public interface ISignalModuleMap : IAutoGRAPHModule
	{
		void ShowAllGeoFence(IZennoDor shellProvider);
	}
}
