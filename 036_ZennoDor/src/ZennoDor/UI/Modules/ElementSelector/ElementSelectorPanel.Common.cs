/*
 * Keeps the element tree panel in step with the rest of the shell. Selection and grouping changes
 * are passed on to the selector that matches the current element type. A device indicator settings
 * object decides which toolbar items and tree columns are shown. The status columns are rebuilt
 * from the current or preset column list, and the sort state of the columns being replaced is
 * carried over. RebuildColumns depends on the panel's shared fields (statusColumns,
 * PresetsApplied, DeviceGuid) and on ColumnImages.
 */
namespace ZennoDor.UI.Modules.ElementSelector
{
    using DevExpress.Utils;
    using UnboundColumnType = DevExpress.Data.UnboundColumnType;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Data;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using GarraTix;
    using GarraTix.UI;
    using ZennoDor.Modules.ElementSelector;
    
    public partial class ElementSelectorPanel : ModuleControl
    {
        #region ItemBinding

        /// <summary>
        /// Sends one invalidation to the selector that owns the current element type. A pending
        /// grouping change takes priority: it is reported once as a filter change and the flag is
        /// then cleared, so the next call reports a selection change again. When client is true,
        /// the selection change is reported as its _Client variant. Element types without a case
        /// send nothing.
        /// </summary>
        private void InvalidateSelectors(Guid id, bool client = false)
        {
            switch (elementType)
            {
                case ElementType.Geofence:
                    {
                        if (isGroupingActive)
                        {
                            Shell.GeofenceSelector.InvalidSources(SourceChangeType.GeofenceFilterChanged, id);
                            isGroupingActive = false;
                        }
                        else
                        {
                            Shell.GeofenceSelector.InvalidSources(client 
                                ? SourceChangeType.GeofenceSelectionChanged_Client 
                                : SourceChangeType.GeofenceSelectionChanged, id);
                        }

                        break;
                    }
                    #region groups
                case ElementType.Device:
                    {
                        if (isGroupingActive)
                        {
                            Shell.DeviceSelector.InvalidSources(
                                SourceChangeType.DeviceFilterChanged, id);
                            isGroupingActive = false;
                        }
                        else 
                            Shell.DeviceSelector.InvalidSources(client 
                                ? SourceChangeType.DeviceSelectionChanged_Client 
                                : SourceChangeType.DeviceSelectionChanged, id);

                        break;
                    }
                case ElementType.Driver:
                    {
                        if (isGroupingActive)
                        {
                            Shell.DriverSelector.InvalidSources(SourceChangeType.DriverFilterChanged, id);
                            isGroupingActive = false;
                        }
                        else
                            Shell.DriverSelector.InvalidSources(client 
                                ? SourceChangeType.DriverSelectionChanged_Client 
                                : SourceChangeType.DriverSelectionChanged, id);

                        break;
                    }
                case ElementType.Subject:
                    {
                        if (isGroupingActive)
                        {
                            Shell.ImplementSelector.InvalidSources(SourceChangeType.SubjectFilterChanged, id);
                            isGroupingActive = false;
                        }
                        else
                            Shell.ImplementSelector.InvalidSources(client 
                                ? SourceChangeType.SubjectSelectionChanged_Client 
                                : SourceChangeType.SubjectSelectionChanged, id);

                        break;
                    }

                    #endregion
            }
        }

        /// <summary>
        /// Looks up the data item with this GUID in the tree's list data source and finds the tree
        /// node that has the item's ID as its key. The parent of that node gets the focus, not the
        /// node itself. The method returns silently for an empty GUID, a data source that is not a
        /// List, an unknown GUID, a missing node or a root node.
        /// </summary>
        internal void SelectNodeById(Guid node)
        {
            if (node == Guid.Empty) return;
            var list = ElementTree.DataSource as List<ElementTreeListNode>;
            if (list == null) return;
            var treenode = list.FirstOrDefault(x => x.GUID == node);
            if (treenode == null) return;
            TreeListNode TLnode = ElementTree.FindNodeByKeyID(treenode.ID);
            if (TLnode == null) return;
            TLnode = TLnode.ParentNode;
            if (TLnode == null) return;
            // Focus is only assigned when it would change, so an already focused parent is not set
            // again.
            if (ElementTree.FocusedNode != TLnode)
                ElementTree.FocusedNode = TLnode;
        }

