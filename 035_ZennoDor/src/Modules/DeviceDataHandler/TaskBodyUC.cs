/*
 * Lets a user edit an ordered list of geofence entries for a task in a grid, with a checkbox that
 * switches strict ordering on or off. SetSettings loads the geofence property list into
 * gridControl.Tag and builds the Geofence column's lookup editor from it, since the designer gives
 * that column no editor. SetGeoFencesList binds a list through gridBindingSource and keeps the
 * same instance in geoFencesList. The order column's Up, Down and Delete buttons change that list
 * in place. GetGeoFencesList reads the bound list back, and Clear unbinds it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GarraTix;
using GarraTix.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class TaskBodyUC : UserControl
    {
        private IZennoDor baseShellProvider;
        private Guid currGuid;

        [Translatable]
        public string str_StrictOrder = "Strict Order";
        [Translatable]
        public string str_NonStrictOrder = "Non-Strict Order";

        /// <summary>
        /// Same instance the binding source shows after SetGeoFencesList, so the reorder buttons
        /// change the rows the grid displays; Clear sets it to null.
        /// </summary>
        public List<GeoFenceForTask> geoFencesList = new List<GeoFenceForTask>();

        public TaskBodyUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backed by the checkbox itself, so setting it raises CheckedChanged and the top label
        /// follows.
        /// </summary>
        internal bool StrictOrder
        {
            get { return simpleCheckEdit.Checked; }
            set { simpleCheckEdit.Checked = value; }
        }

        private void TaskBodyUC_Load(object sender, EventArgs e)
        {
            // The designer wires the label update to CheckedChanged only, so this call gives the
            // label its text before the first toggle.
            UpdateStrictOrderLabelText(simpleCheckEdit, EventArgs.Empty);
        }

        public void SetSettings(IZennoDor _baseShellProvider, Guid _currGuid)
        {
            baseShellProvider = _baseShellProvider;
            currGuid = _currGuid;

            // Kept in Tag so the next line can cast it back and build the lookup editor from it.
            gridControl.Tag = CommonUtils.GetPropsListBaseOnSettingsTraktive(baseShellProvider, gridControl.Name, new[] { PropType.GeoFence }, currGuid, null, false, false, true);

            GFColumn.ColumnEdit = GridUtils.GetLookUpSettings((RegistryValuePersistentRepository)gridControl.Tag, PropType.GeoFence, null);

            var treeList = GFColumn.ColumnEdit as RepositoryItemTreeListLookUpEdit;
            if (treeList != null)
                treeList.LookUpForLoggerConnections(true);
        }

        public List<GeoFenceForTask> GetGeoFencesList()
        {
            // If the binding source holds anything other than a List<GeoFenceForTask>, the cast
            // yields null and that null also replaces geoFencesList.
            geoFencesList = gridBindingSource.List as List<GeoFenceForTask>;
            return geoFencesList;
        }

        public void SetGeoFencesList(List<GeoFenceForTask> gfList)
        {
            geoFencesList = gfList;
            gridBindingSource.DataSource = geoFencesList;
        }

        public void Clear()
        {
            simpleCheckEdit.Checked = false;
            gridBindingSource.DataSource = null;
            geoFencesList = null;
        }

        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Negative handles, such as the new-item row at the bottom, are skipped; handle 0 is
            // shown as "1".
            if (e.Column == orderColumn && e.RowHandle > -1)
                // this is used to show the number of a row (it puts the row number in the cell)
                e.DisplayText = (e.RowHandle + 1).ToString();
        }

        private void repositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            GridView view = gridView;
            int focusedRowHandle = view.FocusedRowHandle;
            // Buttons appear only on the focused row, so the focused row is the one clicked; the
            // new-item row has no GeoFenceForTask and returns below.
            object geoFence = view.GetRow(focusedRowHandle);

            GeoFenceForTask currGeoFence = geoFence as GeoFenceForTask;
            if (currGeoFence == null) return;

            EditorButton button = e.Button;
            ButtonPredefines buttonKind = button.Kind;
            // move an item inside the list
            switch (buttonKind)
            {
                case ButtonPredefines.Up:
                    // Swap with the row above: for [A,B,C] with C at 2, index is 1; removing C and
                    // B leaves [A], inserting C at 1 and then B at 2 gives [A,C,B]. The index > -1
                    // check stops the first row.
                    int newIndex = geoFencesList.IndexOf(currGeoFence);
                    int index = newIndex - 1;

                    if (index > -1 && index <= (geoFencesList.Count - 1))
                    {
                        GeoFenceForTask milyGF = geoFencesList[index];
                        // exchange the the value
                        GeoFenceForTask tempGeoFence = milyGF;

                        geoFencesList.Remove(currGeoFence);
                        geoFencesList.Remove(tempGeoFence);
                        geoFencesList.Insert(index, currGeoFence);
                        geoFencesList.Insert(newIndex, tempGeoFence);

                        // The list raises no change notifications, so without this refresh the
                        // grid would not show the swap.
                        gridControl.RefreshDataSource();
                        gridView.FocusedRowHandle = index;
                        gridView.SelectRow(index);
                    }
                    break;
                case ButtonPredefines.Down:
                    // For [A,B,C] with B at 1, newIndexValue is 2; removing B and C leaves [A],
                    // inserting C at 1 and then B at 2 gives [A,C,B]. The upper bound check stops
                    // the last row.
                    int indx = geoFencesList.IndexOf(currGeoFence);

                    int newIndexValue = indx + 1;
                    if (newIndexValue <= (geoFencesList.Count - 1))
                    {
                        GeoFenceForTask mily = geoFencesList[newIndexValue];

                        // exchange the the value
                        GeoFenceForTask tempGeoFence = mily;

                        geoFencesList.Remove(currGeoFence);
                        geoFencesList.Remove(tempGeoFence);
                        geoFencesList.Insert(indx, tempGeoFence);
                        geoFencesList.Insert(newIndexValue, currGeoFence);

                        gridControl.RefreshDataSource();
                        gridView.FocusedRowHandle = newIndexValue;
                        gridView.SelectRow(newIndexValue);
                    }
                    break;
                case ButtonPredefines.Delete:
                    // remove from list
                    int rowIndex = geoFencesList.IndexOf(currGeoFence);

                    geoFencesList.Remove(currGeoFence);
                    gridControl.RefreshDataSource();

                    // Focus stays on the same index, which now holds the next row; if the last row
                    // was deleted, as with index 2 of 3, the count becomes 2 and focus moves to
                    // index 1.
                    if (rowIndex <= geoFencesList.Count - 1)
                    {
                        gridView.FocusedRowHandle = rowIndex;
                        gridView.SelectRow(rowIndex);
                    }
                    else
                    {
                        gridView.FocusedRowHandle = rowIndex - 1;
                        gridView.SelectRow(rowIndex - 1);
                    }
                    break;
            }
        }

        private void UpdateStrictOrderLabelText(object sender, EventArgs e)
        {
            // Text comes from the translatable fields, so it reflects their values at the time of
            // the call.
            labelControlTop.Text = simpleCheckEdit.Checked ? str_StrictOrder : str_NonStrictOrder;
        }
    }
}
