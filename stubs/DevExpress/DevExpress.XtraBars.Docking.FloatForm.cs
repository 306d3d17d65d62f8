// Stand-in for DevExpress.XtraBars.Docking (DevExpress is not served by NuGet here): the float form of a floating dock
// panel passes the shortcuts it does not answer itself to the form that owns it (the manager's form, whose menus hold them).
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
	public partial class DockPanel
	{
		private sealed class FloatPanelForm : Form
		{
			protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
			{
				if (base.ProcessCmdKey(ref msg, keyData))
					return true;
				if (Owner == null || !ToolStripManager.IsValidShortcut(keyData))
					return false;
				var ownerMsg = msg;
				ownerMsg.HWnd = Owner.Handle;
				return Owner.PreProcessMessage(ref ownerMsg);
			}
		}
	}
}
