/*
 * Drives the explorer grid's toolbar. UpdateItemStates enables commands from the type of the shown
 * container (DataSourceItems) and the current selection (SelectedItems, SelectedRowHandles). The
 * click handlers then re-check those same types before acting: they add, edit, remove or activate
 * items, export names, or start a download. A server edit updates the entry in place when its
 * server type is unchanged; otherwise the entry is swapped in explorerItems. A download is set up
 * in a dialog and queued on taskProvider.
 */
using RennoNo.UI.Controls;
using RennoNo.UI.Module.Form.ExplorerItems;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Form.Settings;

public sealed partial class ExplorerForm : ModuleControl
{
	void UpdateItemStates()
	{
		bool hasDeviceItems = false, hasOtherItems = false;

		UpdateButtonsEnabled();

		foreach (var item in SelectedItems)
			switch (item)
			{
				// A single selected DeviceItem is enough to disable import, even when other kinds
				// of items are also selected.
				case DeviceItem:
					hasDeviceItems = true;
					continue;
				default:
					hasOtherItems = true;
					break;
			}

		bool isServerLevel = DataSourceItems is ServerUsersCollection || DataSourceItems is ServerList;
		addServerItem.Enabled = DataSourceItems is ServerList;
		addUserItem.Enabled = DataSourceItems is ServerUsersCollection;
		// At billing level, copy needs at least one selected binary file whose IsBinFile is true;
		// user and device levels only need a selection.
		copyItem.Enabled = SelectedRowHandles.Any() && (DataSourceItems is UserItem || DataSourceItems is DeviceCollection
			|| (DataSourceItems is BillingItem && SelectedItems.OfType<BinaryFileItem>().Any(i => i.IsBinFile)));
		editItem.Enabled = SelectedRowHandles.Any() && isServerLevel;
		renameItem.Enabled = isServerLevel && SelectedRowHandles.Length == 1;
		activateItem.Enabled = SelectedRowHandles.Any() && isServerLevel;

		// All returns true on an empty sequence, so the check mark shows when no selected item is
		// IActivatable.
		activateItem.Checked = SelectedItems.OfType<IActivatable>().All(i => i.IsActive);

		downloadItem.Enabled = SelectedRowHandles.Any() && SelectedItems.All(i => i is BillingItem) && fileProvider.IsAvailable;
		importItem.Enabled = hasOtherItems && !hasDeviceItems && fileProvider.IsAvailable;

		// Removal is enabled whenever the container holds items, even with no selection.
		removeItem.Enabled = DataSourceItems.Any();
	}

	void AddServerClick(object sender, ItemClickEventArgs e)
	{
		if (DataSourceItems is not ServerList)
			return;

		if (SetupServerForm.ShowServerEditor(shell, explorerItems, null) is Server server)
			AddItem(CreateServerItem(server));
	}

	void AddUserClick(object sender, ItemClickEventArgs e)
	{
		if (DataSourceItems is not ServerUsersCollection serverUsers)
			return;

		if (SetupUserForm.CreateCorrectUser(shell, proxyDataLoaderCreator, serverUsers, null, false, null) is User user)
			AddItem(CreateUserItem(user));
	}

	private void RemoveItemsClick(object sender, ItemClickEventArgs e)
	{
		var selection = SelectedRowHandles;

		if (XtraMessageBox.Show(
				string.Format(str_RemoveItemsQuestion, selection.Length),
				str_RemoveItemsCaption,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1) == DialogResult.No)
			return;

		try
		{
			// The first selected handle is kept so focus can return near the removed rows
			// afterwards.
			var pos = selection[0];
			// Data indexes are removed highest first so each removal leaves the lower indexes
			// valid: for rows 2 and 5, removing 5 and then 2 hits both intended items, while
			// ascending order would remove the item that shifted into index 4.
			var rowHandles = selection.Select(GetDataRowIndex).OrderByDescending(i => i).ToArray();

			foreach (var item in rowHandles)
				DataSourceItems.RemoveAt(item);

			breadCrumbEdit.ResetNavigationHistory();
			UpdateNavigationButtons();

			// If the old position is past the new end, focus moves to the last row: 3 rows left
			// and pos 4 gives row 2. An empty grid gives -1 and leaves focus alone.
			if (pos >= MainColumnView.RowCount) pos = MainColumnView.RowCount - 1;

			if (pos < 0) return;

			MainColumnView.FocusedRowHandle = pos;
			MainColumnView.SelectRow(MainColumnView.FocusedRowHandle);

		}
		catch (Exception) { }
	}

