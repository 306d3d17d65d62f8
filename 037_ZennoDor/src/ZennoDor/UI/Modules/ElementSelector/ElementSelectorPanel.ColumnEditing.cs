/*
 * Keeps the element tree's columns in step with the column edit form, the stored module settings
 * and the toolbar state. Column metadata lives in each TreeListColumn's Tag as an
 * AGStatusColumnInfo, with a string tag marking the multi-line group column. EditColumn reads that
 * tag, resolves the matching parameter description from the device's parameter groups, shows an
 * edit dialog and writes a fresh tag and appearance back, then refreshes the edit form.
 * LoadColumnBands collects the tags in column order and saves them into the module settings.
 * RefreshToolbarState adjusts the toolbar and context menu to the focused node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using GarraTix;
using System.Windows.Forms;
using ZennoDor.Modules.ElementSelector;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.UI.Properties;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {

        #region Control creation
        /// <summary>
        /// Pushes the current tree columns and the device's parameter nodes and groups into the
        /// column edit form, so the form always reflects the device identified by deviceGuid.
        /// </summary>
        private void ApplyColumnChanges()
        {
            // Nothing to refresh while the form is not open; this also keeps the later calls from
            // running with a null form.
            if (ColumnsEditForm == null || !ColumnsEditForm.Visible)
                return;

            var nodes = ((IDeviceSelectorProvider)Shell.DeviceSelector)
                .GetDevPrmTreeListNodes(deviceGuid, DevPrmsType.AddValue, ImagesSize.Size16x16);

            var groups = Shell.DeviceSelector
                .GetDevPrmsGroupInfoArray(deviceGuid, DevPrmsType.AddValue, ImagesSize.Size16x16);

            ColumnsEditForm.ChangeColumns(elementTree, nodes, groups, ImageList);
        }

        #endregion Control creation

        #region Columns handling

        #region Support columns for serialization

        /// <summary>
        /// Returns the column's existing tag object when it has one, so the stored alias, name and
        /// description survive, and only overwrites its width with the column's current width; a
        /// column with no such tag gets a new, otherwise empty info.
        /// </summary>
        private AGStatusColumnInfo CreateColumnInfo(TreeListColumn column)
        {
            AGStatusColumnInfo columnInfo = column.Tag as AGStatusColumnInfo;
            if (columnInfo == null)
                columnInfo = new AGStatusColumnInfo();
            columnInfo.width = column.Width;
            return columnInfo;
        }

        /// <summary>
        /// Handler for the edit form's visibility changes: the toggle button mirrors whether the
        /// form is shown, and closing the form rebuilds the columns from their edited state.
        /// </summary>
        private void SyncCheckedWithVisibility(object sender, EventArgs e)
        {
            EditFormToggle.Checked = ColumnsEditForm.Visible;
            if (!ColumnsEditForm.Visible)
                PopulateColumns();
        }

        /// <summary>
        /// Rebuilds AvailableStatusColumns from the tree and stores it as the bands of the module
        /// settings.
        /// </summary>
        private void LoadColumnBands()
        {
            AvailableStatusColumns = new List<AGStatusColumnInfo>();

            // Упорядочиваем список колонок по порядку, в котором они были добавлены
            IOrderedEnumerable<TreeListColumn> columns = elementTree.Columns.OrderBy(column => column.AbsoluteIndex);

            // Only columns tagged with an AGStatusColumnInfo are kept; columns with a string tag
            // or no tag are skipped, so the multi-line group column is never saved as a band.
            foreach (TreeListColumn column in columns)
            {
                AGStatusColumnInfo columnInfo = column.Tag as AGStatusColumnInfo;
                if (columnInfo == null) continue;
                AvailableStatusColumns.Add(CreateColumnInfo(column));
            }

            IAutoGRAPHSettings[] settingsArray =
                Shell.GetMySettings(SettingsType.Module, ElementType.WorkPlace, new Guid(), InheritType.Inherit);

            if (settingsArray != null)
            {
                // An empty settings array means there is nothing to write into, so the method
                // stops after filling AvailableStatusColumns.
                if (settingsArray.Length < 1)
                    return;

                ModDevIndSettings settings = settingsArray[0] as ModDevIndSettings;
                // The settings are saved only when the first entry is a ModDevIndSettings; any
                // other type leaves the stored settings untouched.
                if (settings != null)
                {
                    settings.bands = AvailableStatusColumns;

                    Shell.SetMySettings(settingsArray, GarraTix.SettingsType.Module,
                        ElementType.WorkPlace, new Guid());
                }
            }
            
        }

        #endregion Support columns for serialization

        #region Columns management

        /// <summary>
        /// Builds a header caption from a parameter description: the sub-caption is the parameter's
        /// own caption, the main caption is its parent group's caption, or the parameter's caption
        /// when it has no parent group.
        /// </summary>
        internal String GetColumnCaption(TreeListColumn column, DevPrmInfo prmInfo, Boolean subCaption)
        {
            String groupCaption = null;
            String caption = null;
            if (prmInfo != null)
            {
                if (prmInfo.parentGroup == null)
                {
                    groupCaption = caption = prmInfo.caption;
                }
                else
                {
                    groupCaption = prmInfo.parentGroup.caption;
                    caption = prmInfo.caption;
                }
            }
            // A null prmInfo, or an empty caption, falls back to the same resource string for both
            // kinds of caption.
            if (subCaption)
                return String.IsNullOrEmpty(caption) ? ResourceStrings.Decrypt("", 57348) : caption;
            return String.IsNullOrEmpty(groupCaption) ? ResourceStrings.Decrypt("", 57348) : groupCaption;
        }

        #endregion Columns management

        #endregion Columns handling

        #region Menu handling

        #region Columns commands
        /// <summary>
        /// Context-menu command for the column in NameColumn: the multi-line group column only gets
        /// an alignment dialog, while a parameter column gets the full edit dialog and a rebuilt
        /// tag.
        /// </summary>
        private void EditColumn(Object sender, ItemClickEventArgs e)
        {
            ESAddNewColumn addForm = default(ESAddNewColumn);
            DevPrmInfo prm;
            AGStatusColumnInfo columnInfo;
            if (NameColumn != null && NameColumn.Tag is String)
            {
                // For the multi-line group column only the horizontal cell alignment can be
                // changed; the method returns whether or not the dialog was confirmed.
                if ((string)NameColumn.Tag == str_MultiLineGroup)
                {
                    ESEditAlignColumn alignForm = new ESEditAlignColumn();
                    alignForm.AlignmentType = NameColumn.AppearanceCell.TextOptions.HAlignment;
                    Shell.TranslateForm(alignForm);

                    if (alignForm.ShowDialog() == DialogResult.OK)
                    {
                        NameColumn.AppearanceCell.TextOptions.HAlignment = alignForm.AlignmentType;
                    }
                    return;
                }
            }
            if (NameColumn != null && (NameColumn.Tag is AGStatusColumnInfo))
            {
                var info = (AGStatusColumnInfo)NameColumn.Tag;

                var groups = Shell.DeviceSelector
                    .GetDevPrmsGroupInfoArray(deviceGuid, DevPrmsType.AddValue, ImagesSize.Size16x16);


                // The alias is preferred over the name when the column was created by alias, and
                // that choice decides which lookup is used below.
                var columnText = String.IsNullOrEmpty(info.alias) ? info.name : info.alias;
                Boolean hasAlias;

                hasAlias = !String.IsNullOrEmpty(info.alias);
                // An alias is normalized before lookup: a leading '#' is dropped and everything
                // from str_devpath onward is cut off, so "#abc" becomes "abc".
                if (hasAlias)
                {
                    if (columnText.StartsWith("#"))
                        columnText = columnText.Remove(0, 1);

                    int i = columnText.IndexOf(ESAddNewColumn.str_devpath);
                    if (i != -1)
                        columnText = columnText.Remove(i);
                }


                // The parameter is looked up first as a Parameter and then, if not found, as a
                // BaseParameter; prm may still be null, and then the captions fall back to the
                // resource string.
                var prmInfo = hasAlias
                    ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty,
                        columnText, AddValueType.Parameter, groups, out _)
                    : DevPrmsGroupInfo.getPrmInfoByName(string.Empty,
                        columnText, AddValueType.Parameter, groups, out _);

                if (prmInfo == null)
                    prmInfo = hasAlias
                        ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, columnText,
                            AddValueType.BaseParameter, groups, out _)
                        : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, columnText,
                            AddValueType.BaseParameter, groups, out _);

                prm = prmInfo;
                addForm = new ESAddNewColumn(info.alias, info.name, info.description, GetColumnCaption(NameColumn, prm, false),
                    GetColumnCaption(NameColumn, prm, true), ImageList, info.ByImage, info.Image);

                addForm.AlignmentType = info.HorzAlignment;

                Shell.TranslateForm(addForm);

                addForm.ShowDialog();
                // A cancelled dialog leaves the column and its tag exactly as they were.
                if (!addForm.IsOK)
                {
                    return;
                }
                columnText = addForm.columnText;

                Boolean byAlias;
                byAlias = addForm.byAlias;
                // The text entered in the dialog is normalized the same way as the stored alias
                // before it is looked up again.
                if (byAlias)
                {
                    if (columnText.StartsWith("#"))
                        columnText = columnText.Remove(0, 1);

                    int i = columnText.IndexOf(ESAddNewColumn.str_devpath);
                    if (i != -1)
                        columnText = columnText.Remove(i);
                }
            
                // Groups are fetched again so the second lookup runs against the device's current
                // parameter list after the dialog closed.
                groups = Shell.DeviceSelector
                    .GetDevPrmsGroupInfoArray(deviceGuid, DevPrmsType.AddValue, ImagesSize.Size16x16);


                prmInfo = addForm.byAlias
                    ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty,
                        columnText, AddValueType.Parameter, groups, out _)
                    : DevPrmsGroupInfo.getPrmInfoByName(string.Empty,
                        columnText, AddValueType.Parameter, groups, out _);

                if (prmInfo == null)
                    prmInfo = addForm.byAlias
                        ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, columnText,
                            AddValueType.BaseParameter, groups, out _)
                        : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, columnText,
                            AddValueType.BaseParameter, groups, out _);

                prm = prmInfo;


                // A new info object replaces the old tag, so only one of alias or name is set,
                // matching how the column was chosen in the dialog.
                columnInfo = new AGStatusColumnInfo();
                columnInfo.alias = addForm.byAlias ? columnText : null;
                columnInfo.name = addForm.byAlias ? null : columnText;

                columnInfo.prmInfo = prm;

                columnInfo.ByImage = addForm.ByImage;
                columnInfo.Image = addForm.Image;
                // An empty multi-caption is stored as null, which makes the caption logic below
                // use the default group caption.
                columnInfo.description = addForm.MultiCaption.IsEmpty() ? null : addForm.MultiCaption;

                // An individual caption from the description wins; otherwise the caption comes
                // from the parameter, using its sub-caption only when the description asks for the
                // default sub-caption.
                NameColumn.Caption = columnInfo.description != null && columnInfo.description.UseIndividualCaption ? columnInfo.caption : GetColumnCaption(NameColumn, prm, columnInfo.description != null ? columnInfo.description.UseDefaultSubCaption : false);
                if (columnInfo.ByImage)
                {
                    // The image is found by key in the shared ImageList; an unknown key gives
                    // index -1, so the header shows no image.
                    NameColumn.ImageIndex = ImageList.Images.Keys.IndexOf(columnInfo.Image);
                    NameColumn.ImageAlignment = StringAlignment.Center;
                }
                else
                {
                    NameColumn.ImageIndex = -1;
                }

                columnInfo.HorzAlignment = addForm.AlignmentType;

                switch (addForm.AlignmentType)
                {
                    case HAlignment.Auto:
                        // Auto alignment picks by value type: no parameter or a string centers the
                        // cell, time and date-time align left, and other types align right unless
                        // the format is wrapped in brackets, so a format "[x]" aligns left while
                        // "0.00" aligns right.
                        NameColumn.AppearanceCell.TextOptions.HAlignment = prm == null || prm.returnType == ReturnType.String ? HorzAlignment.Center : prm.returnType == ReturnType.Time || prm.returnType == ReturnType.DateTime ? HorzAlignment.Near : string.IsNullOrEmpty(prm.format) || prm.format.First() != '[' || prm.format.Last() != ']' ? HorzAlignment.Far : HorzAlignment.Near;
                        break;
                    case HAlignment.Left:
                        NameColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                    case HAlignment.Center:
                        NameColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case HAlignment.Right:
                        NameColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                }

                // Value type and width come from the parameter description, so an unresolved
                // parameter leaves the info with its default values.
                if (prm != null)
                {
                    columnInfo.addValueType = prm.addValueType;
                    columnInfo.width = prm.columnWidth;
                }
                // The alignment set above only takes effect when the cell appearance is told to
                // use its text options.
                NameColumn.AppearanceCell.Options.UseTextOptions = true;
                NameColumn.Tag = columnInfo;
                // The edit form is refreshed so its list and check marks show the changed column.
                ColumnsEditForm.UpdateColumnsAndChecked();
            }
        }

        /// <summary>
        /// Removes the column under the context menu and turns automatic column width off whenever
        /// any column other than the multi-line group column is still present.
        /// </summary>
        private void RemoveColumn(Object sender, ItemClickEventArgs e)
        {
            elementTree.Columns.Remove(NameColumn);
            ColumnsEditForm.UpdateColumnsAndChecked();
            elementTree.OptionsView.AutoWidth = !HasEmptyTaggedColumn();
        }

        /// <summary>
        /// Returns true as soon as one column's tag is not the multi-line group string; columns
        /// with no tag or an AGStatusColumnInfo tag count too, and an empty column list gives
        /// false.
        /// </summary>
        private bool HasEmptyTaggedColumn()
        {
            foreach (TreeListColumn item in elementTree.Columns)
            {
                if ((item.Tag as string ?? string.Empty) != str_MultiLineGroup)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion Columns commands

        #endregion Menu handling


        #region Devexpress TreeList event handlers

        /// <summary>
        /// Runs before the toolbar menu opens: with no focused record, copying, the view menu and
        /// the sort and reset buttons are all disabled or hidden.
        /// </summary>
        private void RefreshToolbarState(Object sender, CancelEventArgs e)
        {
            var node = (ElementTreeListNode)elementTree.GetDataRecordByNode(elementTree.FocusedNode);
            if (node == null)
            {
                CopyButton.Caption = str_RequestDataForGroup;
                CopyButton.Enabled = false;
                ViewMenu.Enabled = false;
                SortAscendingButton.Visibility = ResetButton.Visibility = SortDescendingButton.Visibility = BarItemVisibility.Never;
            }

            else
            {
                CopyButton.Enabled = true;
                GarraTix.GroupNodeType nodeType = node.Type;
                // Device groups and single devices get different copy captions and images; sorting
                // and reset are shown only when the panel's element type is SinglePoint, and other
                // node types keep the previous caption and image.
                switch (nodeType)
                {
                    case GarraTix.GroupNodeType.DevicesGroup:
                        CopyButton.Caption = str_RequestDataForGroup;
                        CopyButton.ImageOptions.SvgImage = Resources.xey;
                        ViewMenu.Enabled = false;
                        SortAscendingButton.Visibility = ResetButton.Visibility = SortDescendingButton.Visibility = BarItemVisibility.Never;
                        break;
                    case GarraTix.GroupNodeType.Device:
                    case GarraTix.GroupNodeType.SinglePoint:
                        CopyButton.Caption = str_RequestDataForDevice;
                        CopyButton.ImageOptions.SvgImage = Resources.xex;
                        ViewMenu.Enabled = true;
                        SortAscendingButton.Visibility = ResetButton.Visibility =
                            SortDescendingButton.Visibility = elementType == ElementType.SinglePoint ? BarItemVisibility.Always
                            : BarItemVisibility.Never;
                        break;
                    default:
                        break;
                }
                UpdateMenuState(node);
            }
            // The context menu is rebuilt on every call, including when no node is focused.
            BuildContextMenu(GetNodeGuid(node));
        }

        #endregion Devexpress TreeList event handlers
    }
}