        /// <summary>
        /// Only device settings (ModDevIndSettings) carry the per-column hide flags. Any other
        /// settings object keeps the defaults: data source, receiving, message and serial columns
        /// hidden, both actuality columns shown, files view disabled and row coloring off.
        /// </summary>
        internal void ApplyIndicatorSettings(ModIndSettings settings)
        {
            var dev_settings = settings as ModDevIndSettings;

            var hide_ds = true;
            var hide_rec = true;
            var hide_msg = true;
            var hide_serial = true;
            var coords_acc = true;
            var data_act = true;
            if (dev_settings != null)
            {
                disableFilesView = dev_settings.disableFilesView;

                hide_serial = dev_settings.hideSerialNo;
                hide_ds = dev_settings.hideDataSources;
                hide_rec = dev_settings.hideReceiving;
                hide_msg = dev_settings.hideMessage;
                coords_acc = dev_settings.coordsActuality;
                data_act = dev_settings.dataActuality;
                coloringRows = dev_settings.coloringRows;
            }
            else
            {
                disableFilesView = true;
                coloringRows = false;
            }

            // With null settings the toolbar and column visibility stay as they were, and only the
            // refresh timer below is updated.
            if (settings != null)
            {
                // The four toolbar items share one condition. For example, non-device settings set
                // disableFilesView to true, so all four become Never even if hide_ds were false.
                DataSourcesItem.Visibility = (hide_ds || disableFilesView)
                    ? BarItemVisibility.Never : BarItemVisibility.Always;
                FilesViewItem.Visibility = (hide_ds || disableFilesView)
                    ? BarItemVisibility.Never : BarItemVisibility.Always;
                OptionsItem.Visibility = (hide_ds || disableFilesView)
                    ? BarItemVisibility.Never : BarItemVisibility.Always;
                StatusItem.Visibility = (hide_ds || disableFilesView)
                    ? BarItemVisibility.Never : BarItemVisibility.Always;

                SquareColumn.Visible = !settings.hideSquare;
                IdentificatorColumn.Visible = !settings.hideIdentificator;
                NumberColumn.Visible = !settings.hideNumber;
                PerimeterColumn.Visible = !settings.hidePerimeter;
                CoordsActualityColumn.ImageAlignment = StringAlignment.Center;
                CoordsActualityColumn.Visible = coords_acc;
                DataActualityColumn.Visible = data_act;
                DataActualityColumn.ImageAlignment = StringAlignment.Center;
                ReceivingColumn.Visible = !hide_rec;
                ReceivingColumn.ImageAlignment = StringAlignment.Center;
                MessageColumn.Visible = !hide_msg;
                MessageColumn.ImageAlignment = StringAlignment.Center;
                SerialNoColumn.Visible = !hide_serial;
                ElementTree.OptionsView.ShowCheckBoxes = !settings.hideCheckBoxes;
                ElementTree.OptionsView.ColumnHeaderAutoHeight = settings.autoheightHeaders ? DefaultBoolean.True : DefaultBoolean.False;
            }

            // The timer runs only while the message column is visible. It also follows the current
            // column state when settings is null.
            refreshTimer.Enabled = MessageColumn.Visible;
        }

