/*
 * Edits one server user account inside a user control. SetLoginData fills the editors from a
 * ResponseUser, and GetLoginData builds a new ResponseUser back from them, so the two must keep
 * the same mapping between rights flags and checkboxes. Device serials are split between two
 * grids: gridControl2 holds the serials assigned to the user, and gridControl1 holds the parent's
 * remaining serials. The move handlers shuffle DeviceItem arrays between these grids and enable
 * simpleButton1. Server calls for the user, last positions and file lists finish in continuations,
 * which hand their results back to the UI thread through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using DataLoader;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.DXErrorProvider;

namespace AlnoVik
{
    public partial class UserManagerServer : UserControl
    {
        #region Private Methods

		/// <summary>
		/// Builds the request from the current editor state. The login joins the short and parent
		/// names, so "op" under "fleet" gives "op@fleet"; an empty parent or the placeholder entry
		/// leaves just the short name. Rights are OR-ed flag by flag. chkRights sets Disabled, and
		/// chkLock is inverted: only an unchecked lock grants UserCanUpload.
		/// </summary>
		private ResponseUser GetLoginData()
        {
            var request = new ResponseUser
            {
                Login = (!string.IsNullOrEmpty(txtparent_login.Text) && txtparent_login.Text != "&lt;Пустой&gt;")
							? $"{txtshort_login.Text}@{txtparent_login.Text}"
							: txtshort_login.Text
            };

			if (chkLogin.Checked)
				request.Rights |= UserRights.UserManage;

			if (chkSystem.Checked)
				request.Rights |= UserRights.SystemAdministration;

			if (chkSets.Checked)
				request.Rights |= UserRights.HardwareSerialsManage;

			if (chkRights.Checked)
				request.Rights |= UserRights.Disabled;

			if (!chkLock.Checked)
	            request.Rights |= UserRights.UserCanUpload;

			if (chkSMSAlert.Checked)
				request.Rights |= UserRights.SmsAvailable;

            // The extra rights from _checkRightsMap count only while their layout group is
            // enabled; otherwise none of those flags are added.
            if (layoutControlGroup1.Enabled)
            {
                foreach(var check in _checkRightsMap)
                    if (check.Key.Checked)
                        request.Rights |= check.Value;
            }

			// The date comes from the te editor and the time of day from the de editor. A date at
			// midnight plus 08:30 gives that day at 08:30. If the date is empty, adding a time to
			// the null value leaves ActiveFrom null.
			if (chkActiveFrom.Checked)
			{
				if(teActiveFrom.EditValue != null)
					request.ActiveFrom = teActiveFrom.DateTime;
                if (deActiveFrom.EditValue != null)
                    request.ActiveFrom = request.ActiveFrom + deActiveFrom.Time.TimeOfDay;
            }
            if (chkActiveTo.Checked)
			{
                if (teActiveTo.EditValue != null)
					request.ActiveTo = teActiveTo.DateTime;
                if (deActiveTo.EditValue != null)
                    request.ActiveTo = request.ActiveTo + deActiveTo.Time.TimeOfDay;
            }

            // Requires gridControl2 to hold a DeviceItem array; the assigned grid, not the
            // available one, becomes the user's serial list.
            request.Serials = ((DeviceItem[]) gridControl2.DataSource).Select(_ => _.Serial).ToArray();
            // A typed password is hashed anew; a blank box keeps the hash that SetLoginData parked
            // in the password box's Tag.
            request.Hash = !string.IsNullOrEmpty(txtpassword.Text) ? ResponseUser.MakeHash(txtpassword.Text) : txtpassword.Tag as int[];
            // The schedule is carried in the label's Tag; it is set in SetLoginData.
            request.WeekSchedule = lblScheduleEditor.Tag as Dictionary<int, bool[]>;
            return request;
        }

		/// <summary>
		/// Loads one user into the editors, mirroring the flag mapping of GetLoginData.
		/// _internalChanged is set just after Reset, before any control is filled. The SMS checkbox
		/// and text box are enabled only when the server's capabilities include SmsAvailable.
		/// </summary>
		private void SetLoginData(ResponseUser entry, string sms)
        {
            Reset();
            _internalChanged = true;

			txtparent_login.Text = entry.ParentLogin;
			txtshort_login.Text = entry.ShortLogin;
			txtshort_login.Properties.ReadOnly = true;
			txtshort_login.Enabled = true;

			txtpassword.Tag = entry.Hash;

			chkLogin.Checked = entry.Rights.HasFlag(UserRights.UserManage);
			chkSystem.Checked = entry.Rights.HasFlag(UserRights.SystemAdministration);
			chkSets.Checked = entry.Rights.HasFlag(UserRights.HardwareSerialsManage);
			chkRights.Checked = entry.Rights.HasFlag(UserRights.Disabled);
			chkSMSAlert.Checked = entry.Rights.HasFlag(UserRights.SmsAvailable);
			chkSMSAlert.Enabled = _server.Capabilities.HasFlag(UserRights.SmsAvailable);
            chkLock.Checked = !entry.Rights.HasFlag(UserRights.UserCanUpload);

			// The chained assignment ties the checkbox and both editors to whether ActiveFrom
			// exists. The date and time parts are then split into the two editors.
			chkActiveFrom.Checked = teActiveFrom.Enabled = deActiveFrom.Enabled = entry.ActiveFrom != null;
			teActiveFrom.EditValue = entry.ActiveFrom != null ? (DateTime?)entry.ActiveFrom.Value.Date : null;
            deActiveFrom.EditValue = entry.ActiveFrom != null ? (TimeSpan?)entry.ActiveFrom.Value.TimeOfDay : null;
            deActiveFrom.Enabled = teActiveFrom.Enabled = entry.ActiveFrom != null;
            chkActiveTo.Checked = deActiveTo.Enabled = teActiveTo.Enabled = entry.ActiveTo != null;
			teActiveTo.EditValue = entry.ActiveTo != null ? (DateTime?)entry.ActiveTo.Value.Date : null;
            deActiveTo.EditValue = entry.ActiveTo != null ? (TimeSpan?)entry.ActiveTo.Value.TimeOfDay : null;
            deActiveTo.Enabled = teActiveTo.Enabled = entry.ActiveTo != null;

            txtSms.Enabled = _server.Capabilities.HasFlag(UserRights.SmsAvailable);
            txtSms.EditValue = sms;

            // BeginUpdate and EndUpdate batch the checkbox changes into one layout pass. The
            // checkboxes are filled only while the group is enabled.
            layoutControlGroup1.BeginUpdate();
            if (layoutControlGroup1.Enabled)
            {
                foreach(var item in _checkRightsMap)
                    item.Key.Checked = entry.Rights.HasFlag(item.Value);
            }
            layoutControlGroup1.EndUpdate();

            // A user without a parent is looked up under an empty login. First throws if the
            // server returns no user.
            _parentSerials = _server.GetUser(new[] {string.IsNullOrEmpty(entry.ParentLogin) ? "" : entry.ParentLogin })
				.First().Serials;
            var services = GetDeviceIdServiceDict();

			// The assigned grid is sorted by serial, and each item gets the service lookup from
			// GetDeviceIdServiceDict.
			gridControl2.DataSource = entry.Serials.Select(_ => new DeviceItem(_server.GetDeviceInfo(_), services)).OrderBy(_ => _.Serial).ToArray();
            // Distinct is needed because ToDictionary throws on a duplicate key; the dictionary
            // serves as a fast membership set.
            var userSerials = entry.Serials.Select(_ => _)
                .Distinct().ToDictionary(_ => _, _ => _);
            // The available grid holds the parent's serials that the user does not already have.
            gridControl1.DataSource = _parentSerials.Where(_ => !userSerials.ContainsKey(_))
                .Select(_ => new DeviceItem(_server.GetDeviceInfo(_), services))
                .OrderBy(_ => _.Serial).ToArray();

			lblScheduleEditor.Tag = entry.WeekSchedule;

			// Zero serials are dropped. _filters.Serials is also what LoadFileList sends for
			// device-based sources.
			_filters.Serials = entry.Serials.Where(_ => _ != 0).ToArray();
            // The results are applied in HandleLastPositions on the UI thread.
            _server.GetLastPositionAsync(_filters.Serials.Select(_ => new RequestLastPosition { Serial = _ })).ContinueWith(_ => HandleLastPositions(_));
            LoadFileList((FileSource)cmbFileSource.EditValue);
            txtlogin.Enabled = false;
        }

        /// <summary>
        /// Requests the file list for the chosen source. User lists by the filter login, and the
        /// device, server, archive and backup sources list by serials. Mix requests nothing but
        /// still enables the combo. Without filters the combo is disabled.
        /// </summary>
        private void LoadFileList(FileSource source)
        {
            if (_filters != null)
            {
                switch (source)
                {
                    case FileSource.User:
                        _server.GetFileListAsync(_filters.Login).ContinueWith(t => HandleFileList(t));
                        break;
                    case FileSource.Device:
                    case FileSource.Server:
                    case FileSource.Archive:
                    case FileSource.Backup:
                        _server.GetFileListAsync(_filters.Serials, source).ContinueWith(t => HandleFileList(t));
                        break;
                    case FileSource.Mix:
                        break;
                }
                cmbFileSource.Enabled = true;
            }
            else
                cmbFileSource.Enabled = false;
        }

		/// <summary>
		/// Maps device ids to non-deleted information-service elements. Elements with no device id
		/// are skipped, and when several share one id, the last in the group wins.
		/// </summary>
		private Dictionary<int, GroupOrElementInfo> GetDeviceIdServiceDict()
        {
            return _shell.GetElementNodes(ElementType.InformationService, Guid.Empty, true).Where(_ => !_.Deleted)
                .Select(_ => new { Info = _, DeviceId = GetServiceDeviceId(_) }).Where(_ => _.DeviceId != null).GroupBy(_ => _.DeviceId.Value)
                .ToDictionary(_ => _.Key, _ => _.Last().Info);
        }

        /// <summary>
        /// A faulted task is dropped silently. Each update runs on the UI thread, skips serials not
        /// in _serialDevices, and applies only positions newer than the stored signal time.
        /// Longitude goes to X and latitude to Y.
        /// </summary>
        private void HandleLastPositions(Task<IEnumerable<ResponseLastPosition>> t)
        {
            if (t.IsFaulted)
                return;
            Object obj = Invoke(new Action(() =>
            {
                foreach (var item in t.Result)
                    if (_serialDevices.TryGetValue(item.Serial, out var info))
                    {
                        if (item.DateTimeUTC > info.LastTimeSignalReceived)
                        {
                            info.LastTimeSignal = item.DateTimeUTC;
                            info.LastPointX = item.Longitude;
                            info.LastPointY = item.Latitude;
                            info.IsConnected = item.Connected;
                        }
                    }
            }));
        }

        /// <summary>
        /// On a fault, the popup shows the exception text, or StrInvalidResponse when the task has
        /// no exception. The table update is marshalled to the UI thread.
        /// </summary>
        private void HandleFileList(Task<GetFileListResult> t)
        {
            if (t.IsFaulted)
            {
                _shell.ShowPopup(_caption, string.Format(StrCantReadFileList, t.Exception == null
                             ? StrInvalidResponse
                             : t.Exception.ToString()), false);
                return;
            }
            
            Invoke(new Action(() => UpdateFilesTable(t.Result)));
        }

        /// <summary>
        /// This overload handles the per-serial dictionary returned for device-based sources, with
        /// the same error path.
        /// </summary>
        private void HandleFileList(Task<Dictionary<int, GetFileListResult>> t)
        {
            if (t.IsFaulted)
            {
                _shell.ShowPopup(_caption, string.Format(StrCantReadFileList, t.Exception == null
                             ? StrInvalidResponse
                             : t.Exception.ToString()), false);
                return;
            }
            
            Invoke(new Action(() => UpdateFilesTable(t.Result)));
        }

        /// <summary>
        /// The node id is used directly as an index into the UserItem array bound to treeList2. The
        /// placeholder entry only clears the editors. Otherwise the user is fetched asynchronously
        /// and SetLoginData runs through Invoke with the item's phone as the SMS text.
        /// </summary>
        private void HandleFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if (e.Node == null || e.Node.Id < 0)
                return;
            UserItem[] usersList = treeList2.DataSource as UserItem[];

            if (usersList == null)
                return;

            UserItem list = usersList[e.Node.Id];
            if (list == null)
                return;

            Reset();
            _internalChanged = false;
            if (list.Login != "&lt;Пустой&gt;")
                _server.GetUserAsync(new[] { list.Login }).ContinueWith(_ => Invoke(new Action(() => SetLoginData(_.Result.First(), list.Phone))));
        }

        /// <summary>
        /// Moves the Selected flag from the node losing focus to the node gaining it; negative ids
        /// are ignored.
        /// </summary>
        private void HandleBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            UserItem[] usersList = treeList2.DataSource as UserItem[];

            if (usersList == null)
                return;

            if (e.OldNode != null)
                if (e.OldNode.Id >= 0)
                    usersList[e.OldNode.Id].Selected = false;
            
            if (e.Node != null)
                if (e.Node.Id >= 0)
                    usersList[e.Node.Id].Selected = true;
           
        }
        
        /// <summary>
        /// The focused row gets a translucent silver background, and the return skips the later
        /// colouring. In gridColumn2, users whose server rights include UserCanUpload are drawn in
        /// translucent gray.
        /// </summary>
        private void HandleCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if(e.Node != null)
                if (e.Node.Id >= 0)
                    if (e.Node.Focused)
                    {
                        e.Appearance.BackColor = Color.FromArgb(64, Color.Silver);
                        return;
                    }
            if(e.Column == gridColumn2)
            {
                var user = treeList2.GetDataRecordByNode(e.Node) as UserItem;
                if (user != null)
                    if (_serverUsers.ContainsKey(user.Login))
                        if (_serverUsers[user.Login].Rights.HasFlag(UserRights.UserCanUpload))
                            e.Appearance.ForeColor = Color.FromArgb(64, Color.Gray);
            }
        }

        /// <summary>
        /// gridColumn3 shows the user's serial count, so three serials show "3". An empty or null
        /// list shows blank, and a login missing from _serverUsers keeps the default value.
        /// </summary>
        private void HandleGetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
        {
            if (gridColumn3 == e.Column)
            {
                var user = treeList2.GetDataRecordByNode(e.Node) as UserItem;
                if (user != null)
                    if (_serverUsers.ContainsKey(user.Login))
                        e.Value = _serverUsers[user.Login].Serials != null && _serverUsers[user.Login].Serials.Length > 0
						? _serverUsers[user.Login].Serials.Length.ToString()
						: "";
            }
        }

        /// <summary>
        /// btnSearch and simpleButton2 follow whether the assigned and available grids hold items,
        /// and the two other buttons follow row selection.
        /// </summary>
        private void UpdateFindEnabledState()
        {
            if (gridControl2.DataSource != null)
                btnSearch.Enabled = ((DeviceItem[]) gridControl2.DataSource).Any();
            if (gridControl1.DataSource != null)
                simpleButton2.Enabled = ((DeviceItem[]) gridControl1.DataSource).Any();

            btnRemove.Enabled = gridView2.SelectedRowsCount > 0;
            simpleButton3.Enabled = gridView1.SelectedRowsCount > 0;
        }

        /// <summary>
        /// Moves every assigned item into the available grid, marking the moved ones with State and
        /// every item with StateChanged. The grid is set to null first so the new array rebinds.
        /// </summary>
        private void HandleSearchAllClick(object sender, System.EventArgs e)
		{
			if (gridControl2.DataSource == null || gridControl1.DataSource == null)
				return;
		    DeviceItem[] objs1 = (DeviceItem[]) gridControl2.DataSource;
            gridControl2.DataSource = new DeviceItem[0];
		    for (int index = 0; index < objs1.Length; ++index)
		    {
		        objs1[index].State = true;
		    }
            DeviceItem[] objs2 = objs1.Concat((DeviceItem[]) gridControl1.DataSource)
                .OrderBy(_ => _.Serial).ToArray();
            gridControl1.DataSource = null;
            gridControl1.DataSource = objs2;
		    foreach (DeviceItem info in objs2)
                info.StateChanged = true;
            UpdateFindEnabledState();
            simpleButton1.Enabled = true;
        }

        /// <summary>
        /// Gathers both grids into the assigned grid, sorted by serial, and leaves the available
        /// grid empty; State is left untouched.
        /// </summary>
        private void HandleRemoveAllClick(object sender, EventArgs e)
        {
            if (gridControl2.DataSource == null || gridControl1.DataSource == null)
                return;
            DeviceItem[] objs1 = ((DeviceItem[]) gridControl2.DataSource)
                .Concat((DeviceItem[]) gridControl1.DataSource).OrderBy(_ => _.Serial).ToArray();
            foreach (DeviceItem info in objs1)
                info.StateChanged = true;
            gridControl2.DataSource = null;
            gridControl2.DataSource = objs1;
		    gridControl1.DataSource = new DeviceItem[0];
            UpdateFindEnabledState();
            simpleButton1.Enabled = true;
        }

        /// <summary>
        /// Moves the selected rows of the assigned grid to the available grid, marking them with
        /// State and StateChanged. Selected row handles are resolved to items before the data
        /// sources are cleared, because the handles index the old source.
        /// </summary>
        private void HandleIncludeAllClick(object sender, EventArgs e)
        {
            if (gridControl2.DataSource == null || gridControl1.DataSource == null)
                return;
            DeviceItem[] differentIncludes = gridControl2.DataSource as DeviceItem[];
            DeviceItem[] differentExcluded = gridControl1.DataSource as DeviceItem[];
            
            int tr_Excl = gridView2.TopRowIndex;
            int tr_Incl = gridView1.TopRowIndex;
            DeviceItem[] resultSelection = gridView2.GetSelectedRows().Select(_ => ((IEnumerable<DeviceItem>)gridView2.DataSource).ElementAt(_)).ToArray();
            gridControl2.DataSource = gridControl1.DataSource = null;
            for (int n = 0; n < resultSelection.Length; n++)
                resultSelection[n].State = resultSelection[n].StateChanged = true;
            if (differentIncludes != null)
            {
                gridControl2.DataSource = differentIncludes.Where(_ => !resultSelection.Contains(_)).ToArray();
                // Restoring the saved top rows keeps both grids scrolled where they were after
                // rebinding. Moved items are appended without re-sorting.
                gridView2.TopRowIndex = tr_Excl;
            }
            if (differentExcluded != null)
            {
                gridControl1.DataSource = differentExcluded.Concat(resultSelection).ToArray();
                gridView1.TopRowIndex = tr_Incl;
            }
          
            UpdateFindEnabledState();

            simpleButton1.Enabled = true;
        }

        /// <summary>
        /// Moves the selected rows of the available grid into the assigned grid. Last positions are
        /// then requested for just those serials, so their device data is refreshed.
        /// </summary>
        private void HandleExcludeAllClick(object sender, EventArgs e)
        {
            if (gridControl2.DataSource == null || gridControl1.DataSource == null)
                return;
            DeviceItem[] differentIncludes = gridControl2.DataSource as DeviceItem[];
            DeviceItem[] differentExcluded = gridControl1.DataSource as DeviceItem[];

            DeviceItem[] selectionExclude = gridView1.GetSelectedRows().Select(_ => ((IEnumerable<DeviceItem>)gridView1.DataSource).ElementAt(_)).ToArray();
            foreach (DeviceItem obj in selectionExclude)
                obj.StateChanged = true;
            gridControl2.DataSource = gridControl1.DataSource = null;
            if (differentIncludes != null)
                gridControl2.DataSource = differentIncludes.Concat(selectionExclude).ToArray();
            if (differentExcluded != null)
                gridControl1.DataSource = differentExcluded.Where(_ => !selectionExclude.Contains(_)).ToArray();

            _server.GetLastPositionAsync(selectionExclude.Select(_ => new RequestLastPosition
            {
                Serial = _.Serial
            })).ContinueWith(_ => HandleLastPositions(_));

            UpdateFindEnabledState();
            simpleButton1.Enabled = true;
        }

        /// <summary>
        /// Any edit enables simpleButton1.
        /// </summary>
        private void HandleTextEditValueChanged(object sender, EventArgs e)
        {
            simpleButton1.Enabled = true;
        }
        /// <summary>
        /// Enables the start date and time editors from chkActiveFrom and focuses the date editor
        /// when they become usable.
        /// </summary>
        private void dateEdit1_EditValueChanged(object sender, EventArgs e)
        {
            deActiveFrom.Enabled = teActiveFrom.Enabled = chkActiveFrom.Checked;
            if (teActiveFrom.Enabled)
                teActiveFrom.Focus();
        }

        /// <summary>
        /// Does the same for the end date and time editors, following chkActiveTo.
        /// </summary>
        private void dateEdit2_EditValueChanged(object sender, EventArgs e)
        {
            deActiveTo.Enabled = teActiveTo.Enabled = chkActiveTo.Checked;
            if (teActiveTo.Enabled)
                teActiveTo.Focus();
        }

        private void textEdit1_EditValueChanged(object sender, EventArgs e)
        {
            simpleButton1.Enabled = true;
        }

        private void HandleEditValueChanged(object sender, EventArgs e)
        {
            simpleButton1.Enabled = true;
        }
        #endregion
    }
}
