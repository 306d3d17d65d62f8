using DataLoader;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using GarraTix;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AlnoVik.UI
{
	// The members the users control's designer wires and its parts call that no part holds, written from their callers.
	public partial class UserManagerServer
	{
		/// <summary>True once the editor holds a user loaded from the server; false while another is being loaded.</summary>
		private bool editorLoaded;

		private void UserManagerServer_Load(object sender, EventArgs e)
		{
			if (DesignMode)
				return;
			// The file sources the look-up offers; LoadFileList reads the chosen one from its EditValue.
			fileSourceLookUp.Properties.DataSource = new[]
			{
				new KeyValuePair<FileSource, string>(FileSource.CurrentUserFiles, StrSourceUserFiles),
				new KeyValuePair<FileSource, string>(FileSource.SentFiles, StrSourceDevOutbound),
				new KeyValuePair<FileSource, string>(FileSource.MergedFiles, StrSourceDevInbound),
				new KeyValuePair<FileSource, string>(FileSource.ViewerFilter, StrSourcePhoto),
				new KeyValuePair<FileSource, string>(FileSource.ProposedFiles, StrSourceConf),
			};
			fileSourceLookUp.Properties.ValueMember = "Key";
			fileSourceLookUp.Properties.DisplayMember = "Value";
			fileSourceLookUp.EditValue = FileSource.CurrentUserFiles;
		}

		private void OnFileSourceChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			if (e.NewValue is FileSource source)
				LoadFileList(source);
		}

		/// <summary>Enter in the password box connects, as the connect button does.</summary>
		private void OnPasswordKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
				ValidateAndSubmit(sender, e);
		}

		/// <summary>Enter in the user name box saves the user.</summary>
		private void OnNameKeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar != (char)Keys.Enter)
				return;
			e.Handled = true;
			SaveUser();
		}

		/// <summary>Top-level users cannot be collapsed.</summary>
		private void OnUserTreeBeforeCollapse(object sender, BeforeCollapseEventArgs e)
		{
			if (userTree.GetDataRecordByNode(e.Node) is UserItem item && string.IsNullOrEmpty(item.ParentLogin))
				e.CanCollapse = false;
		}

		/// <summary>Files of other users are drawn grey.</summary>
		private void OnFileTreeCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			if (fileTree.GetDataRecordByNode(e.Node) is UserFileItem item && item.Type == 3 && !item.IsMyFile)
				e.Appearance.ForeColor = Color.Gray;
		}

		/// <summary>Adds files from the disk to the selected user's files (under the focused folder), marked for upload.</summary>
		private void OnAddBarItemClick(object sender, ItemClickEventArgs e)
		{
			if (!(fileTree.DataSource is List<UserFileItem> files) || openFileDialog.ShowDialog(this) != DialogResult.OK)
				return;
			var parent = fileTree.GetDataRecordByNode(fileTree.FocusedNode) as UserFileItem;
			if (parent != null && parent.Type == 3)
				parent = files.FirstOrDefault(x => x.ID == parent.ParentID);
			parent ??= files.FirstOrDefault(x => x.Type == TagType.DIRECTORY);
			if (parent == null)
				return;
			foreach (var path in openFileDialog.FileNames)
			{
				var data = File.ReadAllBytes(path);
				files.Add(new UserFileItem { ID = Guid.NewGuid(), ParentID = parent.ID, Name = Path.GetFileName(path), Data = data, Length = data.Length, Type = 3, IsNew = true, IsChecked = true, IsMyFile = true });
			}
			fileTree.RefreshDataSource();
			closeButton.Enabled = true;
		}

		/// <summary>Takes the focused file's upload mark off, so that saving deletes it.</summary>
		private void OnDeleteFileBarItemClick(object sender, ItemClickEventArgs e)
		{
			if (fileTree.GetDataRecordByNode(fileTree.FocusedNode) is UserFileItem item && item.Type == 3)
			{
				item.Selected = false;
				fileTree.RefreshDataSource();
				closeButton.Enabled = true;
			}
		}

		private void OnTransferBarItemClick(object sender, ItemClickEventArgs e)
		{
			if (e.Item == downloadBarItem)
				OnActionButtonClick(sender, e);
			else if (e.Item == deleteBarItem)
				OnDeleteFileBarItemClick(sender, e);
		}

		private void OnFileBarItemClick(object sender, ItemClickEventArgs e)
		{
			if (e.Item == collapseBarItem)
				fileTree.CollapseAll();
		}

		private void OnResetButtonClick(object sender, EventArgs e)
		{
			ResetFields();
		}

		private void OnCloseButton2Click(object sender, EventArgs e)
		{
			CheckLoginAndReload();
		}

		private void OnUserFilesMouseUp(object sender, MouseEventArgs e)
		{
			if (!e.Button.HasFlag(MouseButtons.Right))
				return;
			downloadBarItem.Enabled = deleteBarItem.Enabled = userFilesView.SelectedRowsCount > 0;
			gridContextMenu.ShowPopup(assignedDeviceGrid.PointToScreen(e.Location));
		}

		private void OnFileListLoaded(Task<GetFileListResult> task)
		{
			if (task.IsFaulted)
			{
				shellProvider.ShowPopup(defaultTitle, string.Format(StrCantReadFileList, task.Exception?.InnerException?.Message), false);
				return;
			}
			Invoke(new Action(new FileTreeBuilder { Owner = this, FileListTask = task }.BuildFileTree));
		}

		private void ReadUserFileList(Task<GetFileListResult> task) => OnFileListLoaded(task);

		private void BindTreeData(Task<Dictionary<int, GetFileListResult>> task)
		{
			new FileListState { Owner = this, ResultsTask = task }.BindTreeData();
		}

		private void FillPosition(Task<IEnumerable<ResponseLastPosition>> task)
		{
			if (task.IsFaulted)
				return;
			Invoke(new Action(new LastPositionRefresher { Owner = this, LastPositionTask = task }.ApplyLastPositions));
		}

		/// <summary>Downloads one file to a place the user picks.</summary>
		private void DownloadFile(UserFileItem item)
		{
			saveFileDialog.FileName = item.Name;
			if (item.Item == null || saveFileDialog.ShowDialog(this) != DialogResult.OK)
				return;
			var handler = new FileDownloadHandler { Owner = this, DestinationPath = saveFileDialog.FileName, Popup = shellProvider.CreateAsyncPopup() };
			handler.Popup.Show(StrLoadingFile, item.Name, StrCancel);
			handler.Popup.Maximum = item.Item.Length;
			dataLoader.GetFileAsync(item.Item, handler.ReportDownloadProgress).ContinueWith(handler.OnDownloadCompleted);
		}

		private sealed partial class FileImportContext
		{
			// The save step's names for what the download step holds.
			private UserManagerServer owner => Owner;
			private IAsyncProgressPopup progressPopup => Popup;
			private string parentPath => HeaderText;
			private string selectedFolder => FooterText;
		}
	}

	/// <summary>The kinds of rows of the users control's file tree (UserFileItem.Type; a file is 3).</summary>
	internal static class TagType
	{
		public const int UNK = 0;
		public const int FOLDER = 1;
		public const int DIRECTORY = 2;
	}

	internal static class StringExtenders
	{
		// string.EndsWith(char) is not in .NET Framework 4.8.
		public static bool EndsWith(this string text, char value) => text.Length > 0 && text[text.Length - 1] == value;
	}
}
