/*
 * Holds the small state objects that UserManagerServer's asynchronous callbacks, LINQ predicates
 * and UI-thread invocations capture. For uploads, FileTransferState builds put requests whose
 * folder path comes from walking parents with ParentLookup. ProgressHandler and ProgressUpdater
 * push upload progress onto the progress bar, and WaitAndRefresh reloads the file list once the
 * transfers end. Other objects rebuild the file tree, apply last positions to the device grid,
 * fill the user editor, and report downloads and imports in a popup. Several of them read
 * Task.Result, which blocks until the task finishes and throws if it faulted.
 */
using GarraTix;
using GarraTix.Classes;
using DataLoader;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AlnoVik.UI;

public partial class UserManagerServer : UserControl
{
	/// <summary>
	/// Carries the file list, the target user and the owning control that the upload and delete
	/// callbacks share; Files must hold every ancestor of an item being uploaded.
	/// </summary>
	private sealed class FileTransferState
	{
		public List<UserFileItem> Files;

		public UserItem User;

		public UserManagerServer Owner;

		internal RequestPutFile BuildPutRequest(UserFileItem item)
		{
			ParentLookup lookup = new ParentLookup();
			lookup.Source = item;
			List<string> folders = new List<string>();
			// First throws if no item has the source's ParentID. Each loop step prepends the
			// parent's name and moves one level up through IsParentOfTarget. The loop stops at the
			// first ancestor whose Type is not FOLDER, and that ancestor is left out of the path.
			lookup.Parent = Files.First(lookup.IsParentOfSource);
			while (lookup.Parent.Type == TagType.FOLDER)
			{
				folders.Insert(0, lookup.Parent.Name);
				lookup.Parent = Files.First(lookup.IsParentOfTarget);
			}
			// Example: "a.txt" inside folder B, inside folder A, under a non-folder root gives
			// folders [A, B] and the prefix "A\B\" on Windows, so the request path is "A\B\a.txt";
			// with no folder ancestors the prefix is empty.
			string folderPath = folders.Any() ? (folders.Aggregate((string a, string b) => a + Path.DirectorySeparatorChar + b) + Path.DirectorySeparatorChar) : "";
			RequestPutFile request = new RequestPutFile(User.Login, folderPath + lookup.Source.Name, lookup.Source.Data, 0, -1);
			// Sources longer than 1,000,000 get a SplitTo of 1,000,000; smaller ones get 0.
			request.SplitTo = (lookup.Source.Length > 1000000) ? 1000000 : 0;
			return request;
		}

		internal RequestDeleteFile BuildDeleteRequest(UserFileItem item)
		{
			return new RequestDeleteFile(User.Login, item.Item.FileName);
		}

		/// <summary>
		/// state must be a Task[]. Any exception while waiting, including a faulted task, is
		/// swallowed, and the finally block still requests a fresh file list, so the list reloads
		/// whether or not the transfers succeeded; the one-second pause comes before that reload.
		/// </summary>
		internal void WaitAndRefresh(object state)
		{
			try
			{
				Task.WaitAll(state as Task[]);
				Thread.Sleep(1000);
			}
			catch
			{
			}
			finally
			{
				Owner.dataLoader.GetFileListAsync(User.Login).ContinueWith(Owner.OnFileListLoaded);
			}
		}
	}

	private sealed class ProgressHandler
	{
		/// <summary>
		/// Sum of the totals of completed transfers; the bar shows this plus the current transfer's
		/// bytes.
		/// </summary>
		public int BytesDone;

		public FileTransferState Upload;

		internal bool OnProgress(RequestPutFile request, ResponsePutFile response, int bytes, int total)
		{
			ProgressUpdater updater = new ProgressUpdater();
			updater.Handler = this;
			updater.Delta = bytes;
			// Invoke runs UpdatePosition on the control's thread and waits for it, so the bar
			// shows BytesDone plus this report before BytesDone advances. Example: with BytesDone
			// 500, a report of 200 of 300 shows 700; the final report of 300 shows 800, and then
			// BytesDone becomes 800.
			Upload.Owner.Invoke(new Action(updater.UpdatePosition));
			if (updater.Delta == total)
			{
				BytesDone += updater.Delta;
			}
			// WaitOne(0) polls readyEvent without blocking; the method returns true while the
			// event is unsignaled and false once it is set.
			return !Upload.Owner.readyEvent.WaitOne(0);
		}
	}

	private sealed class ParentLookup
	{
		public UserFileItem Source;

		public UserFileItem Parent;

		internal bool IsParentOfSource(UserFileItem item)
		{
			return item.ID == Source.ParentID;
		}

		/// <summary>
		/// Reads the current Parent on each call, so reassigning Parent between calls moves the
		/// match one level higher each time.
		/// </summary>
		internal bool IsParentOfTarget(UserFileItem item)
		{
			return item.ID == Parent.ParentID;
		}
	}

	private sealed class ProgressUpdater
	{
		public int Delta;

		public ProgressHandler Handler;

