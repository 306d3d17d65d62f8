/*
 * Shows messages stored in files on remote servers in a banded grid, and lets the operator mark
 * them read, move their dates, delete them or add new ones. The shell registers server loaders
 * through AttachLoader. Start lists their hosts, and picking a host in Attach makes that loader
 * current and fills in its login and password. A background FillList then fetches the users, their
 * file lists and the matching files, parsing each file into Msg objects held in _msgs, which is
 * the grid's data source. Each change rereads the files it touches, rebuilds their message lists
 * and puts them back with TryPutFiles, on Task threads. Status, button and repaint updates are
 * marshalled through Invoke.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using DataLoader;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using RequestPutFile = DataLoader.RequestPutFile;
using ResponsePutFile = DataLoader.ResponsePutFile;
using AutoGRAPHMsgManager.UI;
using IZennoDor = GarraTix.UI.IZennoDor;

namespace AutoGRAPHMsgManager
{
    public partial class MsgManagementPanel : ModuleControl
    {
        #region transFildsStatus
        
        /// <summary>
        /// Status bar texts passed to SetStatus; each carries the Translatable attribute.
        /// </summary>
        [Translatable]
        public string LoadedStatus = A.h.fi(1763);
        [Translatable]
        public string NotLoggedError = A.h.fi(1776);
        [Translatable]
        public string LoadingFailedError = A.h.fi(1819);
        [Translatable]
        public string SendingFailedError = A.h.fi(1866);
        [Translatable]
        public string DeletingFailedError = A.h.fi(1911);
        [Translatable]
        public string GetServersError = A.h.fi(1960);
        [Translatable]
        public string OnlineDeviceProviederEmptyError = A.h.fi(2027);
        [Translatable]
        public string LoadUsersError = A.h.fi(2086);
        [Translatable]
        public string LoadFileListError = A.h.fi(2151);

        #endregion

        /// <summary>
        /// Server loaders registered by the shell, in the order they were added. FillServerList and
        /// Attach both enumerate this collection, so a host's position in cbUserList is the
        /// loader's position here.
        /// </summary>
        private readonly BlockingCollection<IDataLoader> _loaders = new BlockingCollection<IDataLoader>();
        /// <summary>
        /// Messages shown in the grid, bound directly as its data source. A List raises no change
        /// events, so every change needs a RefreshDataSource, through RefreshList or the filter
        /// handlers, before it shows.
        /// </summary>
        private readonly List<Msg> _msgs = new List<Msg>();
        /// <summary>
        /// The host shell, used to translate the preview form and to wrap new loaders with its
        /// proxy provider.
        /// </summary>
        private readonly IZennoDor _au;
        /// <summary>
        /// Substring typed in the user box. Rows whose User does not contain it are hidden by
        /// bandedGridView_CustomRowFilter, and empty or whitespace means no user filter.
        /// </summary>
        private string _user = string.Empty;
        /// <summary>
        /// Loader chosen in Attach or built in Connect_ItemClick. Every server call goes through
        /// it, and Connect_ItemClick does nothing while it is null.
        /// </summary>
        private IDataLoader _loader;
        /// <summary>
        /// Set by Attach once a loader is chosen; FillList returns without loading while this is
        /// false.
        /// </summary>
        public bool Loaded;

        /// <summary>
        /// Marked obsolete with error true, so calls to it fail to compile; the panel needs the
        /// shell passed to the other constructor.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public MsgManagementPanel()
        {
        }

        public MsgManagementPanel(IZennoDor shell)
        {
            InitializeComponent();
            _au = shell;
            gridControl.DataSource = _msgs;
        }

        private void MsgManagementPanel_Load(object sender, EventArgs e)
        {
            // Once the control has loaded and has a handle, Start lists the registered hosts.
            bandedGridView.PopupMenuShowing += gridView_PopupMenuShowing;
            Start();
        }

        private void gridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // The popup with the view and delete items opens only over a data row; clicks on empty
            // space show nothing.
            var hi = bandedGridView.CalcHitInfo(e.Point);
            if (hi.InRow)
            {
                popupMenu.ShowPopup(gridControl.PointToScreen(e.Point));
            }
        }


        #region Public methods
        #region Обработка покдлючения к AG-BDS

        /// <summary>
        /// Sets all toolbar items' enabled state in one assignment on the UI thread. Invoke blocks
        /// the calling task until that is done. Before the handle exists the call is skipped, since
        /// Invoke has no window to marshal to.
        /// </summary>
        public void EnableButtons(bool enabled)
        {
            if (!IsHandleCreated)
            {
                return;
            }
            Invoke(new Action(() => { editUser.Enabled = cb_CheckDevice.Enabled = exportButton.Enabled = isOverdue_show.Enabled = isRead_show.Enabled = connectButton.Enabled = editLogin.Enabled = editPass.Enabled = enabled; }));
        }

        /// <summary>
        /// Adds a loader at the tail; cbUserList only lists it after the next Start.
        /// </summary>
        internal void AttachLoader(IDataLoader loader)
        {
            _loaders.Add(loader);
        }

        /// <summary>
        /// Drops every occurrence of the loader by draining the whole collection and re-adding only
        /// the others.
        /// </summary>
        internal void DeattachLoader(IDataLoader loader)
        {
            // TryTake takes from the head only: the other loaders taken go back in their order.
            var kept = new List<IDataLoader>();
            while (_loaders.TryTake(out var taken))
            {
                if (taken != loader)
                    kept.Add(taken);
            }
            foreach (var other in kept)
                _loaders.Add(other);
        }

        /// <summary>
        /// Returns the first registered loader whose Host equals the given host, or null if none
        /// does.
        /// </summary>
        internal IDataLoader VerifyConnection(string host)
        {
            return _loaders.FirstOrDefault(l => l.Host == host);
        }

        #endregion

        #endregion

        #region Работа с сообщениями
        #region Обработка событий коменонентов

        /// <summary>
        /// Runs on a background task. It empties _msgs before loading, so if the server calls fail
        /// the grid ends up empty rather than showing stale rows.
        /// </summary>
        private void FillList()
        {
            if (!Loaded)
            {
                return;
            }
            _msgs.Clear();
            var result = LoadFileList();
            _msgs.AddRange(result);
        }

        /// <summary>
        /// Handler for exportItem in the row popup. On a task it removes the first selected row's
        /// message from its server file, then from _msgs through DeleteMessages with
        /// updateDataSource true, and repaints afterwards.
        /// </summary>
        private void onExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            var task = Task.Factory
                           .StartNew(() => DeleteMessages(new[] { _msgs[bandedGridView.GetDataSourceRowIndex(bandedGridView.GetSelectedRows()[0])] }, true))
                           .ContinueWith(task1 => RefreshList());
        }
        
        private void onView_ItemClick(object sender, ItemClickEventArgs e)
        {
            // GetSelectedRows gives grid row handles. GetDataSourceRowIndex maps the first one to
            // its index in _msgs, which differs from the handle when rows are filtered.
            var preview = MsgBoxPreview.GetInstance(_msgs.ToArray()[bandedGridView.GetDataSourceRowIndex(bandedGridView.GetSelectedRows()[0])]);
            _au.TranslateForm(preview);
            preview.ShowPreview();
        }
        
        /// <summary>
        /// Runs after a cell edit has already been written into the bound Msg. Field names are
        /// compared with those set on isReadColumn, dateFromColumn and dateToColumn in
        /// InitializeComponent; other columns, such as the select box, start no server call. The
        /// Msg is looked up on the UI thread before the task starts.
        /// </summary>
        private void isRead_CheckChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            var gridView = (GridView)sender;
            var dataSourceRow = gridView.GetDataSourceRowIndex(e.RowHandle);
            var msg = _msgs[dataSourceRow];
            var fieldName = e.Column.FieldName;
            if (fieldName == A.h.fi(291))
            {
                var task = Task.Factory.StartNew(() => UpdateIsReadProperty(msg)).ContinueWith(t => RefreshList());
            }
            else if (fieldName == A.h.fi(304))
            {
                Task.Factory.StartNew(() => DateChanged(msg, Which.ChangeFrom, (DateTime)e.Value))
                    .ContinueWith(t => RefreshList());
            }
            else if (fieldName == A.h.fi(321))
            {
                var task1 = Task.Factory.StartNew(() => DateChanged(msg, Which.ChangeTo, (DateTime)e.Value))
                                .ContinueWith(t => RefreshList());
            }
            // Closes the active in-place editor once the change has been taken.
            gridView.CloseEditor();
        }

        private void RefreshList()
        {
            // Background continuations can get here when the control has no handle; Invoke would
            // fail then, so the repaint is skipped.
            if (!IsHandleCreated)
            {
                return;
            }
            var invokeResult = Invoke(new Action(RefreshGridDataSource));
        }

        private void RefreshGridDataSource()
        {
            gridControl.RefreshDataSource();
        }

        #endregion
        #region Обработка сообщения
        /// <summary>
        /// Downloads the listed files through GetFile and parses each file's bytes into its
        /// messages, keeping file order. With no files, or a failed download, the result is empty.
        /// </summary>
        public Msg[] LoadMessages(ResponseFileItem[] files)
        {
            var getFileItems = GetFile(files);
            var msgs = new List<Msg>();
            foreach (var fileItem in getFileItems.Select(item => item.Data))
            {
                var news = Msg.FromBytes(fileItem);
                msgs.AddRange(news);
            }
            SetStatus(LoadedStatus);
            return msgs.ToArray();
        }

        private bool UpdateIsReadProperty(Msg msg)
        {
            // Rereads the message's whole file from the server, so the file is written back with
            // all its other messages as stored.
            var loadResult = LoadMessages(new[] { new ResponseFileItem { User = msg.User, FileName = msg.FileName } });
            var processingMsg = loadResult.Where(m => m.Id == msg.Id).ToList();
            // When the file holds no message with this Id, nothing is written and false is
            // returned.
            if (!processingMsg.Any())
            {
                return false;
            }
            // Flips the stored flag of each message with the matching Id. For example, a stored
            // IsRead of false becomes true, whatever the grid now shows.
            processingMsg.ForEach(m => m.IsRead = !m.IsRead);
            return TryPutFiles(new[] { new RequestPutFile(msg.User, msg.FileName, Msg.ToBytes(loadResult), 0, -1) });
        }

        /// <summary>
        /// Which end of a message's period DateChanged moves.
        /// </summary>
        internal enum Which
        {
            ChangeFrom,
            ChangeTo
        }

        private void DateChanged(Msg msg, Which which, DateTime newDate)
        {
            // The old copy is removed from its file first, because WriteMessages appends to what a
            // file already holds without matching Ids; without this step the message would be
            // stored twice. updateDataSource false keeps the row in _msgs, since the same Msg
            // object stays on display with its new date.
            DeleteMessages(new[] { msg }, false);
            switch (which)
            {
                case Which.ChangeFrom:
                    msg.ChangeDateFrom(newDate);
                    break;
                case Which.ChangeTo:
                    msg.ChangeDateTo(newDate);
                    break;
            }
            // Writes the changed message back without touching _msgs; the result is not checked.
            var result = WriteMessages(new List<Msg> { msg }, false);
        }

        private void DeleteMessages(Msg[] msgs, bool updateDataSource = true)
        {
            // Builds one ResponseFileItem per distinct user and file name, so a file holding
            // several of the deleted messages is downloaded only once.
            var users = msgs.Select(m => m.User).Distinct().ToList();
            var loadResult = LoadMessages(users.Select(user => new
                                                       {
                                                           user,
                                                           fileNames = msgs.Where(m => m.User == user).Select(m => m.FileName).Distinct()
                                                       })
                                               .SelectMany(a => a.fileNames,
                                                           (a, fileName) => new ResponseFileItem { User = a.user, FileName = fileName })
                                               .ToArray());
            var files = new List<RequestPutFile>();
            foreach (var user in users)
            {
                foreach (var fileName in msgs.Where(m => m.User == user).Select(m => m.FileName).Distinct())
                {
                    // Each touched file is rewritten with every message it holds except those
                    // being deleted, matched by Id. For example, a file holding Pelrimex 1, 2 and 3
                    // with 2 deleted is put back holding 1 and 3. A file whose messages are all
                    // deleted is still put, with an empty message list.
                    var buffer = Msg.ToBytes(loadResult.Where(m => m.User == user &&
                                                                   m.FileName == fileName &&
                                                                   !msgs.Select(d => d.Id).Contains(m.Id))
                                                       .ToArray());
                    files.Add(new RequestPutFile(user, fileName, buffer, 0, -1));
                }
            }
            // With an empty msgs array no file is put.
            if (files.Any())
            {
                TryPutFiles(files.ToArray());
            }
            if (!updateDataSource)
            {
                return;
            }
            // Removes the row selected in the grid, not the messages passed in;
            // onExport_ItemClick, the caller that passes true, deletes exactly that row's message.
            _msgs.RemoveAt(bandedGridView.GetDataSourceRowIndex(bandedGridView.GetSelectedRows()[0]));
        }

        /// <summary>
        /// Adds messages to their server files. Each touched file is loaded, the new messages are
        /// appended, and every file is put back whole, grouped by user and file name. For example,
        /// user U's file F holding messages 1 and 2, plus new message 3, is put holding 1, 2 and 3.
        /// Messages with a null FileName go into no put.
        /// </summary>
        public bool WriteMessages(List<Msg> msgList, bool updateDataSource = true)
        {
            var self = new List<Msg>();
            self.AddRange(LoadMessages(msgList.Select(m => new ResponseFileItem { User = m.User, FileName = m.FileName }).ToArray()));
            self.AddRange(msgList);
            var response = TryPutFiles(self
                                       .Select(m => m.User).Distinct()
                                       .SelectMany(user =>
                                           self.Where(m => m.FileName != null && m.User == user)
                                               .Select(m => m.FileName).Distinct(),
                                       (user, fileName) => new RequestPutFile(user, fileName, Msg.ToBytes( self.Where(m => m.User == user && m.FileName == fileName)
                                                                                                           .ToArray()), 0, -1))
                                       .ToArray());
            // New messages are added to _msgs only when the put succeeds and updateDataSource is
            // true; the caller still has to repaint the grid.
            if (updateDataSource&&response)
            {
                _msgs.AddRange(msgList);
                return true;
            }
            return response;
        }

        /// <summary>
        /// Sends the message to each destination user for the period from..to: one copy a user,
        /// all with the message's Id, in the file named for the period.
        /// </summary>
        public bool SaveMessage(Msg message, DateTime dateFrom, DateTime dateTo, List<Msg> destinations)
        {
            foreach (var msg in destinations)
            {
                msg.Id = message.Id;
                msg.Modal = message.Modal;
                msg.Important = message.Important;
                msg.Duration = message.Duration;
                msg.Text = message.Text;
                msg.SetPeriod(dateFrom, dateTo);
            }
            // The copies are appended to the files on the server and, on success, added to _msgs;
            // RefreshList then repaints the grid.
            var result = WriteMessages(destinations);
            RefreshList();
            return result;
        }

        #endregion

        #region Обработка плагина

        /// <summary>
        /// Restores the two filter toggles from the saved view settings.
        /// </summary>
        private void MsgManagementPanel_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var vs = (ViewSettings)e.SettingsObject;
            isRead_show.Checked = vs.HideRead;
            isOverdue_show.Checked = vs.HideOverdue;
        }

        /// <summary>
        /// Stores the current filter toggles into the view settings object.
        /// </summary>
        private void MsgManagementPanel_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var vs = (ViewSettings)e.SettingsObject;
            vs.HideRead = isRead_show.Checked;
            vs.HideOverdue = isOverdue_show.Checked;
        }
        #endregion

        #region Обработка фильтра на панели

        /// <summary>
        /// Loads the server's user names on a task and fills userComboBox with them on the UI
        /// thread. Buttons stay disabled until the list is in, and with no loader chosen the list
        /// is just emptied.
        /// </summary>
        private void CheckDevice_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnableButtons(false);
            var task = Task.Factory.StartNew(LoadUserList)
                           .ContinueWith(task1 =>
                                         {
                                             var users = task1.Result;
                                             Invoke(new Action(() =>
                                                               {
                                                                   userComboBox.Items.Clear();
                                                                   userComboBox.Items.AddRange(users.ToArray());
                                                                   EnableButtons(true);
                                                               }));
                                         });
        }

        /// <summary>
        /// Deletes every message whose Select box is set from its server file, then removes those
        /// objects from _msgs on the UI thread and repaints. With nothing selected, no file is put.
        /// </summary>
        private void ExportButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!_msgs.Any())
            {
                return;
            }
            var selected = _msgs.Where(msg => msg.Select).ToArray();
            // updateDataSource is false here because the continuation removes every selected
            // message from _msgs, not only the grid's current row.
            var task = Task.Factory.StartNew(() => DeleteMessages(selected, false))
                           .ContinueWith(task1 =>
                                         {
                                             Invoke(new Action(() =>
                                                               {
                                                                   foreach (var msg in selected)
                                                                   {
                                                                       _msgs.Remove(msg);
                                                                   }
                                                               }));
                                         })
                           .ContinueWith(task1 => RefreshList());
        }

        private void Connect_ItemClick(object sender, ItemClickEventArgs e)
        {
            // No host has been chosen through Attach yet.
            if (_loader == null)
            {
                return;
            }
            var login = editLogin.EditValue as string;
            var password = editPass.EditValue as string;
            if (!string.IsNullOrWhiteSpace(login) && !string.IsNullOrWhiteSpace(password))
            {
                // A new loader is built only when the login differs from the current one; a new
                // password with the same login keeps the current loader. The new loader reuses the
                // host and port with server version V4 and is wrapped by the shell's proxy
                // provider. If that returns null, the old loader stays.
                if (login != _loader.UserLogin)
                {
                    var loader = _au.ProxyProvider.AttachProxy(DataLoaderFactory.Create(DataLoader.ServerVersion.V4, _loader.Host, _loader.Port, login, password, false),
                                                               ProxyTarget.MsgManager);
                    if (loader != null)
                    {
                        _loader = loader;
                    }
                }
            }
            // Reloads the list from whichever loader is now current; FillList still does nothing
            // if Attach never set Loaded.
            Task.Factory.StartNew(FillList).ContinueWith(task1 => RefreshList());
        }

        private void editUser_EditValueChanged(object sender, EventArgs e)
        {
            // RefreshDataSource runs bandedGridView_CustomRowFilter again, so a changed filter
            // applies at once.
            gridControl.RefreshDataSource();
        }

        /// <summary>
        /// Same refilter for the overdue and read toggles.
        /// </summary>
        private void isOverdue_show_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            gridControl.RefreshDataSource();
        }

        private void isRead_show_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            gridControl.RefreshDataSource();
        }

        /// <summary>
        /// Shows the status text and puts the exception text in the hint. It can be called from any
        /// thread: it marshals with Invoke and swallows any exception from it, so a failed status
        /// update never breaks the calling task.
        /// </summary>
        public void SetStatus(string status, string exception = "")
        {
            if (!IsHandleCreated)
            {
                return;
            }
            try
            {
                var invokeResult = Invoke(new Action(() =>
                                                     {
                                                         statusItem.Caption = status;
                                                         statusItem.Hint = exception;
                                                     }));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Replaces cbUserList's entries with each loader's host in collection order; Attach relies
        /// on that order to match a clicked index.
        /// </summary>
        private void FillServerList(IEnumerable<IDataLoader> loaders)
        {
            var invokeResult = Invoke(new Action(() =>
                                                 {
                                                     cbUserList.Strings.Clear();
                                                     cbUserList.Strings.AddRange(loaders.Select(loader => loader.Host).ToArray());
                                                 }));
        }
        
        /// <summary>
        /// e.Index is the clicked position in cbUserList, which Attach maps to the loader at the
        /// same position; the caption then shows the chosen host.
        /// </summary>
        private void UserList_ItemClick(object sender, ListItemClickEventArgs e)
        {
            Attach(e.Index);
            cbUserList.Caption = cbUserList.Strings[e.Index];
        }

        #endregion
        #endregion
        #region Обработка плагина

        /// <summary>
        /// Asks the current loader for user names. Returns an empty list if there is no loader or
        /// the call throws; on a throw the status shows LoadUsersError with the exception text.
        /// </summary>
        private List<string> LoadUserList()
        {
            var result = new List<string>();
            if (_loader == null)
            {
                return result;
            }
            try
            {
                result.AddRange(_loader.GetUsers());
                SetStatus(LoadedStatus);
            }
            catch (Exception ex)
            {
                SetStatus(LoadUsersError, ex.Message + ex.InnerException);
            }
            return result;
        }

        #endregion

        #region Обработка загрузки файлов

        /// <summary>
        /// Runs the whole load chain: user names, then each user's file list, then the messages in
        /// the matching files. With no users it returns empty without asking for files.
        /// </summary>
        private IEnumerable<Msg> LoadFileList()
        {
            var result = new List<Msg>();
            var files = new List<ResponseFileItem>();
            EnableButtons(false);
            var users = LoadUserList();
            if (!users.Any())
            {
                EnableButtons(true);
                return result;
            }
            #region файлы
            try
            {
                var filelistresult = _loader.GetFileList(users.ToArray());
                // The file list result is keyed by user. Only items whose own User equals the key
                // are kept, so an item listed under another user's entry is dropped.
                files.AddRange(filelistresult.SelectMany(element => element.Value.Items, (element, rfile) => new { element, rfile })
                                             .Where(@t => @t.rfile.User == @t.element.Key)
                                             .Select(@t => @t.rfile));
                SetStatus(LoadedStatus);
            }
            catch (Exception ex)
            {
                // If the list call throws, files stays empty, so the LoadMessages call below
                // downloads nothing.
                SetStatus(LoadFileListError, ex.Message + ex.InnerException);
            }
            #endregion
            // Only files whose name starts with a fixed prefix and matches a fixed pattern are
            // read as message files; the rest are skipped.
            result.AddRange(LoadMessages(files.Where(file => file.FileName.StartsWith(A.h.fi(3759)) &&
                                                             Regex.IsMatch(file.FileName, A.h.fi(3778))).ToArray()));
            EnableButtons(true);
            return result;
        }

        /// <summary>
        /// Downloads the given files in one loader call. On failure the error goes to the status
        /// bar and an empty sequence comes back, so callers carry on with no messages instead of
        /// throwing.
        /// </summary>
        private IEnumerable<GetFileItem> GetFile(ResponseFileItem[] items)
        {
            EnableButtons(false);
            IEnumerable<GetFileItem> result;
            try
            {
                result = _loader.GetFile(items, null);
                SetStatus(LoadedStatus);
            }
            catch (Exception ex)
            {
                SetStatus(LoadingFailedError, ex.Message + ex.InnerException);
                result = new GetFileItem[0];
            }
            EnableButtons(true);
            return result;
        }

        /// <summary>
        /// Puts the files in one loader call. Returns true whenever the call completes without
        /// throwing, even if some items are not OK; only an exception gives false. The finally
        /// block re-enables the buttons, so a failure never leaves the toolbar disabled.
        /// </summary>
        private bool TryPutFiles(RequestPutFile[] files)
        {
            var result = false;
            EnableButtons(false);
            try
            {
                var putResult = _loader.PutFile(files, null);
                var fault = putResult.FirstOrDefault(item => !item.IsOK);
                if (fault!=null)
                {
                    SetStatus(fault.User + A.h.fi(334) + SendingFailedError);
                }
                SetStatus(LoadedStatus);
                result = true;
            }
            catch (Exception ex)
            {
                SetStatus(SendingFailedError, ex.Message + ex.InnerException);
            }
            finally
            {
                EnableButtons(true);
            }
            return result;
        }
        #endregion
        #region Загрузка плагина

        /// <summary>
        /// Called on load. With no loaders registered, CheckForAbilityStart disables the buttons,
        /// shows NotLoggedError and stops it here.
        /// </summary>
        public void Start()
        {
            if (!CheckForAbilityStart())
            {
                return;
            }
            if (!IsHandleCreated)
            {
                return;
            }
            FillServerList(_loaders);
            SetStatus(LoadedStatus);
        }

        /// <summary>
        /// Picks the num-th loader by walking the collection in order. For example, with loaders A,
        /// B, C and num 1, A is skipped and B becomes current. An index at or past the count leaves
        /// the current loader unchanged.
        /// </summary>
        private void Attach(int num)
        {
            if (_loaders.Count <= num)
            {
                return;
            }
            var index = 0;
            foreach (var loader in _loaders)
            {
                if (index < num)
                {
                    index++;
                    continue;
                }
                _loader = loader;
                break;
            }
            if (_loader == null)
            {
                return;
            }
            // Shows the chosen loader's credentials, which Connect_ItemClick later compares with
            // an edited login.
            AttachUserPass(_loader);
            // Loaded must be set before FillList runs, or FillList returns without loading.
            Loaded = true;
            var task = Task.Factory.StartNew(FillList)
                           .ContinueWith(task1 => RefreshList());
        }

        private void AttachUserPass(IDataLoader loader)
        {
            editLogin.EditValue = loader.UserLogin;
            editPass.EditValue = loader.UserPassword;
        }

        /// <summary>
        /// Returns true when any loader is registered. Otherwise, once the handle exists, it
        /// disables the toolbar and shows NotLoggedError; before that it only returns false.
        /// </summary>
        private bool CheckForAbilityStart()
        {
            if (_loaders.Any())
            {
                return true;
            }
            if (!IsHandleCreated)
            {
                return false;
            }
            EnableButtons(false);
            SetStatus(NotLoggedError);
            return false;
        }

        #endregion

        #region toolbraButtons
        #region controls

        /// <summary>
        /// Decides each row's visibility itself, and Handled stops the grid's own filtering. A row
        /// is hidden when the overdue toggle is on and DateTo is before now, when the read toggle
        /// is on and IsRead is set, or when a user filter is given and User does not contain it
        /// (case-sensitive). For example, with the read toggle on, a read message due tomorrow is
        /// hidden.
        /// </summary>
        private void bandedGridView_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            // For an empty list the grid's default visibility is left as it is.
            if (!_msgs.Any())
            {
                return;
            }
            // e.ListSourceRow indexes the data source, which is _msgs itself.
            var msg = _msgs[e.ListSourceRow];
            var visible = true;
            if (isOverdue_show.Checked)
            {
                if (msg.DateTo < DateTime.Now)
                {
                    visible = false;
                }
            }
            if (isRead_show.Checked)
            {
                if (msg.IsRead)
                {
                    visible = false;
                }
            }
            if (!string.IsNullOrWhiteSpace(_user) && !msg.User.Contains(_user))
            {
                visible = false;
            }
            e.Visible = visible;
            e.Handled = true;
        }

        /// <summary>
        /// Stores the typed text as the user filter and refilters. A null edit value makes _user
        /// null, which the filter treats as no filter.
        /// </summary>
        private void userNameExport_PropertiesChanged(object sender, EventArgs e)
        {
            var control = (TextEdit)sender;
            _user = control.EditValue as string;
            gridControl.RefreshDataSource();
        }

        /// <summary>
        /// Posting the check editor writes its value to the bound Msg at once, which raises
        /// CellValueChanged and reaches isRead_CheckChanged without leaving the cell.
        /// </summary>
        private void excludeMailisRead_EditValueChanged(object sender, EventArgs e)
        {
            bandedGridView.PostEditor();
        }

        /// <summary>
        /// Posts the Select box at once, so the row highlight and ExportButton_ItemClick see the
        /// new value.
        /// </summary>
        private void selectCheckEdit_EditValueChanged(object sender, EventArgs e)
        {
            bandedGridView.PostEditor();
        }

        /// <summary>
        /// Posts the picked date at once, so isRead_CheckChanged moves the message's start date.
        /// </summary>
        private void dateRepositoryItemDateEditDateFrom_CalendarTimeEdit(object sender, EventArgs e)
        {
            bandedGridView.PostEditor();
        }

        /// <summary>
        /// Posts the picked date at once, so isRead_CheckChanged moves the message's end date.
        /// </summary>
        private void dateRepositoryItemDateEdit1_CalendarTimeEdit(object sender, EventArgs e)
        {
            bandedGridView.PostEditor();
        }
        #endregion
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the component container, which holds the popup menu and bar manager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Container given to the popup menu and bar manager so they are disposed with the panel.
        /// </summary>
        private IContainer components;
        private GridControl gridControl;
        private BandedGridView bandedGridView;
        private BandedGridColumn dateFromColumn;
        private BandedGridColumn dateToColumn;
        private BandedGridColumn bandedGridColumn3;
        private BandedGridColumn bandedGridColumn4;
        private BandedGridColumn bandedGridColumn5;
        private BandedGridColumn bandedGridColumn6;
        private PopupMenu popupMenu;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem viewItem;
        private BarButtonItem exportItem;
        private BandedGridColumn selectColumn;
        private BandedGridColumn isReadColumn;
        private Bar toolBar;
        private BarEditItem editUser;
        private RepositoryItemTextEdit userRepositoryItemTextEdit;
        private BarButtonItem cb_CheckDevice;
        private BarButtonItem exportButton;
        private BarCheckItem isOverdue_show;
        private BarCheckItem isRead_show;
        private BarButtonItem connectButton;
        private Bar statusBar;
        private BarStaticItem statusItem;
        private GridBand selectBand;
        private GridBand periodBand;
        private GridBand dateFromBand;
        private GridBand dateToBand;
        private GridBand gridBand3;
        private GridBand gridBand4;
        private GridBand gridBand5;
        private GridBand gridBand6;
        private GridBand isReadBand;
        private RepositoryItemComboBox userComboBox;
        private BarListItem cbUserList;
        private RepositoryItemTextEdit hostRepositoryItemTextEdit;
        private BarEditItem editLogin;
        private RepositoryItemTextEdit loginRepositoryItemTextEdit;
        private BarEditItem editPass;
        private RepositoryItemTextEdit passwordRepositoryItemTextEdit;
        private RepositoryItemCheckEdit isReadCheckEdit;
        private RepositoryItemCheckEdit selectCheckEdit;
        private RepositoryItemDateEdit dateToDateEdit;
        private RepositoryItemDateEdit dateFromDateEdit;

        /// <summary>
        /// Builds the grid and the bars: a select band, a period band with from and to child bands,
        /// four read-only columns and the read-flag band. A format condition tints rows whose
        /// select column is true. A top toolbar holds the filter, exportButton, host, login,
        /// password and connect items, and a bottom bar shows the status. It also wires the grid,
        /// bar and panel events handled above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var styleFormatCondition1 = new StyleFormatCondition();
            this.selectColumn = new BandedGridColumn();
            this.selectCheckEdit = new RepositoryItemCheckEdit();
            this.bandedGridColumn4 = new BandedGridColumn();
            this.gridControl = new GridControl();
            this.bandedGridView = new BandedGridView();
            this.selectBand = new GridBand();
            this.periodBand = new GridBand();
            this.dateFromBand = new GridBand();
            this.dateFromColumn = new BandedGridColumn();
            this.dateFromDateEdit = new RepositoryItemDateEdit();
            this.dateToBand = new GridBand();
            this.dateToColumn = new BandedGridColumn();
            this.dateToDateEdit = new RepositoryItemDateEdit();
            this.gridBand3 = new GridBand();
            this.bandedGridColumn3 = new BandedGridColumn();
            this.gridBand4 = new GridBand();
            this.gridBand5 = new GridBand();
            this.bandedGridColumn5 = new BandedGridColumn();
            this.gridBand6 = new GridBand();
            this.bandedGridColumn6 = new BandedGridColumn();
            this.isReadBand = new GridBand();
            this.isReadColumn = new BandedGridColumn();
            this.isReadCheckEdit = new RepositoryItemCheckEdit();
            this.popupMenu = new PopupMenu(this.components);
            this.viewItem = new BarButtonItem();
            this.exportItem = new BarButtonItem();
            this.barManager = new BarManager(this.components);
            this.toolBar = new Bar();
            this.editUser = new BarEditItem();
            this.userRepositoryItemTextEdit = new RepositoryItemTextEdit();
            this.cb_CheckDevice = new BarButtonItem();
            this.exportButton = new BarButtonItem();
            this.isOverdue_show = new BarCheckItem();
            this.isRead_show = new BarCheckItem();
            this.cbUserList = new BarListItem();
            this.editLogin = new BarEditItem();
            this.loginRepositoryItemTextEdit = new RepositoryItemTextEdit();
            this.editPass = new BarEditItem();
            this.passwordRepositoryItemTextEdit = new RepositoryItemTextEdit();
            this.connectButton = new BarButtonItem();
            this.statusBar = new Bar();
            this.statusItem = new BarStaticItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.userComboBox = new RepositoryItemComboBox();
            this.hostRepositoryItemTextEdit = new RepositoryItemTextEdit();
            ((ISupportInitialize)this.selectCheckEdit).BeginInit();
            ((ISupportInitialize)this.gridControl).BeginInit();
            ((ISupportInitialize)this.bandedGridView).BeginInit();
            ((ISupportInitialize)this.dateFromDateEdit).BeginInit();
            ((ISupportInitialize)this.dateFromDateEdit.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)this.dateToDateEdit).BeginInit();
            ((ISupportInitialize)this.dateToDateEdit.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)this.isReadCheckEdit).BeginInit();
            ((ISupportInitialize)this.popupMenu).BeginInit();
            ((ISupportInitialize)this.barManager).BeginInit();
            ((ISupportInitialize)this.userRepositoryItemTextEdit).BeginInit();
            ((ISupportInitialize)this.loginRepositoryItemTextEdit).BeginInit();
            ((ISupportInitialize)this.passwordRepositoryItemTextEdit).BeginInit();
            ((ISupportInitialize)this.userComboBox).BeginInit();
            ((ISupportInitialize)this.hostRepositoryItemTextEdit).BeginInit();
            this.SuspendLayout();
            // 
            // selectColumn
            // 
            this.selectColumn.ColumnEdit = this.selectCheckEdit;
            this.selectColumn.FieldName = A.h.fi(339);
            this.selectColumn.Name = A.h.fi(339);
            this.selectColumn.Visible = true;
            this.selectColumn.Width = 27;
            // 
            // selectCheckEdit
            // 
            this.selectCheckEdit.AutoHeight = false;
            this.selectCheckEdit.Name = A.h.fi(352);
            this.selectCheckEdit.EditValueChanged += new EventHandler(this.selectCheckEdit_EditValueChanged);
            // 
            // bandedGridColumn4
            // 
            this.bandedGridColumn4.Caption = A.h.fi(413);
            this.bandedGridColumn4.FieldName = A.h.fi(413);
            this.bandedGridColumn4.Name = A.h.fi(413);
            this.bandedGridColumn4.OptionsColumn.AllowEdit = false;
            this.bandedGridColumn4.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn4.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn4.Visible = true;
            this.bandedGridColumn4.Width = 78;
            // 
            // gridControl
            // 
            this.gridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridControl.Location = new Point(0, 27);
            this.gridControl.MainView = this.bandedGridView;
            this.gridControl.Name = A.h.fi(432);
            this.gridControl.RepositoryItems.AddRange(new RepositoryItem[] { this.isReadCheckEdit, this.selectCheckEdit, this.dateToDateEdit, this.dateFromDateEdit });
            this.gridControl.Size = new Size(872, 331);
            this.gridControl.TabIndex = 2;
            this.gridControl.ViewCollection.AddRange(new BaseView[] { this.bandedGridView });
            // 
            // bandedGridView
            // 
            this.bandedGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.bandedGridView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            this.bandedGridView.Appearance.ViewCaption.Options.UseTextOptions = true;
            this.bandedGridView.Appearance.ViewCaption.TextOptions.HAlignment = HorzAlignment.Center;
            this.bandedGridView.Bands.AddRange(new GridBand[] { this.selectBand, this.periodBand, this.gridBand3, this.gridBand4, this.gridBand5, this.gridBand6, this.isReadBand });
            this.bandedGridView.Columns.AddRange(new BandedGridColumn[] { this.dateFromColumn, this.dateToColumn, this.bandedGridColumn3, this.bandedGridColumn4, this.bandedGridColumn5, this.bandedGridColumn6, this.selectColumn, this.isReadColumn });
            styleFormatCondition1.Appearance.BackColor = Color.FromArgb(192, 192, 255);
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Column = this.selectColumn;
            styleFormatCondition1.Condition = FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = true;
            styleFormatCondition1.Value2 = false;
            this.bandedGridView.FormatConditions.AddRange(new StyleFormatCondition[] { styleFormatCondition1 });
            this.bandedGridView.GridControl = this.gridControl;
            this.bandedGridView.Name = A.h.fi(463);
            this.bandedGridView.OptionsCustomization.AllowBandMoving = false;
            this.bandedGridView.OptionsCustomization.AllowBandResizing = false;
            this.bandedGridView.OptionsCustomization.AllowColumnMoving = false;
            this.bandedGridView.OptionsCustomization.AllowColumnResizing = false;
            this.bandedGridView.OptionsMenu.EnableColumnMenu = false;
            this.bandedGridView.OptionsView.ShowColumnHeaders = false;
            this.bandedGridView.OptionsView.ShowGroupPanel = false;
            this.bandedGridView.OptionsView.ShowIndicator = false;
            this.bandedGridView.CellValueChanged += new CellValueChangedEventHandler(this.isRead_CheckChanged);
            this.bandedGridView.CustomRowFilter += new RowFilterEventHandler(this.bandedGridView_CustomRowFilter);
            // 
            // selectBand
            // 
            this.selectBand.Columns.Add(this.selectColumn);
            this.selectBand.Name = A.h.fi(500);
            this.selectBand.VisibleIndex = 0;
            this.selectBand.Width = 27;
            // 
            // periodBand
            // 
            this.periodBand.AppearanceHeader.Options.UseTextOptions = true;
            this.periodBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.periodBand.Caption = A.h.fi(517);
            this.periodBand.Children.AddRange(new GridBand[] { this.dateFromBand, this.dateToBand });
            this.periodBand.Name = A.h.fi(517);
            this.periodBand.VisibleIndex = 1;
            this.periodBand.Width = 304;
            // 
            // dateFromBand
            // 
            this.dateFromBand.AppearanceHeader.Options.UseTextOptions = true;
            this.dateFromBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dateFromBand.Caption = A.h.fi(530);
            this.dateFromBand.Columns.Add(this.dateFromColumn);
            this.dateFromBand.Name = A.h.fi(539);
            this.dateFromBand.VisibleIndex = 0;
            this.dateFromBand.Width = 143;
            // 
            // dateFromColumn
            // 
            this.dateFromColumn.AppearanceCell.Options.UseTextOptions = true;
            this.dateFromColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.dateFromColumn.Caption = A.h.fi(530);
            this.dateFromColumn.ColumnEdit = this.dateFromDateEdit;
            this.dateFromColumn.FieldName = A.h.fi(304);
            this.dateFromColumn.Name = A.h.fi(304);
            this.dateFromColumn.Visible = true;
            this.dateFromColumn.Width = 143;
            // 
            // dateFromDateEdit
            // 
            this.dateFromDateEdit.AutoHeight = false;
            this.dateFromDateEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dateFromDateEdit.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dateFromDateEdit.Name = A.h.fi(560);
            this.dateFromDateEdit.EditValueChanged += new EventHandler(this.dateRepositoryItemDateEditDateFrom_CalendarTimeEdit);
            // 
            // dateToBand
            // 
            this.dateToBand.AppearanceHeader.Options.UseTextOptions = true;
            this.dateToBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.dateToBand.Caption = A.h.fi(623);
            this.dateToBand.Columns.Add(this.dateToColumn);
            this.dateToBand.Name = A.h.fi(628);
            this.dateToBand.VisibleIndex = 1;
            this.dateToBand.Width = 161;
            // 
            // dateToColumn
            // 
            this.dateToColumn.AppearanceCell.Options.UseTextOptions = true;
            this.dateToColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.dateToColumn.Caption = A.h.fi(623);
            this.dateToColumn.ColumnEdit = this.dateToDateEdit;
            this.dateToColumn.FieldName = A.h.fi(321);
            this.dateToColumn.Name = A.h.fi(321);
            this.dateToColumn.Visible = true;
            this.dateToColumn.Width = 161;
            // 
            // dateToDateEdit
            // 
            this.dateToDateEdit.AutoHeight = false;
            this.dateToDateEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dateToDateEdit.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.dateToDateEdit.Name = A.h.fi(645);
            this.dateToDateEdit.EditValueChanged += new EventHandler(this.dateRepositoryItemDateEdit1_CalendarTimeEdit);
            // 
            // gridBand3
            // 
            this.gridBand3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand3.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridBand3.Caption = A.h.fi(704);
            this.gridBand3.Columns.Add(this.bandedGridColumn3);
            this.gridBand3.Name = A.h.fi(713);
            this.gridBand3.VisibleIndex = 2;
            this.gridBand3.Width = 305;
            // 
            // bandedGridColumn3
            // 
            this.bandedGridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.bandedGridColumn3.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.bandedGridColumn3.Caption = A.h.fi(704);
            this.bandedGridColumn3.FieldName = A.h.fi(704);
            this.bandedGridColumn3.Name = A.h.fi(704);
            this.bandedGridColumn3.OptionsColumn.AllowEdit = false;
            this.bandedGridColumn3.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn3.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn3.Visible = true;
            this.bandedGridColumn3.Width = 305;
            // 
            // gridBand4
            // 
            this.gridBand4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand4.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridBand4.Caption = A.h.fi(413);
            this.gridBand4.Columns.Add(this.bandedGridColumn4);
            this.gridBand4.Name = A.h.fi(726);
            this.gridBand4.VisibleIndex = 3;
            this.gridBand4.Width = 78;
            // 
            // gridBand5
            // 
            this.gridBand5.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand5.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridBand5.Caption = A.h.fi(749);
            this.gridBand5.Columns.Add(this.bandedGridColumn5);
            this.gridBand5.Name = A.h.fi(760);
            this.gridBand5.VisibleIndex = 4;
            this.gridBand5.Width = 78;
            // 
            // bandedGridColumn5
            // 
            this.bandedGridColumn5.Caption = A.h.fi(749);
            this.bandedGridColumn5.FieldName = A.h.fi(749);
            this.bandedGridColumn5.Name = A.h.fi(749);
            this.bandedGridColumn5.OptionsColumn.AllowEdit = false;
            this.bandedGridColumn5.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn5.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn5.Visible = true;
            this.bandedGridColumn5.Width = 78;
            // 
            // gridBand6
            // 
            this.gridBand6.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand6.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridBand6.Caption = A.h.fi(775);
            this.gridBand6.Columns.Add(this.bandedGridColumn6);
            this.gridBand6.Name = A.h.fi(792);
            this.gridBand6.VisibleIndex = 5;
            this.gridBand6.Width = 141;
            // 
            // bandedGridColumn6
            // 
            this.bandedGridColumn6.AppearanceCell.Options.UseTextOptions = true;
            this.bandedGridColumn6.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.bandedGridColumn6.Caption = A.h.fi(775);
            this.bandedGridColumn6.FieldName = A.h.fi(775);
            this.bandedGridColumn6.Name = A.h.fi(775);
            this.bandedGridColumn6.OptionsColumn.AllowEdit = false;
            this.bandedGridColumn6.OptionsColumn.AllowFocus = false;
            this.bandedGridColumn6.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn6.Visible = true;
            this.bandedGridColumn6.Width = 141;
            // 
            // isReadBand
            // 
            this.isReadBand.AppearanceHeader.Options.UseTextOptions = true;
            this.isReadBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.isReadBand.Caption = A.h.fi(813);
            this.isReadBand.Columns.Add(this.isReadColumn);
            this.isReadBand.Name = A.h.fi(828);
            this.isReadBand.VisibleIndex = 6;
            this.isReadBand.Width = 75;
            // 
            // isReadColumn
            // 
            this.isReadColumn.Caption = A.h.fi(813);
            this.isReadColumn.ColumnEdit = this.isReadCheckEdit;
            this.isReadColumn.FieldName = A.h.fi(291);
            this.isReadColumn.Name = A.h.fi(291);
            this.isReadColumn.Visible = true;
            // 
            // isReadCheckEdit
            // 
            this.isReadCheckEdit.AutoHeight = false;
            this.isReadCheckEdit.Name = A.h.fi(845);
            this.isReadCheckEdit.EditValueChanged += new EventHandler(this.excludeMailisRead_EditValueChanged);
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.viewItem), new LinkPersistInfo(this.exportItem) });
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = A.h.fi(906);
            // 
            // viewItem
            // 
            this.viewItem.Caption = A.h.fi(933);
            this.viewItem.Id = 4;
            this.viewItem.Name = A.h.fi(946);
            this.viewItem.ItemClick += new ItemClickEventHandler(this.onView_ItemClick);
            // 
            // exportItem
            // 
            this.exportItem.Caption = A.h.fi(989);
            this.exportItem.Id = 2;
            this.exportItem.Name = A.h.fi(1002);
            this.exportItem.ItemClick += new ItemClickEventHandler(this.onExport_ItemClick);
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new Bar[] { this.toolBar, this.statusBar });
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[] { this.exportItem, this.viewItem, this.editUser, this.cb_CheckDevice, this.exportButton, this.isOverdue_show, this.isRead_show, this.connectButton, this.statusItem, this.cbUserList, this.editLogin, this.editPass });
            this.barManager.MaxItemId = 23;
            this.barManager.RepositoryItems.AddRange(new RepositoryItem[] { this.userRepositoryItemTextEdit, this.userComboBox, this.hostRepositoryItemTextEdit, this.loginRepositoryItemTextEdit, this.passwordRepositoryItemTextEdit });
            // 
            // toolBar
            // 
            this.toolBar.BarName = A.h.fi(1043);
            this.toolBar.DockCol = 0;
            this.toolBar.DockRow = 0;
            this.toolBar.DockStyle = BarDockStyle.Top;
            this.toolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.editUser),
                new LinkPersistInfo(this.cb_CheckDevice),
                new LinkPersistInfo(this.exportButton),
                new LinkPersistInfo(this.isOverdue_show, true),
                new LinkPersistInfo(this.isRead_show),
                new LinkPersistInfo(this.cbUserList),
                new LinkPersistInfo(this.editLogin),
                new LinkPersistInfo(this.editPass),
                new LinkPersistInfo(this.connectButton) });
            this.toolBar.OptionsBar.AllowQuickCustomization = false;
            this.toolBar.OptionsBar.DisableCustomization = true;
            this.toolBar.OptionsBar.DrawDragBorder = false;
            this.toolBar.OptionsBar.UseWholeRow = true;
            this.toolBar.Text = A.h.fi(1043);
            // 
            // editUser
            // 
            this.editUser.Caption = A.h.fi(1060);
            this.editUser.Edit = this.userRepositoryItemTextEdit;
            this.editUser.EditWidth = 224;
            this.editUser.Enabled = false;
            this.editUser.Id = 10;
            this.editUser.Name = A.h.fi(1073);
            this.editUser.PaintStyle = BarItemPaintStyle.Caption;
            this.editUser.EditValueChanged += new EventHandler(this.editUser_EditValueChanged);
            // 
            // userRepositoryItemTextEdit
            // 
            this.userRepositoryItemTextEdit.AutoHeight = false;
            this.userRepositoryItemTextEdit.Name = A.h.fi(1088);
            this.userRepositoryItemTextEdit.EditValueChanged += new EventHandler(this.userNameExport_PropertiesChanged);
            // 
            // cb_CheckDevice
            // 
            this.cb_CheckDevice.Caption = A.h.fi(1143);
            this.cb_CheckDevice.Enabled = false;
            this.cb_CheckDevice.Id = 11;
            this.cb_CheckDevice.Name = A.h.fi(1156);
            this.cb_CheckDevice.ItemClick += new ItemClickEventHandler(this.CheckDevice_ItemClick);
            // 
            // exportButton
            // 
            this.exportButton.Caption = A.h.fi(989);
            this.exportButton.Enabled = false;
            this.exportButton.Id = 12;
            this.exportButton.Name = A.h.fi(1175);
            this.exportButton.ItemClick += new ItemClickEventHandler(this.ExportButton_ItemClick);
            // 
            // isOverdue_show
            // 
            this.isOverdue_show.AllowAllUp = true;
            this.isOverdue_show.Caption = A.h.fi(1194);
            this.isOverdue_show.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
            this.isOverdue_show.Enabled = false;
            this.isOverdue_show.GroupIndex = 1;
            this.isOverdue_show.Id = 13;
            this.isOverdue_show.Name = A.h.fi(1219);
            this.isOverdue_show.CheckedChanged += new ItemClickEventHandler(this.isOverdue_show_CheckedChanged);
            // 
            // isRead_show
            // 
            this.isRead_show.AllowAllUp = true;
            this.isRead_show.Caption = A.h.fi(1242);
            this.isRead_show.CheckBoxVisibility = CheckBoxVisibility.BeforeText;
            this.isRead_show.Enabled = false;
            this.isRead_show.GroupIndex = 2;
            this.isRead_show.Id = 14;
            this.isRead_show.Name = A.h.fi(1261);
            this.isRead_show.CheckedChanged += new ItemClickEventHandler(this.isRead_show_CheckedChanged);
            // 
            // cbUserList
            // 
            this.cbUserList.Alignment = BarItemLinkAlignment.Right;
            this.cbUserList.Id = 20;
            this.cbUserList.Name = A.h.fi(1286);
            this.cbUserList.ListItemClick += new ListItemClickEventHandler(this.UserList_ItemClick);
            // 
            // editLogin
            // 
            this.editLogin.Alignment = BarItemLinkAlignment.Right;
            this.editLogin.Caption = A.h.fi(1307);
            this.editLogin.Edit = this.loginRepositoryItemTextEdit;
            this.editLogin.Enabled = false;
            this.editLogin.Id = 21;
            this.editLogin.Name = A.h.fi(1318);
            this.editLogin.PaintStyle = BarItemPaintStyle.Caption;
            // 
            // loginRepositoryItemTextEdit
            // 
            this.loginRepositoryItemTextEdit.AutoHeight = false;
            this.loginRepositoryItemTextEdit.Name = A.h.fi(1353);
            // 
            // editPass
            // 
            this.editPass.Alignment = BarItemLinkAlignment.Right;
            this.editPass.Caption = A.h.fi(1410);
            this.editPass.Edit = this.passwordRepositoryItemTextEdit;
            this.editPass.Enabled = false;
            this.editPass.Id = 22;
            this.editPass.Name = A.h.fi(1427);
            this.editPass.PaintStyle = BarItemPaintStyle.Caption;
            // 
            // passwordRepositoryItemTextEdit
            // 
            this.passwordRepositoryItemTextEdit.AutoHeight = false;
            this.passwordRepositoryItemTextEdit.Name = A.h.fi(1468);
            this.passwordRepositoryItemTextEdit.PasswordChar = '*';
            // 
            // connectButton
            // 
            this.connectButton.Alignment = BarItemLinkAlignment.Right;
            this.connectButton.Caption = A.h.fi(1531);
            this.connectButton.Enabled = false;
            this.connectButton.Id = 15;
            this.connectButton.Name = A.h.fi(1546);
            this.connectButton.ItemClick += new ItemClickEventHandler(this.Connect_ItemClick);
            // 
            // statusBar
            // 
            this.statusBar.BarName = A.h.fi(1567);
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.statusItem) });
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DisableCustomization = true;
            this.statusBar.OptionsBar.DrawBorder = false;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = A.h.fi(1567);
            // 
            // statusItem
            // 
            this.statusItem.AutoSize = BarStaticItemSize.None;
            this.statusItem.Id = 16;
            this.statusItem.Name = A.h.fi(1584);
            this.statusItem.Size = new Size(300, 0);
            this.statusItem.TextAlignment = StringAlignment.Near;
            this.statusItem.Width = 300;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Size = new Size(872, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 358);
            this.barDockControlBottom.Size = new Size(872, 29);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 29);
            this.barDockControlLeft.Size = new Size(0, 329);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(872, 29);
            this.barDockControlRight.Size = new Size(0, 329);
            // 
            // userComboBox
            // 
            this.userComboBox.AutoHeight = false;
            this.userComboBox.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.userComboBox.Name = A.h.fi(1603);
            // 
            // hostRepositoryItemTextEdit
            // 
            this.hostRepositoryItemTextEdit.AutoHeight = false;
            this.hostRepositoryItemTextEdit.Name = A.h.fi(1650);
            // 
            // MsgManagementPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = A.h.fi(1697);
            this.Size = new Size(872, 387);
            this.Text = A.h.fi(1734);
            this.SetControlSettings += new ControlSettingsEventHandler(this.MsgManagementPanel_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.MsgManagementPanel_GetControlSettings);
            this.Load += new EventHandler(this.MsgManagementPanel_Load);
            ((ISupportInitialize)this.selectCheckEdit).EndInit();
            ((ISupportInitialize)this.gridControl).EndInit();
            ((ISupportInitialize)this.bandedGridView).EndInit();
            ((ISupportInitialize)this.dateFromDateEdit.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)this.dateFromDateEdit).EndInit();
            ((ISupportInitialize)this.dateToDateEdit.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)this.dateToDateEdit).EndInit();
            ((ISupportInitialize)this.isReadCheckEdit).EndInit();
            ((ISupportInitialize)this.popupMenu).EndInit();
            ((ISupportInitialize)this.barManager).EndInit();
            ((ISupportInitialize)this.userRepositoryItemTextEdit).EndInit();
            ((ISupportInitialize)this.loginRepositoryItemTextEdit).EndInit();
            ((ISupportInitialize)this.passwordRepositoryItemTextEdit).EndInit();
            ((ISupportInitialize)this.userComboBox).EndInit();
            ((ISupportInitialize)this.hostRepositoryItemTextEdit).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
