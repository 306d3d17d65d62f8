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

		/// <summary>The parameter whose value chooses the colour.</summary>
		public string parameter { get; set; }

		/// <summary>The colour stops of a proportional colouring, by value.</summary>
		public ColorProps[] oneColors { get; set; }

		/// <summary>The conditions tried in order; the first met gives the colour.</summary>
		public ColorConditionProps[] fewColors { get; set; }
	}
}
