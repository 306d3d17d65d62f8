using System;

namespace GarraTix
{
	/// <summary>
	/// The chat module: other modules send files through it.
	/// </summary>
	public interface IChat : IAutoGRAPHModule
	{
	}
}
