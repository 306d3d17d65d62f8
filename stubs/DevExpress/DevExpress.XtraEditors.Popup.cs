// Stand-in for DevExpress.XtraEditors.Popup (DevExpress is not served by NuGet here): the drop-down
// window of a popup editor, a borderless WinForms form under the editor. Only the members the code calls.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
	/// <summary>An editor's drop-down window; ResultValue is the value it gives back when closed.</summary>
	public partial class PopupBaseForm : XtraForm
	{
		public PopupBaseForm(PopupBaseEdit ownerEdit)
		{
			OwnerEdit = ownerEdit;
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
		}

		public PopupBaseEdit OwnerEdit { get; }

		public virtual object ResultValue => OwnerEdit?.EditValue;

		/// <summary>Closes the window as its OK button does: the editor takes its result.</summary>
		public void OkButtonClick() => OwnerEdit?.ClosePopup();
	}

	/// <summary>The drop-down of a popup container editor: holds the editor's popup control.</summary>
	public class PopupContainerForm : PopupBaseForm
	{
		public PopupContainerForm(PopupContainerEdit ownerEdit) : base(ownerEdit)
		{
			var control = ownerEdit?.Properties.PopupControl;
			if (control != null)
			{
				Size = control.Size;
				control.Dock = DockStyle.Fill;
				Controls.Add(control);
			}
		}
	}
}
