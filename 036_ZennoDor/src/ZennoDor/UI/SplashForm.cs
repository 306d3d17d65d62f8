/*
 * Builds a borderless splash window from a base image and one of nine randomly chosen pictures,
 * both decoded from resources through EncryptHandler.Decrypt, then overlays two caption lines and,
 * when no import folder is set, an empty progress frame. RenderSplash composes the picture into
 * splashBitmap and must run before the window handle is created, because SplashForm_HandleCreated
 * pushes that bitmap to the window. The Progress setter then paints onto the same bitmap and
 * pushes it again. Escape or a double-click close the splash through CloseSplash.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Properties;

namespace ZennoDor.UI
{
	public partial class SplashForm : Form
	{
		private readonly Font textFont = new Font("Microsoft Sans Serif", 9.5f, FontStyle.Regular, GraphicsUnit.Point);

		private readonly Point textOrigin = new Point(0, 367);

		private readonly Point imageOffset = new Point(0, -20);

		/// <summary>
		/// Backgrounds are numbered 1 to this count; RenderSplash builds resource names "bg01"
		/// through "bg09" from it.
		/// </summary>
		private const int BackgroundCount = 9;

		private Bitmap splashBitmap;

		private readonly Rectangle progressFrame = new Rectangle(ProgressLeft, 408, 100, 10);

		private readonly Rectangle progressBar = new Rectangle(190, 410, 97, 7);

		private const int ProgressLeft = 188;

		private readonly ResourceManager resources = new ResourceManager(Resources.ResourceManager.BaseName, typeof(Resources).Assembly);

		/// <summary>
		/// Points at one of the three caption dictionaries; RenderSplash stores each line's
		/// measured rectangle back into it under the line's key.
		/// </summary>
		private Dictionary<string, Rectangle> currentLines;

		private readonly string version = string.Empty;

		private readonly Dictionary<string, Rectangle> manufacturerLines = new Dictionary<string, Rectangle>
		{
			{
				"Изготовитель: Общество с Ограниченной Ответственностью",
				Rectangle.Empty
			},
			{
				Assembly.GetExecutingAssembly().GetName().Version!.ToString() + " " + ((!Environment.Is64BitProcess) ? "" : "(x64)") + " Сборка 625 от 02.10.2025",
				Rectangle.Empty
			}
		};

		private readonly Dictionary<string, Rectangle> producerLines = new Dictionary<string, Rectangle>
		{
			{
				"Производитель: Общество с Ограниченной Ответственностью",
				Rectangle.Empty
			},
			{
				Assembly.GetExecutingAssembly().GetName().Version!.ToString() + " " + ((!Environment.Is64BitProcess) ? "" : "(x64)") + " Сборка 625 от 02.10.2025",
				Rectangle.Empty
			}
		};

		private readonly Dictionary<string, Rectangle> designerLines = new Dictionary<string, Rectangle>
		{
			{
				"Производитель: Дизайн Технологический институт регистрирующей техники и экологического мониторинга",
				Rectangle.Empty
			},
			{
				Assembly.GetExecutingAssembly().GetName().Version!.ToString() + " " + ((!Environment.Is64BitProcess) ? "" : "(x64)") + " Сборка 625 от 02.10.2025",
				Rectangle.Empty
			}
		};

		private IContainer components;

		/// <summary>
		/// Divisor for the Progress setter; set it to a positive value before assigning Progress.
		/// </summary>
		internal int ProgressMaximum;

		public SplashForm()
		{
			InitializeComponent();
			// Skipped in the designer so the assembly version is read only at run time.
			if (base.DesignMode)
			{
				return;
			}
			version = Assembly.GetExecutingAssembly().GetName().Version!.ToString();
		}

		internal void RenderSplash(bool manufacturerMode, bool designerMode)
		{
			Image image = Image.FromStream(new MemoryStream(EncryptHandler.Decrypt((byte[])resources.GetObject("bgMain"))));
			int num = new Random().Next(BackgroundCount) + 1;
			Image picture = Image.FromStream(new MemoryStream(EncryptHandler.Decrypt((byte[])resources.GetObject("bg0" + num.ToString()))));
			int width = image.Width;
			// The bitmap is taller than the base image because the offset is negative: an image
			// 400 high gives 420.
			int height = image.Height - imageOffset.Y;
			if (base.Height != height || base.Width != width)
			{
				SetBounds(base.Left, base.Top, width, height);
			}
			splashBitmap = new Bitmap(width, height);
			using (Graphics graphics = Graphics.FromImage(splashBitmap))
			{
				graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
				graphics.DrawImageUnscaledAndClipped(image, new Rectangle(0, -imageOffset.Y, image.Width, image.Height));
				// Centres the picture horizontally against the resized width and puts its bottom
				// edge at y 300; a width of 480 and a picture 200 wide give x 140.
				graphics.DrawImageUnscaledAndClipped(picture, new Rectangle((base.Width - picture.Width) / 2, 300 - picture.Height, picture.Width, picture.Height));
				// Manufacturer mode wins over designer mode; with neither set, the producer
				// captions are shown.
				currentLines = ((!manufacturerMode) ? ((!designerMode) ? producerLines : designerLines) : manufacturerLines);
				Point point = textOrigin;
				StringFormat stringFormat = new StringFormat(StringFormat.GenericDefault);
				stringFormat.Alignment |= StringAlignment.Far;
				lock (currentLines)
				{
					// Iterates over a snapshot, because the loop writes rectangles back into the
					// dictionary, and changing it during direct enumeration would throw.
					KeyValuePair<string, Rectangle>[] lines = currentLines.ToArray();
					for (int i = 0; i < lines.Length; i++)
					{
						KeyValuePair<string, Rectangle> keyValuePair = lines[i];
						string text = keyValuePair.Key.Trim();
						if (string.IsNullOrEmpty(text))
						{
							// A blank line draws nothing and moves the next line down 6 pixels.
							point.Offset(0, 6);
							continue;
						}
						SizeF sizeF = graphics.MeasureString(text, textFont);
						currentLines[keyValuePair.Key] = new Rectangle(point.X - (int)sizeF.Width, point.Y, (int)sizeF.Width, (int)sizeF.Height);
						graphics.DrawString(text, textFont, Brushes.White, new Rectangle(point.X, point.Y, 254, (int)sizeF.Height), stringFormat);
						// Lines stack downward by their measured heights from textOrigin.
						point.Offset(0, (int)sizeF.Height);
					}
				}
				// The outline is drawn only when no import folder is configured; Progress still
				// fills inside it either way.
				if (ZennoDor.Classes.GlobalSettings.importFolder == null)
				{
					graphics.DrawRectangle(Pens.Silver, progressFrame);
				}
			}
		}

		private void SplashForm_HandleCreated(object sender, EventArgs e)
		{
			if (base.DesignMode)
			{
				return;
			}
			int exStyle = base.CreateParams.ExStyle;
			// Adds a bit to the current extended style and writes it back through SetWindowLong
			// before the composed bitmap is pushed.
			exStyle |= 0x80000;
			FilePermissions.SetWindowLong(base.Handle, -20, exStyle);
			if (splashBitmap != null)
			{
				FilePermissions.UpdateLayeredWindow(this, splashBitmap, byte.MaxValue);
			}
		}

		internal void CloseSplash()
		{
			// Cleared before closing, so the bootstrap no longer holds this form even if Close
			// throws and the error is swallowed.
			AppBootstrap.SplashWindow = null;
			try
			{
				Close();
			}
			catch
			{
			}
		}

		internal int Progress
		{
			set
			{
				Bitmap bitmap = splashBitmap;
				if (bitmap != null)
				{
					using (Graphics graphics = Graphics.FromImage(splashBitmap))
					{
						// Fills from the left edge, never erasing, so a lower value leaves the
						// longer bar in place; with ProgressMaximum 10, value 5 gives 5 × 97 / 10
						// = 48.5 pixels.
						graphics.FillRectangle(Brushes.Silver, progressBar.X, progressBar.Y, value * progressBar.Width / (float)ProgressMaximum, progressBar.Height);
					}
					FilePermissions.UpdateLayeredWindow(this, splashBitmap, byte.MaxValue);
				}
			}
		}

		private void SplashForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				CloseSplash();
			}
		}

		private void SplashForm_DoubleClick(object sender, EventArgs e)
		{
			CloseSplash();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
