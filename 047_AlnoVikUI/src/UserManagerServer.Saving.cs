/*
 * Handles saving in the user manager: saving a user from the edit form, moving that user's files
 * to and from the server, and the cancel button. SaveUser validates the form, builds a
 * ResponseUser with BuildUserFromForm, then adds or updates it depending on whether the login is
 * already in userTree, and reloads the list. UploadAndDeleteFiles starts upload and delete tasks,
 * and each one reports back to the UI thread through its continuation. readyEvent is shared: the
 * upload path resets it, and RefreshFileList sets it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace AlnoVik.UI {
    public partial class UserManagerServer : UserControl {
        private void SaveUser() {
            if (!validationProvider.Validate(deleteNameEdit))
                return;
            // Because the else pairs with the inner if, both password fields are validated only
            // when hashEdit.Tag is null. When a stored hash exists, an empty password is allowed.
            if (hashEdit.Tag == null)
                if (!validationProvider.Validate(hashEdit))
                    return;
                else if (!validationProvider.Validate(confirmPasswordEdit))
                    return;

            // The text check runs only when a password was typed, since an empty field keeps the
            // stored hash.
            if (!string.IsNullOrEmpty(hashEdit.Text))
                if (string.Compare(hashEdit.Text, confirmPasswordEdit.Text) != 0) {
                    XtraMessageBox.Show(StrPassMismatched, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

            var user = BuildUserFromForm();
            Dictionary<string, bool> result;
            // A login already in the tree means update, and a new login means add. Both calls take
            // a one-element array and return a per-login success map.
            if (userTree.FindNodeByFieldValue("Login", user.Login) != null)
                result = dataLoader.UpdateUser(new[] {user});
            else
                result = dataLoader.AddUser(new[] {user});

            // Any exception from writing this attribute is discarded, so it does not change the
            // result that is shown.
            if (loginEdit.Enabled)
                try {
                    dataLoader.SetAttrValues(user.Login, new Dictionary<string, string> {{"WeigandCode", loginEdit.Text}});
                } catch {
                }

            // One false entry in the map is enough to show the error message.
            XtraMessageBox.Show(result.Any(a => !a.Value) ? StrSavingError : StrSavingOK);
            LoadUsers();

            // The node is looked up again because LoadUsers rebuilds the tree and the old nodes
            // are no longer valid.
            userTree.SetFocusedNode(userTree.FindNodeByFieldValue("Login", user.Login));
        }

        private void UploadAndDeleteFiles() {
            var state = new FileTransferState();
            state.Owner = this;
            var tasks = new List<Task>();
            state.Files = fileTree.DataSource as List<UserFileItem>;
            if (state.Files == null || SelectedUser == null)
                return;
            state.User = SelectedUser;

            // Selected is a plain bool, so every file lands in exactly one of the two lists.
            // Checked files are uploaded and unchecked ones are deleted.
            var filesToUpload = state.Files.Where(u => u.Selected).ToArray();
            var filesToDelete = state.Files.Where(u => u.Selected == false).ToArray();
            if (!filesToUpload.Any() && !filesToDelete.Any())
                return;

            closeButton.Enabled = exportButton.Enabled = false;

            if (filesToUpload.Any()) {
                var progress = new ProgressHandler();
                progress.Upload = state;
                readyEvent.Reset();
                var requests = filesToUpload.Select(progress.Upload.BuildPutRequest).ToArray();
                progressBar.Position = 0;
                // The bar's maximum is the total byte count, so each progress callback can advance
                // it by bytes sent. For example, files of 100 and 300 bytes give a maximum of 400.
                progressBar.Properties.Maximum = filesToUpload.Sum(u => u.Size).Value;
                progressBar.Visible = true;
                progress.BytesDone = 0;
                var putTask = dataLoader.PutFileAsync(requests, progress.OnProgress);
                putTask.ContinueWith(OnPutFilesCompleted);
                tasks.Add(putTask);
            }

            if (filesToDelete.Any())
                tasks.Add(dataLoader.DeleteFileAsync(filesToDelete.Select(state.BuildDeleteRequest).ToArray())
                    .ContinueWith(OnDeleteFilesCompleted));

            // The task array is passed as the state object, so WaitAndRefresh can wait on both the
            // put and delete tasks.
            Task.Factory.StartNew(state.WaitAndRefresh, tasks.ToArray());
        }

        private void OnPutFilesCompleted(Task<IEnumerable<ResponsePutFile>> task)
        {
            try
            {
                // Enumerating the result forces a faulted task to throw here, where the catch can
                // show the message. Invoke then moves the follow-up onto the UI thread.
                task.Result.ToArray();
                Invoke(new Action(OnSavingCompleted));
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, StrSavingError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        private void OnDeleteFilesCompleted(Task<IEnumerable<ResponseDeleteFile>> task)
        {
            try
            {
                // This mirrors the upload handler: it enumerates to surface any error, then
                // reports success on the UI thread.
                task.Result.ToArray();
                Invoke(new Action(ShowSavingOk));
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, StrDeleteError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        private void OnCancelClick(object sender, EventArgs e)
        {
            // On the details tab, cancel reloads the file list. Elsewhere it reloads users, but
            // only when a name is entered.
            if (tabGroup.SelectedTabPage == detailsPage)
            {
                RefreshFileList();
                return;
            }

            CheckLoginAndReload();
        }

        private void CheckLoginAndReload() {
            if (string.IsNullOrEmpty(deleteNameEdit.Text))
                return;

            LoadUsers();
        }

        private void RefreshFileList() {
            var selectedUser = SelectedUser;
            if (selectedUser == null)
                return;
            
            // Setting readyEvent and yielding the time slice lets any thread waiting on it run
            // before the new file list is requested.
            readyEvent.Set();
            Thread.Sleep(0);

            dataLoader.GetFileListAsync(SelectedUser.Login).ContinueWith(OnFileListLoaded);
        }

        private ResponseUser BuildUserFromForm() {
            // Name and domain are joined with a resource separator, for example "anna" and "corp"
            // become "anna", the separator, then "corp". An empty domain, or one equal to the
            // resource placeholder, leaves just the name.
            var result = new ResponseUser {
                Login = !string.IsNullOrEmpty(domainEdit.Text) && domainEdit.Text != ResourceStrings.GetString(20514)
                            ? $"{deleteNameEdit.Text}{ResourceStrings.GetString(20512)}{domainEdit.Text}"
                            : deleteNameEdit.Text
            };

            if (adminCheck.Checked)
                result.Rights |= DataLoader.UserRights.Admin;
            if (rightCheckTwo.Checked)
                result.Rights |= DataLoader.UserRights.Edit;
            if (rightCheckThree.Checked)
                result.Rights |= DataLoader.UserRights.Export;
            if (rightCheckFour.Checked)
                result.Rights |= DataLoader.UserRights.ReadOnly;
            // The checkbox is inverted: Delete is granted when "no delete" is unchecked.
            if (!noDeleteCheck.Checked)
                result.Rights |= DataLoader.UserRights.Delete;
            if (activeCheck.Checked)
                result.Rights |= DataLoader.UserRights.Active;

            // Extra rights from rightCheckMap count only while their group is enabled.
            if (detailsLayoutGroup.Enabled) {
                foreach (var allRight in rightCheckMap) {
                    if (allRight.Key.Checked)
                        result.Rights |= allRight.Value;
                }
            }
            
            // The date is set first and the time of day is added to it. If only the time is set,
            // it is added to ActiveFrom's existing value.
            if (activeFromCheck.Checked) {
                if (activeFromDate.EditValue != null)
                    result.ActiveFrom = activeFromDate.DateTime;
                if (activeFromTime.EditValue != null)
                    result.ActiveFrom = result.ActiveFrom + activeFromTime.Time.TimeOfDay;
            }
            
            
            if (activeToCheck.Checked) {
                if (activeToDate.EditValue != null)
                    result.ActiveTo = activeToDate.DateTime;
                if (activeToTime.EditValue != null)
                    result.ActiveTo = result.ActiveTo + activeToTime.Time.TimeOfDay;
            }

            result.Serials = ((DeviceItem[]) assignedDeviceGrid.DataSource).Select(d => d.Serial).ToArray();
            // An empty password field keeps the hash stored in hashEdit.Tag. Otherwise the hash is
            // computed from the new password.
            result.Hash = string.IsNullOrEmpty(hashEdit.Text)
                              ? hashEdit.Tag as int[]
                              : ResponseUser.MakeHash(hashEdit.Text);
            result.WeekSchedule = weekScheduleButton.Tag as Dictionary<int, bool[]>;

            return result;
        }
    }
}
