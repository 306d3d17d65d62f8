/*
 * Handles the explorer control's toolbar commands, hotkeys, item construction and teardown.
 * Loading files groups the selected binary files by file type and builds one loading task per
 * type. All of these tasks share a single proxy loader, and they are bundled into a pool that is
 * handed to the task provider. The enable and disable handlers toggle IsActive on server entries
 * or on users inside ServerUsersCollection items of explorerItems, and the filtered variants first
 * run ApplyToServers or ApplyToDevices. ProcessCmdKey maps navigation keys, and Dispose detaches
 * the event handlers that UnsubscribeFromEvents lists.
 */
namespace RennoNo.UI.Module.Form.Settings
{
    using ServerProtocol;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RennoNo.UI.Module.Loading.LoadingTask;
    using RennoNo.UI.Module.Form.ExplorerItems;
    using DevExpress.XtraBars;
    using System.Drawing;
    using DevExpress.Utils;
    using System.Windows.Forms;
    using ServerProtocol.Universal;
    using ServerProtocol.Universal.Requests;
    using ServerProtocol.Structure;
    using ServerProtocol.Structure.Version3;
    using GarraTix.UI;
    using GarraTix;

    /// <summary>
    /// Представляет форму обзорного окна находимых на сервере файлов
    /// </summary>
    public sealed partial class ExplorerForm : ModuleControl
    {
        #region event implementations
        private void OnLoadFilesItemClick(object sender, ItemClickEventArgs e)
        {
            // Items of any other type in the selection are ignored; if no binary files remain,
            // nothing is created or queued.
            var binFiles = this.SelectedItems.OfType<BinaryFileItem>().ToList();

            if (!binFiles.Any())
            {
                return;
            }

            // For example, two selected files of type A and one of type B give two groups, so two
            // tasks are built and the pool is told to expect 2.
            var pendingFiles = binFiles.GroupBy(x => x.FileType).ToDictionary(x => x.Key, x => x.ToList());
            var credentials = this.FindSelectedGroup();
            var user = this.FindSelectedCollection();
            var server = this.FindSelectedDirectory();
            // When no collection is selected, null credentials are passed to the loader creator;
            // the same loader instance is shared by every task below.
            IDataLoader proxyDataLoader = this.proxyDataLoaderCreator.Create(server, user != null ? user.UserCredentials : null, ProxyTarget.Files);
            List<IFileLoadingTask> fileLoadingTasks = new List<IFileLoadingTask>(pendingFiles.Count);

            foreach (var pendingFileGroup in pendingFiles)
            {
                RequestFileType requestFileType = pendingFileGroup.Key;
                // Each file type gets a single request that carries the serial number, the
                // password and every file request of that type.
                var requestComplexes = new List<DeviceFilesRequest>
                {
                    new DeviceFilesRequest(credentials.SerialNumber, credentials.Password, pendingFileGroup.Value.Select(x => x.FileRequest).ToList())
                };

                fileLoadingTasks.Add(new SelectedFileLoadingTask(requestFileType, proxyDataLoader, requestComplexes, this.fileProvider, this.loadedFileHandler, this.directoryLocker));
            }

            // The task count passed equals the number of distinct file types, while the name shows
            // the total number of selected files, for example 3 in the case above.
            FileLoadingTaskPool fileLoadingTaskPool = new FileLoadingTaskPool(pendingFiles.Keys.Count, fileLoadingTasks)
            {
                Priority = 3,
                Name = string.Format(this.loadingTaskNameFormats.str_LoadingFilesTaskName, binFiles.Count, credentials.SerialNumber)
            };

            this.taskProvider.Add(fileLoadingTaskPool);
        }

        private void OnSelectAllItemClick(object sender, ItemClickEventArgs e)
        {
            gridView.SelectAll();
        }

        /// <summary>
        /// Apply is enabled exactly when the data source is a ServerUsersCollection or a
        /// ServerList; Remove is enabled only in every other case, and only while at least one row
        /// is selected.
        /// </summary>
        private void UpdateButtonsEnabled()
        {
            var isActive = this.DataSourceItems is ServerUsersCollection || this.DataSourceItems is ServerList;
            this.applyButton.Enabled = isActive;
            this.removeButton.Enabled = !isActive && this.SelectedRowHandles.Any();
        }

