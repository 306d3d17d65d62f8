// Stand-in for DevExpress.XtraBars (DevExpress is not served by NuGet here): bar items are
// ToolStrip menu items, a popup menu is a ContextMenuStrip built from its links, and the bar
// manager holds its items and dock controls. No skins or painting; only the members the code calls.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraBars.Docking;
using System.Collections.Generic;

namespace DevExpress.XtraBars
{
	public enum BarItemVisibility { Always, Never, OnlyInRuntime, OnlyInCustomizing }

	public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

	public enum BarItemLinkAlignment { Default, Left, Right }

	public enum BarCheckStyles { Standard, Radio }

	public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

	public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item, BarItemLink link)
		{
			Item = item;
			Link = link;
		}

		public BarItem Item { get; }
		public BarItemLink Link { get; }
	}

	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	/// <summary>A place of an item in a menu.</summary>
	public partial class BarItemLink
	{
		public BarItemLink(BarItem item, bool beginGroup)
		{
			Item = item;
			BeginGroup = beginGroup;
		}

		public BarItem Item { get; }
		public bool BeginGroup { get; set; }

		public string Caption => Item.Caption;
		public Image Glyph => Item.Glyph;

		internal BarItemLinkCollection Owner { get; set; }

		/// <summary>Whether the link is shown in its menu (kept).</summary>
		public bool Visible { get; set; } = true;
	}

	public partial class LinkPersistInfo : BarItemLink
	{
		public LinkPersistInfo(BarItem item) : this(item, false)
		{
		}

		public LinkPersistInfo(BarItem item, bool beginGroup) : base(item, beginGroup)
		{
		}

		public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle) : this(item, false)
		{
			PaintStyle = paintStyle;
		}

		public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, string keyTip, BarItemPaintStyle paintStyle) : this(item, beginGroup)
		{
			PaintStyle = paintStyle;
		}

		public BarItemPaintStyle PaintStyle { get; set; }

		/// <summary>The link of the item this entry describes.</summary>
		public BarItemLink Link => this;
	}

	/// <summary>The links of a menu; tells the menu when they change.</summary>
	public class LinksInfo : Collection<LinkPersistInfo>
	{
		private readonly Action changed;

		public LinksInfo(Action changed)
		{
			this.changed = changed;
		}

		public void AddRange(LinkPersistInfo[] links)
		{
			foreach (var link in links)
			{
				Items.Add(link);
				link.Item.Links.Add(link);
			}
			changed?.Invoke();
		}

		protected override void InsertItem(int index, LinkPersistInfo item)
		{
			base.InsertItem(index, item);
			item.Item.Links.Add(item);
			changed?.Invoke();
		}

		protected override void RemoveItem(int index)
		{
			this[index].Item.Links.Remove(this[index]);
			base.RemoveItem(index);
			changed?.Invoke();
		}

		protected override void ClearItems()
		{
			foreach (var link in this)
				link.Item.Links.Remove(link);
			base.ClearItems();
			changed?.Invoke();
		}

		/// <summary>Puts the linked items into a ToolStrip item list, with a separator before each group.</summary>
		internal void FillInto(ToolStripItemCollection items)
		{
			items.Clear();
			foreach (var link in this)
			{
				if (link.BeginGroup && items.Count > 0)
					items.Add(new ToolStripSeparator());
				link.Item.CurrentLink = link;
				items.Add(link.Item);
			}
		}
	}

	/// <summary>An item of a bar or menu: a ToolStripMenuItem whose Caption is its text.</summary>
	public abstract class BarItem : ToolStripMenuItem
	{
		private BarItemVisibility visibility;

		public string Caption
		{
			get => Text;
			set => Text = value;
		}

		public int Id { get; set; }

		public BarManager Manager { get; set; }

		/// <summary>Never hides the item; the others show it.</summary>
		public BarItemVisibility Visibility
		{
			get => visibility;
			set
			{
				visibility = value;
				Available = value != BarItemVisibility.Never && value != BarItemVisibility.OnlyInCustomizing;
			}
		}

		internal BarItemLink CurrentLink { get; set; }

		public string Hint
		{
			get => ToolTipText;
			set => ToolTipText = value;
		}

		public Image Glyph
		{
			get => Image;
			set => Image = value;
		}

		public Image GlyphDisabled { get; set; }

		/// <summary>CaptionGlyph shows both, Caption only the text; the others show the glyph where there is one.</summary>
		public BarItemPaintStyle PaintStyle
		{
			get => paintStyle;
			set
			{
				paintStyle = value;
				DisplayStyle = value == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
			}
		}

		private BarItemPaintStyle paintStyle;

		/// <summary>Right puts the item at the far end of its bar.</summary>
		public new BarItemLinkAlignment Alignment
		{
			get => base.Alignment == ToolStripItemAlignment.Right ? BarItemLinkAlignment.Right : BarItemLinkAlignment.Default;
			set => base.Alignment = value == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
		}

		public event ItemClickEventHandler ItemClick;

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			ItemClick?.Invoke(this, new ItemClickEventArgs(this, CurrentLink));
		}
	
		private BarItemImageOptions imageOptions;
		public BarItemImageOptions ImageOptions => imageOptions ??= new BarItemImageOptions(this);

		/// <summary>The category (of the manager's Categories) the item is listed under.</summary>
		public Guid CategoryGuid { get; set; }

		private BarItemLinkCollection links;
		/// <summary>The places of this item in bars and menus; removing one takes the item from there.</summary>
		public BarItemLinkCollection Links => links ??= new BarItemLinkCollection(this);

		public bool AllowRightClickInMenu { get; set; }
		public bool CloseSubMenuOnClick { get; set; } = true;

		internal void Attach(BarManager manager, string caption)
		{
			manager?.Items.Add(this);
			Caption = caption;
		}

		private BarShortcut itemShortcut = new BarShortcut(Keys.None);

		/// <summary>The item's shortcut, shown on its menu item (none by default, never null).</summary>
		public BarShortcut ItemShortcut
		{
			get => itemShortcut;
			set
			{
				itemShortcut = value;
				var keys = value?.Key ?? Keys.None;
				ShortcutKeys = ToolStripManager.IsValidShortcut(keys) ? keys : Keys.None;
				// Mono's menus answer only the shortcuts their items had when added to a menu: an item already in one is added again
				if (Owner != null && ShortcutKeys != Keys.None)
				{
					var items = Owner.Items;
					int index = items.IndexOf(this);
					items.RemoveAt(index);
					items.Insert(index, this);
				}
			}
		}

		/// <summary>Kept; the item's tool tip shows its Hint.</summary>
		public string Description { get; set; }

		public void BeginUpdate() => Owner?.SuspendLayout();

		public void EndUpdate() => Owner?.ResumeLayout();
}

	public class BarItemImageOptions
	{
		private readonly BarItem item;

		internal BarItemImageOptions(BarItem item)
		{
			this.item = item;
		}

		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }

		public Image Image
		{
			get => item.Image;
			set => item.Image = value;
		}

		public int ImageIndex { get; set; } = -1;

		/// <summary>The large image (kept; the stand-in shows Image).</summary>
		public Image LargeImage { get; set; }

		public Size SvgImageSize { get; set; }
	}

	/// <summary>
	/// The links of a bar or submenu (shown as its ToolStrip items), or the links of one item
	/// (Links): a link is in both, and removing it from either takes it from the other.
	/// </summary>
	public class BarItemLinkCollection : Collection<BarItemLink>
	{
		private readonly Action changed;
		private readonly BarItem item;

		internal BarItemLinkCollection(Action changed)
		{
			this.changed = changed;
		}

		internal BarItemLinkCollection(BarItem item)
		{
			this.item = item;
		}

		public event CollectionChangeEventHandler CollectionChanged;

		public BarItemLink Add(BarItem barItem) => Insert(Count, barItem);

		public BarItemLink Insert(int index, BarItem barItem)
		{
			var link = barItem is BarBaseButtonItem ? new BarBaseButtonItemLink(barItem, false) : new BarItemLink(barItem, false);
			Insert(index, link);
			return link;
		}

		protected override void InsertItem(int index, BarItemLink link)
		{
			base.InsertItem(index, link);
			if (item == null)
			{
				link.Owner = this;
				link.Item.Links.Add(link);
			}
			changed?.Invoke();
			CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, link));
		}

		protected override void RemoveItem(int index)
		{
			var link = this[index];
			base.RemoveItem(index);
			if (item == null)
				link.Item.Links.Remove(link);
			else
				link.Owner?.Remove(link);
			changed?.Invoke();
			CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, link));
		}

		/// <summary>Puts the linked items into a ToolStrip item list, with a separator before each group.</summary>
		internal void FillInto(ToolStripItemCollection items)
		{
			items.Clear();
			foreach (var link in this)
			{
				if (link.BeginGroup && items.Count > 0)
					items.Add(new ToolStripSeparator());
				link.Item.CurrentLink = link;
				items.Add(link.Item);
			}
		}
	}

	public partial class BarButtonItem : BarBaseButtonItem
	{
		public BarButtonItem()
		{
		}

		public BarButtonItem(BarManager manager, string caption)
		{
			Attach(manager, caption);
		}

		/// <summary>Kept; the item draws no border of its own.</summary>
		public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }

		public BarButtonStyle ButtonStyle { get; set; }

		/// <summary>The large image (kept; the stand-in shows Glyph).</summary>
		public Image LargeGlyph { get; set; }

		public DevExpress.Utils.DefaultBoolean AllowHtmlText { get; set; }
	}

	/// <summary>A menu item that checks and unchecks itself on click.</summary>
	public partial class BarCheckItem : BarBaseButtonItem
	{
		public BarCheckItem()
		{
			CheckOnClick = true;
		}

		public bool BindableChecked
		{
			get => Checked;
			set => Checked = value;
		}

		public new event ItemClickEventHandler CheckedChanged;

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, CurrentLink));
		}

		/// <summary>Lets the item of a group be unchecked too (kept).</summary>
		public bool AllowAllUp { get; set; }

		/// <summary>Where the check box shows (kept; the menu item shows its check mark).</summary>
		public CheckBoxVisibility CheckBoxVisibility { get; set; }


		public BarCheckStyles CheckStyle { get; set; }
		public int LargeImageIndex { get; set; } = -1;

		public DevExpress.Utils.DefaultBoolean CloseSubMenuOnClickMode { get; set; }
	}

	/// <summary>A menu item with a submenu built from its links.</summary>
	public partial class BarSubItem : BarItem
	{
		public BarSubItem()
		{
			LinksPersistInfo = new LinksInfo(() => LinksPersistInfo.FillInto(DropDownItems));
		}

		public LinksInfo LinksPersistInfo { get; }

		/// <summary>Raised before the submenu opens.</summary>
		public event EventHandler Popup;

		protected override void OnDropDownShow(EventArgs e)
		{
			Popup?.Invoke(this, e);
			base.OnDropDownShow(e);
		}
	
		public BarSubItem(BarManager manager, string caption) : this()
		{
			Attach(manager, caption);
		}

		public BarSubItem(BarManager manager, string caption, BarItem[] items) : this(manager, caption)
		{
			foreach (var item in items)
				AddItem(item);
		}

		public BarSubItem(BarManager manager, string caption, int imageIndex) : this(manager, caption)
		{
		}

		public BarSubItem(BarManager manager, string caption, int imageIndex, BarItem[] items) : this(manager, caption, items)
		{
		}

		private BarItemLinkCollection itemLinks;
		public BarItemLinkCollection ItemLinks => itemLinks ??= new BarItemLinkCollection(() => itemLinks.FillInto(DropDownItems));

		public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);

		/// <summary>Adds a link to each item to the submenu.</summary>
		public void AddItems(BarItem[] items)
		{
			foreach (var item in items)
				AddItem(item);
		}

		public void BeginUpdate()
		{
		}

		public void EndUpdate()
		{
		}

		public void ClearLinks() => ItemLinks.Clear();

		/// <summary>Puts the item before the given link.</summary>
		public BarItemLink InsertItem(BarItemLink beforeLink, BarItem item)
		{
			int index = beforeLink == null ? -1 : ItemLinks.IndexOf(beforeLink);
			return ItemLinks.Insert(index < 0 ? ItemLinks.Count : index, item);
		}
	}

	/// <summary>A text item of a bar.</summary>
	public class BarStaticItem : BarItem
	{
		public StringAlignment TextAlignment
		{
			get => TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far
				: TextAlign == ContentAlignment.MiddleCenter ? StringAlignment.Center : StringAlignment.Near;
			set => TextAlign = value == StringAlignment.Far ? ContentAlignment.MiddleRight
				: value == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
		}

		/// <summary>Kept; the caption shows as plain text.</summary>
		public DevExpress.Utils.DefaultBoolean AllowHtmlText { get; set; }

		private BarStaticItemSize autoSize = BarStaticItemSize.Content;

		/// <summary>Content sizes the item to its caption; None keeps its Size, Spring too (it does not stretch).</summary>
		public new BarStaticItemSize AutoSize
		{
			get => autoSize;
			set => base.AutoSize = (autoSize = value) == BarStaticItemSize.Content;
		}

		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }
		public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();

		/// <summary>Shows the item again.</summary>
		public void Refresh() => Invalidate();
	}

	/// <summary>An item of a bar that shows an editor (Edit) and keeps its value; the value shows as the item's text.</summary>
	public class BarEditItem : BarItem
	{
		private object editValue;

		public DevExpress.XtraEditors.Repository.RepositoryItem Edit { get; set; }

		public bool AutoFillWidth { get; set; }

		public int EditWidth
		{
			get => Width;
			set => AutoSize = (Width = value) <= 0;
		}

		public object EditValue
		{
			get => editValue;
			set
			{
				editValue = value;
				Text = Edit is DevExpress.XtraEditors.Repository.RepositoryItemProgressBar && value != null ? value + "%" : value?.ToString() ?? string.Empty;
				EditValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public event EventHandler EditValueChanged;

		public void Refresh() => Invalidate();
	}

	public class OptionsBar
	{
		public bool AllowQuickCustomization { get; set; } = true;
		public bool DrawBorder { get; set; } = true;
		public bool DrawDragBorder { get; set; } = true;
		public bool UseWholeRow { get; set; }
		public bool MultiLine { get; set; }
		public bool DisableClose { get; set; }
		public bool DisableCustomization { get; set; }
	}

	/// <summary>A bar: a ToolStrip of its linked items, docked on the bar manager's form where DockStyle says.</summary>
	public partial class Bar : ToolStrip, DevExpress.XtraBars.Utils.IDockableObject
	{
		private BarDockStyle dockStyle;

		public Bar()
		{
			LinksPersistInfo = new LinksInfo(() => LinksPersistInfo.FillInto(Items));
		}

		public string BarName { get; set; }
		public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
		public int DockCol { get; set; }
		public int DockRow { get; set; }
		public LinksInfo LinksPersistInfo { get; }
		public OptionsBar OptionsBar { get; } = new OptionsBar();
		public BarManager Manager { get; internal set; }

		public BarDockStyle DockStyle
		{
			get => dockStyle;
			set
			{
				dockStyle = value;
				Dock = value == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left
					: value == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right
					: value == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom
					: value == BarDockStyle.Top ? System.Windows.Forms.DockStyle.Top : System.Windows.Forms.DockStyle.None;
			}
		}
	
		private BarItemLinkCollection itemLinks;
		public BarItemLinkCollection ItemLinks => itemLinks ??= new BarItemLinkCollection(() => itemLinks.FillInto(Items));

		public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);

		private DevExpress.XtraBars.Controls.DockedBarControl barControl;
		Control DevExpress.XtraBars.Utils.IDockableObject.BarControl => barControl ??= new DevExpress.XtraBars.Controls.DockedBarControl(this);

		public Point FloatLocation { get; set; }

		/// <summary>The bar's place within its dock row (kept).</summary>
		public int Offset { get; set; }

		public void BeginUpdate() => SuspendLayout();
		public void EndUpdate() => ResumeLayout();
}

	/// <summary>The bars of a bar manager; each added bar is put on the manager's form.</summary>
	public class Bars : Collection<Bar>
	{
		private readonly BarManager manager;

		internal Bars(BarManager manager)
		{
			this.manager = manager;
		}

		public void AddRange(Bar[] bars)
		{
			foreach (var bar in bars)
				Add(bar);
		}

		protected override void InsertItem(int index, Bar item)
		{
			base.InsertItem(index, item);
			item.Manager = manager;
			manager.Place(item);
		}
	}

	/// <summary>A dock area of a bar manager.</summary>
	public class BarDockControl : Panel, ISupportInitialize
	{
		public BarManager Manager { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class BarItems : Collection<BarItem>
	{
		private readonly BarManager manager;

		internal BarItems(BarManager manager)
		{
			this.manager = manager;
		}

		public void AddRange(BarItem[] items)
		{
			foreach (var item in items)
				Add(item);
		}

		protected override void InsertItem(int index, BarItem item)
		{
			base.InsertItem(index, item);
			item.Manager = manager;
		}
	}

	public partial class BarManager : Component, ISupportInitialize, DevExpress.Utils.Menu.IDXMenuManager
	{
		public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();

		private Control form;

		public BarManager()
		{
			Items = new BarItems(this);
			Bars = new Bars(this);
		}

		public Bars Bars { get; }

		/// <summary>Puts a bar on the form, if there is one yet.</summary>
		internal void Place(Bar bar)
		{
			if (form != null && bar.Parent != form)
				form.Controls.Add(bar);
		}

		public BarManager(IContainer container) : this()
		{
			container?.Add(this);
		}

		public bool AllowQuickCustomization { get; set; } = true;
		public bool AllowShowToolbarsPopup { get; set; } = true;
		public Collection<BarDockControl> DockControls { get; } = new Collection<BarDockControl>();
		public Control Form
		{
			get => form;
			set
			{
				form = value;
				foreach (var bar in Bars)
					Place(bar);
			}
		}
		public object Images { get; set; }
		public BarItems Items { get; }
		public int MaxItemId { get; set; }
		public Bar MainMenu { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit() => PlaceBarsInDockControls();

		/// <summary>Raised before a bar item's shortcut runs it; Cancel stops it.</summary>
		public event ShortcutItemClickEventHandler ShortcutItemClick;

		public bool AllowCustomization { get; set; } = true;
		public bool AllowMoveBarOnToolbar { get; set; } = true;
		public bool HideBarsWhenMerging { get; set; } = true;

		/// <summary>The bar shown as the status bar (docked at the bottom by its DockStyle).</summary>
		public Bar StatusBar { get; set; }

		public BarManagerCategoryCollection Categories { get; } = new BarManagerCategoryCollection();

		/// <summary>Shows the menu as the control's context menu.</summary>
		public void SetPopupContextMenu(Control control, PopupMenu menu)
		{
			control.ContextMenuStrip = menu;
		}

		public bool CloseButtonAffectAllTabs { get; set; } = true;
		public bool ShowFullMenusAfterDelay { get; set; } = true;

		public object LargeImages { get; set; }
		public bool ShowScreenTipsInToolbars { get; set; } = true;
		public bool ShowShortcutInScreenTips { get; set; } = true;

		/// <summary>The delay before a submenu opens or closes on hover, in milliseconds (kept).</summary>
		public virtual int SubMenuOpenCloseInterval => 200;

		public void BeginUpdate() => form?.SuspendLayout();
		public void EndUpdate() => form?.ResumeLayout();
		public void ForceInitialize() { }
	}

	/// <summary>A context menu built from its links each time it is shown.</summary>
	/// <summary>The base of the bar manager's popup menus: its manager and its links.</summary>
	public partial class PopupMenuBase : ContextMenuStrip
	{
		public PopupMenuBase()
		{
		}

		public PopupMenuBase(IContainer container) : base(container)
		{
		}

		public BarManager Manager { get; set; }

		internal LinksInfo Links { get; } = new LinksInfo(null);

		/// <summary>Adds a link to the item at the end of the menu.</summary>
		public BarItemLink AddItem(BarItem item)
		{
			var link = new LinkPersistInfo(item);
			Links.Add(link);
			return link;
		}
	}

	public partial class PopupMenu : PopupMenuBase, ISupportInitialize
	{
		public PopupMenu()
		{
		}

		public PopupMenu(IContainer container) : base(container)
		{
		}

		public LinksInfo LinksPersistInfo => Links;

		/// <summary>Kept; the menu shows no caption bar.</summary>
		public bool ShowCaption { get; set; }

		public void ShowPopup(Point screenPoint)
		{
			LinksPersistInfo.FillInto(Items);
			Show(screenPoint);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			LinksPersistInfo.FillInto(Items);
		}

		/// <summary>Raised before the menu opens; a handler may cancel it.</summary>
		public event CancelEventHandler BeforePopup
		{
			add => Opening += value;
			remove => Opening -= value;
		}

		/// <summary>Raised before the menu opens.</summary>
		public event EventHandler Popup;

		protected override void OnOpening(CancelEventArgs e)
		{
			base.OnOpening(e);
			if (!e.Cancel)
				Popup?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>The caption shown over the menu's items.</summary>
		public string MenuCaption
		{
			get => Text;
			set => Text = value;
		}

		public void HidePopup() => Close();
	}

	public class BarManagerCategory
	{
		public BarManagerCategory(string name, Guid guid)
		{
			Name = name;
			Guid = guid;
		}

		public string Name { get; set; }
		public Guid Guid { get; }
	}

	public class BarManagerCategoryCollection : Collection<BarManagerCategory>
	{
		public void AddRange(BarManagerCategory[] categories)
		{
			foreach (var category in categories)
				Add(category);
		}
	}
}

namespace DevExpress.XtraBars
{
	public class ListItemClickEventArgs : EventArgs
	{
		public ListItemClickEventArgs(int index)
		{
			Index = index;
		}

		public int Index { get; }
	}

	public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);

	/// <summary>The strings of a list item; a change rebuilds the item's submenu.</summary>
	public class BarListItemStrings : Collection<string>
	{
		private readonly Action changed;

		internal BarListItemStrings(Action changed)
		{
			this.changed = changed;
		}

		public void AddRange(string[] items)
		{
			foreach (var item in items)
				Items.Add(item);
			changed();
		}

		protected override void InsertItem(int index, string item) { base.InsertItem(index, item); changed(); }
		protected override void SetItem(int index, string item) { base.SetItem(index, item); changed(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); changed(); }
		protected override void ClearItems() { base.ClearItems(); changed(); }
	}

	/// <summary>A menu item with a submenu of its strings; a click on one raises ListItemClick with its index.
	/// ShowChecks checks the string at ItemIndex (-1: none).</summary>
	public class BarListItem : BarItem
	{
		private int itemIndex = -1;

		public BarListItem()
		{
			Strings = new BarListItemStrings(FillItems);
		}

		public BarListItemStrings Strings { get; }

		public bool ShowChecks { get; set; }

		public int ItemIndex
		{
			get => itemIndex;
			set
			{
				itemIndex = value;
				for (var i = 0; i < DropDownItems.Count; i++)
					((ToolStripMenuItem)DropDownItems[i]).Checked = ShowChecks && i == value;
			}
		}

		public event ListItemClickEventHandler ListItemClick;

		private void FillItems()
		{
			DropDownItems.Clear();
			for (var i = 0; i < Strings.Count; i++)
			{
				var index = i;
				DropDownItems.Add(new ToolStripMenuItem(Strings[i], null, (sender, e) => ListItemClick?.Invoke(this, new ListItemClickEventArgs(index))));
			}
			ItemIndex = itemIndex < Strings.Count ? itemIndex : -1;
		}
	}
}

namespace DevExpress.XtraBars.Utils
{
	public interface IDockableObject
	{
		Control BarControl { get; }
	}
}

namespace DevExpress.XtraBars.Controls
{
	/// <summary>The control that shows a docked bar: enabling it enables the bar.</summary>
	public class DockedBarControl : Control
	{
		private readonly Bar bar;

		internal DockedBarControl(Bar bar)
		{
			this.bar = bar;
		}

		public new bool Enabled
		{
			get => bar.Enabled;
			set => bar.Enabled = value;
		}
	}
}

namespace DevExpress.XtraBars
{
	/// <summary>An item that holds links to other items (shown as a submenu of them).</summary>
	public class BarLinkContainerItem : BarSubItem
	{
	}
}

namespace DevExpress.XtraBars
{
	public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }

	/// <summary>The keys that run a bar item.</summary>
	/// <summary>The appearances of an item in its states (kept).</summary>
	public class BarItemAppearances
	{
		public DevExpress.Utils.AppearanceObject Normal { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject Hovered { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject Pressed { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject Disabled { get; } = new DevExpress.Utils.AppearanceObject();
	}

	public class BarShortcut
	{
		public BarShortcut(Keys key)
		{
			Key = key;
		}

		public Keys Key { get; }
	}

	public delegate void ShortcutItemClickEventHandler(object sender, ShortcutItemClickEventArgs e);

	public class ShortcutItemClickEventArgs : System.ComponentModel.CancelEventArgs
	{
		public ShortcutItemClickEventArgs(BarItem item)
		{
			Item = item;
		}

		public BarItem Item { get; }
	}

	public enum BarLinkUserDefines { None, Caption, PaintStyle, Width, KeyTip }
}

namespace DevExpress.XtraBars
{
	public enum CheckBoxVisibility { None, BeforeText, AfterText }

	public enum BarStaticItemSize { None, Content, Spring }
}

namespace DevExpress.XtraBars
{
	public partial class BarItemLink
	{
		/// <summary>Whether the link is one of the menu's recently used (kept; all are shown).</summary>
		public bool MostRecentlyUsed { get; set; } = true;

		public void Focus() => Item.Select();

		/// <summary>The width of an editor's link in its bar (kept).</summary>
		public int Width { get; set; }
	}

	public partial class LinkPersistInfo
	{
		public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width, string keyTip, BarItemPaintStyle paintStyle, string keyTipLink, string dropDownKeyTip)
			: this(userDefines, item, caption, beginGroup, mostRecentlyUsed, visible, width, keyTip, paintStyle)
		{
		}
	}

	public partial class BarCheckItem
	{
		public BarCheckItem(BarManager manager) : this()
		{
			Attach(manager, null);
		}
	}

	public partial class BarSubItem
	{
		/// <summary>Raised when the submenu closes.</summary>
		public event EventHandler CloseUp
		{
			add => DropDownClosed += value;
			remove => DropDownClosed -= value;
		}
	}

	public partial class BarManager
	{
		public bool ShowFullMenus { get; set; }
		public bool ShowScreenTipsInMenus { get; set; }
		public bool UseAltKeyForMenu { get; set; } = true;
		public DockManager DockManager { get; set; }
	}
}

// The copy/paste popup menu (036 CopyPastePopupMenu): a popup menu made on a bar manager, a button made with its image index.
namespace DevExpress.XtraBars
{
	public partial class PopupMenu
	{
		public PopupMenu(BarManager manager)
		{
			Manager = manager;
		}
	}

	public partial class BarButtonItem
	{
		public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption)
		{
			ImageOptions.ImageIndex = imageIndex;
		}
	}
}

namespace DevExpress.XtraBars
{
	/// <summary>The link of a bar edit item; its editor's value already stands in the item (no in-place editor to post).</summary>
	public partial class BarEditItemLink : BarItemLink
	{
		public BarEditItemLink(BarItem item) : base(item, false)
		{
		}

		public void PostEditor()
		{
		}
	}

	public partial class BarManager
	{
		private BarEditItemLink activeEditItemLink;

		/// <summary>The link of the edit item being edited (one link kept for the manager: its value is posted as it is typed).</summary>
		public BarEditItemLink ActiveEditItemLink => activeEditItemLink ??= new BarEditItemLink(null);
	}

	public partial class LinkPersistInfo
	{
		public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool mostRecentlyUsed, bool visible, int width)
			: this(userDefines, item, caption, beginGroup, mostRecentlyUsed, visible, width, null, BarItemPaintStyle.Standard)
		{
		}
	}

	public partial class PopupMenu
	{
		/// <summary>Raised when the menu has closed.</summary>
		public event EventHandler CloseUp;

		protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
		{
			base.OnClosed(e);
			CloseUp?.Invoke(this, EventArgs.Empty);
		}
	}
}

// For 006's charts panel: a check item's pressed state, the bar manager's active edit link (its editor posts as it
// changes), a chart's layout, border and cache options (kept), and a tree node added from one data object.
namespace DevExpress.XtraBars
{
	public partial class BarCheckItem
	{
		public override bool Down { get => Checked; set => Checked = value; }
	}

	public partial class BarItemLink
	{
		/// <summary>Passes the editor's value on (the stand-in's bar editors set their value as they change).</summary>
		public void PostEditor()
		{
		}
	}
}

namespace DevExpress.XtraBars
{
	public partial class BarSubItem
	{
		/// <summary>Raised before the submenu opens, so its handler can set its items' states.</summary>
		public event EventHandler GetItemData
		{
			add => Popup += value;
			remove => Popup -= value;
		}
	}

	public partial class BarItemLink
	{
		/// <summary>The menu the link's item is shown in (a submenu's item: the submenu item); null while it is in none.</summary>
		public object LinkedObject => Item.Owner is ToolStripDropDown dropDown && dropDown.OwnerItem != null ? dropDown.OwnerItem : (object)Item.Owner;
	}

	/// <summary>The link of a button or check item.</summary>
	public class BarBaseButtonItemLink : BarItemLink
	{
		public BarBaseButtonItemLink(BarItem item, bool beginGroup) : base(item, beginGroup)
		{
		}
	}
}

// the map module (019)
namespace DevExpress.XtraBars
{
	public partial class Bar
	{
		/// <summary>The control the bar is drawn on (the bar itself).</summary>
		public Control GetBarControl() => this;
	}

	public partial class BarButtonItem
	{
		/// <summary>Raised when the button is pressed down (before its click).</summary>
		public event ItemClickEventHandler ItemPress;

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
				ItemPress?.Invoke(this, new ItemClickEventArgs(this, null));
		}
	}

	public partial class BarItemLink
	{
		/// <summary>The item's bounds on the screen (empty while it is not shown).</summary>
		public Rectangle ScreenBounds => Item?.Owner == null ? Rectangle.Empty : Item.Owner.RectangleToScreen(Item.Bounds);
	}

	public partial class BarEditItemLink
	{
		/// <summary>The in-place editor of the item while it is being edited.</summary>
		public DevExpress.XtraEditors.BaseEdit ActiveEditor { get; private set; }

		/// <summary>Makes the in-place editor from the item's settings, holding the item's value.</summary>
		public void ShowEditor()
		{
			if (ActiveEditor != null || !(Item is BarEditItem edit) || edit.Edit == null)
				return;
			ActiveEditor = edit.Edit.CreateEditor();
			ActiveEditor.EditValue = edit.EditValue;
		}

		/// <summary>Ends editing: the editor's value goes back to the item.</summary>
		public void CloseEditor()
		{
			if (ActiveEditor == null)
				return;
			if (Item is BarEditItem edit)
				edit.EditValue = ActiveEditor.EditValue;
			ActiveEditor.Dispose();
			ActiveEditor = null;
		}
	}

	public partial class BarManager
	{
		public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
	}

	public partial class PopupMenuBase
	{
		public void ShowPopup(Point screenPoint) => Show(screenPoint);
	}
}