        /// <summary>
        /// обновить видимые столбцы
        ///</summary>
        private void RebuildColumns()
        {
            // Columns are removed and re-created between BeginUpdate and EndUpdate, so the tree
            // redraws once at the end.
            ElementTree.BeginUpdate();
            Dictionary<string, Tuple<SortOrder, int>> dict = new Dictionary<string, Tuple<SortOrder, int>>();

            List<TreeListColumn> rem_list = new List<TreeListColumn>();
            foreach (var tc in ElementTree.Columns)
            {
                // A column whose Tag equals this resource string is kept as it is. A Tag that is
                // not a string is compared as an empty string.
                if ((tc.Tag as string ?? string.Empty) == global::ResourceStrings.DecryptString("", 60227))
                    continue;

                if (tc.Tag is AGFixedColumnInfo)
                {
                    AGFixedColumnInfo statusColumnInfo = (AGFixedColumnInfo) tc.Tag;

                    // Saves the sort order and index under "name + newline + alias", so a
                    // re-created column with the same key can get the sort back even though the
                    // column object is new.
                    dict[statusColumnInfo.name + Environment.NewLine + statusColumnInfo.alias] = new Tuple<SortOrder, int>(tc.SortOrder, tc.SortIndex);
                }
                rem_list.Add(tc);
            }

            foreach (var rem in rem_list)
            {
                // Removal happens in a second loop because the column collection cannot be changed
                // while the foreach above is enumerating it.
                ElementTree.Columns.Remove(rem);
            }

            // PresetsApplied is a one-shot flag. A preset list assigned to statusColumns is used
            // for one rebuild. Otherwise the list is reset to a copy of AllStatusColumns.
            if (!PresetsApplied)
            {
                statusColumns = new List<AGStatusColumnInfo>(AllStatusColumns);
            }
            else
                PresetsApplied = false;

            // Columns can be resized and moved only while the column editor form is open during
            // the rebuild.
            bool allowChangesOrder = ColumnsEditForm.Visible;
            foreach (AGStatusColumnInfo agStatusColumnInfo in statusColumns)
            {
                bool useAlias = !string.IsNullOrEmpty(agStatusColumnInfo.alias);
                DevPrmsGroupInfo[] device_collumns_array;
                TreeListColumn treeListColumn = new TreeListColumn();
                device_collumns_array = Shell.DeviceSelector.GetDevPrmsGroupInfoArray(DeviceGuid, DevPrmsType.ViewInGrid, ImagesSize.Large);
                var str = useAlias
                    ? agStatusColumnInfo.alias
                    : agStatusColumnInfo.name;
                // An alias is trimmed before lookup. One leading character is dropped if the alias
                // starts with the first resource string, and everything from the first occurrence
                // of the second resource string onward is cut off.
                if (useAlias)
                {
                    if (str.StartsWith(global::ResourceStrings.DecryptString("", 61533)))
                        str = str.Remove(0, 1);

                    if (str.IndexOf(global::ResourceStrings.DecryptString("", 62895)) != -1)
                        str = str.Remove(str.IndexOf(global::ResourceStrings.DecryptString("", 62895)));
                }

                DevPrmsGroupInfo devPrmsGroupInfo_notInUse;

                // The parameter is looked up among Realtime values first, by alias or by name. If
                // it is not found, VirtualRealtime_Post values are searched. devPrmInfo can still
                // be null afterwards, and the alignment code below treats null as centered.
                DevPrmInfo devPrmInfo = (useAlias)
                    ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, str, AddValueType.Realtime, device_collumns_array, out devPrmsGroupInfo_notInUse)
                    : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, str, AddValueType.Realtime, device_collumns_array, out devPrmsGroupInfo_notInUse);

