// Stand-in for DevExpress.XtraLayout (DevExpress is not served by NuGet here): a layout control is a
// panel that places each item's control at the item's location and size, after the item's caption
// (shown in a label). No skins, painting or customization; only the members the code calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Docking;
using System.Collections;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList.Nodes;
using System.Data;

namespace DevExpress.XtraLayout
{
	public abstract partial class BaseLayoutItem : Component, ISupportInitialize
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
		private Size minSize;
		/// <summary>A group's, when none is set, reaches to the far edges of its visible items (a form sizes itself to its root's).</summary>
		public Size MinSize
		{
			get => !minSize.IsEmpty || !(this is LayoutGroup group) ? minSize
				: group.Items.Where(i => i.Visibility != Utils.LayoutVisibility.Never).Aggregate(Size.Empty, (e, i) => new Size(Math.Max(e.Width, i.Location.X + Math.Max(i.MinSize.Width, i.Size.Width)), Math.Max(e.Height, i.Location.Y + Math.Max(i.MinSize.Height, i.Size.Height))));
			set => minSize = value;
		}
		public Size MaxSize { get; set; }

		/// <summary>An image shown in the item (kept).</summary>
		public Image Image { get; set; }
		public ContentAlignment ImageAlignment { get; set; }

		public bool Enabled { get; set; } = true;

		/// <summary>Whether the item is selected in the customization (kept).</summary>
		public bool Selected { get; set; }
		public int TextToControlDistance { get; set; }
		public TextAlignModeItem TextAlignMode { get; set; }
		public Utils.Padding Padding { get; set; }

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

	
		private DevExpress.XtraLayout.Utils.LayoutVisibility visibility;

		/// <summary>Never hides the item's control (and the controls of a group).</summary>
		public DevExpress.XtraLayout.Utils.LayoutVisibility Visibility
		{
			get => visibility;
			set
			{
				visibility = value;
				ForEachControl(c => c.Visible = value != DevExpress.XtraLayout.Utils.LayoutVisibility.Never);
			}
		}

