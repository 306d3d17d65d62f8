// Stand-in for DevExpress (not served by NuGet here): the types and members that 034 calls
// and the stand-in does not hold yet (to be folded into the per-namespace files). Plain WinForms, no skins.
using System;
using System.Drawing;
using System.Linq;

namespace DevExpress.XtraEditors
{
	public partial class TreeListLookUpEdit
	{
		private DevExpress.XtraEditors.Controls.CloseUpEventHandler closeUp;
		private object valueBeforePopup;

		/// <summary>Raised when the drop-down closes; a value not accepted gives way to the value before the popup.</summary>
		public event DevExpress.XtraEditors.Controls.CloseUpEventHandler CloseUp
		{
			add
			{
				if (closeUp == null && Inner is System.Windows.Forms.ComboBox box)
				{
					box.DropDown += (s, e) => valueBeforePopup = EditValue;
					box.DropDownClosed += (s, e) => OnCloseUp();
				}
				closeUp += value;
			}
			remove => closeUp -= value;
		}

		private void OnCloseUp()
		{
			var e = new DevExpress.XtraEditors.Controls.CloseUpEventArgs(EditValue, true, DevExpress.XtraEditors.Controls.PopupCloseMode.Normal);
			closeUp?.Invoke(this, e);
			if (!e.AcceptValue)
				EditValue = valueBeforePopup;
		}
	}
}
