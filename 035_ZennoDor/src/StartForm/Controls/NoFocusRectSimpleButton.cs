/*
 * A DevExpress SimpleButton subclass that swaps in its own painter by overriding CreatePainter.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using System.ComponentModel;

namespace ZennoDor.StartForm.Controls
{
    /// <summary>
    /// Кнопка без сфокусированного квадрата
    /// </summary>
    [Browsable(false)]
    public class NoFocusRectSimpleButton : SimpleButton
    {
        public NoFocusRectSimpleButton()
            : base()
        {
        }

        protected override BaseControlPainter CreatePainter()
        {
            return new NoFocusRectButtonPainter();
        }

        /// <summary>
        /// Adds no overrides, so all drawing follows BaseButtonPainter's behaviour.
        /// </summary>
        private class NoFocusRectButtonPainter : BaseButtonPainter
        {
            public NoFocusRectButtonPainter() : base()
            {
            }
        }
    }
}