		internal virtual void ForEachControl(Action<Control> action)
		{
		}
}

	public partial class LayoutControlItem : BaseLayoutItem
	{
		public Control Control { get; set; }

		public int Width
		{
			get => Size.Width;
			set => Size = new Size(value, Size.Height);
		}

		public int Height
		{
			get => Size.Height;
			set => Size = new Size(Size.Width, value);
		}

		/// <summary>Where the control sits in the item (kept).</summary>
		public ContentAlignment ControlAlignment { get; set; }
	
		internal override void ForEachControl(Action<Control> action)
		{
			if (Control != null)
				action(Control);
		}

		/// <summary>Whether the item shows (its Visibility is not Never and its group is shown).</summary>
		public bool IsVisible => Visibility != Utils.LayoutVisibility.Never && (Parent == null || Parent.Expanded);
		public bool TrimClientAreaToControl { get; set; } = true;

		/// <summary>The item's Visibility as a flag.</summary>
		public bool Visible
		{
			get => Visibility != Utils.LayoutVisibility.Never;
			set => Visibility = value ? Utils.LayoutVisibility.Always : Utils.LayoutVisibility.Never;
		}

		public bool FillControlToClientArea { get; set; } = true;
		public bool AllowHotTrack { get; set; } = true;
		public Utils.Padding Spacing { get; set; }
}

	/// <summary>A bar between items that the user drags to resize them; only its settings are kept.</summary>
	public enum SplitterItemResizeMode { Default, OnlyLeftTopItems, AllSiblings, AllItems, AllControls }

	/// <summary>The images of a group's caption (kept).</summary>
	public class LayoutGroupImageOptions
	{
		public Image Image { get; set; }
		public int ImageIndex { get; set; } = -1;
		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
	}

	/// <summary>Every item of a layout control (its groups too).</summary>
	/// <summary>The appearances of a layout's controls and captions (kept).</summary>
	public class LayoutAppearanceCollection
	{
		public AppearanceObject Control { get; } = new AppearanceObject();
	}

	public class ReadOnlyItemCollection : List<BaseLayoutItem>
	{
	}

	public class SplitterItem : BaseLayoutItem
	{
		public bool AllowHotTrack { get; set; }

		public SplitterItemResizeMode ResizeMode { get; set; }
	}

	/// <summary>A line between items; it holds no control.</summary>
	public class SimpleSeparator : BaseLayoutItem
	{
		public bool AllowHotTrack { get; set; }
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
		public Rectangle? DesignTimeCustomizationFormPositionAndSize { get; set; }

		public bool ShowLayoutTreeView { get; set; } = true;
		public bool ShowLoadButton { get; set; } = true;
		public bool ShowSaveButton { get; set; } = true;
		public bool ShowUndoButton { get; set; } = true;
		public bool ShowRedoButton { get; set; } = true;
	}

	/// <summary>An empty place of the layout (no control).</summary>
	public class EmptySpaceItem : LayoutControlItem
	{
		public bool AllowHotTrack { get; set; } = true;

		public EmptySpaceItem()
		{
		}

		/// <summary>An empty space that LayoutControl.AddItem puts in the given group.</summary>
		public EmptySpaceItem(LayoutControlGroup parent)
		{
			Group = parent;
		}

		internal LayoutControlGroup Group { get; }
	}

	/// <summary>A page of a tabbed group.</summary>
	public class LayoutControlGroupCollection : Collection<LayoutControlGroup>
	{
		public void AddRange(BaseLayoutItem[] groups)
		{
			foreach (var group in groups)
				if (group is LayoutControlGroup page)
					Add(page);
		}
	}

	/// <summary>Groups shown one at a time: the selected page's controls are visible, the others hidden.</summary>
	public class TabbedControlGroup : LayoutGroup
	{
		private LayoutControlGroup selectedTabPage;

		public LayoutControlGroupCollection TabPages { get; } = new LayoutControlGroupCollection();

		public int SelectedTabPageIndex
		{
			get => SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage);
			set => SelectedTabPage = value >= 0 && value < TabPages.Count ? TabPages[value] : null;
		}

		public LayoutControlGroup SelectedTabPage
		{
			get => selectedTabPage ?? (TabPages.Count > 0 ? TabPages[0] : null);
			set
			{
				selectedTabPage = value;
				foreach (var page in TabPages)
					page.ForEachControl(c => c.Visible = page == value);
			}
		}
	}

	/// <summary>A layout item that shows only its text (a label).</summary>
	public class SimpleLabelItem : LayoutControlItem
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

		public BaseLayoutItem FindByName(string name) => this.FirstOrDefault(i => i.Name == name);
	}

	public class LayoutGroup : BaseLayoutItem
	{
		private bool expanded = true;

		/// <summary>A collapsed group hides its items' controls; the layout control hears of each change.</summary>
		public bool Expanded
		{
			get => expanded;
			set
			{
				if (expanded == value)
					return;
				expanded = value;
				ForEachControl(c => c.Visible = value);
				OwnerControl?.RaiseGroupExpandChanged(this);
			}
		}

		public bool ExpandButtonVisible { get; set; }
		public bool ExpandOnDoubleClick { get; set; }
		public Utils.Padding Spacing { get; set; }
		public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
		public LayoutGroupImageOptions ImageOptions { get; } = new LayoutGroupImageOptions();
		public DevExpress.Utils.GroupElementLocation HeaderButtonsLocation { get; set; }
		public DevExpress.XtraEditors.ButtonPanel.BaseButtonCollection CustomHeaderButtons { get; } = new DevExpress.XtraEditors.ButtonPanel.BaseButtonCollection();
		public event DevExpress.XtraBars.Docking2010.BaseButtonEventHandler CustomButtonClick;

		public LayoutItemCollection Items { get; } = new LayoutItemCollection();
		public bool GroupBordersVisible { get; set; } = true;
		public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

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

		internal override void ForEachControl(Action<Control> action)
		{
			foreach (var item in Items)
				item.ForEachControl(action);
		}
	}

	public class LayoutControlGroup : LayoutGroup
	{

		/// <summary>A new item with the caption and control, placed below the group's items.</summary>
		public LayoutControlItem AddItem(string text, Control control)
		{
			var item = new LayoutControlItem { Name = text, Text = text ?? string.Empty, Control = control, TextSize = new Size(100, 20) };
			Place(item, control?.Height ?? 20);
			return item;
		}

		/// <summary>Places the group below the group's items.</summary>
		public LayoutControlGroup AddGroup(LayoutControlGroup group)
		{
			Place(group, Math.Max(group.Height, 20));
			return group;
		}

		/// <summary>A new group with the caption, placed below the group's items.</summary>
		public LayoutControlGroup AddGroup(string text)
		{
			var group = new LayoutControlGroup { Name = text, Text = text ?? string.Empty };
			Place(group, 20);
			return group;
		}

		private void Place(BaseLayoutItem item, int height)
		{
			int bottom = 0;
			foreach (var other in Items)
				bottom = Math.Max(bottom, other.Y + other.Height);
			item.Location = new Point(0, bottom);
			item.Size = new Size(Math.Max(Width, 100), height);
			Items.Add(item);
			// the item's control is the layout control's child from now on, as in DevExpress (not from its next layout on)
			if (item is LayoutControlItem controlItem && controlItem.Control != null && OwnerControl != null && controlItem.Control.Parent != OwnerControl)
				OwnerControl.Controls.Add(controlItem.Control);
			for (var group = (LayoutGroup)this; group != null && group.Parent != null; group = group.Parent)
				group.Height = Math.Max(group.Height, item.Y + item.Height);
			OwnerControl?.PerformLayout();
		}

		public OptionsItemText OptionsItemText { get; } = new OptionsItemText();

		/// <summary>The selected items of the group (and of the groups in it).</summary>
		public List<BaseLayoutItem> SelectedItems
		{
			get
			{
				var selected = new List<BaseLayoutItem>();
				foreach (var item in Items)
				{
					if (item.Selected)
						selected.Add(item);
					if (item is LayoutControlGroup group)
						selected.AddRange(group.SelectedItems);
				}
				return selected;
			}
		}

		/// <summary>Takes every item out of the group.</summary>
		public void Clear()
		{
			Items.Clear();
			OwnerControl?.PerformLayout();
		}


		public bool AllowBorderColorBlending { get; set; }
		public bool AllowCustomizeChildren { get; set; } = true;
		public LayoutGroupImageOptions CaptionImageOptions => ImageOptions;

		/// <summary>Whether the group shows (its Visibility).</summary>
		public bool Visible
		{
			get => Visibility != Utils.LayoutVisibility.Never;
			set => Visibility = value ? Utils.LayoutVisibility.Always : Utils.LayoutVisibility.Never;
		}

		/// <summary>Puts an item into the group, below its items.</summary>
		public void Add(BaseLayoutItem item) => Place(item, Math.Max(item.Height, 20));
	}

	public class OptionsView
	{
		public bool RightToLeftMirroringApplied { get; set; }

		/// <summary>How the control sizes itself in an outer layout (kept).</summary>
		public AutoSizeModes AutoSizeInLayoutControl { get; set; }

		/// <summary>The colour of the items' borders (kept; no borders are drawn).</summary>
		public Color ItemBorderColor { get; set; }

		public bool UseDefaultDragAndDropRendering { get; set; } = true;

		/// <summary>Whether the items take their indents from the skin (kept; there are no skins).</summary>
		public bool UseSkinIndents { get; set; } = true;
	}

	public enum AutoSizeModes { None, GrowAndShrink, UseMinAndMaxSize }

	public class OptionsSerialization
	{
		/// <summary>Kept; a restored layout sets the captions' text (the appearance is not saved).</summary>
		public bool RestoreAppearanceItemCaption { get; set; }
	}

	/// <summary>How the layout prints its captions (kept; the stand-in prints a picture of the control).</summary>
	public class OptionsPrint
	{
		public AppearanceObject AppearanceGroupCaption { get; } = new AppearanceObject();
		public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
	}

	/// <summary>Places the controls of the items of Root (and of its groups) on layout.</summary>
	public partial class LayoutControl : Panel, IStyleController, ISupportInitialize, ILayoutControl, DevExpress.Utils.Controls.IXtraResizableControl
	{
		public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

		private readonly Dictionary<LayoutControlItem, Label> captions = new Dictionary<LayoutControlItem, Label>();
		private LayoutControlGroup root;

		public bool AllowCustomization { get; set; } = true;

		/// <summary>Whether a right click shows the customization menu (the stand-in shows none).</summary>
		public bool AllowCustomizationMenu { get; set; } = true;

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

		public void BeginUpdate() => SuspendLayout();

		public void EndUpdate() => ResumeLayout(true);

		public int ClientWidth => ClientSize.Width;

		/// <summary>Raised with the newly selected item as sender.</summary>
		public event EventHandler ItemSelectionChanged;

		protected void OnItemSelectionChanged(BaseLayoutItem item)
		{
			foreach (var other in Items)
				other.Selected = other == item;
			ItemSelectionChanged?.Invoke(item, EventArgs.Empty);
		}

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
			resizableChanged?.Invoke(this, EventArgs.Empty);
			Changed?.Invoke(this, EventArgs.Empty);
			if (root != null)
				Place(root, Point.Empty, new Size(Math.Max(0, ClientSize.Width - root.Size.Width), Math.Max(0, ClientSize.Height - root.Size.Height)));
		}

		/// <summary>Items reaching the group's right or bottom edge grow with the control (as Dock = Fill grows it); a bottom
		/// row of one line's height (buttons, edits) moves down instead, and the items ending on it grow.</summary>
		private void Place(LayoutGroup group, Point origin, Size grow)
		{
			var inner = new Point(origin.X + group.Padding.Left, origin.Y + group.Padding.Top);
			if (group.Size.Width <= 0 || group.Size.Height <= 0)
				grow = Size.Empty;
			int band = group.Items.Where(i => i.Visibility != Utils.LayoutVisibility.Never && i.Location.Y + i.Size.Height >= group.Size.Height && i.Size.Height <= 30)
				.Select(i => i.Location.Y).DefaultIfEmpty(group.Size.Height).Min();
			foreach (var item in group.Items)
			{
				var itemGrow = new Size(item.Location.X + item.Size.Width >= group.Size.Width ? grow.Width : 0, item.Location.Y < band && item.Location.Y + item.Size.Height >= band ? grow.Height : 0);
				var bounds = new Rectangle(new Point(inner.X + item.Location.X, inner.Y + item.Location.Y + (item.Location.Y >= band ? grow.Height : 0)), item.Size + itemGrow);
				if (item is LayoutGroup subGroup)
					Place(subGroup, bounds.Location, itemGrow);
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
			if (item.AppearanceItemCaption.Options.UseFont && item.AppearanceItemCaption.HasFont)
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
		public ReadOnlyItemCollection Items
		{
			get
			{
				var items = new ReadOnlyItemCollection();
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

		bool ILayoutControl.EnableCustomizationForm { get; set; } = true;

		/// <summary>Kept; the items are not dragged here.</summary>
		bool ILayoutControl.EnableCustomizationMode { get; set; }

		/// <summary>The form type ShowCustomizationForm opens (a UserCustomizationForm).</summary>
		public void RegisterUserCustomizationForm(Type formType) => customizationFormType = formType;

		private Type customizationFormType;

		/// <summary>The open customization form; null when none is open.</summary>
		public Form CustomizationForm { get; private set; }

		public event EventHandler ShowCustomization;

		public event EventHandler HideCustomization;

		/// <summary>Opens the registered customization form for this control; closing it raises HideCustomization.</summary>
		public void ShowCustomizationForm()
		{
			if (CustomizationForm != null)
			{
				CustomizationForm.Activate();
				return;
			}
			var form = (Form)Activator.CreateInstance(customizationFormType ?? typeof(Customization.UserCustomizationForm));
			if (form is Customization.UserCustomizationForm userForm)
				userForm.OwnerControl = this;
			CustomizationForm = form;
			form.FormClosed += (s, e) =>
			{
				CustomizationForm = null;
				HideCustomization?.Invoke(this, EventArgs.Empty);
			};
			ShowCustomization?.Invoke(this, EventArgs.Empty);
			form.Show(FindForm());
		}

		/// <summary>Takes every item (and its control) out of the layout.</summary>
		public void Clear()
		{
			foreach (var item in Items)
				if (item is LayoutControlItem controlItem && controlItem.Control != null)
					Controls.Remove(controlItem.Control);
			root?.Items.Clear();
			HiddenItems.Clear();
			PerformLayout();
		}

		/// <summary>Takes the item (a group with its items) and its controls out of the layout.</summary>
		public void Remove(BaseLayoutItem item, bool disposeItemAndControls)
		{
			item.Parent?.Items.Remove(item);
			var removed = new List<BaseLayoutItem> { item };
			if (item is LayoutGroup group)
				Collect(group, removed);
			foreach (var each in removed)
			{
				if (each is LayoutControlItem controlItem && controlItem.Control != null)
				{
					Controls.Remove(controlItem.Control);
					if (disposeItemAndControls)
						controlItem.Control.Dispose();
				}
				if (disposeItemAndControls)
					each.Dispose();
			}
			PerformLayout();
			ItemRemoved?.Invoke(item, EventArgs.Empty);
		}

		/// <summary>Writes each item's name, place, size and caption as XML.</summary>
		public void SaveLayoutToStream(System.IO.Stream stream)
		{
			var layout = new System.Xml.Linq.XElement("Layout");
			foreach (var item in Items)
				layout.Add(new System.Xml.Linq.XElement("Item",
					new System.Xml.Linq.XAttribute("Name", item.Name ?? string.Empty),
					new System.Xml.Linq.XAttribute("X", item.X), new System.Xml.Linq.XAttribute("Y", item.Y),
					new System.Xml.Linq.XAttribute("Width", item.Width), new System.Xml.Linq.XAttribute("Height", item.Height),
					new System.Xml.Linq.XAttribute("Text", item.Text ?? string.Empty),
					new System.Xml.Linq.XAttribute("TextVisible", item.TextVisible)));
			layout.Save(stream);
		}

		/// <summary>Gives the items named in a saved layout their saved place, size and caption.</summary>
		public void RestoreLayoutFromStream(System.IO.Stream stream)
		{
			var saved = System.Xml.Linq.XElement.Load(stream);
			var items = Items;
			foreach (var entry in saved.Elements("Item"))
			{
				var item = items.Find(i => i.Name == (string)entry.Attribute("Name"));
				if (item == null)
					continue;
				item.Location = new Point((int)entry.Attribute("X"), (int)entry.Attribute("Y"));
				item.Size = new Size((int)entry.Attribute("Width"), (int)entry.Attribute("Height"));
				item.Text = (string)entry.Attribute("Text");
				item.TextVisible = (bool)entry.Attribute("TextVisible");
			}
			PerformLayout();
		}

		/// <summary>Asks for a new caption of the selected item.</summary>
		public void RenameSelectedItem()
		{
			var item = Items.Find(i => i.Selected);
			if (item == null)
				return;
			using (var form = new Form { Text = item.Text, FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(260, 60), StartPosition = FormStartPosition.CenterParent })
			{
				var box = new TextBox { Text = item.Text, Location = new Point(8, 8), Width = 244 };
				var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(177, 32) };
				form.Controls.AddRange(new Control[] { box, ok });
				form.AcceptButton = ok;
				if (form.ShowDialog(FindForm()) == DialogResult.OK)
				{
					item.Text = box.Text;
					PerformLayout();
				}
			}
		}

		public OptionsFocus OptionsFocus { get; } = new OptionsFocus();

		/// <summary>The control that has the focus in the layout; setting it focuses the control.</summary>
		public Control ActiveControl
		{
			get => activeControl;
			set
			{
				activeControl = value;
				value?.Focus();
			}
		}

		private Control activeControl;

		/// <summary>The item whose control lies at the point (client coordinates).</summary>
		public HitInfo.BaseLayoutItemHitInfo CalcHitInfo(Point point)
		{
			foreach (var item in Items)
				if (item is LayoutControlItem controlItem && controlItem.Control != null && controlItem.Control.Visible
					&& controlItem.Control.Bounds.Contains(point))
					return new HitInfo.BaseLayoutItemHitInfo(item, LayoutItemHitTest.ControlsArea);
			return new HitInfo.BaseLayoutItemHitInfo(null, LayoutItemHitTest.None);
		}

		/// <summary>Raised on a right click, with the item there; the menu its handlers fill is shown.</summary>
		public event PopupMenuShowingEventHandler PopupMenuShowing;

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Right)
				return;
			var args = new PopupMenuShowingEventArgs(new DevExpress.Utils.Menu.DXPopupMenu(), CalcHitInfo(e.Location), e.Location);
			PopupMenuShowing?.Invoke(this, args);
			if (args.Allow && args.Menu.Items.Count > 0)
				args.Menu.Show(this, e.Location);
		}

		/// <summary>Shows the print preview of the layout as it is drawn.</summary>
		public void ShowRibbonPrintPreview()
		{
			var image = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
			DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
			using (var document = new System.Drawing.Printing.PrintDocument())
			using (var preview = new PrintPreviewDialog { Document = document })
			{
				document.PrintPage += (s, e) => e.Graphics.DrawImage(image, e.MarginBounds.Location);
				preview.ShowDialog(FindForm());
			}
			image.Dispose();
		}

		public OptionsSerialization OptionsSerialization { get; } = new OptionsSerialization();

		/// <summary>Raised with the removed item as sender when Remove takes an item out.</summary>
		public event EventHandler ItemRemoved;

		/// <summary>A new item with the caption and control, placed below Root's items.</summary>
		public LayoutControlItem AddItem(string text, Control control) => Root.AddItem(text, control);

		/// <summary>A new item without caption holding the control, placed below Root's items.</summary>
		public LayoutControlItem AddItem(Control control) => Root.AddItem(string.Empty, control);

		/// <summary>Puts the item below the items of its group (an empty space's group; else Root).</summary>
		public LayoutControlItem AddItem(BaseLayoutItem item)
		{
			var group = (item as EmptySpaceItem)?.Group ?? Root;
			int bottom = 0;
			foreach (var other in group.Items)
				bottom = Math.Max(bottom, other.Y + other.Height);
			item.Location = new Point(0, bottom);
			if (item.Size.IsEmpty)
				item.Size = new Size(Math.Max(group.Width, 100), 20);
			group.Items.Add(item);
			PerformLayout();
			return (LayoutControlItem)item;
		}

		/// <summary>Closes the open customization form (HideCustomization is raised as it closes).</summary>
		public void HideCustomizationForm() => CustomizationForm?.Close();

		/// <summary>Takes every item out of the layout; the hidden items too when clearHiddenItems, disposing them when asked.</summary>
		public void Clear(bool clearHiddenItems, bool disposeItemAndControls)
		{
			var removed = Items;
			if (clearHiddenItems)
				removed.AddRange(HiddenItems);
			foreach (var item in removed)
				if (item is LayoutControlItem controlItem && controlItem.Control != null)
				{
					Controls.Remove(controlItem.Control);
					if (disposeItemAndControls)
						controlItem.Control.Dispose();
				}
			root?.Items.Clear();
			if (clearHiddenItems)
				HiddenItems.Clear();
			PerformLayout();
		}

		/// <summary>Takes the selected items out of the layout into HiddenItems.</summary>
		public void HideSelectedItems()
		{
			foreach (var item in Items.FindAll(i => i.Selected))
				item.HideToCustomization();
		}
		public OptionsPrint OptionsPrint { get; } = new OptionsPrint();

		public LayoutAppearanceCollection Appearance { get; } = new LayoutAppearanceCollection();
		public object Images { get; set; }
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
		public OptionsCustomizationForm OptionsCustomizationWindow => OptionsCustomizationForm;

		/// <summary>Raised after a group was expanded or collapsed.</summary>
		public event Utils.LayoutGroupEventHandler GroupExpandChanged;

		internal void RaiseGroupExpandChanged(LayoutGroup group)
		{
			GroupExpandChanged?.Invoke(this, new Utils.LayoutGroupEventArgs(group));
			PerformLayout();
		}

		/// <summary>Lays the items out again at their sizes.</summary>
		public void BestFit() => PerformLayout();

		private EventHandler resizableChanged;

		event EventHandler DevExpress.Utils.Controls.IXtraResizableControl.Changed
		{
			add => resizableChanged += value;
			remove => resizableChanged -= value;
		}

		bool DevExpress.Utils.Controls.IXtraResizableControl.IsCaptionVisible => false;

		/// <summary>The size its items take.</summary>
		Size DevExpress.Utils.Controls.IXtraResizableControl.MinSize => Root == null ? Size.Empty : Root.Size;

		Size DevExpress.Utils.Controls.IXtraResizableControl.MaxSize => Size.Empty;

		/// <summary>The item that holds the control.</summary>
		public BaseLayoutItem GetItemByControl(Control control) => Items.OfType<LayoutControlItem>().FirstOrDefault(i => i.Control == control);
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



	/// <summary>The items of a group, as the code reads them (a tabbed group's pages too).</summary>
	public class BaseItemCollection : Collection<BaseLayoutItem>
	{
		public static implicit operator BaseItemCollection(LayoutControlGroupCollection pages)
		{
			var items = new BaseItemCollection();
			foreach (var page in pages)
				items.Add(page);
			return items;
		}

		public static implicit operator BaseItemCollection(LayoutItemCollection groupItems)
		{
			var items = new BaseItemCollection();
			foreach (var item in groupItems)
				items.Add(item);
			return items;
		}
	}

	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(DevExpress.Utils.Menu.DXPopupMenu menu, HitInfo.BaseLayoutItemHitInfo hitInfo, Point point)
		{
			Menu = menu;
			HitInfo = hitInfo;
			Point = point;
		}

		public DevExpress.Utils.Menu.DXPopupMenu Menu { get; }
		public HitInfo.BaseLayoutItemHitInfo HitInfo { get; }
		public Point Point { get; }
		public bool Allow { get; set; } = true;
	}

	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

	public enum LayoutItemHitTest { None, Item, ControlsArea, TextArea }

	public class OptionsFocus
	{
		public bool AllowFocusControlOnLabelClick { get; set; }

		public bool EnableAutoTabOrder { get; set; } = true;
	}
}

