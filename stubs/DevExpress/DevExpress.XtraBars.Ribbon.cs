// Stand-in for DevExpress.XtraBars.Ribbon (DevExpress is not served by NuGet here): the gallery of a
// popup gallery editor: groups of items (image, caption, description, value), found by value, with a
// check mark and an ItemClick event. No drawing; only the members the code calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Popup;

namespace DevExpress.XtraBars.Ribbon
{
	public partial class GalleryItem
	{
		public GalleryItem()
		{
		}

		public GalleryItem(Image image, Image hoverImage, string caption, string description, int imageIndex, int hoverImageIndex, object tag, string hint)
		{
			Image = image;
			HoverImage = hoverImage;
			Caption = caption;
			Description = description;
			ImageIndex = imageIndex;
			HoverImageIndex = hoverImageIndex;
			Tag = tag;
			Hint = hint;
			Value = hint;
		}

		public Image Image { get; set; }
		public Image HoverImage { get; set; }
		public string Caption { get; set; }
		public string Description { get; set; }
		public int ImageIndex { get; set; } = -1;
		public int HoverImageIndex { get; set; } = -1;
		public object Tag { get; set; }
		public string Hint { get; set; }

		/// <summary>The value the item stands for (by default its hint, which the code gives as the image's name).</summary>
		public object Value { get; set; }

		public bool Visible { get; set; } = true;

		internal GalleryItemGroup Group { get; set; }

		/// <summary>Checking an item unchecks the others of its gallery when it checks by single radio.</summary>
		public bool Checked
		{
			get => isChecked;
			set
			{
				if (isChecked == value)
					return;
				isChecked = value;
				if (value)
					Group?.Gallery?.UncheckOthers(this);
				Group?.Gallery?.RaiseItemCheckedChanged(this);
			}
		}

		private bool isChecked;
	}

	public class GalleryItemCollection : Collection<GalleryItem>
	{
		private readonly GalleryItemGroup group;

		public GalleryItemCollection(GalleryItemGroup group)
		{
			this.group = group;
		}

		public void AddRange(GalleryItem[] items)
		{
			foreach (var item in items)
				Add(item);
		}

		protected override void InsertItem(int index, GalleryItem item)
		{
			item.Group = group;
			base.InsertItem(index, item);
		}
	}

	public class GalleryItemGroup
	{
		public GalleryItemGroup()
		{
			Items = new GalleryItemCollection(this);
		}

		public string Caption { get; set; }
		public GalleryItemCollection Items { get; }
		public bool Visible { get; set; } = true;

		internal BaseGallery Gallery { get; set; }
	}

	public class GalleryItemGroupCollection : Collection<GalleryItemGroup>
	{
		private readonly BaseGallery gallery;

		public GalleryItemGroupCollection(BaseGallery gallery)
		{
			this.gallery = gallery;
		}

		protected override void InsertItem(int index, GalleryItemGroup item)
		{
			item.Gallery = gallery;
			base.InsertItem(index, item);
		}
	}

	public class GalleryItemEventArgs : EventArgs
	{
		public GalleryItemEventArgs(BaseGallery gallery, GalleryItem item)
		{
			Gallery = gallery;
			Item = item;
		}

		public BaseGallery Gallery { get; }
		public GalleryItem Item { get; }
	}

	public delegate void GalleryItemEventHandler(object sender, GalleryItemEventArgs e);

	/// <summary>The appearance of gallery items in each state (kept).</summary>
	public class GalleryItemStateAppearances
	{
		public DevExpress.Utils.AppearanceObject Normal { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject Hovered { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject Pressed { get; } = new DevExpress.Utils.AppearanceObject();
	}

	public class GalleryAppearances
	{
		public GalleryItemStateAppearances ItemDescriptionAppearance { get; } = new GalleryItemStateAppearances();
	}

	/// <summary>Groups of items; finds an item by value.</summary>
	public partial class BaseGallery
	{
		public BaseGallery()
		{
			Groups = new GalleryItemGroupCollection(this);
		}

		public GalleryItemGroupCollection Groups { get; }
		public GalleryAppearances Appearance { get; } = new GalleryAppearances();
		public object Tag { get; set; }
		public int ColumnCount { get; set; }
		public int RowCount { get; set; }
		public bool AllowFilter { get; set; } = true;
		public bool ShowGroupCaption { get; set; } = true;
		public bool AutoFitColumns { get; set; } = true;
		public bool DrawImageBackground { get; set; } = true;
		public bool ShowToolTips { get; set; } = true;
		public bool ShowItemText { get; set; }
		public bool AllowAllUp { get; set; }
		public bool FixedImageSize { get; set; } = true;
		public bool FixedHoverImageSize { get; set; } = true;

		/// <summary>Raised when an item is checked or unchecked.</summary>
		public event GalleryItemEventHandler ItemCheckedChanged;

		internal void RaiseItemCheckedChanged(GalleryItem item) => ItemCheckedChanged?.Invoke(this, new GalleryItemEventArgs(this, item));
		public Gallery.CheckDrawMode CheckDrawMode { get; set; }
		public Gallery.ItemCheckMode ItemCheckMode { get; set; }

		public event GalleryItemEventHandler ItemClick;

		public List<GalleryItem> GetAllItems() => Groups.SelectMany(g => g.Items).ToList();

		public GalleryItem GetItemByValue(object value) => GetAllItems().FirstOrDefault(i => Equals(i.Value, value));

		internal void UncheckOthers(GalleryItem item)
		{
			if (ItemCheckMode != Gallery.ItemCheckMode.SingleRadio && ItemCheckMode != Gallery.ItemCheckMode.SingleCheck && ItemCheckMode != Gallery.ItemCheckMode.Single)
				return;
			foreach (var other in GetAllItems())
				if (other != item && other.Checked)
					other.Checked = false;
		}

		/// <summary>Raises ItemClick for the item (as a click on it).</summary>
		internal void PerformItemClick(GalleryItem item) => ItemClick?.Invoke(this, new GalleryItemEventArgs(this, item));
	}
}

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

namespace DevExpress.XtraBars.Ribbon.Gallery
{
	public enum CheckDrawMode { Default, OnlyImage, ImageAndText, Check }

	public enum ItemCheckMode { None, Single, SingleCheck, SingleRadio, Multiple, SingleCheckInGroup, SingleRadioInGroup }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
	/// <summary>What is at a point of a ribbon (named by the code's usings only).</summary>
	public class RibbonHitInfo
	{
	}
}
