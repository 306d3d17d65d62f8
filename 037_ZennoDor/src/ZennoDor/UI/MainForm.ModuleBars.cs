/*
 * Mirrors module-supplied AGBarItem descriptions as DevExpress items on the form's bar manager and
 * keeps both sides in step. BuildBarItems creates one bar item per AGBarItem, recursing into
 * menus, and stores the AGBarItem in the bar item's Tag. It also hands the AG objects callbacks,
 * so later changes to enabled state, check state or menu contents reach the matching bar item,
 * found again through FindBarItemByTag. DetachLinks, RemoveModuleBar and ReleasePanelBinding undo
 * that wiring and take items out of barManager. The remaining methods read the help submenu's
 * links and copy dock panel visibility onto the panels' menu check items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

namespace ZennoDor.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        /// <summary>
        /// Subscribed in BuildBarItems to every AGBarItem's EnabledChanged. It does nothing if the
        /// sender is not an AGBarItem or no bar item carries it as its Tag.
        /// </summary>
        private void OnBarItemEnabledChanged(object sender, EventArgs e)
        {
            AGBarItem item = sender as AGBarItem;
            if (item == null)
            {
                return;
            }
            BarItem barItem = FindBarItemByTag(item);
            if (barItem != null)
            {
                barItem.Enabled = item.Enabled;
            }
        }

        /// <summary>
        /// Installed as AGBarCheck.GetChecked, so the check reads its state from the live
        /// BarCheckItem. It reports false once no matching BarCheckItem exists, for example after
        /// the item has been detached.
        /// </summary>
        private bool GetBarCheckState(AGBarCheck check)
        {
            BarCheckItem barCheckItem = FindBarItemByTag(check) as BarCheckItem;
            if (barCheckItem == null)
            {
                return false;
            }
            return barCheckItem.Checked;
        }

        /// <summary>
        /// Installed as AGBarCheck.SetChecked. Like the getter, it is silently ignored when no
        /// matching BarCheckItem exists.
        /// </summary>
        private void SetBarCheckState(AGBarCheck check, bool value)
        {
            BarCheckItem barCheckItem = FindBarItemByTag(check) as BarCheckItem;
            if (barCheckItem != null)
            {
                barCheckItem.Checked = value;
            }
        }

        /// <summary>
        /// Installed as AGBarMenu.ItemsAdded and appends items to the existing submenu. The null
        /// module is never dereferenced, because a non-null submenu and a non-null parent menu keep
        /// BuildBarItems off every branch that reads it, including in its recursion.
        /// </summary>
        private void AddMenuItems(AGBarMenu menu, AGBarItem[] items)
        {
            BarSubItem barSubItem = FindBarItemByTag(menu) as BarSubItem;
            if (barSubItem != null)
            {
                BuildBarItems(null, items, barSubItem, menu);
            }
        }

        /// <summary>
        /// Installed as AGBarMenu.ItemsCleared. Only the submenu's links and their items are
        /// removed; the submenu itself stays on its bar.
        /// </summary>
        private void ClearMenuItems(AGBarMenu menu)
        {
            BarSubItem barSubItem = FindBarItemByTag(menu) as BarSubItem;
            if (barSubItem == null)
            {
                return;
            }
            barSubItem.BeginUpdate();
            DetachLinks(barSubItem.LinksPersistInfo);
            barSubItem.EndUpdate();
        }

        /// <summary>
        /// A top-level call, with parentSubItem null, adds items to module.ShellBar and needs a
        /// non-null module with a bar. Nested calls add items to the given submenu. The
        /// Begin/EndUpdate pair batches the whole pass, nested calls included.
        /// </summary>
        internal void BuildBarItems(InstalledModule module, AGBarItem[] items, BarSubItem parentSubItem = null, AGBarMenu parentMenu = null)
        {
            if (parentSubItem == null)
            {
                module.ShellBar.BeginUpdate();
            }
            else
            {
                parentSubItem.BeginUpdate();
            }

            for (int index = 0; index < items.Length; index++)
            {
                AGBarItem item = items[index];
                BarItem barItem;
                if (item is AGBarMenu)
                {
                    AGBarMenu menu = (AGBarMenu)item;
                    // These callbacks let the menu add or clear items at runtime through
                    // AddMenuItems and ClearMenuItems.
                    menu.ItemsAdded = AddMenuItems;
                    menu.ItemsCleared = ClearMenuItems;
                    BarSubItem barSubItem = new BarSubItem
                    {
                        PaintStyle = BarItemPaintStyle.CaptionInMenu
                    };
                    barSubItem.Popup += OnBarMenuPopup;
                    if (menu.Items != null)
                    {
                        // Children receive the caller's parentMenu, not this menu. Items under a
                        // top-level menu therefore still take ShellProvider and Module from the
                        // module.
                        BuildBarItems(module, menu.Items, barSubItem, parentMenu);
                    }
                    // Only submenus built through AddMenuItems, where parentMenu is set, switch to
                    // CaptionGlyph; menus built from the module keep CaptionInMenu.
                    if (parentMenu != null)
                    {
                        barSubItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                    }
                    barItem = barSubItem;
                }
                else if (item is AGBarCheck)
                {
                    AGBarCheck check = (AGBarCheck)item;
                    check.GetChecked = GetBarCheckState;
                    check.SetChecked = SetBarCheckState;
                    BarCheckItem barCheckItem = new BarCheckItem
                    {
                        Checked = check.Checked
                    };
                    barCheckItem.GroupIndex = check.GroupIndex;
                    barItem = barCheckItem;
                    barCheckItem.CheckedChanged += OnBarCheckItemClick;
                }
                else if (item is AGBarButton)
                {
                    barItem = new BarButtonItem();
                }
                else
                {
                    barItem = new BarStaticItem();
                }

                // Items under a runtime-filled menu inherit the provider and module from that
                // menu, because the module passed in is null there.
                if (parentMenu == null)
                {
                    item.ShellProvider = (IZennoDor)module.ShellProvider;
                    item.Module = (IAutoGRAPHModule)module.Module;
                }
                else
                {
                    item.ShellProvider = parentMenu.ShellProvider;
                    item.Module = parentMenu.Module;
                }
                item.CaptionChanged += SetItemHintAndCaption;
                item.ImageOptionsChanged += UpdateItemImage;
                item.VisibleChanged += UpdateItemVisibility;
                item.EnabledChanged += OnBarItemEnabledChanged;
                barItem.Manager = barManager;
                // Toolbar items show the caption only as a tooltip hint, while menu entries show
                // it as text.
                if (parentSubItem == null)
                {
                    barItem.Hint = item.Caption;
                }
                else
                {
                    barItem.Caption = item.Caption;
                }
                ApplyImageOptions(barItem, item.ImageOptions);
                barItem.Visibility = item.Visible ? BarItemVisibility.Always : BarItemVisibility.Never;
                barItem.Enabled = item.Enabled;
                // FindBarItemByTag later locates this bar item by this Tag.
                barItem.Tag = item;
                barItem.ItemClick += OnBarButtonItemClick;
                barManager.Items.Add(barItem);
                if (parentSubItem == null)
                {
                    // BeginGroup is set on the returned link, not on the item, so the group
                    // separator belongs to this placement.
                    module.ShellBar.AddItem(barItem).BeginGroup = item.BeginGroup;
                }
                else
                {
                    parentSubItem.AddItem(barItem).BeginGroup = item.BeginGroup;
                }
            }

            if (parentSubItem == null)
            {
                module.ShellBar.EndUpdate();
                return;
            }
            parentSubItem.EndUpdate();
        }

        /// <summary>
        /// The bar is disposed even when it is no longer in barManager.Bars; its item links are
        /// detached only when it was found there.
        /// </summary>
        internal void RemoveModuleBar(InstalledModule module)
        {
            Bar bar = module.ShellBar;
            if (bar == null)
            {
                return;
            }
            int index = barManager.Bars.IndexOf(bar);
            if (index >= 0)
            {
                barManager.Bars.RemoveAt(index);
                bar.BeginUpdate();
                DetachLinks(bar.LinksPersistInfo);
                bar.EndUpdate();
            }
            bar.Dispose();
        }

        /// <summary>
        /// No line removes links[0] directly. The loop relies on barManager.Items.Remove taking the
        /// removed item's links out of this collection; otherwise it would keep seeing the same
        /// first link.
        /// </summary>
        private void DetachLinks(LinksInfo links)
        {
            if (links == null)
            {
                return;
            }
            while (links.Count > 0)
            {
                BarItem barItem = links[0].Item;
                barItem.ItemClick -= OnBarButtonItemClick;
                barManager.Items.Remove(barItem);
                if (barItem is BarCheckItem)
                {
                    ((BarCheckItem)barItem).CheckedChanged -= OnBarCheckItemClick;
                }
                else if (barItem is BarSubItem)
                {
                    // A submenu's own links are detached recursively, so every nested item also
                    // leaves barManager and loses its handlers.
                    BarSubItem barSubItem = (BarSubItem)barItem;
                    barSubItem.Popup -= OnBarMenuPopup;
                    barSubItem.BeginUpdate();
                    DetachLinks(barSubItem.LinksPersistInfo);
                    barSubItem.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Undoes a module caption's binding. The caption panel is removed from this form's
        /// dockManager, while the full-size panel is removed from the full-screen window's dock
        /// manager. Plain containers only drop the content control. Clearing each Tag matters
        /// because setPanelMenuItemCheckState skips panels whose Tag is null.
        /// </summary>
        internal void ReleasePanelBinding(ModuleCaption caption)
        {
            ModuleControl contentControl = caption.ContentControl;
            ((Control)contentControl).Dock = DockStyle.None;

            DockPanel captionPanel = caption.CaptionControl as DockPanel;
            if (captionPanel != null)
            {
                caption.CaptionControl.Tag = null;
                dockManager.RemovePanel((DockPanel)caption.CaptionControl);
            }
            else if (caption.CaptionControl != null)
            {
                caption.CaptionControl.Tag = null;
                caption.CaptionControl.Controls.Remove((Control)caption.ContentControl);
            }

            if (caption.PanelControl is DockPanel)
            {
                caption.PanelControl.Tag = null;
                AppBootstrap.FullScreenWindow.dockManager.RemovePanel((DockPanel)caption.PanelControl);
            }
            else if (caption.PanelControl != null)
            {
                caption.PanelControl.Tag = null;
                caption.PanelControl.Controls.Remove((Control)caption.ContentControl);
            }

            // A direct cast: a null HostComponent passes through, but any object other than a
            // BarCheckItem throws here.
            BarCheckItem menuItem = (BarCheckItem)caption.HostComponent;
            if (menuItem != null)
            {
                menuItem.Tag = null;
                menuItem.ItemClick -= ToggleDockPanelVisibility;
                barManager.Items.Remove(menuItem);
            }

            // All references are cleared last, because the steps above still read them.
            caption.OwnerModule = null;
            caption.ContentControl = null;
            caption.CaptionControl = null;
            caption.PanelControl = null;
            caption.HostComponent = null;
        }

        /// <summary>
        /// Help links store a string tuple in their Tag, and Item1 is returned as the link name.
        /// The index is not range-checked.
        /// </summary>
        internal string GetLinkNameAt(int index)
        {
            return ((Tuple<string, string>)helpSubMenu.LinksPersistInfo[index].Item.Tag).Item1;
        }

        /// <summary>
        /// Collects captions up to, but not including, the first link that starts a group. If the
        /// first link starts a group, the result is empty. GetLinkNames stops at the same link, so
        /// index i refers to the same entry in both arrays.
        /// </summary>
        internal string[] GetLinkCaptions()
        {
            List<string> item = new List<string>();
            foreach (LinkPersistInfo linkPersistInfo in helpSubMenu.LinksPersistInfo)
            {
                if (linkPersistInfo.BeginGroup)
                {
                    break;
                }
                item.Add(linkPersistInfo.Item.Caption);
            }
            return item.ToArray();
        }

        internal string[] GetLinkNames()
        {
            List<string> item = new List<string>();
            foreach (LinkPersistInfo linkPersistInfo in helpSubMenu.LinksPersistInfo)
            {
                if (linkPersistInfo.BeginGroup)
                {
                    break;
                }
                item.Add(((Tuple<string, string>)linkPersistInfo.Item.Tag).Item1);
            }
            return item.ToArray();
        }

        /// <summary>
        /// A panel's Tag holds its module and its menu check item. Visible gives checked and
        /// enabled, Hidden gives unchecked and enabled, and AutoHide gives checked but disabled.
        /// The method then recurses into child panels, so a whole dock hierarchy is updated from
        /// its root.
        /// </summary>
        internal override void setPanelMenuItemCheckState(DockPanel e)
        {
            Tuple<InstalledModule, object> tuple = (Tuple<InstalledModule, object>)((Control)e).Tag;
            if (tuple != null)
            {
                BarCheckItem barCheckItem = (BarCheckItem)tuple.Item2;
                switch (GetEffectiveVisibility(e))
                {
                    case DockVisibility.Visible:
                        barCheckItem.Checked = true;
                        barCheckItem.Enabled = true;
                        break;
                    case DockVisibility.Hidden:
                        barCheckItem.Checked = false;
                        barCheckItem.Enabled = true;
                        break;
                    case DockVisibility.AutoHide:
                        barCheckItem.Checked = true;
                        barCheckItem.Enabled = false;
                        break;
                }
            }
            for (int m = 0; m < e.Count; m++)
            {
                setPanelMenuItemCheckState(e[m]);
            }
        }

        /// <summary>
        /// Notifies every ModuleControl found under e. It descends only into ControlContainer and
        /// DockPanel children and does not look inside a ModuleControl.
        /// </summary>
        internal override void firePanelVisibleChanged(Control e)
        {
            if (e.Controls.Count == 0)
            {
                return;
            }
            IEnumerator enumerator = e.Controls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Control control = (Control)enumerator.Current;
                    if (control is ModuleControl)
                    {
                        ((ModuleControl)control).OnPanelVisibleChanged();
                        continue;
                    }
                    if (!(control is ControlContainer) && !(control is DockPanel))
                    {
                        continue;
                    }
                    firePanelVisibleChanged(control);
                }
            }
            finally
            {
                // The enumerator is disposed only if it implements IDisposable, matching what a
                // foreach loop does.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Never hides the item completely from the bar, while Always shows it.
        /// </summary>
        public void setAdministrativeItemVisibility(bool visibility)
        {
            administrativeItem.Visibility = visibility ? BarItemVisibility.Always : BarItemVisibility.Never;
        }
    }
}
