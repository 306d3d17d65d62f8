/*
 * Provides geometry and raster helpers: an edge that finds where its line reaches a given row, a
 * helper that measures the combined span of units placed around offsets, and a byte matrix that
 * renders as an 8-bit indexed bitmap. Each matrix byte is one pixel, shown through a fixed
 * 256-entry palette where indices v and v+128 share a hue and the upper one is lighter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using GarraTix;

namespace ZennoDor.Modules.ProcessedAreaCalculation
{
	public struct Edge
	{
		public Point StartPoint;
		public Point EndPoint;

		public Edge(Point startPoint, Point endPoint)
		{
			this.StartPoint = startPoint;
			this.EndPoint = endPoint;
		}

		public Edge(int x1, int y1, int x2, int y2)
		{
			this.StartPoint = new Point(x1, y1);
			this.EndPoint = new Point(x2, y2);
		}

		/// <summary>
		/// Returns the X where this edge's line reaches the other edge's end Y, rounded by
		/// RoundToInt; for (0,0)-(4,2) and Y 1 it gives (4 - 8 + 8) / 2 = 2.
		/// </summary>
		public int? IntersectsWith(ref Edge edge)
		{
			double yVal = EndPoint.Y - StartPoint.Y;
			double xVal = EndPoint.X - StartPoint.X;
			return new int?(RoundToInt((edge.EndPoint.Y * xVal - EndPoint.Y * xVal + yVal * EndPoint.X) / yVal));
		}

		/// <summary>
		/// Rounds halves away from zero: 2.5 gives 3, -2.5 gives -3.
		/// </summary>
		private static int RoundToInt(double value)
		{
			if (value >= 0d)
				return (int)(value + 0.5);
			return (int)(value - 0.5);
		}

		public override string ToString()
		{
			return $"{StartPoint.X},{StartPoint.Y}}} - {{{EndPoint.X},{EndPoint.Y}";
		}
	}

	public static class ImplementHelper
	{
		/// <summary>
		/// Returns the distance from the lowest bottom (Offset - Width/2) to the highest top over
		/// units of positive width, or with WithoutOffset the larger distance of either extreme
		/// from zero; units (0, width 2) and (3, width 2) give 5, or 4; no such units give 0.
		/// </summary>
		public static double GetWorkWidth(IEnumerable<Unit> units, bool WithoutOffset = false)
		{
			double topx = 0, topy = 0;
			bool first = true;
			double curTop, curBottom;

			foreach (var unit in units)
			{
				if (unit.Width <= 0d)
					continue;

				var half = unit.Width / 2d;
				curBottom = unit.Offset - half;
				curTop = unit.Offset + half;
				// The first usable unit seeds both extremes so the starting zeros never act as
				// bounds.
				if (first)
				{
					topx = curBottom;
					topy = curTop;
					first = false;
					continue;
				}
				if (curBottom < topx)
					topx = curBottom;
				if (curTop > topy)
					topy = curTop;
			}

			if (WithoutOffset)
				return Math.Max(Math.Abs(topy), Math.Abs(topx));
			return topy - topx;
		}
	}

	public sealed class Matrix
	{
		/// <summary>
		/// Indexed [y][x]: height rows of width bytes.
		/// </summary>
		internal byte[][] matrix;

		internal int width;

		internal int height;

		internal Area area;

		private static readonly System.Drawing.Color[] rainbow = new System.Drawing.Color[]
		{
			System.Drawing.Color.FromArgb(192, 192, 192),
			System.Drawing.Color.FromArgb(144, 144, 192),
			System.Drawing.Color.FromArgb(192, 144, 144),
			System.Drawing.Color.FromArgb(192, 128, 128),
			System.Drawing.Color.FromArgb(192, 112, 112),
			System.Drawing.Color.FromArgb(192, 96, 96),
			System.Drawing.Color.FromArgb(192, 80, 80),
			System.Drawing.Color.FromArgb(192, 64, 64),
			System.Drawing.Color.FromArgb(192, 48, 48),
			System.Drawing.Color.FromArgb(192, 32, 32),
			System.Drawing.Color.FromArgb(192, 16, 16),
			System.Drawing.Color.FromArgb(192, 0, 0),
			System.Drawing.Color.FromArgb(176, 0, 0),
			System.Drawing.Color.FromArgb(160, 0, 0),
			System.Drawing.Color.FromArgb(144, 0, 0),
			System.Drawing.Color.FromArgb(128, 0, 0),
			System.Drawing.Color.FromArgb(112, 0, 0),
			System.Drawing.Color.FromArgb(96, 0, 0),
			System.Drawing.Color.FromArgb(80, 0, 0),
			System.Drawing.Color.FromArgb(64, 0, 0),
			System.Drawing.Color.FromArgb(48, 0, 0),
			System.Drawing.Color.FromArgb(32, 0, 0),
			System.Drawing.Color.FromArgb(16, 0, 0)
		};

		private static readonly System.Drawing.Color black = System.Drawing.Color.FromArgb(0, 0, 0);

		/// <summary>
		/// Any failure while allocating the rows is rethrown as OutOfMemoryException.
		/// </summary>
		internal Matrix(int width, int height)
		{
			this.width = width;
			this.height = height;
			try
			{
				this.matrix = new byte[height][];
				for (int rowIndexNumber = 0; rowIndexNumber < matrix.Length; rowIndexNumber++)
				{
					matrix[rowIndexNumber] = new byte[width];
				}
			}
			catch (Exception)
			{
				throw new OutOfMemoryException();
			}
			area = new Area();
		}

		internal Matrix(Size image_size) : this(image_size.Width, image_size.Height)
		{
		}

		/// <summary>
		/// The image of the processing: one byte a pixel, coloured by the palette (the polygon, its overlaps, the marks).
		/// </summary>
		internal Bitmap GetBitmap()
		{
			var bitmap = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
			// The Palette getter returns a copy, so the filled palette must be assigned back.
			bitmap.Palette = FillPalette(bitmap.Palette);
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
			try
			{
				for (int y = 0; y < height; y++)
					System.Runtime.InteropServices.Marshal.Copy(matrix[y], 0, data.Scan0 + y * data.Stride, width);
			}
			finally
			{
				bitmap.UnlockBits(data);
			}
			return bitmap;
		}

		private static System.Drawing.Imaging.ColorPalette FillPalette(System.Drawing.Imaging.ColorPalette palette)
		{
			// Entries 0–22 take the rainbow and 128–150 the same colours raised by 63 per channel,
			// staying within 255 since no channel exceeds 192.
			int i = 0;
			int light = 128;
			for (; i < rainbow.Length; i++, light++)
			{
				var color = rainbow[i];
				palette.Entries[i] = color;
				palette.Entries[light] = System.Drawing.Color.FromArgb(63 + color.R, 63 + color.G, 63 + color.B);
			}

			// The rest, 23–127 and 151–255, become black, so all 256 indices get a colour.
			for (int m = 23, k = 151; m < 128; m++, k++)
			{
				palette.Entries[k] = black;
				palette.Entries[m] = black;
			}
			return palette;
		}
	}
}
