/*
 * Image helpers for the UI: they decide which overlay images to add from parameter comparisons,
 * fit an image into a rectangle or a fixed-size bitmap while keeping its aspect ratio, shrink an
 * image by an integer factor through block averaging, and drop duplicate color entries.
 * DrawImageWithAlign and Resize share one aspect-fit rule. An image is shrunk only when it exceeds
 * the target, so that one side fills it, and it is never enlarged. ScaleImage averages each square
 * pixel block through GetAverageColor when the size divides evenly, and otherwise hands the work
 * to Resize.
 */
using GarraTix;
using GarraTix.Extenders;
using DevExpress.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;

namespace ZennoDor.UI.Extenders
{
	// General extention of class Images
	public static class ImageExtenders
	{
		/// <summary>
		/// An entry is added when addAlways is set, when the parameter name is blank, or when
		/// finalParams holds a value under the parameter plus ".valueText" (tried first) or
		/// ".value". That value must be neither DateTime nor Image, and it must pass the comparison
		/// at index oper against imageProps.value after conversion to double. A null finalParams
		/// with a named parameter and addAlways false adds nothing.
		/// </summary>
		public static void addImageProperties(this List<ImageProperties> images, ElementImageProps imageProps, SortedDictionary<string, object> finalParams, bool addAlways, GarraTix.Extenders.Images collection)
		{
			if (addAlways || string.IsNullOrWhiteSpace(imageProps.parameter) || (finalParams != null && (finalParams.TryGetValue(imageProps.parameter + '.' + AddValueType.valueText.ToString(), out object val) || finalParams.TryGetValue(imageProps.parameter + '.' + AddValueType.value.ToString(), out val)) && !(val is DateTime) && !(val is Image) && CompareOperations.compare[(int)imageProps.oper](ArrayOperations.convertValueToDouble(val), imageProps.value)))
				images.Add(new GarraTix.UI.ImageProperties(collection[imageProps.image] ?? collection[string.Empty], imageProps.image, imageProps.turn, imageProps.opaque, Color.FromArgb(imageProps is MainImageProps ? ((MainImageProps)imageProps).hue : 0)));
		}

		/// <summary>
		/// Draws the image inside Bounds, shrinking it with its aspect ratio kept only when it
		/// exceeds Bounds in either dimension, centering it vertically and placing it horizontally
		/// by alignment.
		/// </summary>
		public static void DrawImageWithAlign(this Graphics g, HorzAlignment alignment, Rectangle Bounds, Image image)
		{
			int width, height;
			bool scaled = image.Width > Bounds.Width || image.Height > Bounds.Height;
			if (scaled)
			{
				// Cross-multiplying compares the aspect ratios without division: a relatively
				// wider image pins width and derives height. Example: 200x100 into 100x100 gives
				// 20000 >= 10000, so the result is 100x50.
				if (image.Width * Bounds.Height >= Bounds.Width * image.Height)
				{
					width = Bounds.Width;
					height = (int)Math.Round((double)(Bounds.Width * image.Height) / (double)image.Width, MidpointRounding.AwayFromZero);
				}
				else
				{
					width = (int)Math.Round((double)(Bounds.Height * image.Width) / (double)image.Height, MidpointRounding.AwayFromZero);
					height = Bounds.Height;
				}
			}
			else
			{
				width = image.Width;
				height = image.Height;
			}

			// Integer division centers the image vertically; the 100x50 example in a 100-high box
			// at Top 0 gets top 25.
			int top = Bounds.Top + (Bounds.Height - height) / 2;

			Rectangle rect;
			switch (alignment)
			{
				case HorzAlignment.Near:
					rect = new Rectangle(Bounds.Left, top, width, height);
					break;

				case HorzAlignment.Far:
					// Both far and center placement keep 2 pixels free on the right; centering
					// takes half of the width left after those 2.
					rect = new Rectangle(Bounds.Right - width - 2, top, width, height);
					break;

				default:
					rect = new Rectangle(Bounds.Left + (Bounds.Width - width - 2) / 2, top, width, height);
					break;
			}

			// Scaled images are stretched into rect, while unscaled ones keep their natural size
			// and are clipped to rect.
			if (scaled)
				g.DrawImage(image, rect);
			else
				g.DrawImageUnscaledAndClipped(image, rect);
		}

