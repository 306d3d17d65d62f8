/*
 * Builds and maintains the bar-manager menu items for schemes and module panels on the main form.
 * RebuildRecentSchemesMenu sorts the included schemes, removes the old links, adds buttons only
 * for schemes that exist in storage, and flags as most recently used those whose GUID is in
 * RecentlyUsedSchemes. FilterRecentSchemeItems later changes the visibility and MRU flags of the
 * items in barItems by caption text. CreatePanelMenuItem makes one check item per module view,
 * either radio-style in classic mode or bound to a DockPanel. GetEffectiveVisibility walks a
 * panel's parent chain. barManager, barItems and RecentlyUsedSchemes are shared across these
 * methods.
 */
using ZennoDor.Extenders;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI
{
    public partial class MainForm
    {
        private void RemoveSchemeItems()
        {
            // barItems can be null when no scheme items have been made, and then there is nothing
            // to unhook.
            if (barItems == null)
            {
                return;
            }

            foreach (BarItem item in barItems)
            {
                // The click handler is detached before removal so the removed item keeps no
                // subscription to the form's open handler.
                item.ItemClick -= appBtnOpen_ItemClick;
                barManager.Items.Remove(item);
            }
        }

        internal System.ComponentModel.Component CreatePanelMenuItem(ModuleCaption caption, int groupIndex = 0)
        {
            var item = new BarCheckItem(barManager);
            var key = caption.ModuleView.ShowHideShortcutKeys;
            // A non-null ClassicControlHost selects classic mode, which uses grouped radio items;
            // otherwise each item is tied to a DockPanel.
            bool isClassic = ClassicControlHost != null;
            DockPanel panel = null;

            item.CloseSubMenuOnClick = false;
            item.PaintStyle = BarItemPaintStyle.Caption;

            if (isClassic)
            {
                // While a constructor window exists, the caption gets a resource separator and the
                // owner module's name appended.
                item.Caption = global::AppBootstrap.ConstructorWindow == null
                    ? caption.Caption
                    : caption.Caption + global::ResourceStrings.DecryptString("", 57716) + caption.OwnerModule.Name;
                item.GroupIndex = groupIndex;
            }
            else
            {
                panel = caption.HostControl as DockPanel;
                item.Caption = panel.Text;
                // The panel's Tag pairs the owner module with this menu item, linking the panel
                // back to both.
                panel.Tag = new Tuple<Classes.InstalledModule, object>(caption.OwnerModule, item);
            }

            item.Tag = caption;
            if (key != Keys.None)
            {
                bool duplicateFound = false;

                // Every item in the manager is checked, including other panels' items. If any one
                // already uses the key, for example two views both wanting Ctrl+F, the later item
                // gets no shortcut, but all its other settings stay.
                foreach (BarItem other in barManager.Items)
                {
                    if (other.ItemShortcut.Key == key)
                    {
                        duplicateFound = true;
                    }
                }

                // Безопасно добавляем хоткей, если нет конфликтов
                if (duplicateFound == false)
                {
                    item.ItemShortcut = new BarShortcut(key);
                }
            }
            item.ItemClick += OnTogglePanelItemClick;

            if (isClassic)
            {
                item.CheckStyle = BarCheckStyles.Radio;
                // The radio item starts checked only when its view is at child index 0 in the
                // host's controls.
                item.Checked = caption.HostControl.Controls.GetChildIndex(caption.ModuleView) == 0;
            }
            else
            {
                setPanelMenuItemCheckState(panel);
                firePanelVisibleChanged(panel);
            }

            // The item is placed in classicMenu in front of connectionMenu's first link.
            classicMenu.InsertItem(connectionMenu.Links[0], item);
            return item;
        }

        private void FilterRecentSchemeItems(string filter)
        {
            try
            {
                // EndUpdate sits in finally, so it also runs after the early return in the
                // empty-filter branch or after an exception.
                barManager.BeginUpdate();

                if (string.IsNullOrEmpty(filter))
                {
                    foreach (BarItem o in barItems)
                    {
                        // Each item's Tag is expected to hold an AGScheme.
                        var scheme = (AGScheme)o.Tag;
                        // With an empty recent list, every item counts as recently used. Otherwise
                        // only schemes whose GUID is in the list do. If the list holds only scheme
                        // A's GUID, scheme B is flagged false.
                        o.Links[0].MostRecentlyUsed = !RecentlyUsedSchemes.Any() || RecentlyUsedSchemes.Contains(scheme.GUID);
                        o.Visibility = BarItemVisibility.Always;
                    }

                    return;
                }

                foreach (BarItem o in barItems)
                {
                    // While a filter is active, every link is marked recently used, so only
                    // visibility decides what shows. For example, the filter "shop" matches the
                    // caption "Shopping list" regardless of case.
                    o.Links[0].MostRecentlyUsed = true;
                    o.Visibility = o.Caption.Contains(filter, StringComparison.CurrentCultureIgnoreCase) ? BarItemVisibility.Always : BarItemVisibility.Never;
                }
            }
            finally
            {
                barManager.EndUpdate();
            }
        }


        /// <summary>
        /// Clears the editor's value no matter which of its buttons was pressed.
        /// </summary>
        private void ClearButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            ((ButtonEdit)sender).EditValue = null;
        }

        /// <summary>
        /// Заполняет выпадающее меню текущими схемами
        /// </summary>
        internal void RebuildRecentSchemesMenu()
        {
            // The rebuild is skipped entirely while the menu is hidden with Never.
            if (recentSchemesMenu.Visibility != BarItemVisibility.Never)
            {
                // Сортируем список текущих используемых схем
                List<AGScheme> schemes = new(global::AppBootstrap.AppSettings.includedSchemes);
                schemes.Sort(new AGSchemeComparer());

                // Удаляем на всякий случай все предыдущие элементы
                while ((recentSchemesMenu.LinksPersistInfo).Count > 0)
                {
                    recentSchemesMenu.LinksPersistInfo[0].Item.ItemClick -=
                        appBtnOpen_ItemClick;
                    barManager.Items.Remove(recentSchemesMenu.LinksPersistInfo[0].Item);
                }

                // Добавляем каждый элемент
                var items = schemes.Select(CreateSchemeButtonItem).WhereNotNull().ToArray(schemes.Count);
                recentSchemesMenu.AddItems(items);

                // With no recent list, the MRU flags of the new links are left as they are.
                if (!RecentlyUsedSchemes.Any())
                {
                    return;
                }

                foreach (BarItemLink o in recentSchemesMenu.ItemLinks)
                {
                    // The cast holds because CreateSchemeButtonItem stores the AGScheme in Tag.
                    var scheme = (AGScheme)o.Item.Tag;
                    o.MostRecentlyUsed = RecentlyUsedSchemes.Contains(scheme.GUID);
                }
            }
        }
        /// <summary>
        /// Создает BarCheckItem для схемы.
        /// </summary>
        private BarItem CreateSchemeCheckItem(AGScheme e)
        {
            var item = new BarCheckItem(barManager);

            // If the scheme exists in storage, the hint is filled from a format resource with the
            // file label, the GUID and the created/modified info. Otherwise it is the fixed
            // not-created text.
            item.Hint = global::AppBootstrap.SchemeStorageService.Exists(e.GUID) ? string.Format(global::ResourceStrings.DecryptString("", 61465), ZennoDor.Classes.GlobalSettings.CommonFields.str_File, e.GUID, BuildSchemeInfo(e, ZennoDor.Classes.GlobalSettings.CommonFields.str_FileCreated, ZennoDor.Classes.GlobalSettings.CommonFields.str_FileModified)) : ZennoDor.Classes.GlobalSettings.CommonFields.str_FileIsntCreated;

            item.Tag = e;
            item.Caption = e.Caption;
            item.ItemClick += appBtnOpen_ItemClick;
            // GroupIndex 1 puts all scheme check items into one group.
            item.GroupIndex = 1;
            if (Equals(e, global::AppBootstrap.AppSettings.CurrentScheme))
            {
                item.Checked = true;
                // The current scheme's item stays checked but is enabled only while its file
                // exists in storage.
                item.Enabled = global::AppBootstrap.SchemeStorageService.Exists(global::AppBootstrap.AppSettings.CurrentScheme.GUID);
            }

            return item;
        }

        /// <summary>
        /// Создает BarButtonItem из обычной схемы, если файл этой схемы существует.
        /// </summary>
        private BarItem CreateSchemeButtonItem(AGScheme e)
        {
            if (!global::AppBootstrap.SchemeStorageService.Exists(e.GUID))
            {
                return null;
            }

            var item = new BarButtonItem(barManager, e.Caption)
                        {
                            Hint = string.Format(global::ResourceStrings.DecryptString("", 59391),
                                ZennoDor.Classes.GlobalSettings.CommonFields.str_File, e.GUID,
                                BuildSchemeInfo(e, ZennoDor.Classes.GlobalSettings.CommonFields.str_FileCreated,
                                    ZennoDor.Classes.GlobalSettings.CommonFields.str_FileModified)),
                            Tag = e,
                            GroupIndex = 1
                        };
            // Unlike the check items, which open a scheme through appBtnOpen_ItemClick, these
            // buttons lead to OnSchemeItemClick, the removal prompt.
            item.ItemClick += OnSchemeItemClick;
            return item;
        }

        /// <summary>
        /// Обработчик выбора схемы в меню: после подтверждения удаляет схему
        /// </summary>
        private void OnSchemeItemClick(object _, ItemClickEventArgs e)
        {
            // Items that are not a BarButtonItem are ignored.
            var button = e.Item as BarButtonItem;

            if (button != null)
            {
                AGScheme scheme = (AGScheme)button.Tag;
                // The default button is Button2 (No), so pressing Enter declines the removal.
                if (XtraMessageBox.Show(
                        string.Format(str_RemoveSchemeQuestion, scheme.Caption),
                        global::AppBootstrap.AppSettings.GetLocalizedApplicationName(),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    global::AppBootstrap.RemoveScheme(scheme);
                    // The form state is reset only after the scheme has been removed.
                    ResetState();
                }
            }
        }

        private DockVisibility GetEffectiveVisibility(DockPanel panel)
        {
            DockPanel current = panel;
            while (true)
            {
                DockVisibility visibility = current.Visibility;
                // The climb stops at the first panel that is not Visible, or at the top panel. A
                // visible panel inside an AutoHide parent yields AutoHide; a fully visible chain
                // yields Visible.
                if (visibility != DockVisibility.Visible || current.ParentPanel == null)
                {
                    return visibility;
                }

                current = current.ParentPanel;
            }
        }
    }
}
