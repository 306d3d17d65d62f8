/*
 * Painters for DevExpress grid cells, each drawing into a RowCellCustomDraw event through
 * PerformDraw: a wrapped callback, an aligned image, a padded rectangle outline or fill, fixed
 * text, or a row of tinted icons with text. CompositePainter runs its painters in list order and
 * stops as soon as one marks the event handled. Image painters lock each Image instance while
 * drawing, so they serialize with any other code that locks the same object.
 */
using GarraTix.Extenders;
using ZennoDor.UI.Extenders;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

class ActionCellPainter : CellPaintHandler
{
	readonly Action<RowCellCustomDrawEventArgs> action;

	public ActionCellPainter(Action<RowCellCustomDrawEventArgs> e)
	{
		// Rejecting null here means PerformDraw never has to check the delegate.
		if (e is null)
			throw new ArgumentNullException(nameof(e));

		this.action = e;
	}

	public void PerformDraw(RowCellCustomDrawEventArgs e) => action(e);
}

abstract class ImageCellPainterBase : CellPaintHandler
{
	public Image Image { get; }

	protected ImageCellPainterBase(Image e)
		=> Image = e;

	public void PerformDraw(RowCellCustomDrawEventArgs e)
	{
		// A null Image makes this lock throw ArgumentNullException when drawing, not at
		// construction.
		lock (Image) DrawContent(e);
	}

	protected abstract void DrawContent(RowCellCustomDrawEventArgs e);
}

class ImageCellPainter : ImageCellPainterBase
{
	public ImageCellPainter(Image e) : base(e) { }

	protected override void DrawContent(RowCellCustomDrawEventArgs e)
		=> ZennoDor.UI.Extenders.ImageExtenders.DrawImageWithAlign(e.Graphics, e.Appearance.TextOptions.HAlignment, e.Bounds, Image);
}

class RectangleBorderPainter : CellPaintHandler
{
	readonly Pen pen;
	readonly Padding padding;

	public RectangleBorderPainter(Pen pen, Padding padding)
		=> (this.pen, this.padding) = (pen, padding);

	public void PerformDraw(RowCellCustomDrawEventArgs e) =>
		e.Graphics.DrawRectangle(pen, e.Bounds.ApplyPadding(padding));
}

class RectangleFillPainter : CellPaintHandler
{
	readonly Brush brush;
	readonly Padding padding;

	public RectangleFillPainter(Brush brush, Padding padding)
		=> (this.brush, this.padding) = (brush, padding);

	public void PerformDraw(RowCellCustomDrawEventArgs e) =>
		e.Graphics.FillRectangle(brush, e.Bounds.ApplyPadding(padding));
}

class CompositePainter : CellPaintHandler
{
	readonly List<CellPaintHandler> drawAdapters;

	public List<CellPaintHandler> Painters { get => drawAdapters; }

	public CompositePainter()
	{
		drawAdapters = new List<CellPaintHandler>();
	}

	public void Add(CellPaintHandler drawAdapter)
	{
		Painters.Add(drawAdapter);
	}

	public void PerformDraw(RowCellCustomDrawEventArgs e)
	{
		foreach (var adapter in Painters)
		{
			// Checked before each painter, so a painter that sets Handled, such as
			// ImageStripPainter with Near or Far alignment, suppresses all later ones; if Handled
			// is already set on entry, nothing draws.
			if (e.Handled)
				return;
			adapter.PerformDraw(e);
		}
	}
}

class TextPainter : CellPaintHandler
{
	public string Value { get; }

	public TextPainter(string e)
		=> Value = e;

	public void PerformDraw(RowCellCustomDrawEventArgs e)
	{
		var rect = e.Bounds;

		if (e.Cell is GridCellInfo gci)
		{
			var b = gci.ViewInfo.GetTextBounds();
			// Keeps the text-bounds size but moves it by the cell's location, so the string lands
			// in the grid's own text area.
			rect = new Rectangle(rect.Location.WithOffset(b.Location), b.Size);
		}
		e.Graphics.DrawString(Value, e.Appearance.Font, e.Appearance.GetForeBrush
			(e.Cache), rect, e.Appearance.GetStringFormat());
	}

