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
			System.Drawing.Color.Red, System.Drawing.Color.Blue, System.Drawing.Color.Green, System.Drawing.Color.Orange, System.Drawing.Color.Magenta,
			System.Drawing.Color.Cyan, System.Drawing.Color.Brown, System.Drawing.Color.Purple, System.Drawing.Color.Olive, System.Drawing.Color.Navy
		};

		/// <summary>The same under the name 035's sheets read it by.</summary>
		public static readonly Color[] normalClorArray = normalColorArray;

		/// <summary>Light colours for the statuses of a switch.</summary>
		public static readonly Color[] lightColorArray =
		{
			System.Drawing.Color.LightPink, System.Drawing.Color.LightBlue, System.Drawing.Color.LightGreen, System.Drawing.Color.LightSalmon, System.Drawing.Color.Plum,
			System.Drawing.Color.LightCyan, System.Drawing.Color.Wheat, System.Drawing.Color.Thistle, System.Drawing.Color.PaleGoldenrod, System.Drawing.Color.LightSteelBlue
		};

		public int color { get; set; }

		public double value { get; set; }

		// the colour under the name 035's online track sheet uses (stored once, as color)
		[MsgPack.Serialization.MessagePackIgnore, Polenter.Serialization.ExcludeFromSerialization, Newtonsoft.Json.JsonIgnore]
		public int Color { get => color; set => color = value; }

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
