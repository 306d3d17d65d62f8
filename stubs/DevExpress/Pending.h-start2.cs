// Stand-in for DevExpress (not served by NuGet here), added by h-start2 for 036's start path: the message box with a
// default button (the start form's close question, the start page's scheme removal); a wheel event's DevExpress
// arguments (the start pages' scrolling panel).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public static partial class XtraMessageBox
	{
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
	}
}

namespace DevExpress.Utils
{
	public partial class DXMouseEventArgs
	{
		/// <summary>The event's own arguments when they are DevExpress', else the same values in new ones.</summary>
		public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e) => e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
	}
}
