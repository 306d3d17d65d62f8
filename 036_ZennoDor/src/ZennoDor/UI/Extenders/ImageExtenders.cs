/*
 * Helpers that decide which element images are shown and fit images into a given area.
 * addImageProperties adds an image only when a numeric parameter value passes a comparison, and
 * falls back to the collection's empty-key image when the named one is missing. DrawImageWithAlign
 * and Resize both shrink oversized images to fit while keeping aspect ratio. Downscale averages
 * square pixel blocks through AverageColor when the size divides evenly by the factor, and hands
 * off to Resize when it does not.
 */
using DevExpress.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using GarraTix.Extenders;

namespace ZennoDor.UI.Extenders
{
	public static partial class ImageExtenders
	{
		/// <summary>
		/// Функція додає до обробного списку зображень даного елементу
		/// </summary>
		/// <param name="imageProps"></param>
		/// <param name="collection"></param>
		public static void addImageProperties(this List<ImageProperties> images, ElementImageProps imageProps, SortedDictionary<string, object> finalParams, bool addAlways,
			GarraTix.Extenders.KeyedImages collection)
		{
			// With addAlways false and a parameter name set, the image is added only if that
			// parameter passes the comparison; a blank parameter name adds it unconditionally.
			if (!addAlways)
			{
				if (!string.IsNullOrWhiteSpace(imageProps.parameter))
				{
					if (finalParams == null) return;
					object val;
					if (!finalParams.TryGetValue(imageProps.parameter + "_" + AddValueType.Max.ToString(), out val)
						&& !finalParams.TryGetValue(imageProps.parameter + "_" + AddValueType.Avg.ToString(), out val)) return;
					// DateTime and Image values have no numeric form for the comparison, so they
					// suppress the image.
					if (val is DateTime || val is Image) return;

					// The operator enum indexes the compare table; the parameter value is the left
					// operand and imageProps.value the right.
					if (!CompareOperations.compare[(int)imageProps.oper](ArrayOperations.convertValueToDouble(val), imageProps.value)) return;
				}
			}
			Image img = collection[imageProps.image];
			if (img == null) img = collection[String.Empty];
			// Only MainImageProps carries a hue; other props get Color.FromArgb(0), which is
			// transparent black.
			images.Add(new GarraTix.UI.ImageProperties(img, imageProps.image, imageProps.turn, imageProps.opaque, Color.FromArgb((imageProps is MainImageProps) ? ((MainImageProps)imageProps).hue : 0)));
		}

		/// <summary>
		/// Функція малює зображення в зазначеному вирівнюванні
		/// </summary>
		/// <param name="g"></param>
		/// <param name="alignment">режим вирівнювання</param>
		/// <param name="Bounds">границі поля малювання</param>
		/// <param name="image">зображення для малювання</param>
		public static void DrawImageWithAlign(this Graphics g, HorzAlignment alignment, Rectangle Bounds, Image image)
		{
			// An image larger than the bounds in either dimension is scaled down to fit; otherwise
			// it is drawn at native size.
			if (image.Width > Bounds.Width || image.Height > Bounds.Height)
			{
				int w, h;
				// Cross-multiplied aspect test: a relatively wider image is limited by width, e.g.
				// a 200x100 image in 100x100 bounds gives 20000 >= 10000, so w=100, h=50.
				if (image.Width * Bounds.Height >= Bounds.Width * image.Height)
				{
					w = Bounds.Width;
					h = (int)Math.Round(Bounds.Width * image.Height / (double)image.Width, MidpointRounding.AwayFromZero);
				}
				else
				{
					w = (int)Math.Round(Bounds.Height * image.Width / (double)image.Height, MidpointRounding.AwayFromZero);
					h = Bounds.Height;
				}
				// Centred vertically; integer division puts an odd leftover pixel below the image.
				int y = Bounds.Top + (Bounds.Height - h) / 2;
				Rectangle r;
				switch (alignment)
				{
					case HorzAlignment.Near: r = new Rectangle(Bounds.Left, y, w, h); break;
					// Far and centred placements keep 2 pixels free on the right, while Near
					// starts flush at the left edge.
					case HorzAlignment.Far: r = new Rectangle(Bounds.Right - w - 2, y, w, h); break;
					default: r = new Rectangle(Bounds.Left + (Bounds.Width - w - 2) / 2, y, w, h); break;

				}
				g.DrawImage(image, r);
			}
			else
			{
				int y = Bounds.Top + (Bounds.Height - image.Height) / 2;
				Rectangle r;
				switch (alignment)
				{
					case HorzAlignment.Near:
						r = new Rectangle(Bounds.Left, y, image.Width, image.Height);
						break;
					case HorzAlignment.Far:
						r = new Rectangle(Bounds.Right - image.Width - 2, y, image.Width, image.Height);
						break;
					default:
						r = new Rectangle(Bounds.Left + (Bounds.Width - image.Width - 2) / 2, y, image.Width, image.Height);
						break;
				}
				g.DrawImageUnscaledAndClipped(image, r);
			}
		}
		/// <summary>
		/// Функція повертає в зазначену змінну зображення в колекції,
		/// у разі успіху - true, інакше - false;
		/// </summary>
		/// <param name="imgs"></param>
		/// <param name="name"></param>
		/// <param name="img"></param>
		public static bool TryGetValue(this DevExpress.Utils.Images imgs, string name, out Image img)
		{
			// Membership is tested through Keys before indexing, so a missing name yields null and
			// false.
			if (!imgs.Keys.Contains(name))
			{
				img = null;
				return false;
			}
			img = imgs[name];
			return true;
		}

