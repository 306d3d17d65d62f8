using System;

namespace GarraTix
{
	/// <summary>
	/// How a track or cursor is coloured: by what (definedBy) and the colour (ARGB) used where no rule gives one.
	/// </summary>
	public class ColoringSettings
	{
		public ColorDefinedBy definedBy { get; set; }

		public int defaultColor { get; set; }
	}
}