namespace DevExpress.XtraLayout
{
	public class LayoutControlItemImageOptions
	{
		public Image Image { get; set; }
		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
		public Size SvgImageSize { get; set; }
		public ContentAlignment Alignment { get; set; }
	}

	public partial class LayoutControlItem
	{
		public LayoutControlItemImageOptions ImageOptions { get; } = new LayoutControlItemImageOptions();
	}
}

namespace DevExpress.XtraLayout
{
	public static class PendingHModulesLayoutControlGroupExtensions
	{
		/// <summary>Moves the item into the group, below the group's items (035's bug reporter moves its file items).</summary>
		public static BaseLayoutItem AddItem(this LayoutControlGroup group, BaseLayoutItem item)
		{
			item.Parent?.Items.Remove(item);
			int bottom = 0;
			foreach (var other in group.Items)
				bottom = System.Math.Max(bottom, other.Y + other.Height);
			item.Location = new System.Drawing.Point(0, bottom);
			group.Items.Add(item);
			group.OwnerControl?.PerformLayout();
			return item;
		}
	}
}

namespace DevExpress.XtraLayout
{
	/// <summary>The cell a layout item takes in a table layout group: its row, column and column span.</summary>
	public class OptionsTableLayoutItem
	{
		public int RowIndex { get; set; }
		public int ColumnIndex { get; set; }
		public int ColumnSpan { get; set; } = 1;
		public int RowSpan { get; set; } = 1;
	}

