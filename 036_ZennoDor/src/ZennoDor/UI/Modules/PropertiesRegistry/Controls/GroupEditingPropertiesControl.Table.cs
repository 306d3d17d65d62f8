/*
 * Edits dated property rows in a grid and writes them back to the properties registry. Grid
 * handlers validate each row and reject edited dates that invert an interval or overlap another
 * row of the same ID. Deleting rows clears them and marks their IDs in selectedPelrimex.
 * SetPropsTable later turns the rows of every marked ID into either a plain value or a dated
 * table, saves each kind through shell.PropertiesRegistry, moves it to directoryPath when one is
 * set, and empties the mark set. Closing the window stores its size and tab, and tree nodes are
 * enabled only when securityLevels grants Write or higher for the property ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using DevExpress.XtraEditors;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.UI.Controls;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
        #region Преобразование из таблиц в формат RegistryProperty при сохранении
       /// <summary>
       /// Builds the save payload only for PelriMex in selectedPelrimex, then clears that set, so rows left
       /// untouched since the last save are not written again.
       /// </summary>
       private void SetPropsTable()
        {
            //подготовка формата данных для сохранения
            var calculatedProps = new Dictionary<Guid, PropertyTableItem[]>();
            // Only IDs already marked in selectedPelrimex are processed, and the ContainsKey guard
            // keeps a repeated ID from being built twice.
            foreach (var propID in selectedPelrimex)
            {
                if (!calculatedProps.ContainsKey(propID))
                {
                    // field is the 1-based position of the ID in GetColumnPelriMex(); when the ID is
                    // not found, IndexOf gives -1, so field becomes 0.
                    calculatedProps[propID] = tableProperties.Where(row => row.ID == propID)
                        .Select(v => new PropertyTableItem
                        {
                            field = Array.IndexOf(TableDeviceProperty.GetColumnPelriMex(), v.ID) + 1,
                            startDT = v.DateFrom,
                            endDT = v.DateTo,
                            text = v.StrValue(),
                            value = v.Value,
                        })
                        .ToArray();
                }
            }

            //директива из формата таблиц подготовленного массива => RegistryProperty
            var dictTable = new Dictionary<Guid, RegistryProperty[]>(); // собранный массив для сохранения изменений таблиц
            var dictProp = new Dictionary<Guid, RegistryProperty[]>(); // собранный массив для сохранения прочих изменений
            // Each ID gets a new RegistryProperty passed to GetPropsTable and is then sorted into
            // one of two dictionaries, because plain values and dated tables are saved through
            // different registry calls.
            foreach (var kvp in calculatedProps)
            {
                var rp = new RegistryProperty(propertyName);
                
                shell.PropertiesRegistry.GetPropsTable(
                    elementType, kvp.Key, false, rp, false);
                // The type is taken from the first grid row with this ID; if no row remains,
                // FirstOrDefault yields the default PropType.
                rp.type = tableProperties.Where(row => row.ID == kvp.Key).Select(x => x.Type).FirstOrDefault();

                // A property is stored as a table when it has several rows or its single row
                // carries a date. Example: two rows for one ID, or one row with a start date, go
                // to dictTable; one undated row goes to dictProp as a plain value.
                if (kvp.Value is { Length: > 1 } || kvp.Value is { Length: 1 } && (kvp.Value[0].startDT != null || kvp.Value[0].endDT != null))
                {
                    var scriptItems = kvp.Value.Where(item => item != null).ToArray();
                    // rp.value is replaced only when at least one item exists; the SortedSet
                    // orders the items by their comparison and keeps just one of any items that
                    // compare equal.
                    if (scriptItems.Any())
                    {
                        rp.value = new PropertyTable(rp.type)
                        {
                            items = new SortedSet<PropertyTableItem>(scriptItems),
                        };
                    }

                    dictTable[kvp.Key] = new[] { rp };
                }
                else
                {
                    // An ID whose rows were all removed yields an empty array here, so its plain
                    // value is written as null.
                    if (kvp.Value != null && kvp.Value.Length != 0 && kvp.Value[0] != null)
                    {
                        rp.value = kvp.Value[0].value;
                    }
                    else
                    {
                        rp.value = null;
                    }
                    dictProp[kvp.Key] = new[] { rp };
                }

            }

            //сохранение
            if (dictProp.Any())
            {
                // Plain values are saved first and then moved into directoryPath when one is
                // given; PropsChanged records that something was written.
                shell.PropertiesRegistry.SetProps(elementType, dictProp, true, default(DateTime));
                if (!string.IsNullOrWhiteSpace(directoryPath))
                { 
                    shell.PropertiesRegistry.MovePropsToDirectory(elementType, true, dictProp, directoryPath);
                }
                PropsChanged = true;
            }

            if (dictTable.Any())
            {
                shell.PropertiesRegistry.SetPropsTable(elementType, dictTable);
                if (!string.IsNullOrWhiteSpace(directoryPath))
                { 
                    shell.PropertiesRegistry.MovePropsTableToDirectory(elementType, true, dictTable, directoryPath);
                }
                PropsChanged = true;
            }
            selectedPelrimex.Clear();
        }
        #endregion
        
        
        
        #region интерактивные элементы управления таблицей и проверки 
        private void TableViewRowValidating(object sender, ValidateRowEventArgs e)
        {
            // Before any other check, a row whose ID is still Guid.Empty is removed from
            // tableProperties and validation ends with the row left valid. Only the first such row
            // is removed per call.
            var selected = tableProperties.FirstOrDefault(x => x.ID == Guid.Empty);
            if (selected != null)
            { 
                tableProperties.Remove(selected);
                return;
            }

            TableDeviceProperty selectedRow = (TableDeviceProperty)e.Row;
            // The start date may be empty only while the row is the sole entry for its ID; as
            // soon as another row with that ID exists, the date is required.
            if (selectedRow.DateFrom == null && tableProperties.FirstOrDefault(row => row != selectedRow && row.ID == selectedRow.ID) != null)
            {
                (sender as GridView).SetColumnError(dateColumn, StrFieldRequired);
                e.Valid = false;
                return;
            }

            // A row without a value is rejected on the value column; this is reached only after
            // the date rule passed, so at most one column error is set per pass.
            if (selectedRow.Value == null)
            {
                (sender as GridView).SetColumnError(gridOrderColumn, StrFieldRequired);
                e.Valid = false;
            }
        }

        private void TableViewInvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction keeps the grid from showing its own error dialog for a rejected row,
            // leaving the column errors set above as the only feedback.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void TableViewValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            var view = (GridView)sender;
            // Only the two date columns are checked; gridDescriptionColumn holds the end date, so
            // e.Value is cast to DateTime? for both columns.
            if (view.FocusedColumn != dateColumn && view.FocusedColumn != gridDescriptionColumn)
            {
                return;
            }

            var newValue = (DateTime?)e.Value;
            if (newValue == null)
            {
                return;
            }

            var selectedRow = (TableDeviceProperty)view.GetFocusedRow();
            var scriptRows = tableProperties.Where(row => row != selectedRow && row.ID == selectedRow.ID);

            // turner is the interval start and bottomer its end, built from the new value and the
            // other date of the same row.
            DateTime turner;
            DateTime bottomer;
            if (view.FocusedColumn == dateColumn) 
            {
                turner = (DateTime)newValue;
                // With no end date, the row counts as a one-second interval from its start, so the
                // start-before-end check can pass.
                bottomer = (selectedRow.DateTo == null)? turner.AddSeconds(1) : (DateTime)selectedRow.DateTo;
            }
            else
            {
                bottomer = (DateTime)newValue;
                // With no start date, the interval is taken to begin at DateTime.MinValue.
                turner = (selectedRow.DateFrom == null) ? DateTime.MinValue : (DateTime)selectedRow.DateFrom;
            }
            
            // An empty or reversed interval is rejected. Example: start 12:00 with end 12:00 gives
            // turner >= bottomer.
            if (turner >= bottomer) 
            {
                e.Valid = false;
                e.ErrorText = StrIncorrectTimeInterval;
                return; 
            } 
            
            foreach (var scriptRow in scriptRows)
            {
                // Rows of the same ID with no dates at all are skipped. Others get the same
                // defaults: a missing start becomes MinValue, and a missing end becomes start plus
                // one second.
                if (scriptRow.DateFrom != null || scriptRow.DateTo != null)
                {
                    var turnScript = (scriptRow.DateFrom == null) ? DateTime.MinValue : (DateTime)scriptRow.DateFrom;
                    var bottomScript = (scriptRow.DateTo == null) ? ((DateTime)scriptRow.DateFrom).AddSeconds(1) : (DateTime)scriptRow.DateTo;
               
                    // Intervals are half-open, from start up to but not including end. Overlap
                    // means the new start or end falls inside the other row, or the new interval
                    // covers it. Example: other row 10:00–12:00 and new 12:00–13:00 fail all three
                    // tests, so touching intervals are allowed.
                    if ((turnScript <= turner && turner < bottomScript) ||
                        (turnScript < bottomer && bottomer <= bottomScript) ||
                        (   (turner <= turnScript) && (bottomScript <= bottomer)))
                    {
                        e.Valid = false;
                        e.ErrorText = StrIntersectTimeInterval;
                        return;
                    }
                }
            }
        }

        private void TableViewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    {
                        // While a cell has an error, Escape is marked handled so the grid does not
                        // act on it.
                        if (((GridView)sender).HasColumnErrors)
                        {
                            e.Handled = true;
                        }
                    }
                    break;
                case Keys.Delete:
                    {
                        // Delete is always consumed, even when no rows are selected.
                        TryDeleteRows((GridView)sender);
                        e.Handled = true;
                    }
                    break;
                case Keys.Insert:
                    ((GridView)sender).ClearSelection();
                    e.Handled = true;
                    break;
            }
        }

        private void TryDeleteRows(GridView gridView)
        {
            int[] selectedRowHandles = gridView.GetSelectedRows();
            if (selectedRowHandles.Length == 0)
            {
                return;
            }

            // The focused visible index is saved so that after removal the focus lands on
            // whichever row now occupies the same position.
            int focusedRowVisibleIndex = gridView.GetVisibleIndex(gridView.FocusedRowHandle);
            // BeginUpdate and EndUpdate batch the deletion and refocusing into one repaint.
            gridView.BeginUpdate();

            int selectedRowHandle = selectedRowHandles[0];
            TableDeviceProperty propertyValue = null;
            for (int i = 0; i < selectedRowHandles.Length; i++)
            {
                selectedRowHandle = selectedRowHandles[i];
                propertyValue = gridView.GetRow(selectedRowHandle) as TableDeviceProperty;
                if (propertyValue != null)
                {
                    // Rows are cleared and their PelriMex are marked for saving before the grid removes
                    // them, so SetPropsTable rewrites those PelriMex without the deleted rows.
                    propertyValue.Type = (PropType)(-1);
                    propertyValue.Value = null;
                    if (!selectedPelrimex.Contains(propertyValue.ID))
                    {
                        selectedPelrimex.Add(propertyValue.ID);
                    }
                }
            }

            gridView.DeleteSelectedRows();
            gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(focusedRowVisibleIndex);
            gridView.SelectRow(gridView.FocusedRowHandle);
            gridView.EndUpdate();

        }
        #endregion
        
        #region Сохранение настроек окон
        private void WindowClosing(object sender, FormClosingEventArgs e)
        {
            // Without ViewSettings nothing is stored; otherwise the form size and the selected tab
            // index are written to it.
            if (ViewSettings == null) { return; };
            ViewSettings.GroupEditingFormSize = Size;

            ViewSettings.GroupEditingSelectedTabIndex = propertyTabs.SelectedTabPageIndex;
        }
        #endregion
        
        #region Проверка уровня доступа к свойствам
        /// <summary>
        /// All three overloads end in the Guid version, which looks up the ID in securityLevels; an
        /// ID with no entry defaults to Write.
        /// </summary>
        private SecurityLevel CheckNodeEditable(TreeListNode node)
        {
            var prop = (DeviceProperty)treeList.GetDataRecordByNode(node);
            return CheckNodeEditable(prop.ID);
        }
        private SecurityLevel CheckNodeEditable(DeviceProperty prop)
        {
            return CheckNodeEditable(prop.ID);
        }
        private SecurityLevel CheckNodeEditable(Guid id)
        {
            return securityLevels.TryGetValue(id, out var accessLevel) ? accessLevel : SecurityLevel.Write;
        }

        private void TreeNavNodeEnabled(object sender, NodeEnabledEventArgs e)
        {
            // The comparison relies on the order of SecurityLevel values: a node is enabled at
            // Write or any higher level and disabled below it.
            e.Enabled = CheckNodeEditable(e.Node) >= SecurityLevel.Write;
        }
        #endregion
    }
}
