// Stand-in for DevExpress (not served by NuGet here), added by h-mods for 036's built-in modules: the popup gallery
// editor's drop-down (Popup raised when its list opens; the drop-down form holds a control with the editor's gallery),
// the gallery's checked item and its initialization (ISupportInitialize, nothing to do), and a gallery item scrolled into view (nothing to scroll: the list shows them all). The behaviour manager (nothing attached).
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Popup;

namespace DevExpress.XtraBars.Ribbon
{
	public partial class BaseGallery : System.ComponentModel.ISupportInitialize
	{
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>The first checked item (null when none is).</summary>
		public GalleryItem GetCheckedItem() => GetAllItems().FirstOrDefault(i => i.Checked);
	}

	public partial class GalleryItem
	{
		public void MakeVisible()
		{
		}
	}
}

namespace DevExpress.XtraEditors
{
	public partial class PopupGalleryEdit
	{
		private PopupGalleryForm popupForm;

		/// <summary>Raised when the drop-down list opens.</summary>
		public event EventHandler Popup
		{
			add => ((ComboBox)Inner).DropDown += value;
			remove => ((ComboBox)Inner).DropDown -= value;
		}

		/// <summary>The drop-down form, which holds the gallery control of this editor.</summary>
		public PopupBaseForm GetPopupEditForm() => popupForm ??= new PopupGalleryForm(this);
	}

	/// <summary>The control of a popup gallery editor's drop-down: it shows the editor's gallery.</summary>
	public class PopupGalleryEditControl : Control
	{
		public PopupGalleryEditControl(PopupGalleryEditGallery gallery) => Gallery = gallery;

		public PopupGalleryEditGallery Gallery { get; }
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

namespace DevExpress.Utils.Behaviors
{
	/// <summary>The manager of a form's attached behaviours; none are attached here, so it keeps nothing.</summary>
	public class BehaviorManager : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
	{
		public BehaviorManager()
		{
		}

		public BehaviorManager(System.ComponentModel.IContainer container) => container?.Add(this);

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
