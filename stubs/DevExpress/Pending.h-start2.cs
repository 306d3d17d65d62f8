// Stand-in for DevExpress (not served by NuGet here), added by h-start2 for 036's start path: the message box with a
// default button (the start form's close question, the start page's scheme removal).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public static partial class XtraMessageBox
	{
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
	}
}
