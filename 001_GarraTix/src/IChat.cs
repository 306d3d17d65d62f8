using System;

namespace GarraTix
{
	/// <summary>
	/// Marks a chat module (one that sends files to devices); modules find chat modules by it. Its
	/// sending members are on GarraTix.UI.IChat.
	/// </summary>
	public interface IChat
	{
	}
}
