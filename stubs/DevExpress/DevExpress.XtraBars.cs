// Stand-in for DevExpress.XtraBars (DevExpress is not served by NuGet here): bar items are
// ToolStrip menu items, a popup menu is a ContextMenuStrip built from its links, and the bar
// manager holds its items and dock controls. No skins or painting; only the members the code calls.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public enum BarItemVisibility { Always, Never, OnlyInRuntime, OnlyInCustomizing }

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
	public class BarItemLink
	{
		public BarItemLink(BarItem item, bool beginGroup)
		{
			Item = item;
			BeginGroup = beginGroup;
		}

		public BarItem Item { get; }
		public bool BeginGroup { get; set; }
	}

	public class LinkPersistInfo : BarItemLink
	{
		public LinkPersistInfo(BarItem item) : this(item, false)
		{
		}

		public LinkPersistInfo(BarItem item, bool beginGroup) : base(item, beginGroup)
		{
		}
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
				Items.Add(link);
			changed?.Invoke();
		}

		protected override void InsertItem(int index, LinkPersistInfo item)
		{
			base.InsertItem(index, item);
			changed?.Invoke();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			changed?.Invoke();
		}

		protected override void ClearItems()
		{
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

		public event ItemClickEventHandler ItemClick;

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			ItemClick?.Invoke(this, new ItemClickEventArgs(this, CurrentLink));
		}
	}

	public class BarButtonItem : BarItem
	{
	}

	/// <summary>A menu item that checks and unchecks itself on click.</summary>
	public class BarCheckItem : BarItem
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
	}

	/// <summary>A menu item with a submenu built from its links.</summary>
	public class BarSubItem : BarItem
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
	}

	/// <summary>An item that shows a text (Caption) and is not clicked.</summary>
	public class BarStaticItem : BarItem
	{
		public StringAlignment TextAlignment { get; set; }
	}

	/// <summary>A dock area of a bar manager.</summary>
	public class BarDockControl : Panel
	{
		public BarManager Manager { get; set; }
	}

	public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

	public class BarOptions
	{
		public bool AllowQuickCustomization { get; set; } = true;
		public bool DrawBorder { get; set; } = true;
		public bool DrawDragBorder { get; set; } = true;
		public bool MultiLine { get; set; }
		public bool UseWholeRow { get; set; }
	}

	/// <summary>A tool bar: a ToolStrip of its linked items, shown in the manager's dock control on its side.</summary>
	public class Bar : ToolStrip
	{
		public Bar()
		{
			LinksPersistInfo = new LinksInfo(() => LinksPersistInfo.FillInto(Items));
		}

		public string BarName { get; set; }
		public int DockCol { get; set; }
		public int DockRow { get; set; }
		public BarDockStyle DockStyle { get; set; }
		public LinksInfo LinksPersistInfo { get; }
		public BarOptions OptionsBar { get; } = new BarOptions();
	}

	public class Bars : Collection<Bar>
	{
		public void AddRange(Bar[] bars)
		{
			foreach (var bar in bars)
				Add(bar);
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

	public class BarManager : Component, ISupportInitialize
	{
		public BarManager()
		{
			Items = new BarItems(this);
		}

		public BarManager(IContainer container) : this()
		{
			container?.Add(this);
		}

		public bool AllowQuickCustomization { get; set; } = true;
		public bool AllowShowToolbarsPopup { get; set; } = true;
		public Collection<BarDockControl> DockControls { get; } = new Collection<BarDockControl>();
		public Control Form { get; set; }
		public object Images { get; set; }
		public BarItems Items { get; }
		public int MaxItemId { get; set; }
		public Bars Bars { get; } = new Bars();
		public Bar MainMenu { get; set; }

		public void BeginInit()
		{
		}

		/// <summary>Puts each bar into the dock control on its side.</summary>
		public void EndInit()
		{
			foreach (var bar in Bars)
			{
				DockStyle side = bar.DockStyle == BarDockStyle.Left ? DockStyle.Left : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right
					: bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
				foreach (var dock in DockControls)
				{
					if (dock.Dock == side)
					{
						bar.Dock = DockStyle.Fill;
						dock.Controls.Add(bar);
						break;
					}
				}
			}
		}
	}

	/// <summary>A context menu built from its links each time it is shown.</summary>
	public class PopupMenu : ContextMenuStrip, ISupportInitialize
	{
		public PopupMenu()
		{
			LinksPersistInfo = new LinksInfo(null);
		}

		public PopupMenu(IContainer container) : base(container)
		{
			LinksPersistInfo = new LinksInfo(null);
		}

		public LinksInfo LinksPersistInfo { get; }

		public BarManager Manager { get; set; }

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
	}
}