	public abstract partial class BaseLayoutItem
	{
		public OptionsTableLayoutItem OptionsTableLayoutItem { get; } = new OptionsTableLayoutItem();
	}
}

namespace DevExpress.XtraLayout
{
	public partial class LayoutControl
	{
		/// <summary>Raised after each layout pass (the properties registry's interval selector follows its layout).</summary>
		public event System.EventHandler Changed;
	}
}

namespace DevExpress.XtraLayout
{
	public class BaseLayoutItemOptionsPrint
	{
		public DevExpress.Utils.AppearanceObject AppearanceItem { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject AppearanceItemCaption { get; } = new DevExpress.Utils.AppearanceObject();
	}

	public partial class LayoutControlItem
	{
		/// <summary>How the item prints (kept; the stand-in prints a picture of the control).</summary>
		public BaseLayoutItemOptionsPrint OptionsPrint { get; } = new BaseLayoutItemOptionsPrint();
	}
}

namespace DevExpress.XtraLayout
{
	public static class PendingU5LayoutControlGroupExtensions
	{
		public static LayoutControlItem AddItem(this LayoutControlGroup group) => group.AddItem(string.Empty, null);
	}
}

namespace DevExpress.XtraLayout.Utils
{
	public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

	/// <summary>Turns a visibility into a flag and back (Never is the only hidden one).</summary>
	public static class LayoutVisibilityConvertor
	{
		public static LayoutVisibility FromBoolean(bool visible) => visible ? LayoutVisibility.Always : LayoutVisibility.Never;

