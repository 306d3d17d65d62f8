using System;

namespace GarraTix
{
	/// <summary>
	/// Marks a settings sheet whose drop-down lists are filled from its own lookup item arrays.
	/// </summary>
	public interface IWebLookups
	{
	}
}
