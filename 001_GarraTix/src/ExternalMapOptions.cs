using System;

namespace GarraTix
{
	/// <summary>
	/// A map service given to the program: the file that describes it.
	/// </summary>
	public class ExternalMapOptions
	{
		public string FileName { get; set; }
	}
}
