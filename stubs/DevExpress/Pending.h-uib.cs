// Stand-in for DevExpress (not served by NuGet here): members that 012's files call and the stand-in
// lacked (added by the helper on branch h-uib, to be folded into the files of their namespaces).
// Plain WinForms; only the members the code calls.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
	public enum ErrorType { None, Critical }

	public partial class DXErrorProvider
	{
		/// <summary>Shows the error text beside the control, as ErrorProvider does (the kind only picks the icon).</summary>
		public void SetError(Control control, string errorText, ErrorType errorType)
		{
			SetError(control, errorText);
		}
	}
}

