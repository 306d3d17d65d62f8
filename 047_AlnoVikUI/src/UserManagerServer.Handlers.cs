/*
 * Event handlers for a user-editing control that move DeviceItem records between two bound arrays,
 * assignedDeviceGrid and deviceGrid, keep the date, schedule and name editors in step, and reload
 * users after a delete. Each device move reads both DataSource arrays, unbinds the grids, builds
 * new arrays, rebinds them and marks moved items StateChanged. It then calls RefreshButtonStates
 * and enables closeButton. Moving selected devices into assignedDeviceGrid also starts an
 * unawaited GetLastPositionAsync request whose results go to FillPosition. Every device handler
 * returns early when either grid is unbound.
 */
namespace AlnoVik.UI
{
    using DataLoader;
    using GarraTix;
    using GarraTix.Classes;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class UserManagerServer : UserControl
    {
        /// <summary>
        /// Enables clearButton and addButton when their grid arrays hold any items, and
        /// addAllButton and removeButton when userFilesView and commonFilesView have selected rows.
        /// A grid with a null DataSource leaves its button unchanged.
        /// </summary>
        private void RefreshButtonStates()
        {
            if (this.assignedDeviceGrid.DataSource != null)
            {
                this.clearButton.Enabled = ((DeviceItem[]) this.assignedDeviceGrid.DataSource).Any<DeviceItem>();
            }
            if (this.deviceGrid.DataSource != null)
            {
                this.addButton.Enabled = ((DeviceItem[]) this.deviceGrid.DataSource).Any<DeviceItem>();
            }
            this.addAllButton.Enabled = this.userFilesView.SelectedRowsCount > 0;
            this.removeButton.Enabled = this.commonFilesView.SelectedRowsCount > 0;
        }

        /// <summary>
        /// Empties assignedDeviceGrid into deviceGrid. Every assigned item gets State set to true,
        /// and every item in the merged result, including those that were already available, gets
        /// StateChanged set.
        /// </summary>
        private void SortAndMoveSelectedDevices(object sender, EventArgs e)
        {
            if (this.assignedDeviceGrid.DataSource == null || this.deviceGrid.DataSource == null)
            {
                return;
            }
            DeviceItem[] display = (DeviceItem[]) this.assignedDeviceGrid.DataSource;
            // An empty array rather than null keeps assignedDeviceGrid bound, so the null guards
            // in the other device handlers still pass.
            this.assignedDeviceGrid.DataSource = new DeviceItem[0];
            for (int index = 0; index < display.Length; index++)
            {
                display[index].State = true;
            }
            // Both lists are merged and sorted by Id, so after removing everything the available
            // grid shows all devices in Id order, for example Pelrimex 7, 2 and 5 become 2, 5, 7.
            DeviceItem[] array = display.Concat<DeviceItem>((DeviceItem[]) this.deviceGrid.DataSource).OrderBy<DeviceItem, int>(state => state.Id).ToArray<DeviceItem>();
            this.deviceGrid.DataSource = null;
            this.deviceGrid.DataSource = array;
            DeviceItem[] array2 = array;
            for (int index = 0; index < array2.Length; index++)
            {
                array2[index].StateChanged = true;
            }
            this.RefreshButtonStates();
            this.closeButton.Enabled = true;
        }

        /// <summary>
        /// Moves every available device into assignedDeviceGrid, sorted by Id together with the
        /// ones already assigned. All resulting items are marked StateChanged, but State is left as
        /// it is. deviceGrid gets an empty array rather than null, so later handlers still pass
        /// their null check.
        /// </summary>
        private void MergeAndSortGrids(object sender, EventArgs e)
        {
            if (this.assignedDeviceGrid.DataSource == null || this.deviceGrid.DataSource == null)
            {
                return;
            }
            DeviceItem[] array2 = ((DeviceItem[]) this.assignedDeviceGrid.DataSource).Concat<DeviceItem>((DeviceItem[]) this.deviceGrid.DataSource).OrderBy<DeviceItem, int>(param1 => param1.Id).ToArray<DeviceItem>();
            DeviceItem[] array = array2;
            for (int index = 0; index < array.Length; index++)
            {
                array[index].StateChanged = true;
            }
            this.assignedDeviceGrid.DataSource = null;
            this.assignedDeviceGrid.DataSource = array2;
            this.deviceGrid.DataSource = new DeviceItem[0];
            this.RefreshButtonStates();
            this.closeButton.Enabled = true;
        }

        /// <summary>
        /// Moves the rows selected in userFilesView out of assignedDeviceGrid and appends them to
        /// deviceGrid, setting both State and StateChanged on each moved item.
        /// </summary>
        private void ReloadGridsFromSelection(object sender, EventArgs e)
        {
            DeviceRowSource source = new DeviceRowSource();
            source.Owner = this;
            if (this.assignedDeviceGrid.DataSource == null || this.deviceGrid.DataSource == null)
            {
                return;
            }
            DeviceItem[] array = this.assignedDeviceGrid.DataSource as DeviceItem[];
            DeviceItem[] array2 = this.deviceGrid.DataSource as DeviceItem[];
            // Scroll positions are saved here and restored after rebinding, so neither list jumps
            // back to its top row after a move.
            int num = this.userFilesView.TopRowIndex;
            int topRowIndex = this.commonFilesView.TopRowIndex;
            // The selection is read before the grids are unbound, because clearing DataSource
            // discards the rows that the selected handles point to.
            source.SelectedDevices = this.userFilesView.GetSelectedRows().Select<int, DeviceItem>(new Func<int, DeviceItem>(source.GetDeviceAtRow)).ToArray<DeviceItem>();
            this.assignedDeviceGrid.DataSource = this.deviceGrid.DataSource = null;
            for (int index = 0; index < source.SelectedDevices.Length; index++)
            {
                DeviceItem item = source.SelectedDevices[index];
                item.State = item.StateChanged = true;
            }
            if (array != null)
            {
                // Items kept here are those that IsNotSelected accepts. The moved items are
                // appended to deviceGrid below without sorting, so available 1 and 3 plus a moved
                // 2 give the order 1, 3, 2.
                this.assignedDeviceGrid.DataSource = array.Where<DeviceItem>(new Func<DeviceItem, bool>(source.IsNotSelected)).ToArray<DeviceItem>();
                this.userFilesView.TopRowIndex = num;
            }
            if (array2 != null)
            {
                this.deviceGrid.DataSource = array2.Concat<DeviceItem>(source.SelectedDevices).ToArray<DeviceItem>();
                this.commonFilesView.TopRowIndex = topRowIndex;
            }
            this.RefreshButtonStates();
            this.closeButton.Enabled = true;
        }

        /// <summary>
        /// Moves the rows selected in commonFilesView from deviceGrid to the end of
        /// assignedDeviceGrid. Only StateChanged is set on them, not State.
        /// </summary>
        private void SaveSelectionAsync(object sender, EventArgs e)
        {
            DeviceGridSource source = new DeviceGridSource();
            source.Owner = this;
            if (this.assignedDeviceGrid.DataSource == null || this.deviceGrid.DataSource == null)
            {
                return;
            }
            DeviceItem[] array = this.assignedDeviceGrid.DataSource as DeviceItem[];
            DeviceItem[] array2 = this.deviceGrid.DataSource as DeviceItem[];
            source.SelectedDevices = this.commonFilesView.GetSelectedRows().Select<int, DeviceItem>(new Func<int, DeviceItem>(source.GetGridDeviceAt)).ToArray<DeviceItem>();
            DeviceItem[] brightness = source.SelectedDevices;
            for (int modified = 0; modified < brightness.Length; modified++)
            {
                brightness[modified].StateChanged = true;
            }
            this.assignedDeviceGrid.DataSource = this.deviceGrid.DataSource = null;
            if (array != null)
            {
                this.assignedDeviceGrid.DataSource = array.Concat<DeviceItem>(source.SelectedDevices).ToArray<DeviceItem>();
            }
            if (array2 != null)
            {
                this.deviceGrid.DataSource = array2.Where<DeviceItem>(new Func<DeviceItem, bool>(source.IsNotInGridSelection)).ToArray<DeviceItem>();
            }
            // The request is not awaited, so the buttons refresh immediately and FillPosition runs
            // later as a continuation. It runs whatever the task's outcome, so it also receives
            // faulted or cancelled tasks. Each request carries the loader's CurrentVersion and the
            // device's Serial.
            this.dataLoader.GetLastPositionAsync(source.SelectedDevices.Select<DeviceItem, RequestLastPosition>(param => new RequestLastPosition(this.dataLoader.CurrentVersion, param.Serial, null))).ContinueWith(new Action<Task<IEnumerable<ResponseLastPosition>>>(this.FillPosition));
            this.RefreshButtonStates();
            this.closeButton.Enabled = true;
        }

        private void EnableCloseButton(object sender, EventArgs e)
        {
            this.closeButton.Enabled = true;
        }

        /// <summary>
        /// Enables activeFromDate and activeFromTime together only while activeFromCheck is ticked,
        /// and moves focus to the date editor when it becomes editable.
        /// </summary>
        private void SyncEndDateEditor(object sender, EventArgs e)
        {
            DateEdit edit = this.activeFromDate;
            edit.Enabled = this.activeFromTime.Enabled = this.activeFromCheck.Checked;
            if (this.activeFromDate.Enabled)
            {
                this.activeFromDate.Focus();
            }
        }

        /// <summary>
        /// Applies the same rule to the other pair: activeToCheck controls activeToDate and
        /// activeToTime.
        /// </summary>
        private void SyncStartDateEditor(object sender, EventArgs e)
        {
            DateEdit edit = this.activeToDate;
            edit.Enabled = this.activeToTime.Enabled = this.activeToCheck.Checked;
            if (this.activeToDate.Enabled)
            {
                this.activeToDate.Focus();
            }
        }

        private void ReenableCloseOnDismiss(object sender, EventArgs e)
        {
            this.closeButton.Enabled = true;
        }

        private void ReenableCloseOnShown(object sender, EventArgs e)
        {
            this.closeButton.Enabled = true;
        }

        /// <summary>
        /// Because &amp;&amp; short-circuits, loginEdit2 is validated only when passwordEdit
        /// passes, and LoadUsers runs only when both pass.
        /// </summary>
        private void ValidateAndSubmit(object sender, EventArgs e)
        {
            if (this.validationProvider.Validate(this.passwordEdit) && this.validationProvider.Validate(this.loginEdit2))
            {
                this.LoadUsers();
            }
        }

        /// <summary>
        /// Fills the editors from a fresh ResponseUser template with no serials, using the focused
        /// tree user as its parent.
        /// </summary>
        private void UpdateEditorsForFocusedNode(object sender, EventArgs e)
        {
            TreeListNode focusedNode = this.userTree.FocusedNode;
            UserItem item;
            if (focusedNode != null && this.userTree.FocusedNode.Id >= 0)
            {
                // The focused node's Id is used directly as an index into the UserItem[] data
                // source, so node Ids must match array positions.
                item = (this.userTree.DataSource as UserItem[])[this.userTree.FocusedNode.Id];
            }
            else
            {
                item = null;
            }
            // ParentLogin is empty when no node is focused, when the node Id is negative, or when
            // the focused login equals resource string 20543. Otherwise it is that user's login.
            this.FillEditorElements(new ResponseUser
            {
                Login = ResourceStrings.GetString(20534),
                Serials = new int[0],
                Hash = new int[5],
                ParentLogin = item == null || item.Login == ResourceStrings.GetString(20543) ? "" : item.Login
            }, "");
            // The name editor is unlocked and focused so the new login can be typed at once.
            this.deleteNameEdit.Properties.ReadOnly = false;
            this.deleteNameEdit.Enabled = true;
            this.deleteNameEdit.Focus();
        }

        private void UpdateSelectionSummaries(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            this.RefreshButtonStates();
            // Custom footer summaries show the selected row counts. For example, three rows
            // selected in userFilesView shows "3" under deviceCountColumn.
            this.deviceCountColumn.SummaryItem.SetSummary(DevExpress.Data.SummaryItemType.Custom, this.userFilesView.SelectedRowsCount.ToString());
            this.gridColumnThree.SummaryItem.SetSummary(DevExpress.Data.SummaryItemType.Custom, this.commonFilesView.SelectedRowsCount.ToString());
        }

        private void OpenEditDialog(object sender, EventArgs e)
        {
            // The schedule comes from weekScheduleButton.Tag, and a Tag of any other type gives
            // null through the as cast. Only an OK result writes the edited schedules back, so
            // cancelling keeps the previous ones.
            UserWeeklySchedule schedule = new UserWeeklySchedule();
            schedule.Schedules = this.weekScheduleButton.Tag as Dictionary<int, bool[]>;
            if (schedule.ShowDialog(this) == DialogResult.OK)
            {
                this.weekScheduleButton.Tag = schedule.Schedules;
            }
        }

        /// <summary>
        /// Asks for confirmation with the user's login formatted into StrDeleteUserQuery, then
        /// deletes that one login.
        /// </summary>
        private void DeleteSelectedUser(object sender, EventArgs e)
        {
            if (this.SelectedUser == null)
            {
                return;
            }
            if (XtraMessageBox.Show(string.Format(this.StrDeleteUserQuery, this.SelectedUser.Login), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                this.dataLoader.DeleteUser(new string[] { this.SelectedUser.Login });
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(this.StrDeleteError + Environment.NewLine + exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Runs after both a successful delete and a reported error, so the user list is
            // reloaded either way.
            this.LoadUsers();
        }

        private void PreventCollapse(object sender, BeforeCollapseEventArgs e)
        {
            // Every collapse is cancelled, so the tree's nodes cannot be collapsed.
            e.CanCollapse = false;
        }
    }
}
