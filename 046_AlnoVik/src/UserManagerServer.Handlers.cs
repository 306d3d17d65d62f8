/*
 * Handles the events of a user-management control: editing, adding and deleting users, moving
 * devices between lists, and browsing a tree of folders and files. The file tree is bound to a
 * flat List<FileStructureItem>. Each node Id indexes into that list, and ParentID links an item to
 * its parent. Handlers that change data set dc.Enabled. Downloads call cs.GetFileAsync behind a
 * popup from co and write the results in a continuation. Folder downloads gather files recursively
 * and skip any target path that resolves outside the chosen folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using System.Threading.Tasks;

namespace AlnoVik
{
	public partial class UserManagerServer : UserControl
	{
		/// <summary>
		/// Type codes compared with FileStructureItem.Type. Any other value gets no styling, no
		/// editor and no download action below.
		/// </summary>
		private const int FolderItemType = 1;
		private const int FileItemType = 3;

		private void OnApplyClick(object sender, EventArgs e)
		{
			// Both validations must pass before kl runs, and the check stops at the first failure.
			if (!ej.Validate(ef) || !ej.Validate(ee))
			{
				return;
			}

			kl();
		}

		private void OnAddUserClick(object sender, EventArgs e)
		{
			// With no focused node, the null-conditional gives null, null >= 0 is false, and owner
			// becomes null. Otherwise the node Id indexes the UserItem[] data source.
			UserItem owner = db.FocusedNode?.Id >= 0 ? (db.DataSource as UserItem[])[db.FocusedNode.Id] : null;
			// The new user has no serials and a five-element zero Hash. ParentLogin is empty when
			// there is no owner or the owner's login equals sk.
			kl(new ResponseUser { Login = "NewUser", Serials = new int[0], Hash = new int[5], ParentLogin = owner == null || owner.Login == sk ? "" : owner.Login }, "");
			dt.Properties.ReadOnly = false; dt.Enabled = true; dt.Focus();
		}

		private void OnDeviceSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			kr();
			// Both summaries show the current selected-row counts of ep and en.
			gq.SummaryItem.SetSummary(DevExpress.Data.SummaryItemType.Custom, ep.SelectedRowsCount.ToString());
			gs.SummaryItem.SetSummary(DevExpress.Data.SummaryItemType.Custom, en.SelectedRowsCount.ToString());
		}
		private void OnScheduleClick(object sender, EventArgs e)
		{
			UserWeeklySchedule frm = new UserWeeklySchedule();
			// The schedule dictionary lives in df.Tag and is replaced only on OK, so Cancel keeps
			// the previous one.
			frm.schedules = df.Tag as Dictionary<int, bool[]>;

			if (frm.ShowDialog(this) == DialogResult.OK)
			{
				df.Tag = frm.schedules;
			}
		}

		private void OnDeleteUserClick(object sender, EventArgs e)
		{
			if (sj == null)
			{
				return;
			}

			if (XtraMessageBox.Show(
				String.Format(StrDeleteUserQuery, sj.Login),
				Application.ProductName,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}

			try
			{
				// A thrown exception shows the error text; the kl call below runs in both cases.
				var result = cs.DeleteUser(new string[] { sj.Login });
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(
				StrDeleteError + Environment.NewLine + ex.Message,
				Application.ProductName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
			}
			kl();
		}

		private void OnTreeBeforeCollapse(object sender, DevExpress.XtraTreeList.BeforeCollapseEventArgs e)
		{
			// Returning false keeps every node of this tree expanded.
			e.CanCollapse = false;
		}

		private void OnAddFilesClick(object sender, EventArgs e)
		{
			if (gc.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			// New files go under the focused item. With no focused row, or no list data source,
			// nothing is added.
			if (fs.FocusedNode == null || fs.FocusedNode.Id < 0)
			{
				return;
			}

			List<FileStructureItem> list = fs.DataSource as List<FileStructureItem>;

			if (list == null)
			{
				return;
			}

			FileStructureItem first = list[fs.FocusedNode.Id];

			// A focused file is replaced by its parent folder. First throws if that parent is not
			// in the list.
			if (first.Type == FileItemType)
			{
				first = list.First(el => Guid.Equals(el.ID, first.ParentID));
			}

			foreach (string str in gc.FileNames)
			{
				// Each file is read fully into memory and marked new and owned. Its length is cast
				// to int.
				list.Add(new FileStructureItem
				{
					ParentID = first.ID,
					ID = Guid.NewGuid(),
					Data = File.ReadAllBytes(str),
					IsNew = true,
					IsChecked = false,
					Type = FileItemType,
					Name = Path.GetFileName(str),
					Length = (int)new FileInfo(str).Length,
					IsMyFile = true
				});
			}

			// Clearing DataSource before reassigning the same list forces the tree to rebuild its
			// nodes.
			fs.DataSource = null;
			fs.DataSource = list;
			fs.ExpandAll();
			// Node Ids follow list indexes, so the last added file is focused. For example, 4
			// items plus 2 files focuses Id 5.
			fs.FocusedNode = fs.FindNodeByID(list.Count - 1);
			dc.Enabled = true;
		}

		private IEnumerable<FileStructureItem> GetRelatedCheckedItems(IEnumerable<FileStructureItem> fi, Guid bellow)
		{
			HashSet<Guid> hash = new HashSet<Guid>();
			// ToDictionary throws if two items share an ID.
			Dictionary<Guid, FileStructureItem> dict = fi.ToDictionary(el => el.ID, el => el);
			// map is declared first so the lambda can call itself. For a folder, it yields its
			// parent and then that parent's ancestors, stopping at an item already in hash or at
			// the root. For a checked non-folder, it continues from the parent.
			Func<FileStructureItem, IEnumerable<FileStructureItem>> map = null;
			map = d =>
				d.Type == FolderItemType ? d.ParentID.HasValue && !hash.Contains(d.ID)
					? new FileStructureItem[] { dict[d.ParentID.Value] }.Concat(map(dict[d.ParentID.Value]))
					: new FileStructureItem[0] : d.IsChecked && d.ParentID.HasValue
					? map(dict[d.ParentID.Value]) : Enumerable.Empty<FileStructureItem>();

			// Builds the chain from bellow through ParentID lookups, then reverses it.
			FileStructureItem[] array = dict[bellow].YieldReverseHierarchy(el => el.ParentID.HasValue ? dict[el.ParentID.Value] : null).Reverse().ToArray();
			// Picks the first folder in that chain, or the last element if the chain holds no
			// folder.
			int num = Array.FindIndex(array, el => el.Type == FolderItemType);
			// Walks down from the picked item through folders, adding the IDs it reaches to hash
			// so that map stops there.
			array[num == -1 ? array.Length - 1 : num].YieldHierarchy(el =>
				el.ParentID != null && el.Type == FolderItemType
				? fi.Where(fd => Guid.Equals(fd.ParentID, el.ID)) :
				Enumerable.Empty<FileStructureItem>()).ToList().ForEach(el => hash.Add(el.ID));

			// Starts map from every folder not in hash and keeps only the checked items it yields.
			return fi.Where(el => el.Type == FolderItemType && !hash.Contains(el.ID)).SelectMany(el => map(el)).Where(el => el.IsChecked);
		}

		private void OnFileCheckChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
		{
			// Only edits in the check column fx are handled.
			if (e.Column != fx)
			{
				return;
			}

			List<FileStructureItem> arr = fs.DataSource as List<FileStructureItem>;
			FileStructureItem changed = arr[e.Node.Id];

			if (changed.Type != FileItemType)
			{
				// ToArray materialises the lazy, IsChecked-filtered query before any assignment
				// changes what it would yield. Distinct avoids setting the same item twice.
				foreach (var el in GetRelatedCheckedItems(arr, changed.ID).Distinct().ToArray())
				{
					el.IsChecked = (bool)e.Value;
				}
			}

			changed.IsChecked = (bool)e.Value;
			fs.RefreshDataSource();
			// Saving stays enabled only while at least one item is checked.
			dc.Enabled = arr.Any<FileStructureItem>(el => el.IsChecked);
		}
		private void OnFileFocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
		{
			List<FileStructureItem> lst = fs.DataSource as List<FileStructureItem>;

			if (e.Node == null || e.Node.Id < 0 || lst == null)
			{
				return;
			}

			// ga is enabled only when the focused item is not a file.
			ga.Enabled = lst[e.Node.Id].Type != FileItemType;
		}

		private void OnFileCustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
		{
			UserItem qi = sj;
			if ((e.Column == fu || e.Column == fv || e.Column == gu) || (e.Column == fw))
			{
				if (e.Node != null)
				{
					if (e.Node.Id >= 0 && qi != null)
					{
						List<FileStructureItem> arr = fs.DataSource as List<FileStructureItem>;
						if (arr == null)
						{
							return;
						}
						FileStructureItem el = arr[e.Node.Id];

						switch (el.Type)
						{
							case FolderItemType:
								// A folder without child nodes is drawn grey.
								if (!e.Node.HasChildren)
								{
									e.Appearance.ForeColor = Color.Gray;
								}
								break;
							case FileItemType:
								// The order of checks matters. A file not owned is grey even if
								// new. An owned new file gets the cz background. An owned,
								// existing, checked file is grey.
								if (!el.IsMyFile)
								{
									e.Appearance.ForeColor = Color.Gray;
								}
								else if (el.IsNew)
								{
									e.Appearance.BackColor = cz;
								}
								else if (el.IsChecked)
								{
									e.Appearance.ForeColor = Color.Gray;
								}
								break;
						}
					}
				}
			}
		}

		private void OnFileCustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
		{
			UserItem qi = sj;
			if (e.Node != null)
			{
				if (e.Node.Id >= 0 && qi != null)
				{
					List<FileStructureItem> arr = fs.DataSource as List<FileStructureItem>;
					if (arr == null)
					{
						return;
					}
					FileStructureItem el = arr[e.Node.Id];
					if (e.Column == fx)
					{
						// Only owned files get a checkbox. Every other item gets a plain
						// RepositoryItem, so no checkbox is shown.
						if (el.Type == FileItemType && el.IsMyFile)
						{
							e.RepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
						}
						else
						{
							e.RepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItem();
						}
					}
					else if (e.Column == kd)
					{
						if (el.Type == FileItemType || el.Type == FolderItemType)
						{
							// Files and folders get a new button editor on each call, and its
							// click routes to OnDownloadClick.
							DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rosarchive = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
							var but = rosarchive.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, DevExpress.Images.ImageResourceCache.Default.GetImage(rs), new DevExpress.Utils.SuperToolTip()));
							rosarchive.Click += OnDownloadClick;
							e.RepositoryItem = rosarchive;
						}
						else
						{
							e.RepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItem();
						}
					}
				}
			}
		}

		private void OnDownloadClick(object sender, EventArgs e)
		{
			if (!(fs.DataSource is List<FileStructureItem>))
			{
				return;
			}

			// The item is taken from the focused node, not from the cell's editor.
			FileStructureItem fl = fs.GetDataRecordByNode(fs.FocusedNode) as FileStructureItem;

			if (fl == null)
			{
				return;
			}

			switch (fl.Type)
			{
				case FileItemType:
					DownloadFile(fl);
					break;
				case FolderItemType:
					DownloadFolder(fs.FocusedNode);
					break;
			}
		}

		private void DownloadFile(FileStructureItem file)
		{
			hb.FileName = file.Name;

			if (hb.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			string path = hb.FileName;

			// Data already in memory, such as files just added from disk, is written directly
			// without a server call.
			if (file.Data != null)
			{
				file.Data.Write(path);

				return;
			}

			var popup = co.CreateAsyncPopup();
			popup.Show(StrLoadingFile, file.Name, StrCancel);
			// The maximum is the file length, or 0 when the length is unknown. The progress
			// callback sets the popup value from p.
			popup.Maximum = file.Length.HasValue ? file.Length.Value : 0;
			// The continuation runs without a UI scheduler; a failed download closes the popup,
			// shows its error and writes nothing.
			Task task = cs
				.GetFileAsync(file.FileItem, (p, t, f) => popup.Value = p).ContinueWith(el =>
				{
					popup.Hide();
					if (el.IsFaulted)
						XtraMessageBox.Show(el.Exception.GetBaseException().Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					if (el.IsFaulted || el.IsCanceled)
						return;
					el.Result.Write(path);
				});
		}

		private void DownloadFolder(TreeListNode node)
		{
			FileStructureItem me = fs.GetDataRecordByNode(fs.FocusedNode) as FileStructureItem;

			if (me == null)
			{
				return;
			}

			List<string> pathes = new List<string>();

			// Walks upward from node while records are folders, prepending names. For example,
			// folder B inside A gives ["A", "B"], and dir becomes "A/B".
			for (TreeListNode p = node; p != null; p = p.ParentNode)
			{
				if (!(fs.GetDataRecordByNode(p) is FileStructureItem f1)) break;
				if (f1.Type != FolderItemType) break;
				pathes.Insert(0, f1.Name);
			}

			// Aggregate throws on an empty sequence, hence the Any check.
			string dir = pathes.Any() ? pathes.Aggregate((a, b) => a + "/" + b) : "";
			List<ResponseFileItem> files = new List<ResponseFileItem>();
			CollectFiles(node, files);
			// A folder with no files returns before the folder dialog is shown.
			if (!files.Any()) return;
			if (ke.ShowDialog() != DialogResult.OK) return;
			var popup = co.CreateAsyncPopup();
			popup.Show(StrLoadingFile, me.Name, StrCancel);
			// Progress is counted in files, and the callback sets the popup value from f.
			popup.Maximum = files.Count;
			string path = ke.SelectedPath;
			HashSet<string> pathes2 = new HashSet<string>();
			Task task = cs
				.GetFileAsync(files.ToArray(), (p, t, f) => popup.Value = f).ContinueWith(el =>
				{
					if (el.IsFaulted || el.IsCanceled)
					{
						popup.Hide();
						if (el.IsFaulted)
						{
							XtraMessageBox.Show(el.Exception.GetBaseException().Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						return;
					}

					IEnumerable<GetFileItem> result = el.Result;

					foreach (GetFileItem f1 in result)
					{
						// For example, with path "C:\out", dir "A/B" and f1.Path "x/y.txt", target
						// is "C:\out/A/B/x/y.txt".
						string target = path + "/" + dir + (dir.Length > 0 ? "/" : "") + f1.Path;

						// Targets that resolve outside the chosen folder, for example through
						// "..", are skipped.
						if (!IsInsideFolder(path, target))
						{
							continue;
						}

						if (dir.Length > 0)
						{
							// Directories are created only when dir is non-empty. pathes2 makes
							// each distinct directory be created once.
							string dirn = dir + "/" + Path.GetDirectoryName(f1.Path);
							if (IsInsideFolder(path, path + "/" + dirn) && pathes2.Add(dirn))
							{
								Directory.CreateDirectory(path + "/" + dirn);
							}
						}

						f1.Data.Write(target);
					}

					popup.Hide();
					// Shown only after the loop finishes without throwing.
					XtraMessageBox.Show(S.Get("StrDownload"));
				});
		}

		private static bool IsInsideFolder(string baseFolder, string target)
		{
			// A trailing separator is appended so that "C:\out" does not match "C:\output\f.txt".
			// The comparison ignores case.
			string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(target).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		private void CollectFiles(TreeListNode node, List<ResponseFileItem> list)
		{
			// Depth-first: file records are collected and every other record is recursed into. The
			// starting node itself is never added.
			foreach (TreeListNode nd in node.Nodes.Cast<TreeListNode>())
			{
				if (!(fs.GetDataRecordByNode(nd) is FileStructureItem f)) continue;

				if (f.Type == FileItemType)
				{
					list.Add(f.FileItem);
				}
				else
				{
					CollectFiles(nd, list);
				}
			}
		}

		private void OnAllDevicesDoubleClick(object sender, EventArgs e)
		{
			dx.PerformClick();
		}

		private void OnUserDevicesDoubleClick(object sender, EventArgs e)
		{
			dy.PerformClick();
		}

		private void OnDevicesCustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			DevExpress.XtraGrid.Views.Grid.GridView gv = sender as DevExpress.XtraGrid.Views.Grid.GridView;

			// Selected rows, the focused row and negative (non-data) row handles keep their
			// default look.
			if (gv.IsRowSelected(e.RowHandle) || gv.FocusedRowHandle == e.RowHandle || e.RowHandle < 0)
			{
				return;
			}

			DeviceItem row = gv.GetRow(e.RowHandle) as DeviceItem;

			if (row == null)
			{
				return;
			}

			if (row.StateChanged)
			{
				// Devices whose state was changed get the cz background.
				e.Appearance.BackColor = cz;
			}
		}

		private void OnSettingChanged(object sender, EventArgs e)
		{
			dc.Enabled = true;
		}

		private void OnAllDevicesMouseUp(object sender, MouseEventArgs e)
		{
			// Only right-button releases open the context menu.
			if (!e.Button.HasFlag(MouseButtons.Right))
			{
				return;
			}

			hi.Enabled = dx.Enabled;
			// hl and hj are enabled only while en has a selected row.
			hl.Enabled = hj.Enabled = en.SelectedRowsCount > 0;
			hk.ShowPopup(em.PointToScreen(e.Location));
		}

		private void OnUserDevicesMouseUp(object sender, MouseEventArgs e)
		{
			if (!e.Button.HasFlag(MouseButtons.Right))
			{
				return;
			}

			ho.Enabled = dy.Enabled;
			hn.Enabled = hm.Enabled = hq.Enabled = hp.Enabled = ep.SelectedRowsCount > 0;
			hr.ShowPopup(eo.PointToScreen(e.Location));
		}

		private void OnCopySerialsClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// hq and hp read from ep; every other item reads from en.
			var view = e.Item == hq || e.Item == hp ? ep : en;
			var rows = view.GetSelectedRows().Select(el => view.GetRow(el) as DeviceItem);

			// hj and hp copy ExtendedSerial, or Serial when that is null. Other items copy
			// "ParentSerial,Serial", for example "12,34", or the Serial alone. Rows are joined by
			// newlines. Aggregate throws when nothing is selected, and the menus enable these
			// items only with a selection.
			System.Windows.Forms.Clipboard.SetText(
			(e.Item == hj || e.Item == hp
				? rows.Select(el =>
				(
					el.ExtendedSerial != null ? el.ExtendedSerial : "" + el.Serial.ToString()
				))
				: rows.Select(el => (el.ParentSerial != null ? el.ParentSerial + "," : "") + el.Serial.ToString())
			).Aggregate((a, b) => a + Environment.NewLine + b));
		}

		private void OnSetStateClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// hn sets the state to true; every other item sets it to false.
			var state = e.Item == hn;
			// Each selected row handle goes through kl. ToArray collects them before any state is
			// assigned.
			foreach (DeviceItem el in ep.GetSelectedRows().Select<int, DeviceItem>(kl).ToArray())
			{
				el.State = state;
			}
			eo.RefreshDataSource(); dc.Enabled = true;
		}

		private void OnRemoveDevicesMenuClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			dy.PerformClick();
		}

		private void OnAddDevicesMenuClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			dx.PerformClick();
		}

		private void OnUsersBeforeCollapse(object sender, DevExpress.XtraTreeList.BeforeCollapseEventArgs e)
		{
			if (db.GetDataRecordByNode(e.Node) is UserItem item)
			{
				// Top-level users, whose ParentLogin is empty, cannot be collapsed.
				if (string.IsNullOrEmpty(item.ParentLogin))
				{
					e.CanCollapse = false;
				}
			}
		}

		private void OnMatrixClick(object sender, EventArgs e)
		{
			using (DeviceUserMatrix frm = new DeviceUserMatrix())
			{
				co.TranslateForm(frm);
				frm.ax = cu;
				frm.ay = sl();

				var g = frm.ShowDialog(this);
			}
		}

		private void OnLoginKeyPress(object sender, KeyPressEventArgs e)
		{
			// Marking the key as handled blocks '@' from being typed into the login.
			e.Handled = e.KeyChar == '@';
		}

		private void OnServerInfoClick(object sender, EventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(StrVersion + " = " + cv);
			// Each capability is reported as yes or no from its flag in cs.Capabilities.
			sb.AppendLine(StrSupportCompression + " = " + (cs.Capabilities.HasFlag(UserRights.SupportsCompression) ? StrYes : StrNo));
			sb.AppendLine(StrSupportProperties + " = " + (cs.Capabilities.HasFlag(UserRights.SupportsProxyProperties) ? StrYes : StrNo));
			sb.AppendLine(StrSupportKeepAlive + " = " + (cs.Capabilities.HasFlag(UserRights.SupportsKeepAlive) ? StrYes : StrNo));

			var g = XtraMessageBox.Show(sb.ToString());
		}

		private void OnPasswordKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Enter in the password box acts as a click on eb.
				eb.PerformClick();
			}
		}

		private void OnFileSourceChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			// Changes are ignored while si is false.
			if (!si)
			{
				return;
			}

			FileSource val = (FileSource)e.NewValue;
			kl(val);
			// ga is enabled only for the default FileSource value.
			ga.Enabled = val == default(FileSource);
		}

		protected override void Dispose(bool disposing)
		{
			// da is disposed only on explicit disposal, not during finalisation.
			if (disposing && (da != null))
			{
				da.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
