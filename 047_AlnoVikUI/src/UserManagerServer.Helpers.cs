/*
 * Turns server file-list replies into flat lists of UserFileItem records linked by ParentID, so a
 * tree can show folders (Type 1) and files (Type 3). Other helpers apply the server version reply
 * on the UI thread, report a finished save, pair a group with its serial number, and read a grid
 * row as a DeviceItem.
 */
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AlnoVik.UI
{
	public partial class UserManagerServer : UserControl
	{
		/// <summary>
		/// Each dictionary key becomes a top-level Type 1 node, and that key's files sit beneath
		/// it. The node name is the key, plus "(name)" when GetDeviceDictionary has an entry for
		/// it. For example, key 5 with info named "A" gives "5(A)", and an unknown key 7 gives "7".
		/// </summary>
		private List<UserFileItem> BuildDeviceFileItems(Dictionary<int, GetFileListResult> fileLists)
		{
			var groupInfos = GetDeviceDictionary();
			var fileItemList = new List<UserFileItem>();
			// ToArray runs the Select once, filling fileItemList, so the result lists every device
			// node first and then all file items.
			return fileLists.Select(delegate(KeyValuePair<int, GetFileListResult> entry)
			{
				GroupOrElementInfo value = null;
				groupInfos.TryGetValue(entry.Key, out value);
				UserFileItem answer = new UserFileItem
				{
					ID = Guid.NewGuid(),
					Name = entry.Key + ((value != null) ? ("(" + value.Name + ")") : ""),
					Type = 1,
					IsMyFile = true
				};
				fileItemList.AddRange(from x in entry.Value.Items
					select new UserFileItem
					{
						Name = Path.GetFileName(x.FileName),
						ID = Guid.NewGuid(),
						Length = x.Length,
						Item = x,
						ParentID = answer.ID,
						Modified = x.Modified.ToLocalTime(),
						Type = 3,
						IsMyFile = true
					});
				return answer;
			}).ToArray().Concat(fileItemList)
				.ToList();
		}

		/// <summary>
		/// Places each file under root, or under a chain of folder nodes built from item.Path.
		/// </summary>
		private IEnumerable<UserFileItem> BuildUserFileTree(UserFileItem root, IEnumerable<ResponseFileItem> items)
		{
			List<UserFileItem> list = new List<UserFileItem>();
			foreach (ResponseFileItem item in items)
			{
				UserFileItem fileItem = new UserFileItem
				{
					Name = Path.GetFileName(item.FileName),
					ID = Guid.NewGuid(),
					Length = item.Length,
					Item = item,
					ParentID = root.ID,
					Modified = item.Modified.ToLocalTime(),
					Type = 3
				};
				// Uses a case-sensitive comparison; with no selected user, no file is marked as
				// the user's own.
				fileItem.IsMyFile = SelectedUser != null && string.Compare(SelectedUser.Login, item.User) == 0;
				list.Add(fileItem);
				if (item.Path.Any())
				{
					Guid? parentId = root.ID;
					string[] folders = item.Path;
					for (int j = 0; j < folders.Length; j++)
					{
						string folderName = folders[j];
						// Reuses a folder with the same name under the same parent, so paths
						// ["a","b"] and ["a","c"] share one "a" node.
						UserFileItem userFileItem = list.FirstOrDefault((UserFileItem x) => x.Type == 1 && x.ParentID == parentId && x.Name == folderName);
						if (userFileItem == null)
						{
							userFileItem = new UserFileItem
							{
								ID = Guid.NewGuid(),
								ParentID = parentId,
								Name = folderName,
								Type = 1
							};
							list.Add(userFileItem);
						}
						parentId = userFileItem.ID;
					}
					// Moves the file from root to the deepest folder of its path.
					fileItem.ParentID = parentId;
				}
			}
			return list;
		}

		private void OnServerVersionReceived(Task<Version> versionTask)
		{
			// Invoke runs the update on the control's UI thread.
			this.Invoke((Action)delegate
			{
				searchText = ((!versionTask.IsFaulted) ? versionTask.Result.ToString() : StrUnknown);
				// Details stay disabled when the request failed or the server is older than
				// clientVersion.
				detailsLayoutGroup.Enabled = (!versionTask.IsFaulted && versionTask.Result >= clientVersion);
				if (detailsLayoutGroup.Enabled)
				{
					roleLabelTwo.Text = "";
				}
				else
				{
					roleLabelTwo.Text = StrOldServer;
				}
			});
		}

		private void OnSavingCompleted()
		{
			refreshButton.Enabled = (cancelButton.Enabled = true);
			progressBar.Visible = false;
			DevExpress.XtraEditors.XtraMessageBox.Show(StrSavingOK, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void ShowSavingOk()
		{
			DevExpress.XtraEditors.XtraMessageBox.Show(StrSavingOK, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private Pair<GroupOrElementInfo, int?> PairWithSerialNumber(GroupOrElementInfo info)
		{
			return new Pair<GroupOrElementInfo, int?>(info, shellProvider.GetSerialNumber(info.GUID));
		}

		private DeviceItem GetDeviceRow(int rowHandle)
		{
			return userFilesView.GetRow(rowHandle) as DeviceItem;
		}
	}
}