        private void OnLoadAllItemsClick(object sender, EventArgs e)
        {
            // Runs the add-server handler first and then the add-user handler, in that order.
            this.addServerItem.PerformClick(); this.addUserItem.PerformClick();
        }

        private void OnStopItemClick(object sender, EventArgs e)
        {
            // Forwards to whatever handler is bound to editItem.
            this.editItem.PerformClick();
        }

        private void OnEnableAllServersClick(object sender, ItemClickEventArgs e)
        {
            // Every ServerEntry is switched on, whether or not it passes the current filter.
            foreach (var server in this.explorerItems.OfType<ServerEntry>())
            {
                server.IsActive = true;
            }
        }

        private void OnEnableFilteredServersClick(object sender, ItemClickEventArgs e)
        {
            // ApplyToServers runs over the whole list before the lazy query below is enumerated,
            // so the query sees the state after it.
            this.ApplyToServers(this.explorerItems);

            // Only inactive entries are touched, so the IsActive setter runs only where the value
            // actually changes.
            foreach (var server in this.explorerItems.OfType<ServerEntry>().Where(x => !x.IsActive))
            {
                server.IsActive = true;
            }
        }

        private void OnDisableFilteredServersClick(object sender, ItemClickEventArgs e)
        {
            this.ApplyToServers(this.explorerItems);

            // Mirrors the enable case: only active entries are switched off.
            foreach (var server in this.explorerItems.OfType<ServerEntry>().Where(x => x.IsActive))
            {
                server.IsActive = false;
            }
        }

        private void OnDisableAllServersClick(object sender, ItemClickEventArgs e)
        {
            foreach (var server in this.explorerItems.OfType<ServerEntry>())
            {
                server.IsActive = false;
            }
        }

        private void OnEnableAllUsersClick(object sender, ItemClickEventArgs e)
        {
            // Users are flattened from every ServerUsersCollection in the list; items held in
            // other kinds of entries are not reached.
            var users = this.explorerItems.OfType<ServerUsersCollection>().SelectMany(x => x.OfType<UserItem>());

            foreach (var user in users)
            {
                user.IsActive = true;
            }
        }

        private void OnEnableFilteredUsersClick(object sender, ItemClickEventArgs e)
        {
            // The list is materialised once, so ApplyToDevices and the user query work on the same
            // set of collections.
            var collections = this.explorerItems.OfType<ServerUsersCollection>().ToList();

            foreach (var collection in collections)
            {
                this.ApplyToDevices(collection);
            }

            // Evaluated lazily, after every collection has gone through ApplyToDevices.
            var users = collections.SelectMany(x => x.OfType<UserItem>()).Where(x => !x.IsActive);

            foreach (var user in users)
            {
                user.IsActive = true;
            }
        }

        private void OnDisableFilteredUsersClick(object sender, ItemClickEventArgs e)
        {
            var collections = this.explorerItems.OfType<ServerUsersCollection>().ToList();

            foreach (var collection in collections)
            {
                this.ApplyToDevices(collection);
            }

            // Only active users are switched off, after the same ApplyToDevices pass.
            var users = collections.SelectMany(x => x.OfType<UserItem>()).Where(x => x.IsActive);

            foreach (var user in users)
            {
                user.IsActive = false;
            }
        }

        private void OnDisableAllUsersClick(object sender, ItemClickEventArgs e)
        {
            var users = this.explorerItems.OfType<ServerUsersCollection>().SelectMany(x => x.OfType<UserItem>());

            foreach (var user in users)
            {
                user.IsActive = false;
            }
        }
        #endregion

        #region hotkeys