                if (devPrmInfo == null)
                    devPrmInfo = (useAlias) 
                        ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, str,
                            AddValueType.VirtualRealtime_Post,
                            device_collumns_array, out devPrmsGroupInfo_notInUse)
                        : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, str,
                            AddValueType.VirtualRealtime_Post,
                            device_collumns_array, out devPrmsGroupInfo_notInUse);

                // The stored caption is used only when a description exists and asks for an
                // individual caption. Otherwise GetColumnCaption builds one from the parameter
                // info, and a missing description means no default sub-caption.
                treeListColumn.Caption = 
                    (agStatusColumnInfo.description == null 
                    || !agStatusColumnInfo.description.UseIndividualCaption)
                    ? GetColumnCaption(treeListColumn, devPrmInfo, agStatusColumnInfo.description?.UseDefaultSubCaption ?? false) 
                    : agStatusColumnInfo.caption;
                if (agStatusColumnInfo.ByImage)
                {
                    if (ColumnImages != null)
                    {
                        // Keys.IndexOf gives -1 when the image key is absent, which shows no
                        // image. If ColumnImages is null, the image index is left unset.
                        treeListColumn.ImageIndex = ColumnImages.Images.Keys.IndexOf(agStatusColumnInfo.Image);
                        treeListColumn.ImageAlignment = StringAlignment.Center;
                    }
                }
                else
                    treeListColumn.ImageIndex = -1;
                treeListColumn.OptionsColumn.FixedWidth = true;
                treeListColumn.SortMode = ColumnSortMode.Custom;
                treeListColumn.AppearanceHeader.Options.UseTextOptions = true;
                treeListColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                treeListColumn.Width = agStatusColumnInfo.width;
                treeListColumn.OptionsColumn.AllowSize = allowChangesOrder;
                treeListColumn.OptionsColumn.AllowMove = allowChangesOrder;
                switch (agStatusColumnInfo.HorzAlignment)
                {
                    case GarraTix.HAlignment.Default:
                        // Default alignment depends on the parameter. Null or Bool is centered.
                        // UInt and UInt32, or a format wrapped in brackets such as "[x]", align
                        // left (Near). Anything else, for example a value with format "0.00",
                        // aligns right (Far). Because IsNullOrEmpty is checked first, First() and
                        // Last() are never called on an empty format.
                        treeListColumn.AppearanceCell.TextOptions.HAlignment = !(devPrmInfo == null || devPrmInfo.returnType == ReturnType.Bool) 
                            ? (devPrmInfo.returnType != ReturnType.UInt && devPrmInfo.returnType != ReturnType.UInt32 && (string.IsNullOrEmpty(devPrmInfo.format) || devPrmInfo.format.First() != '[' || devPrmInfo.format.Last() != ']') ? HorzAlignment.Far : HorzAlignment.Near) 
                            : HorzAlignment.Center;
                        break;
                    case GarraTix.HAlignment.Right:
                        treeListColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        break;
                    case GarraTix.HAlignment.Center:
                        treeListColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                        break;
                    case GarraTix.HAlignment.Left:
                        treeListColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                        break;
                }
                treeListColumn.AppearanceCell.Options.UseTextOptions = true;
                // Each rebuild gives the column a new GUID-based field name, with a
                // resource-string substring removed. Field names therefore never repeat across
                // rebuilds, and the column is identified by its Tag instead.
                treeListColumn.FieldName = Guid.NewGuid().ToString().Replace(global::ResourceStrings.DecryptString("", 59265), "");
                treeListColumn.UnboundType = UnboundColumnType.Bound;
                treeListColumn.Visible = true;
                treeListColumn.Tag = agStatusColumnInfo;
                string key = agStatusColumnInfo.name + Environment.NewLine + agStatusColumnInfo.alias;

                // Restores the sort saved above when a column with the same name and alias existed
                // before the rebuild.
                if (dict.ContainsKey(key))
                {
                    Tuple<SortOrder, int> tuple = dict[key];
                    treeListColumn.SortIndex = tuple.Item2;
                    treeListColumn.SortOrder = tuple.Item1;

                }
                this.ElementTree.Columns.Add(treeListColumn);
            }

            ElementTree.EndUpdate();
            // Auto width is on only when there are no status columns. Otherwise the fixed widths
            // set above apply.
            ElementTree.OptionsView.AutoWidth = !statusColumns.Any();
        }

        #endregion
    }
}