		internal void UpdatePosition()
		{
			Handler.Upload.Owner.progressBar.Position = Handler.BytesDone + Delta;
		}
	}

	private sealed class DeviceFactory
	{
		public Dictionary<int, GroupOrElementInfo> InfoById;

		public UserManagerServer Owner;

		public Dictionary<int, int> ExcludedPelrimex;

		/// <summary>
		/// CreateDevice and CreateDeviceItem build the same DeviceItem from the id, the shared info
		/// map and the owner's shell provider.
		/// </summary>
		internal DeviceItem CreateDevice(int id)
		{
			return new DeviceItem(id, InfoById, Owner.shellProvider);
		}

		/// <summary>
		/// True for ids absent from the keys of ExcludedPelrimex.
		/// </summary>
		internal bool IsNotExcluded(int id)
		{
			return !ExcludedPelrimex.ContainsKey(id);
		}

		internal DeviceItem CreateDeviceItem(int id)
		{
			return new DeviceItem(id, InfoById, Owner.shellProvider);
		}
	}

	private sealed class LastPositionRefresher
	{
		public UserManagerServer Owner;

		public Task<IEnumerable<ResponseLastPosition>> LastPositionTask;

		internal void ApplyLastPositions()
		{
			DeviceItem device = null;
			// Returns without touching the grid when its data source is not a DeviceItem array.
			DeviceItem[] devices = Owner.assignedDeviceGrid.DataSource as DeviceItem[];
			if (devices == null)
			{
				return;
			}
			ResponseLastPosition[] positions = LastPositionTask.Result.ToArray();
			for (int i = 0; i < positions.Length; i++)
			{
				DeviceMatcher matcher = new DeviceMatcher();
				matcher.Position = positions[i];
				device = devices.FirstOrDefault(matcher.MatchesDevice);
				// Positions with no matching device, or with a DateTime.MinValue timestamp, are
				// skipped; the others overwrite Last with the time converted to local time.
				if (device != null && matcher.Position.DT != DateTime.MinValue)
				{
					device.Last = matcher.Position.DT.ToLocalTime();
				}
			}
			// RefreshDataSource and Invalidate make the grid repaint the changed Last values.
			Owner.assignedDeviceGrid.RefreshDataSource();
			Owner.assignedDeviceGrid.Invalidate();
		}
	}

	private sealed class DeviceMatcher
	{
		public ResponseLastPosition Position;

		internal bool MatchesDevice(DeviceItem device)
		{
			return device.ID == Position.ID;
		}
	}

	private sealed class FileTreeBuilder
	{
		public UserManagerServer Owner;

		public Task<GetFileListResult> FileListTask;

		/// <summary>
		/// Rebuilds the tree from two synthetic roots with fresh Guids. Other users' entries are placed
		/// under the common root and the selected user's under the user root.
		/// </summary>
		internal void BuildFileTree()
		{
			Owner.fileTree.BeginUpdate();
			Owner.fileTree.Nodes.Clear();
			UserFileItem commonRoot = new UserFileItem
			{
				Name = Owner.StrCommonFiles,
				IsChecked = false,
				ID = Guid.NewGuid(),
				Type = TagType.UNK
			};
			UserFileItem userRoot = new UserFileItem
			{
				Name = Owner.StrUserFiles,
				IsChecked = false,
				ID = Guid.NewGuid(),
				Type = TagType.DIRECTORY
			};
			// The data source is one flat list: the two roots, then the items BuildUserFileTree
			// returns for each root. Items are split by comparing their User with the selected
			// login. With no selected user that login is null, so only items whose User is null go
			// under the user root.
			Owner.fileTree.DataSource = new UserFileItem[] { commonRoot, userRoot }
				.Concat(Owner.BuildUserFileTree(commonRoot, (from a in FileListTask.Result.Items
					where a.User != Owner.SelectedUser?.Login
					select a).ToArray()))
				.Concat(Owner.BuildUserFileTree(userRoot, (from a in FileListTask.Result.Items
					where a.User == Owner.SelectedUser?.Login
					select a).ToArray())).ToList();
			Owner.fileTree.EndUpdate();
			// Runs after EndUpdate, so the rebuilt nodes are all expanded.
			Owner.fileTree.ExpandAll();
		}
	}

	private sealed class FileListState
	{
		public UserManagerServer Owner;

		public Task<Dictionary<int, GetFileListResult>> ResultsTask;

		internal void BindTreeData()
		{
			Owner.fileTree.BeginUpdate();
			Owner.fileTree.Nodes.Clear();
			// Replaces the previous tree with the items BuildDeviceFileItems makes from the per-id
			// file lists.
			Owner.fileTree.DataSource = Owner.BuildDeviceFileItems(ResultsTask.Result);
			Owner.fileTree.EndUpdate();
		}
	}

	private sealed class NodeFocusState
	{
		public UserManagerServer Owner;

		public UserItem User;

