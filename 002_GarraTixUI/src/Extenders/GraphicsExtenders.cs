/*
 * Graphics helpers. One fits a rectangle inside the screen work area, one builds a
 * rounded-rectangle path, and the rest convert image collections between the project's own type
 * and DevExpress's ImageCollection, or deep-copy a DevExpress collection. The conversions copy
 * ImageSize and each image with its key in index order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using GarraTix.Extenders;
using ImageCollection = DevExpress.Utils.ImageCollection;
using DevExpress.Utils;

namespace GarraTix.UI.Extenders
{
	/// <summary>
	/// Расширения для работы с графикой
	/// </summary>
	public static class GraphicsExtenders
	{
		/// <summary>
		/// Коррекция границ для виндовых компонентов работы с позицией
		/// </summary>
		/// <param name="rect">Прямоугольник</param>
		/// <param name="specified">Указание, чего не хватает</param>
		/// <returns>Корректный прямоугольник</returns>
		public static Rectangle getCorrectedBounds(this Rectangle rect, BoundsSpecified specified)
		{
			// Uses the rectangle itself to choose the screen whose work area applies.
			return getCorrectedBounds(rect, specified, rect);
		}
		/// <summary>
		/// Коррекция границ для виндовых компонентов работы с позицией
		/// </summary>
		/// <param name="rect">Прямоугольник</param>
		/// <param name="specified">Указание, чего не хватает</param>
		/// <param name="ownerRect">Окно для которого происходит коррекция</param>
		/// <returns>Корректный прямоугольник</returns>
		public static Rectangle getCorrectedBounds(this Rectangle rect, BoundsSpecified specified, Rectangle ownerRect)
		{
			// Uses the work area of the screen that contains ownerRect, which excludes areas such
			// as the taskbar.
			Rectangle workingRectangle = Screen.GetWorkingArea(ownerRect);

			// Size is clamped before position, so the X and Y shifts below use the clamped width
			// and height. Only the bounds named in specified are changed.
			if((specified & BoundsSpecified.Width) != BoundsSpecified.None)
			{
				if(rect.Width < 0)
				{
					rect.Width = 0;
				}
				else if(rect.Width > workingRectangle.Width)
				{
					rect.Width = workingRectangle.Width;
				}
			}

			if((specified & BoundsSpecified.Height) != BoundsSpecified.None)
			{
				if(rect.Height < 0)
				{
					rect.Height = 0;
				}
				else if(rect.Height > workingRectangle.Height)
				{
					rect.Height = workingRectangle.Height;
				}
			}

			// A left edge beyond the work area snaps to its left; otherwise an overflowing right
			// edge is pulled back. Example with a work area of 0..1920: X=1800 and Width=300 give
			// Right=2100, so X becomes 1620.
			if((specified & BoundsSpecified.X) != BoundsSpecified.None)
			{
				if(rect.Left < workingRectangle.Left)
				{
					rect.X = workingRectangle.Left;
				}
				else if(rect.Right > workingRectangle.Right)
				{
					rect.X = workingRectangle.Right - rect.Width;
				}
			}

			if((specified & BoundsSpecified.Y) != BoundsSpecified.None)
			{
				if(rect.Top < workingRectangle.Top)
				{
					rect.Y = workingRectangle.Top;
				}
				else if(rect.Bottom > workingRectangle.Bottom)
				{
					rect.Y = workingRectangle.Bottom - rect.Height;
				}
			}

			return rect;
		}
		/// <summary>
		/// Создание прямоугольника с закругленными углами
		/// </summary>
		/// <param name="rect">Начальный прямоугольник</param>
		/// <param name="radius">Радиус закруглений</param>
		/// <returns>путь, с закругленными углами</returns>
		public static GraphicsPath GetRoundedRectangle(Rectangle rect, float radius)
		{
			GraphicsPath path = new GraphicsPath();

			// A negative or near-zero radius gives a plain rectangle path.
			if(radius < 0 || Math.Abs(radius) < 0.05)
			{
				path.AddRectangle(rect);
				return path;
			}

			// The radius is capped at half the shorter side. For example, a 100x40 rectangle with
			// radius 30 uses radius 20 and diameter 40, so the short sides become full
			// semicircles.
			radius = Math.Min(radius, Math.Min(rect.Width / 2.0f, rect.Height / 2.0f));
			float diameter = radius * 2;
			RectangleF arcRect = new RectangleF(rect.Location, new SizeF(diameter, diameter));
			// верхний, левый угол
			path.AddArc(arcRect, 180, 90);
			// верхний, правый угол
			arcRect.X = rect.Right - diameter;
			path.AddArc(arcRect, 270, 90);
			// нижний, правый угол
			arcRect.Y = rect.Bottom - diameter;
			path.AddArc(arcRect, 0, 90);
			// нижний, левый угол
			arcRect.X = rect.Left;
			path.AddArc(arcRect, 90, 90);
			// AddArc joins consecutive arcs with straight edges, and CloseFigure adds the final
			// left edge back to the first arc. The caller owns the returned path.
			path.CloseFigure();
			return path;
		}
		public static ImageCollection ToDEImageCollection(this GarraTix.Extenders.ImageCollection collection)
		{
			// Преобразование коллекции
			if (collection == null)
			{
				return null;
			}
			ImageCollection result = new ImageCollection();
			result.ImageSize = collection.ImageSize;
			for (int i = 0; i < collection.Images.Count; i++)
			{
				result.AddImage(collection.Images[i], collection.Images.KeyOf(i));
			}
			return result;
		}
		public static GarraTix.Extenders.ImageCollection ToAGImageCollection(this ImageCollection collection)
		{
			// Преобразование коллекции
			if (collection == null)
			{
				return null;
			}
			GarraTix.Extenders.ImageCollection result = new GarraTix.Extenders.ImageCollection();
			result.ImageSize = collection.ImageSize;
			for (int i = 0; i < collection.Images.Count; i++)
			{
				result.AddImage(collection.Images[i], collection.Images.Keys[i]);
			}
			return result;
		}
		/// <summary>
		/// Unlike the two conversions, this does not map null to null; a null collection throws
		/// when ImageSize is read.
		/// </summary>
		public static ImageCollection createCopy(this ImageCollection images)
		{
			ImageCollection result = new ImageCollection();
			result.ImageSize = images.ImageSize;
			for (int i = 0; i < images.Images.Count; i++)
			{
				// Each image is cloned while its lock is held, so the copy's images are separate
				// Image objects from the source's.
				lock (images.Images[i])
				{
					result.AddImage((Image)images.Images[i].Clone(), images.Images.Keys[i]);
				}
			}
			return result;
		}
	}
}
