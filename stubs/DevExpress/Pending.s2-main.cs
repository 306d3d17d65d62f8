// Stand-in for DevExpress (not served by NuGet here), added by s2-main for 036's main window: the alert form's interface
// through which outside code raises the form's own mouse events (036's AgAlertForm implements it).
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
	public interface IMouseEventRaiser
	{
		void RaiseMouseUp(MouseEventArgs e);
		void RaiseMouseDown(MouseEventArgs e);
		void RaiseMouseClick(MouseEventArgs e);
		void RaiseMouseMove(MouseEventArgs e);
		void RaiseMouseEnter();
		void RaiseMouseLeave();
	}
}
