/*
 * Makes the alert control build its popups as AgAlertForm. That form's public Raise methods call
 * its protected mouse handlers, so outside code can replay mouse up, down, click, move, enter and
 * leave on an alert window. Enter and leave pass EventArgs.Empty because they carry no position.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Alerter;

namespace ZennoDor.UI.Controls
{
    public class AgAlertControl : AlertControl
    {
        protected override AlertForm CreateAlertForm(Point location, AlertControl control, AlertInfo info)
        {
            return new AgAlertForm(location, control, info);
        }
    }

    public class AgAlertForm : AlertForm, IAlertMouseRaiser
    {
        /// <summary>
        /// Builds a form with an empty location and null control and alert info.
        /// </summary>
        public AgAlertForm()
            : base(Point.Empty, null, null)
        {

        }

        public AgAlertForm(Point location, IAlertControl control, AlertInfo info)
            : base(location, control, info)
        {

        }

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
            OnMouseEnter(System.EventArgs.Empty);
        }

        public void RaiseMouseLeave()
        {
            OnMouseLeave(System.EventArgs.Empty);
        }
    }
}
