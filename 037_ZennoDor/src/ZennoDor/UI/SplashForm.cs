/*
 * Builds a borderless splash window by drawing a decrypted background and one randomly chosen
 * decrypted picture into an off-screen bitmap, then writing two text lines and, in some cases, a
 * progress frame onto it. PaintSplash builds that bitmap, and it must run before the form loads
 * for the load handler to show it. The load handler makes the window layered and pushes the bitmap
 * to it. Setting Progress paints more of the bar onto the same bitmap and pushes it again.
 * Pressing Escape or clicking closes the splash through CloseSplash, which also clears the static
 * AppBootstrap.SplashScreen reference.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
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
		public SplashForm()
		{
			this.InitializeComponent();
			if (base.DesignMode)
			{
				return;
			}
			this.version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		internal void PaintSplash(bool special = false, bool variant = true)
		{
			Image background = Image.FromStream(new MemoryStream(EncryptHandler.Decrypt((byte[])this.resources.GetObject(ResourceStrings.Decrypt("", 59064)))));
			string prefix = ResourceStrings.Decrypt("", 63565);
			// Next(9) returns 0 to 8, so the index runs from 1 to 9. It is then formatted and
			// appended to the prefix to form the resource key.
			int index = new Random().Next(SplashImageCount) + 1;
			Image image = Image.FromStream(new MemoryStream(EncryptHandler.Decrypt((byte[])this.resources.GetObject(prefix + index.ToString(ResourceStrings.Decrypt("", 61431))))));
			int width = background.Width;
			// skinOffset.Y is -20, so the window is 20 pixels taller than the background. The
			// background is drawn at y = 20, leaving a strip at the top.
			int height = background.Height - this.skinOffset.Y;
			if (base.Width != width || base.Height != height)
			{
				base.SetBounds(base.Left, base.Top, width, height);
			}
			this.skin = new Bitmap(width, height);
			using (Graphics graphics = Graphics.FromImage(this.skin))
			{
				graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
				graphics.SmoothingMode = SmoothingMode.AntiAlias;
				graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;
				graphics.DrawImageUnscaledAndClipped(background, new Rectangle(0, -this.skinOffset.Y, background.Width, background.Height));
				// Centres the picture horizontally and puts its bottom edge at y = 300.
				graphics.DrawImageUnscaledAndClipped(image, new Rectangle((base.Width - image.Width) / 2, 300 - image.Height, image.Width, image.Height));
				// special takes precedence over variant. The default lines are used only when both
				// flags are false.
				this.lines = special ? this.specialLines : (variant ? this.variantLines : this.defaultLines);
				Point point = this.textOrigin;
				StringFormat format = StringFormat.GenericDefault;
				// Adds Far alignment, so each line is right-aligned inside the 254-pixel-wide box
				// that starts at textOrigin.
				format.Alignment |= StringAlignment.Far;
				lock (this.lines)
				{
					// Loops over a snapshot because the body writes back into the same dictionary.
					foreach (KeyValuePair<string, Rectangle> keyValuePair in this.lines.ToArray<KeyValuePair<string, Rectangle>>())
					{
						string text = keyValuePair.Key.Trim();
						if (!string.IsNullOrEmpty(text))
						{
							SizeF sizeF = graphics.MeasureString(text, this.font);
							// Records the measured size of the text, placed to the left of the
							// current origin. The drawing itself uses a separate box.
							this.lines[keyValuePair.Key] = new Rectangle(point.X - (int)sizeF.Width, point.Y, (int)sizeF.Width, (int)sizeF.Height);
							graphics.DrawString(text, this.font, Brushes.White, new Rectangle(point.X, point.Y, 254, (int)sizeF.Height), format);
							point.Offset(0, (int)sizeF.Height);
						}
						else
						{
							// A blank or whitespace-only key is not drawn and adds a fixed 6-pixel
							// gap instead.
							point.Offset(0, 6);
						}
					}
				}
				// The progress frame is drawn only when no import folder is set.
				if (GlobalSettings.importFolder == null)
				{
					graphics.DrawRectangle(Pens.Silver, this.progressFrame);
				}
			}
		}

		private void SplashForm_Load(object sender, EventArgs e)
		{
			if (base.DesignMode)
			{
				return;
			}
			int exStyle = this.CreateParams.ExStyle;
			// Sets the Win32 layered-window extended style at index -20 (the extended-style slot).
			// The per-pixel transparency call needs this style.
			exStyle |= 524288;
			WindowNative.SetWindowLong(base.Handle, -20, exStyle);
			if (this.skin != null)
			{
				WindowNative.SetFormTransparency(this, this.skin, byte.MaxValue);
			}
		}

		internal void CloseSplash()
		{
			// Clears the global reference before closing, and any exception thrown by Close is
			// swallowed.
			AppBootstrap.SplashScreen = null;
			try
			{
				base.Close();
			}
			catch
			{
			}
		}

		internal int Progress
		{
			set
			{
				Bitmap bitmap = this.skin;
				// Does nothing until PaintSplash has created the skin.
				if (bitmap == null)
				{
					return;
				}
				Graphics graphics = Graphics.FromImage(this.skin);
				try
				{
					// The bar width is value * 97 / progressMax. For example, value 50 with
					// progressMax 100 gives 48.5 pixels. Each call paints over the skin and never
					// clears it.
					graphics.FillRectangle(Brushes.Silver, (float)this.progressBar.X, (float)this.progressBar.Y, (float)(value * this.progressBar.Width) / (float)this.progressMax, (float)this.progressBar.Height);
				}
				finally
				{
					if (graphics != null)
					{
						((IDisposable)graphics).Dispose();
					}
				}
				// Re-applies the modified bitmap so the new bar shows on screen.
				WindowNative.SetFormTransparency(this, this.skin, byte.MaxValue);
			}
		}

		private void SplashForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.CloseSplash();
			}
		}

		private void SplashForm_Click(object sender, EventArgs e)
		{
			this.CloseSplash();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private const int SplashImageCount = 9;

		private Bitmap skin;

		private const int ProgressLeft = 188;

		private Dictionary<string, Rectangle> lines;

		internal int progressMax;

		private System.ComponentModel.IContainer components;

		private readonly Font font = new Font(ResourceStrings.Decrypt("", 61846), 9.5f, FontStyle.Regular, GraphicsUnit.Point);

		private readonly Point textOrigin = new Point(0, 367);

		private readonly Point skinOffset = new Point(0, -20);

		/// <summary>
		/// The frame starts at x = 188. The bar sits 2 pixels inside it at (190, 410).
		/// </summary>
		private readonly Rectangle progressFrame = new Rectangle(ProgressLeft, 408, 100, 10);

		private readonly Rectangle progressBar = new Rectangle(190, 410, 97, 7);

		private readonly ResourceManager resources = new ResourceManager(ResourceStrings.Decrypt("", 59401), typeof(Resources).Assembly);

		private readonly string version = string.Empty;

		/// <summary>
		/// Each line set holds a heading line and a version line built from the assembly version
		/// plus a piece that depends on whether the process is 64-bit. Their rectangles are filled
		/// in by PaintSplash.
		/// </summary>
		private readonly Dictionary<string, Rectangle> specialLines = new Dictionary<string, Rectangle>
		{
			{
				ResourceStrings.Decrypt("", 57358),
				Rectangle.Empty
			},
			{
				Assembly.GetExecutingAssembly().GetName().Version.ToString() + ResourceStrings.Decrypt("", 61776) + (Environment.Is64BitProcess ? ResourceStrings.Decrypt("", 58150) : ResourceStrings.Decrypt("", 59771)) + ResourceStrings.Decrypt("", 63426),
				Rectangle.Empty
			}
		};

		private readonly Dictionary<string, Rectangle> defaultLines = new Dictionary<string, Rectangle>
		{
			{
				ResourceStrings.Decrypt("", 62863),
				Rectangle.Empty
			},
			{
				Assembly.GetExecutingAssembly().GetName().Version.ToString() + ResourceStrings.Decrypt("", 61776) + (Environment.Is64BitProcess ? ResourceStrings.Decrypt("", 58150) : ResourceStrings.Decrypt("", 59771)) + ResourceStrings.Decrypt("", 63426),
				Rectangle.Empty
			}
		};

		private readonly Dictionary<string, Rectangle> variantLines = new Dictionary<string, Rectangle>
		{
			{
				ResourceStrings.Decrypt("", 62326),
				Rectangle.Empty
			},
			{
				Assembly.GetExecutingAssembly().GetName().Version.ToString() + ResourceStrings.Decrypt("", 61776) + (Environment.Is64BitProcess ? ResourceStrings.Decrypt("", 58150) : ResourceStrings.Decrypt("", 59771)) + ResourceStrings.Decrypt("", 63426),
				Rectangle.Empty
			}
		};
	}
}
