// Stand-in for DevExpress.XtraBars.Docking (see DevExpress.XtraBars.Docking.cs): a control added to a dock panel is its
// content, shown over the panel's control container (DevExpress puts it into the container).
namespace DevExpress.XtraBars.Docking
{
	public partial class DockPanel
	{
		protected override void OnControlAdded(System.Windows.Forms.ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (ControlContainer != null && e.Control != ControlContainer && !(e.Control is DockPanel))
				e.Control.BringToFront();
		}
	}
}
