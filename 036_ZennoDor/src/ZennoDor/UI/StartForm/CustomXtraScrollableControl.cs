/*
 * Makes the mouse wheel scroll this panel vertically when it is turned over any nested child
 * control. Each time the panel's visibility changes, the wheel handler is taken off and put back
 * on every control currently in its child tree. Controls added after that change are not covered
 * until the next change.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using DevExpress.Utils;


namespace ZennoDor.UI.StartForm
{
    public partial class CustomXtraScrollableControl : XtraScrollableControl
    {
        public void EnableScrollOnMouseWheel()
        {
            // Hooking VisibleChanged delays walking the child tree until the panel is shown or
            // hidden.
            this.VisibleChanged += new System.EventHandler(Element_MouseWheel);
        }

        public void DisableScrollOnMouseWheel()
        {
            this.VisibleChanged -= new System.EventHandler(Element_MouseWheel);
            // Only controls still in the tree lose the wheel handler.
            RemoveEventHandlers(Controls);
        }

        private void Element_MouseWheel(Control.ControlCollection e)
        {
            foreach (Control c in e)
            {
                c.MouseWheel += new MouseEventHandler(Element_MouseWheel);
                Element_MouseWheel(c.Controls);
            }
        }

        /// <summary>
        /// When the panel is shown or hidden: its controls (and theirs) scroll it with the wheel,
        /// each subscribed once (the earlier subscriptions are removed first).
        /// </summary>
        private void Element_MouseWheel(object sender, EventArgs e)
        {
            // Removing first leaves each control with one subscription, because -= drops one
            // matching delegate before += adds one.
            RemoveEventHandlers(Controls);
            Element_MouseWheel(Controls);
        }

        private void RemoveEventHandlers(Control.ControlCollection e)
        {
            foreach (Control c in e)
            {
                c.MouseWheel -= new MouseEventHandler(Element_MouseWheel);
                RemoveEventHandlers(c.Controls);
            }
        }

        private void Element_MouseWheel(object sender, MouseEventArgs e)
        {
            DXMouseEventArgs me = DXMouseEventArgs.GetMouseArgs(e);
            me.Handled = true;
            int output = (e.Delta >= 0 ? e.Delta : -e.Delta);

            // A negative delta scrolls down by its size, capped at Maximum: Value 900, Delta -120,
            // Maximum 1000 gives 1000.
            if (e.Delta < 0)
            {
                VerticalScroll.Value = Math.Min(VerticalScroll.Value + output, VerticalScroll.Maximum);
                return;
            }
            // Scrolling up stops at 0: Value 50, Delta 120 gives 0, not -70.
            if (VerticalScroll.Value >= output)
            {
                VerticalScroll.Value -= output;
                return;
            }
            VerticalScroll.Value = 0;
        }
    }
}
