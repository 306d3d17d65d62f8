using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GarraTix
{
	/// <summary>
	/// A colour (ARGB) that stands for a value: the stops of a proportional colouring, and the
	/// palettes from which new rows and parameters take a colour that is not yet in use.
	/// </summary>
	public class ColorProps
	{
		/// <summary>Saturated colours for graphs and the rows of a colouring.</summary>
		public static readonly Color[] normalColorArray =
		{
			Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Magenta,
			Color.Cyan, Color.Brown, Color.Purple, Color.Olive, Color.Navy
		};

		/// <summary>Light colours for the statuses of a switch.</summary>
		public static readonly Color[] lightColorArray =
		{
			Color.LightPink, Color.LightBlue, Color.LightGreen, Color.LightSalmon, Color.Plum,
			Color.LightCyan, Color.Wheat, Color.Thistle, Color.PaleGoldenrod, Color.LightSteelBlue
		};

		public int color { get; set; }

		public double value { get; set; }

		/// <summary>
		/// The first colour of the palette that none of the given colours (ARGB) is; when all are
		/// taken, the palette is gone round again by the number of colours given.
		/// </summary>
		public static int getUniqueColor(IEnumerable<int> taken, Color[] palette)
		{
			var used = new HashSet<int>(taken);
			foreach (var c in palette)
				if (!used.Contains(c.ToArgb()))
					return c.ToArgb();
			return palette[used.Count % palette.Length].ToArgb();
		}

		/// <summary>A colour of the palette that none of the rows has yet.</summary>
		public static int getUniqueColor<T>(List<T> rows, Color[] palette) where T : ColorProps
		{
			return getUniqueColor(rows.Where(r => r != null).Select(r => r.color), palette);
		}
	}

	/// <summary>
	/// A colour given when a parameter's value meets a condition (oper against value).
	/// </summary>
	public class ColorConditionProps : ColorProps
	{
		public string parameter { get; set; }

		public Operator oper { get; set; }
	}
}