		public static bool ToBoolean(LayoutVisibility visibility) => visibility != LayoutVisibility.Never;
	}

	public struct Padding
	{
		public Padding(int all) : this(all, all, all, all)
		{
		}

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

	public class LayoutGroupEventArgs : System.EventArgs
	{
		public LayoutGroupEventArgs(DevExpress.XtraLayout.LayoutGroup group)
		{
			Group = group;
		}

		public DevExpress.XtraLayout.LayoutGroup Group { get; }
	}

	public delegate void LayoutGroupEventHandler(object sender, LayoutGroupEventArgs e);
}

namespace DevExpress.XtraLayout.Customization
{
	/// <summary>A form that edits the layout control it belongs to.</summary>
	public class UserCustomizationForm : XtraForm
	{
		public LayoutControl OwnerControl { get; set; }
	}
}

namespace DevExpress.XtraLayout.HitInfo
{
	/// <summary>What lies at a point of a layout control: the item there, if any.</summary>
	public class BaseLayoutItemHitInfo
	{
		public BaseLayoutItemHitInfo(BaseLayoutItem item) : this(item, item == null ? LayoutItemHitTest.None : LayoutItemHitTest.Item)
		{
		}

		public BaseLayoutItemHitInfo(BaseLayoutItem item, LayoutItemHitTest hitType)
		{
			Item = item;
			HitType = hitType;
		}

		public BaseLayoutItem Item { get; }

		public LayoutItemHitTest HitType { get; }

		public bool IsGroup => Item is LayoutGroup;
	}
}
