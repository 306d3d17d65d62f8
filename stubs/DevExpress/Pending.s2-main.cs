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

// The alert form's own buttons (close, pin) as the form-load handler sees them: their visibility is kept.
namespace DevExpress.XtraBars.Alerter
{
	public partial class AlertFormLoadEventArgs
	{
		public AlertFormButtons Buttons { get; } = new AlertFormButtons();
	}

	public class AlertFormButtons
	{
		public AlertFormButton CloseButton { get; } = new AlertFormButton();
		public AlertFormButton PinButton { get; } = new AlertFormButton();
	}

	public class AlertFormButton
	{
		public bool Visible { get; set; } = true;
	}
}