	void ExportFileNamesClick(object e, ItemClickEventArgs args)
	{
		var source = DataSourceItems;

		// At billing level the full names of the selected binary files are exported. At device or
		// user level the folder paths of the selected billing items are exported. Any other
		// container exports nothing.
		if (source is BillingItem)
			FileExporter.Export(SelectedItems.OfType<BinaryFileItem>().Select(fileProvider.GetFullFileName));
		else if (source is DeviceCollection || source is UserItem)
			FileExporter.Export(SelectedItems.OfType<BillingItem>().Select(GetFolderPath));
	}

	void EditItemClick(object sender, ItemClickEventArgs e)
	{
		// Only the first selected item is edited.
		var selectedRow = SelectedItems.FirstOrDefault();

		if (selectedRow is null)
			return;

		if (selectedRow is ServerEntry serverItem)
		{
			var server = SetupServerForm.ShowServerEditor(shell, explorerItems, serverItem);

			if (server is null)
				return;

			var replacedItem = CreateServerItem(server);

			// With the same server type, name, address and active state are copied onto the
			// existing entry and its loaded contents are cleared. For a user-bearing server, each
			// user's contents are cleared instead.
			if (serverItem.Server.GetType() == replacedItem.Server.GetType())
			{
				serverItem.Name = replacedItem.Name;
				serverItem.Address = replacedItem.Address;
				serverItem.IsActive = replacedItem.IsActive;

				if (serverItem is ServerUsersCollection serverUsers)
				{
					foreach (UserItem user in serverUsers)
						user.Clear();
					return;
				}

				serverItem.Clear();
				return;
			}

			explorerItems.Remove(serverItem);
			explorerItems.Add(replacedItem);

			// Users move to the new server only if it supports their authentication type; each is
			// cleared before being added, and the rest are dropped with the old entry.
			if (serverItem is ServerUsersCollection userParent && replacedItem is ServerUsersCollection newUserParent)
			{
				var supported = replacedItem.SupportedAuthenticationTypes;
				foreach (UserItem user in userParent)
					if (supported.HasFlag(user.UserCredentials.AuthenticationType))
					{
						user.Clear();
						newUserParent.Add(user);
					}
			}
		}
		else if (selectedRow is UserItem replacedUser &&
			SetupUserForm.CreateCorrectUser(shell, proxyDataLoaderCreator, (IServerWithUsers)DataSourceItems, replacedUser, false, null) is User editedUser)
		{
			replacedUser.IsActive = editedUser.IsActive;

			// Loaded data is discarded only when the credentials actually change; the active state
			// is always updated.
			if (!replacedUser.UserCredentials.Equals(editedUser.UserCredentials))
			{
				replacedUser.UserCredentials = editedUser.UserCredentials;
				replacedUser.Clear();
			}
		}
	}

	void ViewOptionClick(object o, ItemClickEventArgs e)
	{
		// The bar item's new checked state is applied to every selected activatable item.
		var setState = (e.Item as BarCheckItem)!.Checked;
		SelectedItems.OfType<IActivatable>().ForEach(i => i.IsActive = setState);
	}

	void DownloadClick(object o, ItemClickEventArgs e)
	{
		bool any = SelectedRowHandles.Any();

		if (!any)
			return;

		// These checks repeat the conditions that enable downloadItem, except file provider
		// availability.
		if (!SelectedItems.All(item => item is BillingItem))
			return;

		var billingItems = SelectedItems.Cast<BillingItem>();
		var selectedServer = FindSelectedDirectory();
		var selectedUser = FindSelectedCollection();
		var downloadForm = new DownloadSettingsForm(shell, loadingTaskNameFormats, selectedServer, selectedUser?.UserCredentials, billingItems,
			fileProvider, loadedFileHandler, directoryLocker, photoProvider, photoDirectoryLocker, proxyDataLoaderCreator);

		shell.TranslateForm(downloadForm);
		downloadForm.ShowDialog();

		var loadingTask = downloadForm.LoadingTask;

		// No task from the dialog means nothing is queued.
		if (loadingTask is null)
			return;

		loadingTask.Priority = LoadingTaskPriority.High;

		taskProvider.Add(loadingTask);
	}
}
