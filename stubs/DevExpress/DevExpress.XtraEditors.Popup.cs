// Stand-in for DevExpress.XtraEditors.Popup (DevExpress is not served by NuGet here): the drop-down
// window of a popup editor, a borderless WinForms form under the editor. Only the members the code calls.
using System.Windows.Forms;
using System;
using System.Linq;
using DevExpress.XtraEditors.Popup;
using System.Collections.Generic;
using System.Drawing;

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

namespace DevExpress.XtraEditors.Popup
{
	public class PopupGalleryForm : PopupBaseForm
	{
		public PopupGalleryForm(PopupGalleryEdit ownerEdit) : base(null)
		{
			Controls.Add(new PopupGalleryEditControl(ownerEdit.Properties.Gallery) { Dock = DockStyle.Fill });
		}
	}
}

namespace DevExpress.XtraEditors.Popup
{
	/// <summary>What a popup window is drawn with: its form and the default colours.</summary>
	public class PopupBaseFormViewInfo
	{
		public PopupBaseFormViewInfo(PopupBaseForm form)
		{
			Form = form;
		}

		public PopupBaseForm Form { get; }

		protected virtual DevExpress.Utils.AppearanceDefault DefaultAppearance => new DevExpress.Utils.AppearanceDefault(SystemColors.ControlText, Form.BackColor);

		/// <summary>The colours the window's background and text take.</summary>
		public DevExpress.Utils.AppearanceDefault Appearance => DefaultAppearance;

		protected Color GetSystemColor(Color color) => color;
	}

	/// <summary>The view info of a popup window that holds a blob (a custom control).</summary>
	public class CustomBlobPopupFormViewInfo : PopupBaseFormViewInfo
	{
		public CustomBlobPopupFormViewInfo(PopupBaseForm form) : base(form)
		{
		}
	}

	public partial class PopupBaseForm
	{
		private PopupBaseFormViewInfo viewInfo;
		private int updateCount;

		/// <summary>Made when first asked for; its background colour is the window's.</summary>
		protected PopupBaseFormViewInfo ViewInfo => viewInfo ??= CreateViewInfo();

		protected virtual PopupBaseFormViewInfo CreateViewInfo() => new PopupBaseFormViewInfo(this);

		public virtual void ForceCreateHandle()
		{
			if (!IsHandleCreated)
				CreateHandle();
		}

		public void BeginUpdate()
		{
			if (updateCount++ == 0)
				SuspendLayout();
		}

		public void EndUpdate()
		{
			if (updateCount > 0 && --updateCount == 0)
				ResumeLayout();
		}
	}
}

namespace DevExpress.XtraEditors.Popup
{
	public partial class PopupBaseForm
	{
		/// <summary>Hides the drop-down window without closing its editor (the editor's ClosePopup follows).</summary>
		public virtual void HidePopupForm() => Hide();
	}
}
