// Stand-in for DevExpress.XtraLayout (DevExpress is not served by NuGet here): a layout control is a
// panel that places each item's control at the item's location and size, after the item's caption
// (shown in a label). No skins, painting or customization; only the members the code calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout
{
	public abstract class BaseLayoutItem : Component, ISupportInitialize
	{
		public string Name { get; set; }
		public string Text { get; set; } = string.Empty;
		public string CustomizationFormText { get; set; }
		public Point Location { get; set; }
		public Size Size { get; set; }
		public bool TextVisible { get; set; } = true;
		public Size TextSize { get; set; }
		public Locations TextLocation { get; set; }
		public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public int X { get => Location.X; set => Location = new Point(value, Location.Y); }
		public int Y { get => Location.Y; set => Location = new Point(Location.X, value); }
		public int Width { get => Size.Width; set => Size = new Size(value, Size.Height); }
		public int Height { get => Size.Height; set => Size = new Size(Size.Width, value); }

		/// <summary>The group whose Items hold this item.</summary>
		public LayoutGroup Parent { get; internal set; }

		public BaseLayoutItemCustomizationOptions OptionsCustomization { get; } = new BaseLayoutItemCustomizationOptions();

		/// <summary>Takes the item out of its group into the layout control's HiddenItems; its control is hidden.</summary>
		public void HideToCustomization()
		{
			var owner = Parent?.OwnerControl;
			Parent?.Items.Remove(this);
			owner?.HiddenItems.Add(this);
			if (this is LayoutControlItem item && item.Control != null)
				item.Control.Visible = false;
			owner?.PerformLayout();
		}
	}

	public class LayoutControlItem : BaseLayoutItem
	{
		public Control Control { get; set; }
	}

	public class LayoutItemCollection : Collection<BaseLayoutItem>
	{
		public void AddRange(BaseLayoutItem[] items)
		{
			foreach (var item in items)
				Add(item);
		}

		/// <summary>The group these items belong to (the items' Parent); null for a layout control's hidden items.</summary>
		internal LayoutGroup Owner { get; set; }

		protected override void InsertItem(int index, BaseLayoutItem item)
		{
			base.InsertItem(index, item);
			item.Parent = Owner;
		}

		protected override void RemoveItem(int index)
		{
			if (this[index].Parent == Owner)
				this[index].Parent = null;
			base.RemoveItem(index);
		}
	}

	public class LayoutGroup : BaseLayoutItem
	{
		public LayoutItemCollection Items { get; } = new LayoutItemCollection();
		public bool GroupBordersVisible { get; set; } = true;
		public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
		public Utils.Padding Padding { get; set; }

		public LayoutGroup()
		{
			Items.Owner = this;
		}

		public Utils.LayoutType DefaultLayoutType { get; set; }

		public Utils.LayoutMode LayoutMode { get; set; }

		/// <summary>The layout control that shows this group (through the groups above it).</summary>
		internal LayoutControl OwnerControl
		{
			get => ownerControl ?? Parent?.OwnerControl;
			set => ownerControl = value;
		}

		private LayoutControl ownerControl;

		/// <summary>In flow mode, places the items one after another, in rows as wide as the group.</summary>
		public void BestFit()
		{
			if (LayoutMode == Utils.LayoutMode.Flow)
			{
				int x = 0, y = 0, rowHeight = 0;
				foreach (var item in Items)
				{
					if (x > 0 && x + item.Width > Width)
					{
						x = 0;
						y += rowHeight;
						rowHeight = 0;
					}
					item.Location = new Point(x, y);
					x += item.Width;
					rowHeight = Math.Max(rowHeight, item.Height);
				}
			}
			OwnerControl?.PerformLayout();
		}

		/// <summary>No item is kept selected here, so there is nothing to clear.</summary>
		public void ClearSelection()
		{
		}

		public void BeginUpdate() => OwnerControl?.SuspendLayout();

		public void EndUpdate() => OwnerControl?.ResumeLayout(true);
	}

	public class LayoutControlGroup : LayoutGroup
	{
	}

	/// <summary>Blank room in a layout.</summary>
	public class EmptySpaceItem : BaseLayoutItem
	{
	}

	public class TabbedGroupPages : System.Collections.ObjectModel.Collection<LayoutControlGroup>
	{
		public void AddRange(LayoutControlGroup[] pages)
		{
			foreach (var page in pages)
				Add(page);
		}
	}

	/// <summary>Groups shown as tabs, one at a time (SelectedTabPage).</summary>
	public class TabbedControlGroup : BaseLayoutItem
	{
		public TabbedGroupPages TabPages { get; } = new TabbedGroupPages();
		public LayoutControlGroup SelectedTabPage { get; set; }
		public int SelectedTabPageIndex
		{
			get => SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage);
			set => SelectedTabPage = value >= 0 && value < TabPages.Count ? TabPages[value] : null;
		}
	}

	public class OptionsView
	{
		public bool RightToLeftMirroringApplied { get; set; }
	}

	/// <summary>Places the controls of the items of Root (and of its groups) on layout.</summary>
	public class LayoutControl : Panel, IStyleController, ISupportInitialize, ILayoutControl
	{
		private readonly Dictionary<LayoutControlItem, Label> captions = new Dictionary<LayoutControlItem, Label>();
		private LayoutControlGroup root;

		public bool AllowCustomization { get; set; } = true;

		public OptionsView OptionsView { get; } = new OptionsView();

		public LayoutControlGroup Root
		{
			get => root;
			set
			{
				root = value;
				if (value != null)
					value.OwnerControl = this;
				PerformLayout();
			}
		}

		public void BeginInit() => SuspendLayout();

		public void EndInit() => ResumeLayout(true);

		/// <summary>Raised with the newly selected item as sender.</summary>
		public event EventHandler ItemSelectionChanged;

		protected void OnItemSelectionChanged(BaseLayoutItem item) => ItemSelectionChanged?.Invoke(item, EventArgs.Empty);

		/// <summary>Entering an item's control selects that item.</summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.Enter += (s, a) =>
			{
				var item = root == null ? null : FindItem(root, (Control)s);
				if (item != null)
					OnItemSelectionChanged(item);
			};
		}

		private static LayoutControlItem FindItem(LayoutGroup group, Control control)
		{
			foreach (var item in group.Items)
			{
				var found = item is LayoutGroup subGroup ? FindItem(subGroup, control)
					: item is LayoutControlItem controlItem && controlItem.Control == control ? controlItem : null;
				if (found != null)
					return found;
			}
			return null;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (root != null)
				Place(root, Point.Empty);
		}

		private void Place(LayoutGroup group, Point origin)
		{
			var inner = new Point(origin.X + group.Padding.Left, origin.Y + group.Padding.Top);
			foreach (var item in group.Items)
			{
				var bounds = new Rectangle(new Point(inner.X + item.Location.X, inner.Y + item.Location.Y), item.Size);
				if (item is LayoutGroup subGroup)
					Place(subGroup, bounds.Location);
				else if (item is LayoutControlItem controlItem && controlItem.Control != null)
				{
					if (controlItem.Control.Parent != this)
						Controls.Add(controlItem.Control);
					controlItem.Control.Bounds = PlaceCaption(controlItem, bounds);
				}
			}
		}

		/// <summary>Shows the caption in TextSize at the item's text location and gives the rest to the control.</summary>
		private Rectangle PlaceCaption(LayoutControlItem item, Rectangle bounds)
		{
			bool shown = item.TextVisible && !string.IsNullOrEmpty(item.Text) && item.TextSize.Width > 0 && item.TextSize.Height > 0;
			if (!captions.TryGetValue(item, out var label))
			{
				if (!shown)
					return bounds;
				label = new Label { AutoSize = false };
				captions[item] = label;
				Controls.Add(label);
			}
			label.Visible = shown;
			if (!shown)
				return bounds;
			label.Text = item.Text;
			if (item.AppearanceItemCaption.Options.UseFont && item.AppearanceItemCaption.Font != null)
				label.Font = item.AppearanceItemCaption.Font;
			var size = item.TextSize;
			switch (item.TextLocation)
			{
				case Locations.Top:
					label.Bounds = new Rectangle(bounds.Location, new Size(bounds.Width, size.Height));
					return Rectangle.FromLTRB(bounds.Left, bounds.Top + size.Height, bounds.Right, bounds.Bottom);
				case Locations.Bottom:
					label.Bounds = new Rectangle(bounds.Left, bounds.Bottom - size.Height, bounds.Width, size.Height);
					return Rectangle.FromLTRB(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom - size.Height);
				case Locations.Right:
					label.Bounds = new Rectangle(bounds.Right - size.Width, bounds.Top, size.Width, bounds.Height);
					return Rectangle.FromLTRB(bounds.Left, bounds.Top, bounds.Right - size.Width, bounds.Bottom);
				default:
					label.Bounds = new Rectangle(bounds.Location, new Size(size.Width, bounds.Height));
					return Rectangle.FromLTRB(bounds.Left + size.Width, bounds.Top, bounds.Right, bounds.Bottom);
			}
		}

		/// <summary>Every item of Root and of the groups in it (the groups too).</summary>
		public List<BaseLayoutItem> Items
		{
			get
			{
				var items = new List<BaseLayoutItem>();
				if (root != null)
					Collect(root, items);
				return items;
			}
		}

		private static void Collect(LayoutGroup group, List<BaseLayoutItem> items)
		{
			foreach (var item in group.Items)
			{
				items.Add(item);
				if (item is LayoutGroup subGroup)
					Collect(subGroup, items);
			}
		}

		/// <summary>Items taken out of the layout (HideToCustomization).</summary>
		public LayoutItemCollection HiddenItems { get; } = new LayoutItemCollection();

		public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

		public void BeginUpdate() => SuspendLayout();

		public void EndUpdate() => ResumeLayout(true);

		bool ILayoutControl.EnableCustomizationForm { get; set; } = true;

		/// <summary>Kept; the items are not dragged here.</summary>
		bool ILayoutControl.EnableCustomizationMode { get; set; }
	}

	public interface ILayoutControl
	{
		bool EnableCustomizationForm { get; set; }
		bool EnableCustomizationMode { get; set; }
	}

	public enum ItemDragDropMode { Default, Allow, Disable, UseParentOptions }

	public class BaseLayoutItemCustomizationOptions
	{
		public ItemDragDropMode AllowDrag { get; set; }
		public ItemDragDropMode AllowDrop { get; set; }
	}

	public class OptionsCustomizationForm
	{
		public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
	}

	/// <summary>A bar between items (the user would drag it to resize them); it holds no control.</summary>
	public class SplitterItem : BaseLayoutItem
	{
		public bool AllowHotTrack { get; set; }
	}
}

namespace DevExpress.XtraLayout.Utils
{
	public struct Padding
	{
		public Padding(int left, int right, int top, int bottom)
		{
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
		}

		public int Left { get; set; }
		public int Right { get; set; }
		public int Top { get; set; }
		public int Bottom { get; set; }
	}

	public enum LayoutType { Horizontal, Vertical }

	public enum LayoutMode { Regular, Flow, Table }
}

namespace DevExpress.XtraLayout.Customization
{
	/// <summary>A form that edits the layout control it belongs to.</summary>
	public class UserCustomizationForm : XtraForm
	{
		public LayoutControl OwnerControl { get; set; }
	}
}
