/*
 * Drives the element tree's column edit form and its grouping menu. Checking the edit toggle
 * unlocks tagged columns, loads the current device's parameter nodes into ColumnsEditForm and
 * subscribes to its events. Unchecking detaches those events, hides the form and locks the columns
 * again. The group editor dialog replaces GroupItems, stores them in the module settings and
 * rebuilds the menu. RebuildGroupMenu and OnGroupItemClicked turn the chosen group's parameter
 * list into GroupingInfos and VisibleColumnIndex, and keep a single check item marked by detaching
 * OnGroupItemClicked while they set Checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZennoDor;
using ZennoDor.Extenders;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Extenders;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using GarraTix.UI.ModuleProviders;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.Tile;
using DevExpress.XtraTreeList.Columns;
using DevPrmsType = GarraTix.DevPrmsType;
using ImagesSize = GarraTix.ImagesSize;

using Control = System.Windows.Forms.Control;

namespace ZennoDor.UI.Modules
{
    namespace ElementSelector
    {
        public partial class ElementSelectorPanel : ModuleControl
        {
            /// <summary>
            /// The toggle's Checked state chooses the path: checked opens and wires the form,
            /// unchecked closes it and undoes the wiring.
            /// </summary>
            private void ToggleEditForm(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
                if (EditFormToggle.Checked)
                {
                    foreach (TreeListColumn dt in elementTree.Columns)
                    {
                        // Only columns whose Tag is a non-empty string are unlocked; a null or
                        // non-string Tag also falls through to the skip, so untagged columns stay
                        // fixed.
                        if ((dt.Tag as string ?? string.Empty) == "") continue;

                        dt.OptionsColumn.AllowSize = dt.OptionsColumn.AllowMove = true;
                    }

                    // Both lookups use the same device, parameter type and image size, so the
                    // nodes and group info given to the form describe one parameter set.
                    DevPrmTreeListNode[] pprms = ((IDeviceSelectorProvider) Shell.DeviceSelector).GetDevPrmTreeListNodes(deviceGuid, DevPrmsType.PPrm, ImagesSize.Size16);
                    var settings = Shell.DeviceSelector.GetDevPrmsGroupInfoArray(deviceGuid, DevPrmsType.PPrm, ImagesSize.Size16);
                    ColumnsEditForm.ChangeColumns(elementTree, pprms, settings, ImageList);

                    // Each open adds these four subscriptions, and ClearEditFormEvents on the
                    // close path removes them, so opens and closes must stay paired.
                    ColumnsEditForm.VisibleChanged += SyncCheckedWithVisibility;

                    ColumnsEditForm.OnChangePresets += HandlePresetsChanged;
                    ColumnsEditForm.OnSave += LoadColumnBands;
                    ColumnsEditForm.OnHighlight += SetColumnHeaderHighlight;

                    // Tag acts as a first-show marker: only the first opening places the form at
                    // the mouse cursor, and later openings start from its last position.
                    if (!(ColumnsEditForm.Tag is bool))
                    {
                        ColumnsEditForm.Left = Control.MousePosition.X;
                        ColumnsEditForm.Top = Control.MousePosition.Y;
                        ColumnsEditForm.Tag = true;
                    }

                    // The start position, from the cursor or a previous showing, is adjusted
                    // against the bounds of the screen that holds this panel before the form is
                    // shown.
                    ColumnsEditForm.Bounds = ColumnsEditForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));
                    ColumnsEditForm.Show();

                    return;
                }

                // Handlers are detached before Hide, because hiding raises VisibleChanged and
                // would otherwise call SyncCheckedWithVisibility during the close.
                ClearEditFormEvents();

                ColumnsEditForm.Hide();

                // Undoes the unlocking with the same Tag filter, so exactly the columns unlocked
                // on open are locked again.
                foreach (TreeListColumn x in elementTree.Columns)
                {
                    if ((x.Tag as string ?? string.Empty) == "") continue;

                    x.OptionsColumn.AllowSize = x.OptionsColumn.AllowMove = false;
                }
            }

            /// <summary>
            /// Unlike the column form, the parameters here come from GetSelectedGuid, not
            /// deviceGuid.
            /// </summary>
            private void ShowGroupEditor(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
                DevPrmTreeListNode[] pprms =
                    ((IDeviceSelectorProvider) Shell.DeviceSelector).GetDevPrmTreeListNodes(GetSelectedGuid(), DevPrmsType.PPrm, ImagesSize.Size16);
                // With no parameters for the selected element, no dialog opens and the groups stay
                // unchanged.
                if (pprms is null || !pprms.Any())
                    return;

                GroupEditor.LoadParams(GroupItems, pprms);

                if (!(GroupEditor.Tag is bool))
                {
                    GroupEditor.Left = Control.MousePosition.X;
                    GroupEditor.Top = Control.MousePosition.Y;
                    GroupEditor.Tag = true;
                }

                GroupEditor.Bounds = GroupEditor.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));

                // ShowDialog is modal, so the checks below run only after the user closes the
                // editor.
                GroupEditor.ShowDialog();
                if (!GroupEditor.DialogAccepted)
                    return;

                // If the edited groups are unchanged, nothing is saved and the menu is not
                // rebuilt.
                if (InstalledModuleExtenders.settingsEquals(GroupItems, GroupEditor.GroupItems))
                    return;

                GroupItems = GroupEditor.GroupItems;

                // Only the first settings object is updated, and only when it is a
                // ModDevComSettings. Otherwise the new groups stay in memory unsaved, but the menu
                // is still rebuilt.
                IAutoGRAPHSettings[] sttgs = Shell.GetMySettings(SettingsType.Module, ElementType.Undefined);
                if (sttgs != null && sttgs.Length >= 1)
                {
                    ModDevComSettings sttg = sttgs[0] as ModDevComSettings;
                    if (sttg != null)
                    {
                        sttg.groupsList = GroupItems;
                        Shell.SetMySettings(sttgs, SettingsType.Module, ElementType.Undefined);
                    }
                }

                // Passing true removes the old check items before new ones are created.
                RebuildGroupMenu(true);
            }

            /// <summary>
            /// Reapplies the current grouping, and does nothing while the grouping toggle is off.
            /// </summary>
            internal void ResetGroupSelection()
            {
                if (!GroupingItem.Checked)
                    return;

                // With no groups defined, grouping falls back to an empty rule set and the tree is
                // refreshed through the refresh handler.
                if (GroupItems.Count == 0)
                {
                    GroupingInfos.Clear();
                    OnRefreshItemClick(GroupingItem, null);
                    return;
                }

                // The checked item is passed to OnGroupItemClicked to rebuild GroupingInfos and
                // refresh. If no item is checked, nothing happens.
                var tag = CheckItems.FirstOrDefault(x => x.Checked);
                if (tag is null)
                    return;

                tag.CheckedChanged -= OnGroupItemClicked;
                OnGroupItemClicked(tag, null);
                tag.CheckedChanged += OnGroupItemClicked;
            }

            /// <summary>
            /// With tj false, new items are added next to existing ones instead of replacing them.
            /// </summary>
            internal void RebuildGroupMenu(bool tj)
            {
                if (tj)
                {
                    // Each old item loses its GroupItem tag and its handler and is taken off the
                    // bar manager before the list is emptied.
                    foreach (DevExpress.XtraBars.BarCheckItem x in CheckItems)
                    {
                        (x as DevExpress.XtraBars.BarItem).Tag = null;
                        x.CheckedChanged -= OnGroupItemClicked;
                        barManager.Items.Remove(x);
                    }
                    CheckItems.Clear();

                }

                // tk numbers the item names and gives the insert position in FilterMenu; tl
                // records whether LastGroupingGuid matched a group.
                int tk = 0;
                bool tl = false;
                foreach (GroupItem tm in GroupItems)
                {
                    var tn = new DevExpress.XtraBars.BarCheckItem(barManager);

                    // The group saved as last used is restored. Its item is checked before its
                    // handler is attached at the end of the loop, so no click logic runs.
                    if (LastGroupingGuid == tm.GroupItemGuid)
                    {
                        GroupingInfos.Clear();
                        if (tm.ParamsList != null)
                        {
                            foreach (string x in tm.ParamsList)
                            {
                                var y = x.Trim();

                                // Quotes are stripped and flagged. For example, ` "Speed" ` trims
                                // to `"Speed"` and gives ("Speed", true), while `Speed` gives
                                // ("Speed", false). Entries that end up blank are dropped below.
                                GroupingInfo z = !y.StartsWith("\"") || !y.EndsWith("\"")
                                                     ? new GroupingInfo(y, false)
                                                     : new GroupingInfo(y.Substring(1, y.Length - 2), true);
                                if (!String.IsNullOrWhiteSpace(z.paramNameOrAlias))
                                    GroupingInfos.Add(z);
                            }
                        }
                        // The group's GroupType is copied into VisibleColumnIndex along with the
                        // parsed parameters.
                        VisibleColumnIndex = tm.GroupType;
                        tn.Checked = true;
                        tl = true;
                    }


                    (tn as DevExpress.XtraBars.BarItem).Name = "element_selector_group_" + tk.ToString();
                    CheckItems.Add(tn);
                    (tn as DevExpress.XtraBars.BarItem).Tag = tm;
                    (tn as DevExpress.XtraBars.BarItem).Caption = tm.caption;
                    (FilterMenu as DevExpress.XtraBars.BarLinkContainerItem).InsertItem(
                        (FilterMenu as DevExpress.XtraBars.BarLinkContainerItem).LinksPersistInfo[tk].Link, tn);

                    tn.CheckedChanged += OnGroupItemClicked;
                    tk++;
                }

                // If no group matched LastGroupingGuid, the first item becomes the selection, but
                // only when its group has a parameter list.
                if (!tl && CheckItems.Any())
                {
                    var tm = CheckItems[0].Tag as GroupItem;
                    if (tm != null && tm.ParamsList != null)
                    {
                        LastGroupingGuid = tm.GroupItemGuid;
                        GroupingInfos.Clear();
                        foreach (string x in tm.ParamsList)
                        {
                            var y = x.Trim();

                            GroupingInfo z = !y.StartsWith("\"") || !y.EndsWith("\"")
                                                 ? new GroupingInfo(y, false)
                                                 : new GroupingInfo(y.Substring(1, y.Length - 2), true);
                            if (!string.IsNullOrWhiteSpace(z.paramNameOrAlias))
                                GroupingInfos.Add(z);
                        }
                        VisibleColumnIndex = tm.GroupType;

                        // The handler is detached so that checking the fallback item does not run
                        // OnGroupItemClicked and refresh the tree while the menu is being built.
                        CheckItems[0].CheckedChanged -= OnGroupItemClicked;
                        CheckItems[0].Checked = true;
                        CheckItems[0].CheckedChanged += OnGroupItemClicked;
                    }
                }
            }

            /// <summary>
            /// All items are unchecked and the sender checked with the handler detached each time,
            /// so setting Checked does not call this method again.
            /// </summary>
            private void OnGroupItemClicked(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
            {
                foreach (DevExpress.XtraBars.BarCheckItem x in CheckItems)
                {
                    x.CheckedChanged -= OnGroupItemClicked;
                    x.Checked = false;
                    x.CheckedChanged += OnGroupItemClicked;
                }

                (sender as DevExpress.XtraBars.BarCheckItem).CheckedChanged -= OnGroupItemClicked;
                (sender as DevExpress.XtraBars.BarCheckItem).Checked = true;
                (sender as DevExpress.XtraBars.BarCheckItem).CheckedChanged += OnGroupItemClicked;

                // The Tag holds the GroupItem attached in RebuildGroupMenu, or null once the item
                // has been cleared.
                GroupItem tcu = (sender as DevExpress.XtraBars.BarCheckItem).Tag as GroupItem;

                // Clicking a group also turns grouping on. GroupingInfos is emptied even when the
                // item has no GroupItem.
                GroupingItem.Checked = true;
                GroupingInfos.Clear();
                if (tcu != null)
                {
                    // LastGroupingGuid and VisibleColumnIndex change only when the group has a
                    // parameter list; otherwise grouping runs with no parameters.
                    if (tcu.ParamsList != null)
                    {
                        LastGroupingGuid = tcu.GroupItemGuid;
                        foreach (string x in tcu.ParamsList)
                        {
                            var y = x.Trim();

                            GroupingInfo z = !y.StartsWith("\"") || !y.EndsWith("\"")
                                                 ? new GroupingInfo(y, false)
                                                 : new GroupingInfo(y.Substring(1, y.Length - 2), true);
                            if (!String.IsNullOrWhiteSpace(z.paramNameOrAlias))
                                GroupingInfos.Add(z);
                        }
                        VisibleColumnIndex = tcu.GroupType;
                    }
                }

                // The tree is rebuilt only when an element is selected.
                if (GetSelectedGuid() != Guid.Empty)
                    RefreshElementTree(SettingsType.Element, ElementType.ElementSelector, Shell, images, false, true, Shell.Guid, false);
            }

            /// <summary>
            /// Removes exactly the four handlers that ToggleEditForm attaches when the form opens.
            /// </summary>
            public void ClearEditFormEvents()
            {
                ColumnsEditForm.VisibleChanged -= SyncCheckedWithVisibility;
                ColumnsEditForm.OnChangePresets -= HandlePresetsChanged;
                ColumnsEditForm.OnSave -= LoadColumnBands;
                ColumnsEditForm.OnHighlight -= SetColumnHeaderHighlight;
            }

            /// <summary>
            /// Annex4 loads the default fixed columns and Empty clears them. Any other preset keeps
            /// StatusColumns as they are but still goes through the rebuild below.
            /// </summary>
            void HandlePresetsChanged(ColumnsPresets tco)
            {
                switch (tco)
                {
                    case ColumnsPresets.Annex4:
                        StatusColumns = ModDevComSettings.defFixedColumns();

                        break;
                    case ColumnsPresets.Empty:
                        StatusColumns = new List<AGStatusColumnInfo>();

                        break;
                }

                // The tree columns are rebuilt from StatusColumns, then the form updates so its
                // checked state matches the new set.
                IsExpanded = true;

                PopulateColumns();

                ColumnsEditForm.UpdateColumnsAndChecked();
            }
        }
    }
}
