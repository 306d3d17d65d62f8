/*
 * Saves and restores the element selector panel's view state through ControlSettingsEventArgs, and
 * works out which element ids sit at the focused tree level. SaveSettings copies search, filter,
 * column, sort, checked-id and editor-form state into ViewSettings, and copies view mode, grouping
 * and source paths into ViewDevSettings. LoadSettings first recreates the three editor forms. It
 * then applies stored values and builds columns with PopulateColumns before it restores sort
 * state. Last, it reads the module-wide virtual trees and refreshes both combo boxes.
 * GetSelectedGuids reads elementTree's DataSource list, which is indexed by node Id, and a focus
 * change resets DefaultDepth before UpdateSelection runs.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using ZennoDor.Modules.ElementSelector;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using View = ZennoDor.Modules.ElementSelector.View;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Returns the pelrimex one level around the focused node. It gives null when grouping is off
        /// and no virtual tree is active, when nothing is focused, or when the node id falls
        /// outside the data source. With checkedGuidsLevel false, only assignable direct children
        /// count. Otherwise the whole subtree is gathered.
        /// </summary>
        internal IEnumerable<Guid> GetSelectedGuids(bool checkedGuidsLevel)
        {
            if (!GroupingItem.Checked && ActiveGuid2 == Guid.Empty)
            {
                return null;
            }

            List<Guid> checkedGuidsLevelList;

            var focusedNode = elementTree.FocusedNode;

            if (focusedNode == null || focusedNode.Id < 0)
            {
                return null;
            }

            // A DataSource that is not a List<ElementTreeListNode> also yields null, because the
            // pattern match fails before any node Id is used as a list index.
            if (!(elementTree.DataSource is List<ElementTreeListNode> dataSource) || focusedNode.Id >= dataSource.Count)
            {
                return null;
            }

            var levelFieldValue = dataSource[focusedNode.Id];

            if (levelFieldValue.sourceInfo != null)
            { // В случае, если focus находится на модуле прибора - переходим к родительскому узлу
                // The parent's row replaces levelFieldValue so that the Group check below tests
                // the parent rather than the module row.
                focusedNode = focusedNode.ParentNode;
                levelFieldValue = dataSource[focusedNode.Id];
            }

            // A group node is stepped over to its parent, so the level listed is the group's own
            // level. When that parent is null, the tree's top-level nodes are used instead.
            if (levelFieldValue.Type == GroupNodeType.Group)
            {
                focusedNode = focusedNode.ParentNode;
            }

            TreeListNodes childNodes;

            if (focusedNode != null)
            {
                childNodes = focusedNode.Nodes;
            }
            else
            {
                childNodes = elementTree.Nodes;
            }

            if (!checkedGuidsLevel)
            {
                // The query is deferred, so childNodes and dataSource are read only when the
                // caller enumerates it. Tree changes made before then show up in the result.
                return
                    from TreeListNode node in childNodes
                    select dataSource[node.Id]
                    into typedDataSource
                    where typedDataSource.IsAssignable
                    select typedDataSource.Id;
            }

            checkedGuidsLevelList = new List<Guid>();

            // The list is filled in place by RecursiveCheckElementField, starting from childNodes,
            // and is then returned as built.
            RecursiveCheckElementField(dataSource, childNodes, checkedGuidsLevelList);

            return checkedGuidsLevelList;
        }

        #region Settings Methods

        /// <summary>
        /// The ViewSettings and ViewDevSettings checks run independently, so one settings object
        /// may fill both parts or neither. The editor forms are detached at the end in every case.
        /// </summary>
        private void SaveSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ViewSettings settings)
            {
                settings.findText = SearchEditItem.EditValue as string;

                settings.activeFilter = ActiveFilterItem.Checked;

                // Five widths and eight alignments are stored. LoadSettings reads each one back
                // into the same column, so pairings such as nameColumn with IdColumn and
                // identifierColumn with ActionColumn must stay identical in both methods.
                settings.nameColumnWidth = IdColumn.Width;
                settings.numberColumnWidth = NumberColumn.Width;
                settings.identifierColumnWidth = ActionColumn.Width;
                settings.squareColumnWidth = SquareColumn.Width;
                settings.perimeterColumnWidth = PerimeterColumn.Width;

                settings.nameColumnAlignment = IdColumn.AppearanceCell.TextOptions.HAlignment;
                settings.numberColumnAlignment = NumberColumn.AppearanceCell.TextOptions.HAlignment;
                settings.serialNoColumnAlignment = SerialNoColumn.AppearanceCell.TextOptions.HAlignment;
                settings.receivingColumnAlignment = ReceivingColumn.AppearanceCell.TextOptions.HAlignment;
                settings.messageColumnAlignment = MessageColumn.AppearanceCell.TextOptions.HAlignment;
                settings.identifierColumnAlignment = ActionColumn.AppearanceCell.TextOptions.HAlignment;
                settings.squareColumnAlignment = SquareColumn.AppearanceCell.TextOptions.HAlignment;
                settings.perimeterColumnAlignment = PerimeterColumn.AppearanceCell.TextOptions.HAlignment;

                // Sort state is stored by position in elementTree.Columns, with SortOrder kept as
                // its int value. LoadSettings restores it by the same position after
                // PopulateColumns, so reordering the columns moves saved sorts onto other columns.
                settings.columnSortOrders = elementTree.Columns.Select(column => (int)column.SortOrder).ToArray();
                settings.columnSortIndexes = elementTree.Columns.Select(column => column.SortIndex).ToArray();

                settings.guid = deviceGuid;

                // A SortedSet keeps the stored pelrimex in a fixed order from save to save.
                settings.checkedGuids = new SortedSet<Guid>(GetOrderedElementPelrimex(false));

                // This value comes from AutoRefreshCheck. LoadSettings restores it by clicking
                // that check only when the two values differ.
                settings.showTotalRow = AutoRefreshCheck.Checked;

                settings.columnsEditFormLeft = ColumnsEditForm.Left;
                settings.columnsEditFormTop = ColumnsEditForm.Top;
                settings.columnsEditFormWidth = ColumnsEditForm.Width;
                settings.columnsEditFormHeight = ColumnsEditForm.Height;

                settings.groupEditFormWidth = GroupEditor.Width;
                settings.groupEditFormHeight = GroupEditor.Height;

                settings.virtualTreesEditFormWidth = TreeEditor.Width;
                settings.virtualTreesEditFormHeight = TreeEditor.Height;

                settings.currentVirtualTreeGuid = ActiveGuid2;
            }

            if (e.SettingsObject is ViewDevSettings devSettings)
            {
                // ShowGroupsCheck takes precedence when both checks are on. When neither is on,
                // devSettings.view keeps whatever value the object already held.
                if (ShowGroupsCheck.Checked)
                {
                    devSettings.view = View.Simplified;
                }
                else if (ShowHiddenCheck.Checked)
                {
                    devSettings.view = View.Full;
                }

                // LoadSettings reverses this mapping: only Grouping.Id turns GroupingItem on.
                devSettings.grouping = GroupingItem.Checked ? Grouping.Id : Grouping.Name;

                devSettings.path = FilePath;
                devSettings.groupPath = GroupPath;
                devSettings.dateTime = DateTimeStamp;
                devSettings.sourceType = PrimarySourceType;
                devSettings.binFormatType = BinaryFormat;
                devSettings.lastGroupingGuid = LastGroupingGuid;
            }

            // The three editor forms are detached from the main window after saving, whichever
            // settings types matched. LoadSettings creates new forms and sets their owner again.
            ColumnsEditForm.Owner = null;

            GroupEditor.Owner = null;

            TreeEditor.Owner = null;
        }

        private void LoadSettings(object sender, ControlSettingsEventArgs e)
        {
            // The forms are created before the settings are read, because the geometry restore and
            // the bounds correction below both use them. Each form is translated and then owned by
            // the main window.
            ColumnsEditForm = new ESColumnsEditForm() { zennoDor = e.ShellProvider };
            e.ShellProvider.TranslateForm(ColumnsEditForm);
            ColumnsEditForm.Owner = AppBootstrap.MainWindow;

            GroupEditor = new GroupListEditorControl() { AppShell = e.ShellProvider };
            e.ShellProvider.TranslateForm(GroupEditor);
            GroupEditor.Owner = AppBootstrap.MainWindow;

            TreeEditor = new VirtualTreeEditForm(elementType, Shell);
            e.ShellProvider.TranslateForm(TreeEditor);
            TreeEditor.Owner = AppBootstrap.MainWindow;

            var settings = e.SettingsObject as ViewSettings;

            if (settings != null)
            {
                SearchEditItem.EditValue = settings.findText;

                ActiveFilterItem.Checked = settings.activeFilter;

                // ActiveGuid2 is restored early. GetSelectedGuids returns null when it is empty
                // and grouping is off.
                ActiveGuid2 = settings.currentVirtualTreeGuid;

                // A stored width of 0 or less leaves the column's current width in place.
                if (settings.nameColumnWidth > 0)
                {
                    IdColumn.Width = settings.nameColumnWidth;
                }
                if (settings.numberColumnWidth > 0)
                {
                    NumberColumn.Width = settings.numberColumnWidth;
                }
                if (settings.identifierColumnWidth > 0)
                {
                    ActionColumn.Width = settings.identifierColumnWidth;
                }
                if (settings.squareColumnWidth > 0)
                {
                    SquareColumn.Width = settings.squareColumnWidth;
                }
                if (settings.perimeterColumnWidth > 0)
                {
                    PerimeterColumn.Width = settings.perimeterColumnWidth;
                }

                // HAlignment.Default means no alignment was chosen, so the column keeps its
                // current alignment.
                if (settings.nameColumnAlignment != HAlignment.Default)
                {
                    IdColumn.AppearanceCell.TextOptions.HAlignment = settings.nameColumnAlignment;
                }
                if (settings.numberColumnAlignment != HAlignment.Default)
                {
                    NumberColumn.AppearanceCell.TextOptions.HAlignment = settings.numberColumnAlignment;
                }
                if (settings.serialNoColumnAlignment != HAlignment.Default)
                {
                    SerialNoColumn.AppearanceCell.TextOptions.HAlignment = settings.serialNoColumnAlignment;
                }
                if (settings.receivingColumnAlignment != HAlignment.Default)
                {
                    ReceivingColumn.AppearanceCell.TextOptions.HAlignment = settings.receivingColumnAlignment;
                }
                if (settings.messageColumnAlignment != HAlignment.Default)
                {
                    MessageColumn.AppearanceCell.TextOptions.HAlignment = settings.messageColumnAlignment;
                }
                if (settings.identifierColumnAlignment != HAlignment.Default)
                {
                    ActionColumn.AppearanceCell.TextOptions.HAlignment = settings.identifierColumnAlignment;
                }
                if (settings.squareColumnAlignment != HAlignment.Default)
                {
                    SquareColumn.AppearanceCell.TextOptions.HAlignment = settings.squareColumnAlignment;
                }
                if (settings.perimeterColumnAlignment != HAlignment.Default)
                {
                    PerimeterColumn.AppearanceCell.TextOptions.HAlignment = settings.perimeterColumnAlignment;
                }

                // The same guid goes into deviceGuid, ActiveGuid and SavedGuid.
                deviceGuid = ActiveGuid = SavedGuid = settings.guid;

                // CheckedGuids and SavedCheckedGuids receive one shared HashSet instance, so a
                // change made through either is seen by both. A null stored set gives an empty
                // set.
                CheckedGuids = SavedCheckedGuids = settings.checkedGuids != null
                    ? new HashSet<Guid>(settings.checkedGuids) : new HashSet<Guid>();

                // PerformClick runs the check's click handler, which flips it to the stored value.
                // It is called only on a mismatch, so a matching state is left untouched.
                if (settings.showTotalRow != AutoRefreshCheck.Checked)
                {
                    AutoRefreshCheck.PerformClick();
                }

                // A width of 0 marks geometry that was never stored. Tag is set to true only when
                // geometry was restored, and only ColumnsEditForm restores its position as well as
                // its size.
                if (settings.columnsEditFormWidth != 0)
                {
                    ColumnsEditForm.Left = settings.columnsEditFormLeft;
                    ColumnsEditForm.Top = settings.columnsEditFormTop;
                    ColumnsEditForm.Width = settings.columnsEditFormWidth;
                    ColumnsEditForm.Height = settings.columnsEditFormHeight;

                    ColumnsEditForm.Tag = true;
                }
                if (settings.groupEditFormWidth != 0)
                {
                    GroupEditor.Width = settings.groupEditFormWidth;
                    GroupEditor.Height = settings.groupEditFormHeight;

                    GroupEditor.Tag = true;
                }
                if (settings.virtualTreesEditFormWidth != 0)
                {
                    TreeEditor.Width = settings.virtualTreesEditFormWidth;
                    TreeEditor.Height = settings.virtualTreesEditFormHeight;

                    TreeEditor.Tag = true;
                }
            }

            // All three forms' bounds go through getCorrectedBounds against the screen holding
            // this panel, whether or not any geometry was loaded.
            ColumnsEditForm.Bounds = GraphicsExtenders.getCorrectedBounds(ColumnsEditForm.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));

            GroupEditor.Bounds = GraphicsExtenders.getCorrectedBounds(GroupEditor.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));

            TreeEditor.Bounds = GraphicsExtenders.getCorrectedBounds(TreeEditor.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));

            // StatusColumns is copied as a new list before PopulateColumns, which must run before
            // sort state is applied to elementTree.Columns.
            StatusColumns = new List<AGStatusColumnInfo>(AvailableStatusColumns);

            PopulateColumns();

            if (settings != null)
            {
                if (settings.columnSortOrders != null)
                {
                    // The loop runs to the shorter length, so it only touches positions that both
                    // sides have. For example, 7 stored orders with 5 columns set indexes 0 to 4,
                    // and each int is cast back to SortOrder.
                    for (int k = 0, maxIndex = Math.Min(settings.columnSortOrders.Length, elementTree.Columns.Count); k < maxIndex; k++)
                    {
                        elementTree.Columns[k].SortOrder = (SortOrder)settings.columnSortOrders[k];
                    }
                }
                if (settings.columnSortIndexes != null)
                {
                    for (int k = 0, maxIndex = Math.Min(settings.columnSortIndexes.Length, elementTree.Columns.Count); k < maxIndex; k++)
                    {
                        elementTree.Columns[k].SortIndex = settings.columnSortIndexes[k];
                    }
                }
            }

            if (e.SettingsObject is ViewDevSettings devSettings)
            {
                // Clicking runs each check's handler. Views other than Simplified and Full leave
                // both checks as they are.
                switch (devSettings.view)
                {
                    case View.Simplified:
                        {
                            ShowGroupsCheck.PerformClick();

                            break;
                        }
                    case View.Full:
                        {
                            ShowHiddenCheck.PerformClick();

                            break;
                        }
                }

                GroupingItem.Checked = devSettings.grouping == Grouping.Id;

                // Each source value is written into its current, Saved and Loaded copies at once.
                GroupPath = SavedGroupPath = LoadedGroupPath = devSettings.groupPath;
                FilePath = SavedFilePath = LoadedFilePath = devSettings.path;
                LastGroupingGuid = devSettings.lastGroupingGuid;
                DateTimeStamp = SavedDateTimeStamp = LoadedDateTimeStamp = devSettings.dateTime;
                PrimarySourceType = SavedSourceKind = LoadedSourceKind = devSettings.sourceType;
                BinaryFormat = SavedBinaryFormat = LoadedBinaryFormat = devSettings.binFormatType;
            }

            ApplySkinColors(elementTree.LookAndFeel);

            // Module settings for the controller are requested with an empty Guid and inherited
            // values, and the first entry is cast to ModComSettings.
            var mySettings = (ModComSettings)Shell.GetMySettings(SettingsType.Module, ElementType.Controller, default(Guid), InheritType.Inherited)[0];

            VirtualTrees = mySettings.VirtualTrees;

            // Both combo boxes are refreshed only after VirtualTrees has been replaced.
            RefreshListVirtualTreeComboBox();
            RefreshCurrentVirtualTreeComboBox();
        }
        #endregion

        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // DefaultDepth is reset to 0 before UpdateSelection runs with the newly focused node
            // and the shell's Guid.
            DefaultDepth = 0;
            UpdateSelection(e.Node, Shell.Guid);
        }
    }
}
