// Stand-in for DevExpress (see DevExpress.XtraEditors.Popup.cs): members the device data handler's designer wizards call.
namespace DevExpress.XtraEditors.Popup
{
	public partial class PopupBaseForm
	{
		/// <summary>Hides the drop-down window without closing its editor (the editor's ClosePopup follows).</summary>
		public virtual void HidePopupForm() => Hide();
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemGridLookUpEdit
	{
		/// <summary>The grid view the drop-down shows (the same view as View).</summary>
		public DevExpress.XtraGrid.Views.Grid.GridView PopupView
		{
			get => View;
			set => View = value;
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	/// <summary>How a column stands in the edit form: StartNewRow puts its editor on a new row.</summary>
	public partial class OptionsColumnEditForm
	{
		public bool StartNewRow { get; set; }
	}

	public partial class GridColumn
	{
		public OptionsColumnEditForm OptionsEditForm { get; } = new OptionsColumnEditForm();
	}
}

namespace DevExpress.XtraEditors
{
	public abstract partial class BaseControl
	{
		/// <summary>An editor takes a background colour with transparency (the wizards tint their image boxes so).</summary>
		protected BaseControl() => SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemButtonEdit
	{
		/// <summary>Takes the other item's settings and copies of its buttons (a copy's button changes leave the other's alone).</summary>
		public override void Assign(RepositoryItem item)
		{
			base.Assign(item);
			if (!(item is RepositoryItemButtonEdit other) || other == this)
				return;
			Buttons.Clear();
			Buttons.Default = null;
			foreach (DevExpress.XtraEditors.Controls.EditorButton b in other.Buttons)
				Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(b.Kind) { Caption = b.Caption, Visible = b.Visible, Enabled = b.Enabled, Tag = b.Tag, Image = b.Image, ToolTip = b.ToolTip });
		}
	}
}
