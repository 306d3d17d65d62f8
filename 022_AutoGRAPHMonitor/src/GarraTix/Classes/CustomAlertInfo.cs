/*
 * Extends the alert info given to alert forms with two background colors and a status image.
 * CustomAlertPainter reads them: an empty BackColor keeps the skin's own drawing, and an empty
 * BackColor2 gives a solid fill instead of a vertical gradient. The constructors only forward to
 * the base class, and the image-only overload passes an empty hot-tracked text.
 */
using DevExpress.XtraBars.Alerter;

namespace GarraTix.Classes
{
    /// <summary>
    /// Override the base AlertInfo class for our custom AlertForm class.
    /// </summary>
    public class CustomAlertInfo : AlertInfo
    {
        #region Instance
        public CustomAlertInfo(string caption, string text) : base(caption, text) { }

        public CustomAlertInfo(string caption, string text, string hotTrackedText) : base(caption, text, hotTrackedText) { }

        public CustomAlertInfo(string caption, string text, System.Drawing.Image image) : base(caption, text, "", image) { }

        public CustomAlertInfo(string caption, string text, string hotTrackedText, System.Drawing.Image image) : base(caption, text, hotTrackedText, image) { }

        public CustomAlertInfo(string caption, string text, string hotTrackedText, System.Drawing.Image image, object tag) : base(caption, text, hotTrackedText, image, tag) { }

        public System.Drawing.Color BackColor { get; set; }

        public System.Drawing.Color BackColor2 { get; set; }

        public System.Drawing.Image StatusImage { get; set; }

        #endregion
    }
}
