/*
 * Connects menu descriptions supplied by modules to DevExpress bars, removes them again, and
 * manages the dock panels that host module views. BuildMenuItems walks an AGBarItem tree
 * recursively and creates one BarItem per entry. It registers that item with barManager, tags it
 * with its descriptor, and puts delegates on the descriptor so later state changes reach this
 * form's handlers. RemoveModuleBar and DetachMenuItems undo that wiring, and ReleaseModulePanel
 * detaches a module view from its hosts. The remaining methods read the language menu and keep
 * panel check items and module controls in step with dock visibility.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Classes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
	///<inheritdoc/>
	public partial class MainForm : CustomMainForm, IProgressStatus
	{
		///<summary>
		///Функция добавления пунктов меню модуля в главное меню оболочки.
		///</summary>
		///<param name="e">Регистрирующий модуль.</param>
		///<param name="barItems">Массив элементов меню модуля для добавления на панель.</param>
		///<param name="barItem">Повторяющийся параметр, используемый при рекурсивном вызове метода.</param>
		///<param name="barMenu">Меню, от которого пункты получают оболочку и модуль.</param>
		internal void BuildMenuItems(InstalledModule e, AGBarItem[] barItems, 
			BarSubItem? barItem = null, AGBarMenu? barMenu = null)
		{
			// The updates are batched on the submenu being filled, or on the module bar at top
			// level, and ended by the matching EndUpdate after the loop.
			if (barItem != null) barItem.BeginUpdate();
			else e.ModuleBar.BeginUpdate();
			foreach (AGBarItem aGBarItem in barItems)
			{
				BarItem barItem2;
				BarSubItem barSubItem;
				if (aGBarItem is AGBarMenu aGBarMenu)
				{
					// A menu becomes a BarSubItem, and its children are built into it before its
					// own link is added below.
					barSubItem = new BarSubItem
					{
						PaintStyle = BarItemPaintStyle.CaptionInMenu
					};
					barSubItem.Popup += OnBarMenuPopup;
					if (aGBarMenu.Items != null)
					{
						// This call passes the caller's barMenu, not aGBarMenu, so nested items
						// take ShellProvider and Module from the same source as this level.
						BuildMenuItems(e, aGBarMenu.Items, barSubItem, barMenu);
					}
					// These delegates let the descriptor later clear or append its own items
					// through RebuildMenuLinks and PopulateMenuItems.
					aGBarMenu._ClearItems = new Action<AGBarMenu>(RebuildMenuLinks);
					aGBarMenu._AddItems = new Action<AGBarMenu, AGBarItem[]>(PopulateMenuItems);
					if (barMenu != null) barSubItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
					barItem2 = barSubItem;
				}
				else if (aGBarItem is AGBarCheck aGBarCheck)
				{
					// The bar item's initial Checked value is copied from the descriptor, while
					// GetChecked and SetChecked route later reads and writes through this form.
					aGBarCheck.GetChecked = new Func<AGBarCheck, bool>(IsBarCheckChecked);
					BarCheckItem barCheckItem = new BarCheckItem
					{
						Checked = aGBarCheck.Checked,
						GroupIndex = aGBarCheck.GroupIndex
					};
					barItem2 = barCheckItem;
					aGBarCheck.SetChecked = new Action<AGBarCheck, bool>(SetBarCheckChecked);
					barCheckItem.CheckedChanged += OnBarCheckItemClick;
				}
				else
				{
					// Any descriptor that is not a menu, check or button becomes a static item.
					if (aGBarItem is AGBarButton)
					{
						barItem2 = new BarButtonItem();
					}
					else
					{
						barItem2 = new BarStaticItem();
					}
				}
				// Without a barMenu, items take ShellProvider and Module from the installed
				// module.
				if (barMenu == null)
				{
					aGBarItem.ShellProvider = e.ShellProvider;
					aGBarItem.Module = e.Module;
				}
				else
				{
					aGBarItem.ShellProvider = barMenu.ShellProvider;
					aGBarItem.Module = barMenu.Module;
				}
				// None of these setters forwards the new value; each handler gets only the item
				// and EventArgs.Empty.
				aGBarItem.SetCaption = (item, caption) => OnItemCaptionChanged(item, EventArgs.Empty);
				aGBarItem.SetVisible = (item, visible) => OnItemVisibilityChanged(item, EventArgs.Empty);
				aGBarItem.SetEnabled = (item, enabled) => OnItemEnabledChanged(item, EventArgs.Empty);
				aGBarItem.SetGlyph = (item, glyph) => OnItemImageChanged(item, EventArgs.Empty);
				barItem2.Manager = barManager;
				// Items inside a submenu show the text as Caption. Top-level items on the module
				// bar get it only as Hint.
				if (barItem != null)
					barItem2.Caption = aGBarItem.Caption;
				else
					barItem2.Hint = aGBarItem.Caption;
				barItem2.ImageOptions.Image = aGBarItem.Glyph;
				barItem2.Visibility = aGBarItem.Visible ? BarItemVisibility.Always : BarItemVisibility.Never;
				barItem2.Enabled = aGBarItem.Enabled;
				// Tag holds the descriptor, so the shared click handler can find the AGBarItem
				// behind any item.
				barItem2.Tag = aGBarItem;
				barItem2.ItemClick += new ItemClickEventHandler(OnBarButtonItemClick);
				// Each item is registered in barManager.Items, the same collection that
				// DetachMenuItems removes it from.
				barManager.Items.Add(barItem2);
				if (barItem == null)
				{
					// AddItem returns the new link, and BeginGroup is set on that link rather than
					// on the item.
					e.ModuleBar.AddItem(barItem2).BeginGroup = aGBarItem.BeginGroup;
				}
				else
				{
					barItem.AddItem(barItem2).BeginGroup = aGBarItem.BeginGroup;
				}
			}
            if (barItem != null) barItem.EndUpdate();
            else e.ModuleBar.EndUpdate();
        }

		///<summary>
		///Функция удаления пунктов меню для модуля из панели меню оболочки.
		///</summary>
		///<param name="e">Модуль, выгружаемый из памяти.</param>
		internal void RemoveModuleBar(InstalledModule e)
		{
            Bar menuBar = e.ModuleBar;
            // A module without a bar needs no cleanup.
            if (menuBar == null) { return; }
            // Items are detached only while the bar is still registered with barManager, but the
            // bar is disposed in either case.
            int bidx = this.barManager.Bars.IndexOf(menuBar);
			if (bidx >= 0)
			{
				barManager.Bars.RemoveAt(bidx);
				menuBar.BeginUpdate();
				DetachMenuItems(menuBar.LinksPersistInfo);
				menuBar.EndUpdate();
			}
			menuBar.Dispose();
		}

		///<summary>
		///Рекурсивная функция удаления подпунктов заданного меню из панели меню оболочки.
		///</summary>
		///<param name="e">Набор элементов из подменю.</param>
		private void DetachMenuItems(LinksInfo e)
		{
			// Each pass takes the first link, so the loop ends only when removing that item from
			// barManager also removes its link from e.
			while(e != null && e.Count > 0)
			{
				BarItem item = e[0].Item;
				item.ItemClick -= new ItemClickEventHandler(OnBarButtonItemClick);
				barManager.Items.Remove(item);
				if (item is BarCheckItem barCheckItem)
				{
					barCheckItem.CheckedChanged -= OnBarCheckItemClick;
				}
				// A submenu's own children are detached recursively after the submenu item itself
				// has been unregistered.
				if (item is BarSubItem barSubItem)
				{
					barSubItem.Popup -= OnBarMenuPopup;
					item.BeginUpdate();
					DetachMenuItems(barSubItem.LinksPersistInfo);
					item.EndUpdate();
				}
			}
        }
		///<summary>
		///Функция удаления докпанели оболочки.
		///</summary>
		///<param name="e">Объект, описывающий докпанель оболочки.</param>
		internal void ReleaseModulePanel(ModuleCaption e)
		{
			// The view is undocked before it is taken out of its host.
			e.ModuleView.Dock = DockStyle.None;
			// HostControl is either a DockPanel, which is removed from this form's dockManager, or
			// another container, whose Controls lose the view.
			DockPanel dockPanel = e.HostControl as DockPanel;
			if (dockPanel != null)
			{
				e.HostControl.Tag = null;
				dockManager.RemovePanel(dockPanel);
			}
			else if (e.HostControl != null)
			{
				e.HostControl.Tag = null;
				e.HostControl.Controls.Remove(e.ModuleView);
			}
			// PanelControl is handled the same way, except that its DockPanel is removed from the
			// full-screen window's dockManager.
			if (e.PanelControl is DockPanel)
			{
				e.PanelControl.Tag = null;
				AppBootstrap.FullScreenWindow.dockManager.RemovePanel((DockPanel)e.PanelControl);
			}
			else if (e.PanelControl != null)
			{
				e.PanelControl.Tag = null;
				e.PanelControl.Controls.Remove(e.ModuleView);
			}
			// ComponentHolder must be a BarCheckItem or null; any other type throws on this cast.
			BarCheckItem barCheckItem = (BarCheckItem)e.ComponentHolder;
			if (barCheckItem != null)
			{
				barCheckItem.Tag = null;
				barCheckItem.ItemClick -= OnTogglePanelItemClick;
				barManager.Items.Remove(barCheckItem);
			}
			// The references are cleared last because every step above still reads them.
			e.OwnerModule = null;
			e.ModuleView = null;
			e.HostControl = null;
			e.PanelControl = null;
			e.ComponentHolder = null;
		}

        internal string GetLanguageCode(int p)
        {
            // Each language item's Tag is a Tuple<string, string> whose Item1 is the code. If p is
            // outside the links collection, this throws.
            return ((Tuple<string, string>)languageMenu.LinksPersistInfo[p].Item.Tag).Item1;
        }

        internal string[] GetLanguageNames()
        {
            List<string> list = new List<string>();
            // Collection stops at the first link with BeginGroup, so only links before the first
            // separator count as languages. GetLanguages walks the same range, so its indexes line
            // up with this list and with GetLanguageCode.
            foreach (LinkPersistInfo linkPersistInfo in languageMenu.LinksPersistInfo)
            {
                bool beginGroup = linkPersistInfo.BeginGroup;
                if (beginGroup)
                {
                    break;
                }
                list.Add(linkPersistInfo.Item.Caption);
            }
            return list.ToArray();
        }

        internal string[] GetLanguages()
        {
            List<string> list = new List<string>();
            foreach (LinkPersistInfo linkPersistInfo in languageMenu.LinksPersistInfo)
            {
                bool beginGroup = linkPersistInfo.BeginGroup;
                if (beginGroup)
                {
                    break;
                }
                list.Add(((Tuple<string, string>)linkPersistInfo.Item.Tag).Item1);
            }
            return list.ToArray();
        }
        internal override void setPanelMenuItemCheckState(DockPanel e)
        {
            // The Tag is expected to be a Tuple whose Item2 is the panel's BarCheckItem. A panel
            // with a null Tag is skipped, but its child panels are still visited.
            Tuple<InstalledModule, Object> tmpTag = (Tuple<InstalledModule, Object>)e.Tag;
            if (tmpTag != null)
            {
                BarCheckItem barCheckItem = (BarCheckItem)tmpTag.Item2;
                // Visible gives checked and enabled, Hidden gives unchecked and enabled, and
                // AutoHide gives checked but disabled. Any other visibility leaves the item
                // unchanged.
                DockVisibility dockVisibility = GetEffectiveVisibility(e);
                if (dockVisibility == DockVisibility.Visible)
                {
                    barCheckItem.Checked = true;
                    barCheckItem.Enabled = true;
                }
                else
                {
                    if (dockVisibility == DockVisibility.Hidden)
                    {
                        barCheckItem.Checked = false;
                        barCheckItem.Enabled = true;
                    }
                    else
                    {
                        if (dockVisibility == DockVisibility.AutoHide)
                        {
                            barCheckItem.Checked = true;
                            barCheckItem.Enabled = false;
                        }
                    }
                }
            }
            for (int tmp = 0; tmp < e.Count; tmp++)
            {
                setPanelMenuItemCheckState(e[tmp]);
            }
        }
        internal override void firePanelVisibleChanged(Control c)
        {
            if (c.Controls.Count == 0) { return; }
            // ModuleControl children are notified directly, and ControlContainer or DockPanel
            // children are searched recursively. A ModuleControl nested inside any other kind of
            // control is never reached.
            foreach (Control tmpControl in c.Controls)
            {
                if (tmpControl is ModuleControl)
                {
                    ((ModuleControl)tmpControl).OnPanelVisibleChanged();
                }
                else if (tmpControl is ControlContainer
                  || tmpControl is DockPanel)
                {
                    firePanelVisibleChanged(tmpControl);
                }
            }
        }

        public void setAdministrativeItemVisibility(bool visibility)
        {
            administrativeButton.Visibility = visibility ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// For a dock panel in AutoHide, the panel counts as visible when fIsDockPanelOnlyCheck is
        /// true; otherwise HostControl.Visible decides.
        /// </summary>
        internal bool IsModuleVisible(ModuleCaption e, bool fIsDockPanelOnlyCheck)
        {
            DockPanel dockPanel = e.HostControl as DockPanel;
            if (dockPanel != null)
            {
                DockVisibility dockVisibility = GetEffectiveVisibility(dockPanel);
                if (dockVisibility == DockVisibility.Visible)
                {
                    return true;
                }
                else
                {
                    if (dockVisibility == DockVisibility.Hidden)
                    {
                        return false;
                    }
                    else
                    {
                        if (dockVisibility == DockVisibility.AutoHide)
                        {
                            return fIsDockPanelOnlyCheck || e.HostControl.Visible;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // A non-dock host counts as visible only if it is a PanelControl whose first child
                // is this module's view. A panel whose Controls[0] is another view returns false.
                PanelControl panelControl = e.HostControl as PanelControl;
                if (panelControl == null) return false;
                if (panelControl.Controls.Count == 0) return false;
                return e.ModuleView == panelControl.Controls[0];
            }
        }

        /// <summary>
        /// The panel changes only when the requested state differs from the current one. Show and
        /// hide also update the check items and notify module controls, while AutoHide only slides
        /// the panel. Hosts that are not DockPanels are ignored.
        /// </summary>
        internal void SetPanelVisible(ModuleCaption e, bool visible)
        {
            DockPanel dockPanel = e.HostControl as DockPanel;
            if (dockPanel != null)
            {
                DockVisibility dockVisibility = GetEffectiveVisibility(dockPanel);
                if (dockVisibility == DockVisibility.Visible)
                {
                    if (!visible)
                    {
                        dockPanel.Visible = false;
                        setPanelMenuItemCheckState(dockPanel);
                        firePanelVisibleChanged(dockPanel);
                    }
                }
                else
                {
                    if (dockVisibility == DockVisibility.Hidden)
                    {
                        if (visible)
                        {
                            dockPanel.Visible = true;
                            setPanelMenuItemCheckState(dockPanel);
                            firePanelVisibleChanged(dockPanel);
                        }
                    }
                    else
                    {
                        if (dockVisibility == DockVisibility.AutoHide)
                        {
                            if (visible)
                            {
                                dockPanel.ShowSliding();
                            }
                            else
                            {
                                dockPanel.HideSliding();
                            }
                        }
                    }
                }
            }
        }
    }
}