		/// <summary>
		/// Функція змінює розмір зображення до зазначеного, зображення розташовується відносно центру
		/// </summary>
		/// <param name="bmp"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <returns></returns>
		public static Image Resize(this Image bmp, int width, int height)
		{
			// Any size mismatch gives a new width x height bitmap; an image already exactly that
			// size is returned as the same instance.
			if (bmp.Width > width || bmp.Height > height)
			{
				// A relatively taller image is limited by height, e.g. 100x200 into 50x50: 5000 <
				// 10000, so w=25, h=50, drawn at x=12 with transparent margins.
				if (bmp.Width * height < width * bmp.Height)
				{
					Bitmap bitmap = new Bitmap(width, height);
					int w = (int)Math.Round(height * bmp.Width / (double)bmp.Height, MidpointRounding.AwayFromZero);
					int h = height;
					Graphics graphics = Graphics.FromImage(bitmap);
					graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
					graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					graphics.DrawImage(bmp, (width - w) / 2, (height - h) / 2, w, h);
					bmp = bitmap;
				}
				else
				{
					Bitmap bitmap = new Bitmap(width, height);
					int w = width;
					int h = (int)Math.Round(width * bmp.Height / (double)bmp.Width, MidpointRounding.AwayFromZero);
					Graphics graphics = Graphics.FromImage(bitmap);
					graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
					graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
					graphics.DrawImage(bmp, (width - w) / 2, (height - h) / 2, w, h);
					bmp = bitmap;
				}
			}
			else if (bmp.Width < width || bmp.Height < height)
			{
				Bitmap bitmap = new Bitmap(width, height);
				Graphics graphic = Graphics.FromImage(bitmap);
				graphic.DrawImageUnscaledAndClipped(bmp, new Rectangle((width - bmp.Width) / 2, (height - bmp.Height) / 2, bmp.Width, bmp.Height));
				bmp = bitmap;
			}
			return bmp;
		}

		/// <summary>
		/// Функція масштабує зображення
		/// </summary>
		/// <param name="image"></param>
		/// <param name="multiplier">додатнє ціле число</param>
		/// <returns></returns>
		internal static Image Downscale(this Image image, int multiplier)
		{
			// A multiplier below 1 would mean division by zero or enlargement, so it is rejected.
			if (multiplier < 1) throw new ArgumentOutOfRangeException("multiplier", "Multiplier must be positive integer");
			var newWidth = image.Size.Width / multiplier;
			var newHeight = image.Size.Height / multiplier;
			// Integer division can reach zero, e.g. a 3-pixel-wide image with multiplier 4, which
			// cannot form a bitmap.
			if (newWidth <= 0 || newHeight <= 0) throw new ArgumentOutOfRangeException("multiplier", "Multiplier is too big");
			Size size = image.Size;
			// Uneven sizes would leave leftover pixels outside whole blocks, so Resize is used
			// instead, e.g. 10x9 by 2 becomes Resize(5, 4).
			if (size.Width % multiplier != 0 || image.Size.Height % multiplier != 0) return image.Resize(newWidth, newHeight);
			// Copying into a Bitmap gives GetPixel access for any Image; the copy is disposed
			// while the returned result stays independent.
			using (Bitmap source = new Bitmap(image))
			{
				Bitmap result = new Bitmap(newWidth, newHeight);
				int square = multiplier * multiplier;
				// Target pixel (tx, ty) takes the block starting at source (tx*m, ty*m).
				for (int targetX = 0, sourceX = 0; targetX < newWidth; targetX++, sourceX += multiplier)
					for (int targetY = 0, sourceY = 0; targetY < newHeight; targetY++, sourceY += multiplier)
						result.SetPixel(targetX, targetY, AverageColor(source, sourceX, sourceY, multiplier, square));
				return result;
			}
		}
		/// <summary>
		/// Функція визначає колір, яким повинен бути заповнений пікселі зображення після зменшення
		/// </summary>
		/// <param name="bitmap"></param>
		/// <param name="left">координата Х</param>
		/// <param name="top">координата Y</param>
		/// <param name="size">множник, на який було зменшенно зображення</param>
		/// <param name="pixelCount">кількість пікселів у блоці</param>
		/// <returns></returns>
		private static Color AverageColor(this Bitmap bitmap, int left, int top, int size, int pixelCount)
		{
			// Sums each channel over the size x size block; e.g. red values 10, 11, 11, 11 total
			// 43, and 43/4 truncates to 10.
			int alpha = 0, red = 0, green = 0, blue = 0;
			for (var x = left; x < left + size; x++)
				for (var y = top; y < top + size; y++)
				{
					var color = bitmap.GetPixel(x, y);
					alpha += color.A;
					red += color.R;
					green += color.G;
					blue += color.B;
				}
			// Dividing by pixelCount gives the true mean only when it equals size*size, as
			// Downscale passes it.
			alpha /= pixelCount;
			red /= pixelCount;
			green /= pixelCount;
			blue /= pixelCount;

			return Color.FromArgb(alpha, red, green, blue);
		}

		/// <summary>
		/// Function return from source array collection of unique ColorProps
		/// </summary>
		/// <param name="colorProps"></param>
		/// <returns></returns>
		public static ColorProps[] getUniqueColorProps(this List<ColorProps> colorProps)
		{
			// Null input returns null rather than an empty array.
			if (colorProps == null) return null;
			var result = new List<ColorProps>(colorProps.Count);
			//Fill list with notDublicated items
			foreach (var cp in colorProps)
				if (result.All(e => cp.value != e.value))
					result.Add(cp);
			//sort result according value
			return result.OrderBy(e => e.value).ToArray();
		}
	}
}
