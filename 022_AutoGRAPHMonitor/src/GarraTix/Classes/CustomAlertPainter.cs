using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Alerter;

namespace GarraTix.Classes
{
    /// <summary>
    /// Override base custom Alert painter class: painted our Alert colors.
    /// </summary>
    public class CustomAlertPainter : AlertPainter
    {
        #region Instance

        /// <summary>
        /// Custom constructor method: issue Owner.
        /// </summary>
        public CustomAlertPainter(AlertFormCore form) : base(form) { }

        /// <summary>
        /// Override DrawContent method, for drawing background.
        /// </summary>
        protected override void DrawContent(GraphicsCache cache, Skin skin)
        {
            // The custom fill is painted first; skin content is drawn over it.

            var info = Owner.Info as CustomAlertInfo;
            // Plain AlertInfo, or an empty BackColor, keeps the standard skin look.
            if (info == null || info.BackColor == System.Drawing.Color.Empty)
            {
                base.DrawContent(cache, skin);
                return;
            }

            var rc = new System.Drawing.Rectangle(Owner.ClientRectangle.Location, Owner.ClientRectangle.Size);
            // Inset 2 px on every side so the skin border stays visible.
            rc.Inflate(-2, -2);
            // A second colour turns on a vertical gradient; otherwise the fill is solid.
            var brush = info.BackColor2 == System.Drawing.Color.Empty
                ? (System.Drawing.Brush)new System.Drawing.SolidBrush(info.BackColor)
                : new System.Drawing.Drawing2D.LinearGradientBrush(rc, info.BackColor, info.BackColor2, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            cache.Graphics.FillRectangle(brush, rc);
            base.DrawContent(cache, skin);
            if (info.StatusImage != null)
            {
                //Для исключения ошибки GdiPlusError... при отображении картинки,
                //используем lock для images, чтоб при parallet.foreach все было бы нормально...
                lock (info.StatusImage)
                {
                    // The image is drawn at its own size, 37 px from the right edge of the inset
                    // area and 2 px below its top.
                    cache.Graphics.DrawImageUnscaled(info.StatusImage, rc.Width - info.StatusImage.Width - 37, rc.Top + 2);
                }
            }
            brush.Dispose();
        }
        #endregion
    }
}
