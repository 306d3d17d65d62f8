/*
 * Shows a borderless About window whose whole face is a prerendered bitmap: the constructor picks
 * a set of text lines by the configured language and calls RenderBackground, which decodes a
 * background image from resources, sizes the form to it, draws the lines onto it and records where
 * each one landed. On Load the window gets an extra extended style and the bitmap is applied to it
 * through WindowNative. The recorded rectangles then drive hit-testing in MouseMove, which
 * switches to a hand cursor over certain lines. Any key press closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using ZennoDor.UI.Classes;

namespace ZennoDor.UI
{
    public partial class About : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// A run of 39 minus-sign characters (U+2212), used as a divider line and as the start of a
        /// longer line.
        /// </summary>
        private static readonly string Separator = new string('−', 39);

        private Bitmap backgroundBitmap;
        private readonly Font textFont = new Font("Arial", 9.5f, FontStyle.Regular, GraphicsUnit.Point);

        /// <summary>
        /// Top-left point of the first drawn line, in bitmap pixels.
        /// </summary>
        private readonly Point textOrigin = new Point(56, 210);

        private readonly int majorVersion;
        private readonly Dictionary<string, Rectangle> russianLines;
        private readonly Dictionary<string, Rectangle> defaultLines;
        private readonly Dictionary<string, Rectangle> englishLines;
        /// <summary>
        /// The chosen line set: each key is the text to draw and each value its drawn bounds,
        /// Rectangle.Empty until RenderBackground fills it in. It is also the lock object for
        /// drawing and hit-testing.
        /// </summary>
        private readonly Dictionary<string, Rectangle> lines;
        private IContainer components;
        private readonly System.Resources.ResourceManager imageResources = new System.Resources.ResourceManager("ZennoDor.UI.Resources.Images.AG2", typeof(Properties.Resources).Assembly);

        /// <summary>
        /// Case-insensitive matches, so "RUS" or "Rus" select the Russian set too.
        /// </summary>
        private readonly bool isRussian = string.Compare(AppBootstrap.Settings.SelectedLang, "rus", true) == 0;
        private readonly bool isEnglish = string.Compare(AppBootstrap.Settings.SelectedLang, "eng", true) == 0;

        public About()
        {
            InitializeComponent();
            
            if (DesignMode == true) return;

            majorVersion = new Version(Application.ProductVersion).Major;

            // Keys must be distinct, because the collection initializer throws if two lines
            // produce the same text.
            russianLines =
                new Dictionary<string, Rectangle>
                {
                    { $"ПО AutoGRAPH {Assembly.GetExecutingAssembly().GetName().Version} {(Environment.Is64BitProcess ? "(x64)" : "(x86)")}", Rectangle.Empty },
                    { "Версия USB C71 (c674x): ", Rectangle.Empty },
                    { Separator, Rectangle.Empty },
                    { ResourceStrings.Decrypt("", 59482) + majorVersion + ResourceStrings.Decrypt("", 58603), Rectangle.Empty },
                    { ResourceStrings.Decrypt("", 60716), Rectangle.Empty },
                    { Separator + ResourceStrings.Decrypt("", 59527), Rectangle.Empty },
                    { ResourceStrings.Decrypt("", 58030), Rectangle.Empty },
                };

            defaultLines =
                new Dictionary<string, Rectangle>
                {
                    { $"Version AutoGRAPH {Assembly.GetExecutingAssembly().GetName().Version} {(Environment.Is64BitProcess ? "(x64)" : "(x86)")}", Rectangle.Empty },
                    { "Version USB C71 (c674x): ", Rectangle.Empty },
                    { Separator, Rectangle.Empty },
                    { ResourceStrings.Decrypt("", 59482) + majorVersion + ResourceStrings.Decrypt("", 57512), Rectangle.Empty },
                    { ResourceStrings.Decrypt("", 57691), Rectangle.Empty },
                    { Separator + ResourceStrings.Decrypt("", 59527), Rectangle.Empty },
                    { ResourceStrings.Decrypt("", 61157), Rectangle.Empty },
                };

            englishLines =
                new Dictionary<string, Rectangle>

                {
                    { $"Версия AutoGRAPH {Assembly.GetExecutingAssembly().GetName().Version} {(Environment.Is64BitProcess ? "(x64)" : "(x86)")}", Rectangle.Empty },
                    { "Версия USB C71 (c674x): ", Rectangle.Empty },
                    { Separator, Rectangle.Empty },
                    { ResourceStrings.Decrypt("", 59482) + majorVersion + ResourceStrings.Decrypt("", 58785), Rectangle.Empty },
                    { ResourceStrings.Decrypt("", 59448), Rectangle.Empty },
                    { Separator + ResourceStrings.Decrypt("", 59527), Rectangle.Empty },
                    { ResourceStrings.Decrypt("", 61598), Rectangle.Empty },
                };

            // Any language other than "rus" or "eng" falls back to defaultLines.
            lines = isRussian ? russianLines : isEnglish ? englishLines : defaultLines;

            RenderBackground();
        }

        private void About_Load(object sender, EventArgs e)
        {
            if (DesignMode == true) return;

            // The flag is ORed into the form's current extended style, so the existing bits are
            // kept, and written back before the bitmap is applied.
            uint temp_ex_style = (uint)CreateParams.ExStyle;
            temp_ex_style |= 0x00080000u;                        
            WindowNative.SetWindowStyle(Handle, -20, (int)temp_ex_style);

            if (backgroundBitmap is not null)
                WindowNative.SetWindowBitmap(this, backgroundBitmap, 0xFF);
        }

        private void RenderBackground()
        {
            // The resource bytes are passed through EncryptHandler.Decrypt, and the result is read
            // as an image from an in-memory stream.
            Image image = Image.FromStream(new System.IO.MemoryStream(EncryptHandler.Decrypt((byte[])imageResources.GetObject(ResourceStrings.Decrypt("", 58674)))));
            
            int acceptable_width = image.Width;
            int acceptable_height = image.Height;
            // The form takes the image's size, replacing the 320x240 set in InitializeComponent.
            if (Width != acceptable_width || Height != acceptable_height) { SetBounds(Left, Top, acceptable_width, acceptable_height); }
            
            backgroundBitmap = new Bitmap(acceptable_width, acceptable_height);

            using (Graphics graphic = Graphics.FromImage(backgroundBitmap))
            {
                graphic.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                graphic.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
                graphic.DrawImageUnscaledAndClipped(image, new Rectangle(0, 0, image.Width, image.Height));

                Point position = textOrigin;

                lock (lines)
                {
                    // Iterating a snapshot lets the loop write rectangles back into lines without
                    // enumerating the dictionary while it changes.
                    KeyValuePair<string, Rectangle>[] entries = lines.ToArray();

                    for (int index = 0; index < entries.Length; index++)
                    {
                        var item = entries[index];
                        string text = item.Key.Trim();

                        // A line that is blank after trimming adds a 6 px gap and keeps
                        // Rectangle.Empty, so MouseMove never matches it.
                        if (string.IsNullOrEmpty(text))
                        {
                            position.Offset(0, 6);
                            continue;
                        }

                        SizeF size = graphic.MeasureString(text, textFont);
                        graphic.DrawString(text, textFont, Brushes.White, position);
                        // The stored rectangle is truncated to whole pixels and is what MouseMove
                        // tests against.
                        lines[item.Key] = new Rectangle(position.X, position.Y, (int)size.Width, (int)size.Height);
                        // Lines stack by their measured height. For example, if the first line
                        // measures 15 px tall, the second is drawn at y 225.
                        position.Offset(0, (int)size.Height);
                    }
                }
            }
        }

        private void About_MouseMove(object sender, MouseEventArgs e)
        {
            lock (lines)
            {
                // When nothing is hit, FirstOrDefault yields a default pair with a null key, which
                // the next check treats as a miss.
                KeyValuePair<string, Rectangle> hit = lines.FirstOrDefault(pair => pair.Value != Rectangle.Empty && pair.Value.Contains(e.Location));
                // Only lines with the fixed prefix, or containing the decoded marker text, get the
                // hand cursor. Every other position restores the default cursor.
                if (string.IsNullOrEmpty(hit.Key) || !(hit.Key.StartsWith("Pridelor") || hit.Key.Contains(ResourceStrings.Decrypt("", 63228)))) { Cursor = Cursors.Default; return; }
                Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Any key press closes the form.
        /// </summary>
        private void About_KeyPress(object sender, KeyPressEventArgs e) => Close();        

        protected override void Dispose(bool disposing)
        {
            if (disposing == true && components != null)
                components.Dispose();
            
            base.Dispose(disposing);            
        }

        /// <summary>
        /// Sets up a borderless, centered window that has no taskbar button, and wires the Load,
        /// MouseMove, KeyPress and MouseClick handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(320, 240);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.Text = "About";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(About_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(About_MouseMove);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(About_KeyPress);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(About_MouseClick);
            this.ResumeLayout(false);
        }
    }
}
