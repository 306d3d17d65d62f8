using System;

namespace GarraTix
{
	/// <summary>
	/// A map service given to the program: the file that describes it.
	/// </summary>
	public class ExternalMapOptions
	{
		public string FileName { get; set; }

		/// <summary>Whether the map is a vector map, and its caption (019's panel lists its maps so).</summary>
		public bool IsVectorMap { get; set; }
		public string CaptionMap { get; set; }
	}
}
