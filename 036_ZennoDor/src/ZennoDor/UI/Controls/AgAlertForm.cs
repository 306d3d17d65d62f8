/*
 * Alert form whose public Raise methods call the matching protected On handlers, so code outside
 * the form can fire its mouse events and reach their subscribers.
 */
namespace ZennoDor.UI.Controls
{

    using DevExpress.XtraBars.Alerter;
    using System.Drawing;
    using System.Windows.Forms;
    using System;
    public class AgAlertForm : AlertForm, IMouseEventRaiser
    {
        /// <summary>
        /// Builds a form with an empty location and no control or alert info, passed straight to
        /// the base constructor.
        /// </summary>
        public AgAlertForm() : base(Point.Empty, null, null) { }

        public AgAlertForm(Point location, IAlertControl control, AlertInfo info) : base(location, control, info) { }

        public void RaiseMouseUp(MouseEventArgs e)
        {
            OnMouseUp(e);
        }

        public void RaiseMouseDown(MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        public void RaiseMouseClick(MouseEventArgs e)
        {
            OnMouseClick(e);
        }

        public void RaiseMouseMove(MouseEventArgs e)
        {
            OnMouseMove(e);
        }

        public void RaiseMouseEnter()
        {
            OnMouseEnter(EventArgs.Empty);
        }

        public void RaiseMouseLeave()
        {
            OnMouseLeave(EventArgs.Empty);
        }
    }

}