		internal void OnUsersLoaded(Task<IEnumerable<ResponseUser>> task)
		{
			UserLoadCallback callback = new UserLoadCallback();
			callback.Lookup = this;
			callback.UsersTask = task;
			callback.AttributeValue = "";
			try
			{
				// The attribute is read on the calling thread before marshalling, and any
				// exception leaves AttributeValue at its initial empty value.
				callback.AttributeValue = Owner.dataLoader.GetAttrValues(User.Login, new string[1] { "" })[""].Value;
			}
			catch
			{
			}
			// ApplyUser runs on the control's thread through Invoke.
			Owner.Invoke(new Action(callback.ApplyUser));
		}
	}

	private sealed class UserLoadCallback
	{
		public Task<IEnumerable<ResponseUser>> UsersTask;

		public string AttributeValue;

		public NodeFocusState Lookup;

		internal void ApplyUser()
		{
			// A faulted user query does nothing here, leaving the close button and editorLoaded
			// unchanged.
			if (!UsersTask.IsFaulted)
			{
				ResponseUser responseUser = UsersTask.Result.FirstOrDefault();
				// When no user is found, FillEditorElements is still called with null after the message.
				if (responseUser == null)
				{
					XtraMessageBox.Show(Lookup.Owner.StrUserNotFound, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				Lookup.Owner.FillEditorElements(responseUser, AttributeValue);
				Lookup.Owner.closeButton.Enabled = false;
				Lookup.Owner.editorLoaded = true;
			}
		}
	}

	private sealed class DeviceRowSource
	{
		public UserManagerServer Owner;

		public DeviceItem[] SelectedDevices;

		internal DeviceItem GetDeviceAtRow(int row)
		{
			// Returns null when the row in userFilesView is not a DeviceItem.
			return Owner.userFilesView.GetRow(row) as DeviceItem;
		}

		internal bool IsNotSelected(DeviceItem device)
		{
			// Contains on the array, so membership follows DeviceItem equality.
			return !SelectedDevices.Contains(device);
		}
	}

	private sealed class DeviceGridSource
	{
		public UserManagerServer Owner;

		public DeviceItem[] SelectedDevices;

		internal DeviceItem GetGridDeviceAt(int row)
		{
			// Same lookup as DeviceRowSource, but reads rows from commonFilesView.
			return Owner.commonFilesView.GetRow(row) as DeviceItem;
		}

		internal bool IsNotInGridSelection(DeviceItem device)
		{
			return !SelectedDevices.Contains(device);
		}
	}

	private sealed class ChildFileFilter
	{
		public UserFileItem Root;

		internal bool MatchesRootChild(UserFileItem item)
		{
			// True for the item whose ID equals Root.ParentID, which is Root's parent rather than
			// one of its children.
			return item.ID == Root.ParentID;
		}
	}

	private sealed class ParentIdFilter
	{
		public Guid ParentId;

		public Func<UserFileItem, bool> Predicate;

		internal bool IsChildOfId(UserFileItem item)
		{
			// True for the direct children of ParentId.
			return item.ParentID == ParentId;
		}
	}

	private sealed class FileDownloadHandler
	{
		public UserManagerServer Owner;

		public string DestinationPath;

		public IAsyncProgressPopup Popup;

		/// <summary>
		/// Uses only the value argument and always returns true.
		/// </summary>
		internal bool ReportDownloadProgress(string name, int index, int value, int total, object state)
		{
			Popup.Value = value;
			return true;
		}

		internal void OnDownloadCompleted(Task<byte[]> task)
		{
			IAsyncProgressPopup popup = Popup;
			// The popup is hidden before the result is checked, so it closes on both success and
			// failure.
			popup.Hide();
			if (task.IsFaulted)
			{
				// Shows the first inner exception's message and falls back to the
				// AggregateException itself; on success the bytes are written to DestinationPath
				// asynchronously.
				Exception error = task.Exception?.InnerException ?? task.Exception;
				Owner.shellProvider.ShowPopup(Owner.StrInvalidResponse, error.Message, false);
				return;
			}
			// A failed write is shown the same way.
			global::GarraTix.UI.FileExtenders.WriteAsync(task.Result, DestinationPath, null, true)
				.ContinueWith(w => Owner.shellProvider.ShowPopup(Owner.StrInvalidResponse, w.Exception.GetBaseException().Message, false), TaskContinuationOptions.OnlyOnFaulted);
		}
	}

	private sealed partial class FileImportContext
	{
		public HashSet<string> SeenNames;

		public IAsyncProgressPopup Popup;

		public UserManagerServer Owner;

		public string HeaderText;

		public string FooterText;

		internal bool CollectFileName(string name, int index, int value, int total, object state)
		{
			// Only the first report of each name changes the popup: its text becomes the name and
			// its value the count of distinct names seen. Reports a, a, b give values 1,
			// unchanged, then 2; the method always returns true.
			bool seen = SeenNames.Contains(name);
			if (!seen)
			{
				SeenNames.Add(name);
				Popup.Text = name;
				Popup.Value = SeenNames.Count();
			}
			return true;
		}
	}
}
