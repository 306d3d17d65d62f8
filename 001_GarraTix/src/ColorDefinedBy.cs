using System;

namespace GarraTix
{
	/// <summary>
	/// What a colouring takes its colour from.
	/// </summary>
	public enum ColorDefinedBy
	{
		Parameter,
	}
}