	public override string ToString() { return Value; }
}

class ImageStripPainter : CellPaintHandler
{
	readonly Image[] images;
	readonly int[] colors;
	readonly string LinkedText;
	readonly Size sideLen;
	readonly ImageAttributes imageAttributes = new ImageAttributes();

	public ImageStripPainter(Image[] images, int[] colors, Size side, string e)
		=> (this.images, this.colors, LinkedText, this.sideLen)
		= (images, colors, e, side);

	public void PerformDraw(RowCellCustomDrawEventArgs e)
	{
		HorzAlignment halignment = e.Column.AppearanceCell.TextOptions.HAlignment;
		int offset = 0;
		int left;
		// With no images, left marks where text would start: the far edge minus one icon slot, or
		// just past one icon slot on the near side.
		if (halignment == HorzAlignment.Far)
			left = e.Bounds.Width - sideLen.Width - 2;
		else
			left = 2 + sideLen.Width + 2;

		if (images != null)
		{
			// A strip of n icons is n*(w+2)-2 wide plus a 2px margin; for width 100, side 16 and 3
			// images, left is 100-52-2=46, giving icons at 46, 64 and 82.
			if (halignment == HorzAlignment.Far)
				left = e.Bounds.Width - ((sideLen.Width + 2) * images.Length - 2) - 2;
			else
				left = 2;

			for (int i = 0; i < images.Length; i++)
			{
				Image image = images[i];

				lock (image)
				{
					int imageLeft = left + offset;
					// Icons that would cross the cell edge are skipped, but offset still advances,
					// so later slots keep their positions.
					if (imageLeft >= 0 && imageLeft + sideLen.Width <= e.Bounds.Width)
					{
						// When colors is non-null it is indexed by i, so it must be at least as
						// long as images.
						imageAttributes.SetColorMatrix((colors != null ?
							Color.FromArgb(colors[i]) : ColorExtenders.noHue).getColorMatrix());
						// The icon is stretched to sideLen.Width and centred vertically by its own
						// height; sideLen.Height is not used.
						e.Graphics.DrawImage(image, new Rectangle(e.Bounds.Left + imageLeft, e.Bounds.Top + (e.Bounds.Height - image.Height) / 2, sideLen.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
					}
					offset += sideLen.Width + 2;
				}
			}
		}

		// Text is drawn only for Near or Far; with Center or Default the event stays unhandled, so
		// later painters or the grid's default drawing still run.
		if (!(halignment == HorzAlignment.Center || halignment == HorzAlignment.Default))
		{
			var sz = e.Graphics.MeasureString(LinkedText, e.Appearance.Font);

			float stringLeft;
			if (halignment == HorzAlignment.Near)
				stringLeft = left + offset;
			else if (halignment == HorzAlignment.Far)
				stringLeft = left - sz.Width - 2;
			else
				stringLeft = left - sz.Width;

			if (stringLeft < 2) stringLeft = 2;

			// Near text runs to the cell's right edge; Far text ends at the strip start, for
			// example left 46 and text 30 wide give start 14 and width 32.
			float width = (halignment == HorzAlignment.Near ? e.Bounds.Width : left) - stringLeft;

			if (width > 0)
			{
				e.Graphics.DrawString(LinkedText, e.Appearance.Font, e.Appearance.GetForeBrush
					(e.Cache), new RectangleF(e.Bounds.Left + stringLeft, e.Bounds.Top + (e.Bounds.Height - sz.Height) / 2, width, sz.Height));
			}
			// Marking the event handled stops the grid's default text and any later composite
			// painters.
			e.Handled = true;
		}
	}
}
