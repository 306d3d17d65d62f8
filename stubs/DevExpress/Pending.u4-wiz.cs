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
	public class OptionsColumnEditForm
	{
		public bool StartNewRow { get; set; }
	}

	public partial class GridColumn
	{
		public OptionsColumnEditForm OptionsEditForm { get; } = new OptionsColumnEditForm();
	}
}