		/// <summary>
		/// Keys is checked first, so a missing name yields false and null without going through the
		/// indexer.
		/// </summary>
		public static bool TryGetValue(this DevExpress.Utils.Images imgs, string name, out Image img)
		{
			if (!imgs.Keys.Contains(name))
			{
				img = null;
				return false;
			}

			img = imgs[name];
			return true;
		}
		/// <summary>
		/// Returns a bitmap of exactly width by height with the image centered. Larger images are
		/// shrunk by the aspect-fit rule and smaller ones are copied unscaled. An image of exactly
		/// that size comes back as the same object, so callers cannot assume a new instance.
		/// Example: 300x150 into 100x100 is drawn at 100x50 at offset (0,25).
		/// </summary>
		public static Image Resize(this Image bmp, int width, int height)
		{
			if (bmp.Width > width || bmp.Height > height)
			{
				Bitmap resized = new Bitmap(width, height);
				int targetW, targetH;
				if (bmp.Width * height >= width * bmp.Height)
				{
					targetW = width;
					targetH = (int)Math.Round((double)(width * bmp.Height) / (double)bmp.Width, MidpointRounding.AwayFromZero);
				}
				else
				{
					targetW = (int)Math.Round((double)(height * bmp.Width) / (double)bmp.Height, MidpointRounding.AwayFromZero);
					targetH = height;
				}

				Graphics g = Graphics.FromImage(resized);

				// Высокое качество рендеринга
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;

				// Отрисовка изменённого изображения
				g.DrawImage(bmp, (width - targetW) / 2, (height - targetH) / 2, targetW, targetH);

				bmp = resized;
			}
			else if (bmp.Width < width || bmp.Height < height)
			{
				// This branch runs only when no side is larger and at least one side is smaller;
				// the margins of the new 32-bit ARGB bitmap stay transparent.
				Bitmap resized = new Bitmap(width, height);
				Graphics g = Graphics.FromImage(resized);
				g.DrawImageUnscaledAndClipped(bmp, new Rectangle((width - bmp.Width) / 2, (height - bmp.Height) / 2, bmp.Width, bmp.Height));
				bmp = resized;
			}

			return bmp;
		}
		/// <summary>
		/// Shrinks the image by an integer factor. Example: 100x60 with factor 4 divides evenly,
		/// giving 25x15 where each pixel averages a 4x4 block. With factor 3, the size 33x20 leaves
		/// remainders, so Resize produces the result instead.
		/// </summary>
		internal static System.Drawing.Image ScaleImage(this System.Drawing.Image image, int zoomFactor)
		{
			if (zoomFactor < 1)
			{
				throw new ArgumentOutOfRangeException("zoomFactor", nameof(zoomFactor) + " должен быть больше 1");
			}

			var size = image.Size;

			// Integer division truncates, so a factor larger than either side gives zero and
			// triggers the exception below.
			int width = size.Width / zoomFactor;
			int length = size.Height / zoomFactor;

			if (width <= 0 || length <= 0)
			{
				throw new ArgumentOutOfRangeException("zoomFactor", $"{nameof(width)} должен быть больше нуля.");
			}

			size = image.Size;

			if (size.Width % zoomFactor != 0 || size.Height % zoomFactor != 0)
			{
				return image.Resize(width, length);
			}

			// Copying into a Bitmap gives GetPixel access for any Image subtype.
			Bitmap bitmap = new Bitmap(image);
			Bitmap zoomImage = new Bitmap(width, length);

			int square = zoomFactor * zoomFactor;

			// Here row walks the x axis and column the y axis, matching the x-then-y order of
			// SetPixel and GetPixel. startRow and startColumn mark the top-left corner of each
			// source block.
			for (int row = 0, startRow = 0; row < width; row++, startRow += zoomFactor)
			{
				for (int column = 0, startColumn = 0; column < length; column++, startColumn += zoomFactor)
				{
					zoomImage.SetPixel(row, column, GetAverageColor(bitmap, startRow, startColumn, zoomFactor, square));
				}
			}
			return zoomImage;
		}
		/// <summary>
		/// Узнать цвет в облости (квадратной)
		/// </summary>
		/// <param name="bitmap">Оригинальное изображение</param>
		/// <param name="startRow">Строка, с которой начинается запрос</param>
		/// <param name="startColumn">Колонка, с которой начинается запрос</param>
		/// <param name="length">Длина облости</param>
		/// <param name="square">Количество точек в облости</param>
		private static System.Drawing.Color GetAverageColor(this System.Drawing.Bitmap bitmap, int startRow, int startColumn, int length, int square)
		{
			// Sums all four channels, alpha included, over the length-by-length block and divides
			// each sum by square with integer truncation. square must equal length squared to give
			// a true mean, and the block must lie inside the bitmap or GetPixel throws.
			int sumR = default, sumG = default, sumB = default, row = default;
			int sumA = 0;
			for (row = startRow; row < startRow + length; row++)
			{
				for (int column = startColumn; column < startColumn + length; column++)
				{
					System.Drawing.Color color = bitmap.GetPixel(row, column);
					sumR += color.R;
					sumG += color.G;
					sumB += color.B;
					sumA += color.A;
				}
			}

			sumR /= square;
			sumG /= square;
			sumB /= square;
			sumA /= square;

			return System.Drawing.Color.FromArgb(sumA, sumR, sumG, sumB);
		}
		private static readonly double[] ColorFactors = new double[] { 1d, 0.85, 0.7, 0.55, 0.66, 0.77, 0.88, 1d };
		/// <summary>
		/// Overload that derives square as length times length.
		/// </summary>
		private static System.Drawing.Color GetAverageColor(this System.Drawing.Bitmap bitmap, int startRow, int startColumn, int length)
		{
			int square = length * length;
			return GetAverageColor(bitmap, startRow, startColumn, length, square);
		}
		/// <summary>
		/// Keeps the first entry for each distinct value, comparing with !=, and returns the kept
		/// entries sorted ascending by value. A null input gives null and an empty list gives an
		/// empty array. Each entry is checked against every kept one, so the cost grows
		/// quadratically.
		/// </summary>
		public static ColorProps[] getUniqueColorProps(this List<ColorProps> colorProps)
		{
			if (colorProps == null) return null;
			// Выбор уникальных по значению
			List<ColorProps> uniqueColorProps = new List<ColorProps>(colorProps.Count);
			foreach (var cp in colorProps)
			{
				if (uniqueColorProps.All(x => cp.value != x.value))
				{
					uniqueColorProps.Add(cp);
				}
			}
			return uniqueColorProps.OrderBy(x => x.value).ToArray();
		}

	}
}
