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

		/// <summary>With Custom, the item keeps to MinSize and MaxSize (kept; the layout places items at their size).</summary>
		public SizeConstraintsType SizeConstraintsType { get; set; }
		public Size MinSize { get; set; }
		public Size MaxSize { get; set; }

		/// <summary>An image shown in the item (kept).</summary>
		public Image Image { get; set; }
		public ContentAlignment ImageAlignment { get; set; }

		public bool Enabled { get; set; } = true;
		public int TextToControlDistance { get; set; }
		public TextAlignModeItem TextAlignMode { get; set; }
		public Utils.Padding Padding { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class LayoutControlItem : BaseLayoutItem
	{
		public Control Control { get; set; }
	}

	public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }

	public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, AlignInGroups }

	public enum TextAlignModeGroup { UseParentOptions, AlignLocal, AlignWithChildren, AutoSize, CustomSize }

	public class OptionsItemText
	{
		public TextAlignModeGroup TextAlignMode { get; set; }
		public int TextToControlDistance { get; set; }
	}

	public class OptionsCustomizationForm
	{
		public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
	}

	/// <summary>An empty place of the layout (no control).</summary>
	public class EmptySpaceItem : BaseLayoutItem
	{
		public bool AllowHotTrack { get; set; } = true;
	}

	public class LayoutItemCollection : Collection<BaseLayoutItem>
	{
		public void AddRange(BaseLayoutItem[] items)
		{
			foreach (var item in items)
				Add(item);
		}
	}

	public class LayoutGroup : BaseLayoutItem
	{
		public LayoutItemCollection Items { get; } = new LayoutItemCollection();
		public bool GroupBordersVisible { get; set; } = true;
		public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
	}

	public class LayoutControlGroup : LayoutGroup
	{
		public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
	}

	public class TabbedGroupPages : System.Collections.ObjectModel.Collection<LayoutControlGroup>
	{
		public void AddRange(BaseLayoutItem[] pages)
		{
			foreach (var page in pages)
				if (page is LayoutControlGroup group)
					Add(group);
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
	public class LayoutControl : Panel, IStyleController, ISupportInitialize
	{
		public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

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
					controlItem.Control.Bounds = PlaceCaption(controlItem, bounds);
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
}

namespace DevExpress.XtraLayout.Customization
{
	/// <summary>A form that edits the layout control it belongs to.</summary>
	public class UserCustomizationForm : XtraForm
	{
		public LayoutControl OwnerControl { get; set; }
	}
}

namespace DevExpress.XtraLayout
{
	/// <summary>A splitter between layout items (a plain item here).</summary>
	public class SplitterItem : BaseLayoutItem
	{
	}
}