        /// <summary>Processes a command key.</summary>
        /// <param name="msg"> [in,out] The message, passed by reference, that represents the Win32 message to process.</param>
        /// <param name="keyData">  One of the System.Windows.Forms.Keys values that represents the key to process.</param>
        /// <returns> true if the character was processed by the control; otherwise, false.</returns>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Each handled case returns true so the key is consumed and the base class never sees
            // it; any key that is not matched goes to the base implementation.
            switch (keyData)
            {
                // Both Enter cases require gridControl to have focus, and IsGridFocused picks
                // between them: false opens the selected item, true applies the find panel text as
                // a filter.
                case Keys.Enter when gridControl.IsFocused && !IsGridFocused:
                {
                    this.OpenSelectedItem();

                    return true;
                }
                case Keys.Enter when gridControl.IsFocused && IsGridFocused:
                {
                    this.gridView.ApplyFindFilter(this.gridView.FindPanelText);

                    return true;
                }
                // When IsGridFocused is true, Backspace is not handled here and reaches the base
                // implementation.
                case Keys.Back when !IsGridFocused:
                {
                    this.NavigateBack();

                    return true;
                }
                case Keys.F5:
                {
                    this.ReloadDirectory();

                    return true;
                }
                // keyData must match exactly, so Alt+Shift+Up does not navigate up.
                case Keys.Alt | Keys.Up:
                {
                    this.NavigateUp();

                    return true;
                }
                case Keys.Alt | Keys.Left:
                {
                    this.NavigateBack();

                    return true;
                }
                case Keys.Alt | Keys.Right:
                {
                    this.NavigateForward();

                    return true;
                }
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        #endregion

        /// <summary>
        /// Requires the current modifiers to equal key exactly: with Ctrl+Shift held, passing
        /// Control gives false.
        /// </summary>
        private bool IsExactModifierState(System.Windows.Forms.Keys key)
        {
            return (System.Windows.Forms.Control.ModifierKeys == key);
        }

        private static bool HasModifierKey(System.Windows.Forms.Keys key)
        {
            // True when any bit of key is held: with Ctrl+Shift held, passing Control gives true.
            return ((System.Windows.Forms.Control.ModifierKeys & key) != 0);
        }

        private IEnumerable<Image> GetItemImages(ExplorerItem2 item, ImageCollection imageCollection)
        {
            // Lazily maps each name from GetItemNames to the image stored under that name in the
            // given collection.
            return GetItemNames(item).Select(name => imageCollection.Images[name]);
        }

        private ServerEntry CreateServerItem(ServerProtocol.Structure.Server server)
        {
            // The ServerV3 test comes first, so a server that matches it becomes a
            // DeviceCollection; only otherwise is ServerWithUsers tried.
            if (server is ServerV3 server3)
            {
                return new DeviceCollection(server3, this.proxyDataLoaderCreator);
            }
            else if (server is ServerWithUsers server2)
            {
                return new ServerUsersCollection(server2, this.proxyDataLoaderCreator);
            }
            else
            {
                // Any other server type throws instead of producing an entry.
                throw new ArgumentException(nameof(server), $"{nameof(server)} parameter requires {typeof(ServerWithUsers)} or {typeof(ServerV3)} types");
            }
        }
        private UserItem CreateUserItem(ServerProtocol.Structure.User user)
        {
            return new UserItem(user);
        }

        private void OnRefreshClick(object sender, EventArgs e)
        {
            this.DataSourceItems.Refresh();
        }

        private void UnsubscribeFromEvents()
        {
            // The null checks let this run even when a provider or data source was never assigned.
            if (this.taskProvider != null)
            {
                this.taskProvider.FileLoadingProgress -= this.OnFileLoadingProgress;
                this.taskProvider.FileLoaded -= this.OnFileLoaded;
            }

            if (this.serverDeviceProvider != null)
            {
                this.serverDeviceProvider.ServerListChanged -= this.RefreshSafely;
            }

            if (this.DataSourceItems != null)
            {
                this.DataSourceItems.RefreshFailed -= this.ShowRefreshError;
                this.DataSourceItems.StateChanged -= this.OnItemsChanged;
                this.DataSourceItems.ListChanged -= this.HandleListChanged;
                // Refresh is called after the three handlers are detached, so that refresh does
                // not reach them.
                this.DataSourceItems.Refresh();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true, and the base Dispose is called in
            // both cases.
            if (disposing)
            {
                this.UnsubscribeFromEvents();
                this.components?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
