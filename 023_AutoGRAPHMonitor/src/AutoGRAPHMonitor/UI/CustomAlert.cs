/*
 * Gives DevExpress alert pop-ups an optional custom background and status icon. CustomAlertControl
 * creates CustomAlertForm for each alert, and that form creates CustomAlertPainter. The painter
 * reads the form's Info. When it is a CustomAlertInfo with BackColor set, the painter fills an
 * inset rectangle with a solid or vertical-gradient colour, draws the normal content, then draws
 * StatusImage near the top right. A plain AlertInfo, or one with no BackColor, is painted exactly
 * as the stock skin paints it.
 */
using DevExpress.XtraBars.Alerter;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraTreeList;
using DevExpress.Utils.Drawing;
using DevExpress.Skins;
using DevExpress.XtraLayout;

namespace AutoGRAPHMonitor.UI
{
    public class CustomAlertControl : AlertControl
    {
        public CustomAlertControl()
        {
        }

        public CustomAlertControl(System.ComponentModel.IContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Every alert shown by this control gets a CustomAlertForm, so the custom painter is used
        /// for all of them.
        /// </summary>
        protected override AlertForm CreateAlertForm(Point location, AlertControl control, AlertInfo info)
        {
            return new CustomAlertForm(location, control, info);
        }
    }
    public class CustomAlertForm : AlertForm
    {
        /// <summary>
        /// Parameterless constructor: places the form at the origin with a fresh AlertControl and
        /// empty caption and text.
        /// </summary>
        public CustomAlertForm() : base(new Point(0, 0), new AlertControl(), new AlertInfo("", ""))
        {
        }

        public CustomAlertForm(Point location, IAlertControl control, AlertInfo info) : base(location, control, info)
        {
        }

        protected override AlertPainter CreatePainter()
        {
            return new CustomAlertPainter(this);
        }
    }
    public class CustomAlertPainter : AlertPainter
    {
        public CustomAlertPainter(AlertFormCore form) : base(form)
        {
        }

        /// <summary>
        /// The custom fill is painted first and the base content is drawn over it, so the fill hides
        /// the skin background inside the inset rectangle but not the caption and text.
        /// </summary>
        protected override void DrawContent(GraphicsCache cache, Skin skin)
        {
            var info = Owner.Info as CustomAlertInfo;
            // Color.Empty is the unset default, so an info without BackColor is drawn only by the
            // skin.
            if (info == null || info.BackColor == Color.Empty)
            {
                base.DrawContent(cache, skin);
                return;
            }
            var r = new Rectangle(Owner.ClientRectangle.Location, Owner.ClientRectangle.Size);
            // Shrinks 2 px on each side. For example, a 300×100 client area at (0,0) becomes a
            // 296×96 fill at (2,2).
            r.Inflate(-2, -2);

            Brush b;
            // With BackColor2 set, the gradient runs from BackColor at the top to BackColor2 at
            // the bottom; otherwise the fill is solid BackColor.
            if (info.BackColor2 != Color.Empty)
            {
                b = new LinearGradientBrush(r, info.BackColor, info.BackColor2, LinearGradientMode.Vertical);
            }
            else
            {
                b = new SolidBrush(info.BackColor);
            }

            cache.Graphics.FillRectangle(b, r);
            base.DrawContent(cache, skin);

            if (info.StatusImage != null)
            {
                // Other code that locks the same Image instance cannot run while it is being
                // drawn.
                lock (info.StatusImage)
                {
                    // X counts back from the fill's width, not its right edge. With a 296 width
                    // and a 16 px image, x = 296 − 16 − 37 = 243, and y is 2 px below the fill's
                    // top.
                    cache.Graphics.DrawImageUnscaled(info.StatusImage, r.Width - info.StatusImage.Width - 37, r.Top + 2);
                }
            }

            // The brush is created for each paint and released here, after all drawing is done.
            b.Dispose();
        }
    }
    public class CustomAlertInfo : AlertInfo
    {
        /// <summary>
        /// These start as Color.Empty and null, so a new info paints like a stock alert until they
        /// are set.
        /// </summary>
        Color backColor;
        Color backColor2;
        Image statusImage;

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; }
        }

        public Image StatusImage
        {
            get { return statusImage; }
            set { statusImage = value; }
        }

        public CustomAlertInfo(string caption, string text)
            : base(caption, text)
        {
        }

        public CustomAlertInfo(string caption, string text, string hotTrackedText)
            : base(caption, text, hotTrackedText)
        {
        }

        /// <summary>
        /// Passes an empty hot-tracked text so only the image is added.
        /// </summary>
        public CustomAlertInfo(string caption, string text, Image image)
            : base(caption, text, "", image)
        {
        }

        public CustomAlertInfo(string caption, string text, string hotTrackedText, Image image)
            : base(caption, text, hotTrackedText, image)
        {
        }

        public CustomAlertInfo(string caption, string text, string hotTrackedText, Image image, object tag)
            : base(caption, text, hotTrackedText, image, tag)
        {
        }
    }
}
