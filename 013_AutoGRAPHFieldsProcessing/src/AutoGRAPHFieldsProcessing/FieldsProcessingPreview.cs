/*
 * Draws a graph bitmap from manageCurves onto a white control and keeps it so regions can be
 * redrawn later. DrawTrace builds it from four size-scaled anchor points and stores it in the
 * shared field; Repaint reads that field and draws nothing until it is set.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using System.Collections.Generic;

namespace AutoGRAPHFieldsProcessing
{
	public sealed class FieldsProcessingPreview : UserControl
	{
		private Bitmap bitmap;
		private IContainer components;

		public FieldsProcessingPreview()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Anchors follow the current size: at the default 575x214, num is 287 and num2 is 21,
		/// giving (237, 205.8), (237, 128.4), (337, 85.6) and (337, 4.2).
		/// </summary>
		private AreaPoint[] GetDefaultAreaPoints()
		{
			int num = this.Width / 2;
			int num2 = this.Height / 10;
			return new AreaPoint[]
			{
				new AreaPoint(num - 50, num2 * 9.8),
				new AreaPoint(num - 50, Height / 5.0 * 3.0),
				new AreaPoint(num + 50, Height / 5.0 * 2.0),
				new AreaPoint(num + 50, num2 * 0.2)
			};
		}

        public void DrawTrace(IZennoDor shellProvider, List<Unit> unitList, int unitIndex, uint penMask)
        {
            // A null provider returns early, leaving any earlier bitmap in place for Repaint.
            if (shellProvider == null)
            {
                return;
            }
            this.DoubleBuffered = true;
            manageCurves manageCurves = new manageCurves(shellProvider);
            this.bitmap = manageCurves.createFullGraphWithSpecifiedUnits(this.GetDefaultAreaPoints(), unitList, this.Width, this.Height, unitIndex, penMask);
            if (this.bitmap != null)
            {
                using (Graphics graphics = base.CreateGraphics())
                {
                    graphics.DrawImageUnscaled(this.bitmap, 0, 0);
                }
            }
            this.DoubleBuffered = false;
        }

		public void Repaint(Rectangle rectangle)
		{
			this.DoubleBuffered = true;
			if (this.bitmap != null)
			{
				using (Graphics graphics = base.CreateGraphics())
				{
					// Source and destination rectangles match, so only that region is refreshed,
					// at its own position.
					graphics.DrawImage(this.bitmap, rectangle, rectangle, GraphicsUnit.Pixel);
				}
			}
			this.DoubleBuffered = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.Name = "FieldsProcessingPreview";
			this.Size = new Size(575, 214);
			this.ResumeLayout(false);
		}
	}
}
