/*
 * Saves and restores the element selector panel's view state, and turns a focused tree node into
 * the current selection that other selector modules are told about. SaveSettings copies search
 * text, filter state, column widths, alignments and sort state, editor form geometry and the
 * current selection into the event's settings object. LoadSettings creates the three editor forms,
 * reads the same fields back, rebuilds the columns, and only then reapplies sort state, view mode
 * and virtual trees. OnFocusedNodeChanged hands the focused node to SelectNode, which looks the
 * node up in the tree's data source by its Id and fills the selection fields. SelectNode calls
 * InvalidSources on one of the shell's selectors only when the group path, the child guid list,
 * the presence of a selection or the active virtual tree has changed.
 */
namespace ZennoDor.UI.Modules.ElementSelector
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using GarraTix;
    using GarraTix.UI;
    using GarraTix.UI.Extenders;
    using ZennoDor.Modules.ElementSelector;
    using View = ZennoDor.Modules.ElementSelector.View;

    /// <summary>
    /// Работа с настройками
    /// </summary>
    public partial class ElementSelectorPanel :
        ModuleControl
    {
        /// <summary>
        /// Сохранение значений настроек.
        /// </summary>
        /// <param name="sender">Инициатор события.</param>
        /// <param name="e">Параметры события.</param>
        private void SaveSettings(object sender, ControlSettingsEventArgs e)
        {
            // The same handler serves two settings kinds, and each block below runs only when the
            // cast to its type succeeds. An object of neither type only gets the owner reset at
            // the end.
            var settings = e.SettingsObject as ViewSettings;

            if (settings != null)
            {
                // The `as string` cast stores null when the edit value is not a string.
                settings.findText = this.searchEditItem.EditValue as string;

                settings.activeFilter = this.filterCheckItem.Checked;

                // activeGroupId is stored under currentVirtualTreeGuid, and LoadSettings reads it
                // back into activeGroupId.
                settings.currentVirtualTreeGuid = this.activeGroupId;

                // Widths are kept for five columns here, while alignments below are kept for
                // eight. LoadSettings skips any width of zero or less, so such a column keeps its
                // current width.
                settings.nameColumnWidth = this.elementNameColumn.Width;
                settings.numberColumnWidth = this.NumberColumn.Width;
                settings.identifierColumnWidth = this.IdentificatorColumn.Width;
                settings.squareColumnWidth = this.SquareColumn.Width;
                settings.perimeterColumnWidth = this.PerimeterColumn.Width;

                // The enum-to-enum cast keeps the numeric value, and LoadSettings casts it back
                // the same way, so GarraTix.HAlignment and HorzAlignment must agree value for
                // value. A stored 0 is skipped on load.
                settings.nameColumnAlignment = (GarraTix.HAlignment)this.elementNameColumn.AppearanceCell.TextOptions.HAlignment;
                settings.numberColumnAlignment = (GarraTix.HAlignment)this.NumberColumn.AppearanceCell.TextOptions.HAlignment;
                settings.serialNoColumnAlignment = (GarraTix.HAlignment)this.SerialNoColumn.AppearanceCell.TextOptions.HAlignment;
                settings.receivingColumnAlignment = (GarraTix.HAlignment)this.ReceivingColumn.AppearanceCell.TextOptions.HAlignment;
                settings.messageColumnAlignment = (GarraTix.HAlignment)this.MessageColumn.AppearanceCell.TextOptions.HAlignment;
                settings.identifierColumnAlignment = (GarraTix.HAlignment)this.IdentificatorColumn.AppearanceCell.TextOptions.HAlignment;
                settings.squareColumnAlignment = (GarraTix.HAlignment)this.SquareColumn.AppearanceCell.TextOptions.HAlignment;
                settings.perimeterColumnAlignment = (GarraTix.HAlignment)this.PerimeterColumn.AppearanceCell.TextOptions.HAlignment;

                // On load this one value goes into DeviceGuid, BackupElementId and CachedElementId
                // together.
                settings.guid = this.DeviceGuid;

                // Copying into a SortedSet drops duplicate guids and stores them in sorted order.
                // LoadSettings turns the set back into a HashSet.
                settings.checkedGuids = new SortedSet<Guid>(this.GetElementPelrimex(false));

                // The three editor forms are created in LoadSettings, so this handler relies on
                // LoadSettings having run first.
                settings.columnsEditFormLeft = this.ColumnsEditForm.Left;
                settings.columnsEditFormTop = this.ColumnsEditForm.Top;

                settings.columnsEditFormWidth = this.ColumnsEditForm.Width;
                settings.columnsEditFormHeight = this.ColumnsEditForm.Height;

                // The group and virtual tree editors keep only their size. The columns editor
                // above also keeps its position.
                settings.groupEditFormWidth = this.GroupListEditor.Width;
                settings.groupEditFormHeight = this.GroupListEditor.Height;

                settings.virtualTreesEditFormWidth = this.virtualTreeEditForm.Width;
                settings.virtualTreesEditFormHeight = this.virtualTreeEditForm.Height;

                // showTotalRow is taken from autoRefreshItem. LoadSettings clicks that item when
                // the stored value differs, so the item's click handling runs again on load.
                settings.showTotalRow = this.autoRefreshItem.Checked;

                // Sort orders and sort indexes are saved as parallel arrays by column position.
                // For columns [Name, Number] with only Number sorted ascending, orders are [0, 1]
                // and indexes are [-1, 0]. They reapply correctly only if the rebuilt columns come
                // back in the same order.
                settings.columnSortOrders = this.ElementTree.Columns
                    .Select(column => (int)column.SortOrder)
                    .ToArray();

                settings.columnSortIndexes = this.ElementTree.Columns
                    .Select(column => column.SortIndex)
                    .ToArray();
            }

            var devSettings = e.SettingsObject as ViewDevSettings;

            if (devSettings != null)
            {
                // If neither item is checked, view keeps whatever value the settings object
                // already held.
                if (this.FilesViewItem.Checked)
                {
                    devSettings.view = View.Tree;
                }
                else if (this.DataSourcesItem.Checked)
                {
                    devSettings.view = View.Regular;
                }

                devSettings.grouping = this.GroupingItem.Checked
                    ? Grouping.On
                    : Grouping.Off;

                // LoadSettings writes most of these values into matching Selected, Backup and
                // Cached fields. lastGroupingGuid goes only into SelectedGroupGuid.
                devSettings.lastGroupingGuid = this.SelectedGroupGuid;
                devSettings.groupPath = this.SelectedElementName;
                devSettings.path = this.SelectedElementPath;
                devSettings.dateTime = this.SelectedTimestamp;
                devSettings.sourceType = this.SelectedSourceType;
                devSettings.binFormatType = this.SelectedBinFormat;
            }

            // This runs whatever type the settings object had. It detaches the three forms from
            // the main window that LoadSettings set as their owner.
            this.ColumnsEditForm.Owner = null;
            this.GroupListEditor.Owner = null;
            this.virtualTreeEditForm.Owner = null;
        }

        /// <summary>
        /// Загрузка значений настроек.
        /// </summary>
        /// <param name="sender">Инициатор события.</param>
        /// <param name="e">Параметры события.</param>
        private void LoadSettings(object sender, ControlSettingsEventArgs e)
        {
            // settings is declared up front because it is read again after RebuildColumns, in the
            // sort block.
            ViewSettings settings = null;

            // The editor forms are created anew on every load, then translated and owned by the
            // main window, before any stored values are applied. The geometry blocks below
            // therefore always have a form to write to.
            this.ColumnsEditForm = new ESColumnsEditForm
            {
                ZennoDor = e.ShellProvider,
            };

            e.ShellProvider.TranslateForm(this.ColumnsEditForm);
            this.ColumnsEditForm.Owner = AppBootstrap.MainWindow;

            this.GroupListEditor = new GroupListEditorControl
            {
                ShellHost = e.ShellProvider,
            };

            e.ShellProvider.TranslateForm(this.GroupListEditor);
            this.GroupListEditor.Owner = AppBootstrap.MainWindow;

            // Unlike the other two forms, this one is built from elementType and Shell rather than
            // from the event's ShellProvider.
            this.virtualTreeEditForm = new VirtualTreeEditForm(this.elementType, this.Shell);

            e.ShellProvider.TranslateForm(this.virtualTreeEditForm);
            this.virtualTreeEditForm.Owner = AppBootstrap.MainWindow;

            settings = e.SettingsObject as ViewSettings;
            if (settings != null)
            {
                this.searchEditItem.EditValue = settings.findText;
                this.filterCheckItem.Checked = settings.activeFilter;

                this.activeGroupId = settings.currentVirtualTreeGuid;

                // A width of zero or less is treated as never saved.
                if (settings.nameColumnWidth > 0)
                {
                    this.elementNameColumn.Width = settings.nameColumnWidth;
                }

                if (settings.numberColumnWidth > 0)
                {
                    this.NumberColumn.Width = settings.numberColumnWidth;
                }

                if (settings.identifierColumnWidth > 0)
                {
                    this.IdentificatorColumn.Width = settings.identifierColumnWidth;
                }

                if (settings.squareColumnWidth > 0)
                {
                    this.SquareColumn.Width = settings.squareColumnWidth;
                }

                if (settings.perimeterColumnWidth > 0)
                {
                    this.PerimeterColumn.Width = settings.perimeterColumnWidth;
                }

                // Each alignment is applied only when its stored value is non-zero.
                if (settings.nameColumnAlignment != 0)
                {
                    this.elementNameColumn.AppearanceCell.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)settings.nameColumnAlignment;
                }

                if (settings.numberColumnAlignment != 0)
                {
                    this.NumberColumn.AppearanceCell.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)settings.numberColumnAlignment;
                }

                if (settings.serialNoColumnAlignment != 0)
                {
                    this.SerialNoColumn.AppearanceCell.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)settings.serialNoColumnAlignment;
                }

                if (settings.receivingColumnAlignment != 0)
                {
                    this.ReceivingColumn.AppearanceCell.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)settings.receivingColumnAlignment;
                }

                if (settings.messageColumnAlignment != 0)
                {
                    this.MessageColumn.AppearanceCell.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)settings.messageColumnAlignment;
                }

                if (settings.identifierColumnAlignment != 0)
                {
                    this.IdentificatorColumn.AppearanceCell.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)settings.identifierColumnAlignment;
                }

                if (settings.squareColumnAlignment != 0)
                {
                    this.SquareColumn.AppearanceCell.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)settings.squareColumnAlignment;
                }

                if (settings.perimeterColumnAlignment != 0)
                {
                    this.PerimeterColumn.AppearanceCell.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)settings.perimeterColumnAlignment;
                }

                this.DeviceGuid = this.BackupElementId = this.CachedElementId = settings.guid;

                // With chained assignment both fields refer to the same HashSet instance. A null
                // stored set becomes an empty set.
                this.SelectedElementPelrimex = this.BackupElementPelrimex = settings.checkedGuids != null
                    ? new HashSet<Guid>(settings.checkedGuids)
                    : new HashSet<Guid>();

                // PerformClick is used instead of setting Checked so that the item's click
                // handling runs. Because it runs only when the states differ, the item flips
                // exactly once.
                if(settings.showTotalRow != this.autoRefreshItem.Checked)
                {
                    this.autoRefreshItem.PerformClick();
                }

                // A zero width means the geometry was never saved. Tag is set to true only when
                // stored geometry was actually applied to a form.
                if(settings.columnsEditFormWidth != 0)
                {
                    this.ColumnsEditForm.Left = settings.columnsEditFormLeft;
                    this.ColumnsEditForm.Top = settings.columnsEditFormTop;
                    this.ColumnsEditForm.Width = settings.columnsEditFormWidth;
                    this.ColumnsEditForm.Height = settings.columnsEditFormHeight;

                    this.ColumnsEditForm.Tag = true;
                }

                if(settings.groupEditFormWidth != 0)
                {
                    this.GroupListEditor.Width = settings.groupEditFormWidth;
                    this.GroupListEditor.Height = settings.groupEditFormHeight;

                    this.GroupListEditor.Tag = true;
                }

                if(settings.virtualTreesEditFormWidth != 0)
                {
                    this.virtualTreeEditForm.Width = settings.virtualTreesEditFormWidth;
                    this.virtualTreeEditForm.Height = settings.virtualTreesEditFormHeight;

                    this.virtualTreeEditForm.Tag = true;
                }
            }

            // This runs on every load, whether or not geometry was restored. Each form's bounds
            // pass through getCorrectedBounds with the location flag and the bounds of the screen
            // holding this panel.
            this.ColumnsEditForm.Bounds = this.ColumnsEditForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));

            this.GroupListEditor.Bounds = this.GroupListEditor.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));

            this.virtualTreeEditForm.Bounds = this.virtualTreeEditForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));

            // statusColumns is refilled from AllStatusColumns before RebuildColumns. Sort state is
            // applied only afterwards, against the rebuilt column collection.
            this.statusColumns = new List<AGStatusColumnInfo>(this.AllStatusColumns);

            this.RebuildColumns();

            if (settings != null)
            {
                if (settings.columnSortOrders != null)
                {
                    // Math.Min bounds the loop. For example, 8 stored values and 6 columns apply
                    // only the first 6. With fewer stored values than columns, the remaining
                    // columns keep their sort settings.
                    for (int i = 0, count = Math.Min(settings.columnSortOrders.Length, this.ElementTree.Columns.Count); i < count; i++)
                    {
                        this.ElementTree.Columns[i].SortOrder = (SortOrder)settings.columnSortOrders[i];
                    }
                }

                if (settings.columnSortIndexes != null)
                {
                    for (int i = 0, count = Math.Min(settings.columnSortIndexes.Length, this.ElementTree.Columns.Count); i < count; i++)
                    {
                        this.ElementTree.Columns[i].SortIndex = settings.columnSortIndexes[i];
                    }
                }
            }

            var devSettings = e.SettingsObject as ViewDevSettings;

            if (devSettings != null)
            {
                // Any other view value leaves the current mode. PerformClick runs the chosen
                // item's click handling.
                switch (devSettings.view)
                {
                    case View.Tree:
                        this.FilesViewItem.PerformClick();
                        break;
                    case View.Regular:
                        this.DataSourcesItem.PerformClick();
                        break;
                }

                // Grouping is set through Checked, so no click handling runs for it.
                this.GroupingItem.Checked = devSettings.grouping == Grouping.On;

                this.SelectedElementName = this.BackupElementName = this.CachedElementName = devSettings.groupPath;
                this.SelectedElementPath = this.BackupElementPath = this.CachedElementPath = devSettings.path;

                this.SelectedGroupGuid = devSettings.lastGroupingGuid;

                this.SelectedTimestamp = this.BackupTimestamp = this.CachedTimestamp = devSettings.dateTime;

                this.SelectedSourceType = this.BackupSourceType = this.CachedSourceType = devSettings.sourceType;

                this.SelectedBinFormat = this.BackupBinFormat = this.CachedBinFormat = devSettings.binFormatType;
            }

            this.AttachLookAndFeel(this.ElementTree.LookAndFeel);

            // Virtual trees come from module-level settings, not from the event's object. The
            // first result returned by GetMySettings is cast to ModComSettings.
            var moduleSettings = (ModComSettings)this.Shell.
                GetMySettings(
                    SettingsType.Module,
                    ElementType.Element,
                    Guid.Empty,
                    InheritType.Inherited)[0];

            this.virtualTrees = moduleSettings.VirtualTrees;

            // Both combo boxes are refreshed only after virtualTrees and activeGroupId have been
            // set.
            this.RefreshListVirtualTreeComboBox();

            this.RefreshCurrentVirtualTreeComboBox();
        }

        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // defaultPageSize is reset to 0 on every focus change before the selection is rebuilt
            // for this shell's guid.
            this.defaultPageSize = 0;

            this.SelectNode(
                e.Node,
                this.Shell.Guid);
        }

        private void SelectNode(TreeListNode node, Guid moduleGuid)
        {
            var tl = this.ElementTree;

            // The tree is refreshed before its data source is read.
            tl.Refresh();

            // A data source that is null or not a List of ElementTreeListNode ends the call early.
            // In that case the selection fields, notifications and callbacks stay untouched.
            var nodeDataSource = this.ElementTree.DataSource as List<ElementTreeListNode>;

            // если дерево данных не инициализировано, то завершаем
            if (nodeDataSource == null)
            {
                return;
            }

            // Both values stay null unless a group is found. enumerableEquals treats null and an
            // empty list as different, so this distinction affects whether InvalidSources fires.
            string ancestorLastPath = null;
            List<Guid> childGuids = null;

            // Node pelrimex index straight into the data source list. An id out of range is handled
            // like having no node at all, and every field is cleared.
            if (node != null && node.Id >= 0 && node.Id < nodeDataSource.Count)
            {
                var getNodeInfo = nodeDataSource[node.Id];

                // смотрим, есть ли у нас что-то в свойстве SourceInfo (можно ли по этой гуиде построить путь или оставляем предыдущее значение)
                var sourceInfo = getNodeInfo.sourceInfo;

                if (sourceInfo != null)
                {
                    // A node carrying sourceInfo is a data source under an element. The element
                    // itself is its parent, so the pelrimex and path below come from the parent while
                    // the timestamp, source type and format come from the source. The parent is
                    // read without a null check, so a source node is expected never to be a root.
                    node = node.ParentNode;

                    getNodeInfo = nodeDataSource[node.Id];

                    this.SelectedBinFormat = sourceInfo.binFormatType;
                    this.SelectedSourceType = sourceInfo.sourceType;
                    this.SelectedTimestamp = sourceInfo.dateTime;
                }
                else
                {
                    // A plain element node carries no source, so timestamp, source type and format
                    // reset to their defaults.
                    this.SelectedTimestamp = DateTime.MinValue;
                    this.SelectedSourceType = SourceType.LocalPath;
                    this.SelectedBinFormat = BinFormatType.UNK;
                }

                this.DeviceGuid = getNodeInfo.GUID;
                this.SelectedElementPath = getNodeInfo.path;
                // CurrentSource is null for element nodes and holds the sourceInfo for source
                // nodes.
                this.CurrentSource = sourceInfo;

                // With grouping on, the group is the node itself when its Type is Group, otherwise
                // its parent. For an element under a group whose path is "A/B", ancestorLastPath
                // becomes "A/B" and the guids are collected from the parent's child nodes. A group
                // with an empty path leaves childGuids null.
                if (this.GroupingItem.Checked)
                {
                    // выбираем ноду-группу
                    var groupNode = (TreeListNode)null;

                    if (getNodeInfo.Type == GroupNodeType.Group)
                    {
                        groupNode = node;
                    }
                    else if (node.ParentNode != null)
                    {
                        groupNode = node.ParentNode;
                    }

                    if (groupNode != null && groupNode.Id >= 0 && groupNode.Id < nodeDataSource.Count)
                    {
                        ancestorLastPath = nodeDataSource[groupNode.Id].path;

                        if(!string.IsNullOrEmpty(ancestorLastPath))
                        {
                            // рекурсивно обходим всех дочерних по нашей группе
                            CollectGroupGuids(nodeDataSource, groupNode.Nodes, childGuids = new List<Guid>());
                        }
                    }
                }
                else
                {
                    // Without grouping, child guids are collected only while a virtual tree is
                    // active. ancestorLastPath stays null here, so SelectedElementName becomes
                    // null.
                    if (this.activeGroupId != Guid.Empty)
                    {
                        var groupNode = (TreeListNode)null;

                        if (getNodeInfo.Type == GroupNodeType.Group)
                        {
                            groupNode = node;
                        }
                        else if (node.ParentNode != null)
                        {
                            groupNode = node.ParentNode;
                        }

                        if (groupNode != null)
                        {
                            // A fresh list is created on each call, so the comparison below sees
                            // only the current group's children.
                            CollectGroupGuids(nodeDataSource, groupNode.Nodes, childGuids = new List<Guid>());
                        }
                    }
                }
            }
            else
            {
                // With no usable node, every selection field is cleared, and the group path and
                // child list stay null.
                this.SelectedTimestamp = DateTime.MinValue;
                this.SelectedSourceType = SourceType.LocalPath;
                this.SelectedBinFormat = BinFormatType.UNK;
                this.DeviceGuid = Guid.Empty;
                this.SelectedElementPath = null;

                this.CurrentSource = null;
            }

            // Notify the other modules only when something that shapes the selection changed: the
            // group path, the list of child pelrimex, whether a selection exists, or the active virtual
            // tree. Re-picking an item in the same group with the same children sends no
            // InvalidSources call.
            if (this.groupFilterText != ancestorLastPath ||
                !this.enumerableEquals(this.expandedNodePelrimex, childGuids) ||
                this.isGroupSelected != this.HasSelection ||
                this.lastGroupId != this.activeGroupId)
            {
                // These are updated only inside the change block, so the next call compares
                // against them.
                this.isGroupSelected = this.HasSelection;
                this.lastGroupId = this.activeGroupId;

                // The element type picks which selector to notify. Any other type sends no
                // InvalidSources call.
                var localMoccs = this.elementType;

                switch (localMoccs)
                {
                    case ElementType.Device:
                        this.Shell.DeviceSelector.InvalidSources(
                            SourceChangeType.Devices,
                            moduleGuid);
                        break;
                    case ElementType.Geofence:
                        this.Shell.GeofenceSelector.InvalidSources(
                            SourceChangeType.Geofences,
                            moduleGuid);
                        break;
                    case ElementType.Driver:
                        this.Shell.DriverSelector.InvalidSources(
                            SourceChangeType.Drivers,
                            moduleGuid);
                        break;
                    case ElementType.Implement:
                        this.Shell.ImplementSelector.InvalidSources(
                            SourceChangeType.Implements,
                            moduleGuid);
                        break;
                }
            }

            // These are stored after the comparison, so the next call compares against this call's
            // values.
            this.SelectedElementName = this.groupFilterText = ancestorLastPath;
            this.expandedNodePelrimex = childGuids;

            // The callback is copied to a local before the null check and invoked with the shell
            // and DeviceGuid.
            var sd = this.ShellSelectedCallback;
            if (sd != null)
                sd(this.Shell, this.DeviceGuid);

            // Unlike InvalidSources, these steps run on every call that reaches this point.
            this.InvalidateSelectors(moduleGuid, false);

            this.ConfigureColumnsEditor();

            this.ApplyColumnSettings();

            this.ColumnsEditForm.UpdateColumnsAndChecked();
        }

        /// <summary>
        /// Two equal references, including two nulls, compare equal. A single null is unequal, so
        /// null and an empty list differ. Otherwise the comparison goes element by element and
        /// depends on order, so [a, b] and [b, a] are unequal.
        /// </summary>
        public bool enumerableEquals<T>(IEnumerable<T> e1, IEnumerable<T> e2)
        {
            if (object.ReferenceEquals(e1, e2))
                return true;
            if (e1 == null || e2 == null)
                return false;

            return e1.SequenceEqual(e2);
        }
    }
}
