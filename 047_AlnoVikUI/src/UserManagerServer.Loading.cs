/*
 * Loads a user picked in the user tree into the editor panel and keeps the tree's drawing in step
 * with it. Focusing a node resets the fields and requests that user asynchronously through a
 * NodeFocusState continuation; FillEditorElements then fills rights, activity dates and two device
 * grids, and starts the last-position and file-list requests. Device names come from
 * GetDeviceDictionary, which maps serials to the shell provider's AUTOGRAPH nodes. The tree's draw
 * and display-value handlers read usersByLogin to dim some logins and to show serial counts.
 */
namespace AlnoVik.UI
{
	using DevExpress.Utils;
	using DevExpress.Utils.Menu;
	using GarraTix.Classes;

	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using DevExpress.XtraLayout;
	using DevExpress.XtraTreeList;
	using DevExpress.XtraTreeList.Columns;
	using DevExpress.XtraTreeList.Nodes;

	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Security.Cryptography;
	using System.Threading.Tasks;
	using System.Windows.Forms;

	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Mask;
	using DevExpress.XtraEditors.Repository;

	using GarraTix.UI;
	using GarraTix;

	using DataLoader;

	public partial class UserManagerServer : UserControl
	{
		/// <summary>
		/// Copies one loaded user into the editor, fills the assigned and available device grids,
		/// then starts the position and file-list requests. loginText is the text shown in
		/// loginEdit.
		/// </summary>
		private void FillEditorElements(ResponseUser user, string loginText)
		{
			// The fields are cleared before anything is set; editorLoaded stays false from the
			// moment a node is focused until this point.
			ResetFields();
			editorLoaded = true;

			domainEdit.Text = user.ParentLogin;
			deleteNameEdit.Text = user.ShortLogin;
			deleteNameEdit.Properties.ReadOnly = true;
			deleteNameEdit.Enabled = true;
			hashEdit.Tag = user.Hash;

			// adminCheck mirrors ADMINFLOWREGISTERS, while activeCheck below mirrors ADMIN.
			adminCheck.Checked = user.Rights.HasFlag(UserRights.ADMINFLOWREGISTERS);

			#region set checkboxes
			rightCheckTwo.Checked = user.Rights.HasFlag(UserRights.FLOW);
			rightCheckThree.Checked = user.Rights.HasFlag(UserRights.APP);
			rightCheckFour.Checked = user.Rights.HasFlag(UserRights.PUSH);
			#endregion

			activeCheck.Checked = user.Rights.HasFlag(UserRights.ADMIN);
			// The check box can be edited only when the loader's own capabilities include ADMIN;
			// loginEdit follows the same rule.
			activeCheck.Enabled = dataLoader.Capabilities.HasFlag(UserRights.ADMIN);
			// The check box is the inverse of ENABLE: it is checked when the flag is absent.
			noDeleteCheck.Checked = !user.Rights.HasFlag(UserRights.ENABLE);
			{
				bool ch;
				activeFromDate.Enabled = activeFromTime.Enabled = activeFromCheck.Checked = ch = user.ActiveFrom.HasValue;
				
			}
			{
				// The nullable ActiveFrom is split across two editors, e.g. a value at 14:30 gives
				// that day at midnight plus a TimeSpan of 14:30:00; null leaves both editors empty
				// and disabled.
				activeFromDate.EditValue = user.ActiveFrom == null ? (DateTime?)null : user.ActiveFrom.Value.Date;
				activeFromTime.EditValue = user.ActiveFrom == null ? (TimeSpan?)null : user.ActiveFrom.Value.TimeOfDay;
				activeFromDate.Enabled = activeFromTime.Enabled = user.ActiveFrom.HasValue;
				activeToDate.EditValue = user.ActiveTo == null ? (DateTime?)null : user.ActiveTo.Value.Date;
				activeToTime.EditValue = user.ActiveTo == null ? (TimeSpan?)null : user.ActiveTo.Value.TimeOfDay;

				bool ch;
				activeToDate.Enabled = activeToTime.Enabled = activeToCheck.Checked = ch = user.ActiveTo.HasValue;
			}

			loginEdit.Enabled = dataLoader.Capabilities.HasFlag(UserRights.ADMIN);
			loginEdit.EditValue = loginText;
			detailsLayoutGroup.BeginUpdate();

			// The mapped check boxes are set only while the group is enabled, between BeginUpdate
			// and EndUpdate so the layout refreshes once.
			if (detailsLayoutGroup.Enabled)
				foreach (var u1 in rightCheckMap)
					u1.Key.Checked = user.Rights.HasFlag(u1.Value);

			detailsLayoutGroup.EndUpdate();

			// The parent login's serials become the pool of devices that can be assigned; an empty
			// or null ParentLogin requests "", and First() throws if no user comes back.
			this.selectedSerials = dataLoader.GetUser(new[] { !string.IsNullOrEmpty(user.ParentLogin) ? (user.ParentLogin) : "" }).First().Serials;
			var deviceDictionary = GetDeviceDictionary();
			
			// A serial missing from the dictionary is shown by its number, with type code 0 and an
			// empty type description.
			assignedDeviceGrid.DataSource = user.Serials.Select(s => new DeviceItem()
			{
				serial = s,
				name = deviceDictionary.ContainsKey(s) ? deviceDictionary[s].FullName : s.ToString(),
				TypeCode = deviceDictionary.ContainsKey(s) ? (int)deviceDictionary[s].type : 0,
				typeDescription = deviceDictionary.ContainsKey(s) ? deviceDictionary[s].Name : ""
			}).OrderBy(s => s.TypeCode).ToArray();

			// Distinct keeps ToDictionary from throwing when the user lists a serial twice.
			var assignedSerials = user.Serials.Distinct().ToDictionary(s => s, s => s);

			// The available grid holds the parent serials minus the assigned ones, e.g. parent {5,
			// 7, 9} and user {7} give 5 and 9.
			deviceGrid.DataSource = (from s in selectedSerials.Where(x => !assignedSerials.ContainsKey(x))
									   select new DeviceItem() { serial = s,
										   name = deviceDictionary.ContainsKey(s) ? deviceDictionary[s].FullName : s.ToString(),
										    TypeCode = deviceDictionary.ContainsKey(s) ? (int)deviceDictionary[s].type : 0,
															  typeDescription = deviceDictionary.ContainsKey(s) ? deviceDictionary[s].Name : ""} ).OrderBy(s => s.TypeCode).ToArray();

			weekScheduleButton.Tag = user.WeekSchedule;  
			
			// Serials of zero or below are dropped; LoadFileList reads SelectedUser, so this must
			// run before it.
			this.SelectedUser.Serials = user.Serials.Where(s => s > 0).ToArray();
			// 054's request for a last position takes no start time: the last position the server holds is asked for.
			dataLoader.GetLastPositionAsync(SelectedUser.Serials.Select(s => new DataLoader.RequestLastPosition(dataLoader.CurrentVersion, s, null))).ContinueWith(FillPosition);

			LoadFileList((FileSource)fileSourceLookUp.EditValue);
			exportButton.Enabled = false;
		}


		/// <summary>
		/// With no selected user the look-up is disabled and nothing is sent. CurrentUserFiles asks
		/// by login, the four other listed sources ask by serials, and any other value sends
		/// nothing but still enables the look-up.
		/// </summary>
		void LoadFileList(FileSource fs)
		{
			var user = SelectedUser;
			if (user == null)
			{
				this.fileSourceLookUp.Enabled = false;
				return;
			}
			switch (fs)
			{
				case FileSource.CurrentUserFiles: dataLoader.GetFileListAsync(user.Login).ContinueWith(ReadUserFileList); break;
				case FileSource.MergedFiles:
				case FileSource.SentFiles:
				case FileSource.ViewerFilter:
				case FileSource.ProposedFiles:
					dataLoader.GetFileListAsync(user.Serials, fs).ContinueWith(s => ReadFileList(s));
					break;
			}

			this.fileSourceLookUp.Enabled = true;
		}

		/// <summary>
		/// Nodes without a serial are dropped; when several nodes share a serial, the first one
		/// keeps it.
		/// </summary>
		Dictionary<int, GroupOrElementInfo> GetDeviceDictionary()
		{
			return shellProvider.GetElementNodes(ElementType.AUTOGRAPH,default(Guid), true).Select(PairWithSerialNumber).Where(s => s.Second != null).GroupBy(s => s.Second.Value).ToDictionary(s => s.Key, s => s.First().First);	
		}


		/// <summary>
		/// This runs as a task continuation, so binding goes through Invoke; a fault shows a popup
		/// with the exception text, or StrInvalidResponse when there is none.
		/// </summary>
		void ReadFileList(Task<Dictionary<int, GetFileListResult>> s)
		{
			if (s.IsFaulted)
				this.shellProvider.ShowPopup(defaultTitle,string.Format(StrCantReadFileList,s.Exception == null ?StrInvalidResponse : s.Exception.ToString()), false);
			else
			{
				this.Invoke(() => BindTreeData(s));
			}
		}

		void OnUserTreeFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			// Negative pelrimex belong to nodes with no data row, so they cannot index the UserItem
			// array.
			if (e.Node == null || e.Node.Id < 0) return;
			var array = userTree.DataSource as UserItem[];
			if (array == null) return;

			// The node Id indexes the UserItem array bound to the tree.
			UserItem user = array[e.Node.Id];
			if (user == null) return;
			ResetFields();
			editorLoaded = false;

			// Only users with a login are requested; NodeFocusState carries this control and the
			// item to the continuation.
			if (user.Login != "")
			{
				dataLoader.GetUserAsync(new[] { user.Login }).ContinueWith(new NodeFocusState { Owner = this, User = user }.OnUsersLoaded);
			}
		}

		void OnUserTreeBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
		{
			var array = userTree.DataSource as UserItem[];
			if (array == null) return;			
			// The Selected flag moves from the old node's item to the new one, skipping negative
			// ids.
			if (e.OldNode!=null && e.OldNode.Id>=0)
				array[e.OldNode.Id].Selected = false;			
			if (e.Node==null || e.Node.Id<0) return;
			array[e.Node.Id].Selected = true;
			
		}

		void OnUserTreeCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			var node = e.Node;
		
			// The focused data node gets a translucent silver background and returns early, so the
			// import-column dimming below never applies to it.
			if (node != null && node.Id >= 0 && node.Focused)
			{
			 e.Appearance.BackColor = Color.FromArgb(64, Color.Silver);
			 return;
			}
			// In the import column, a user whose usersByLogin entry has ENABLE is drawn in
			// translucent gray.
			if (importTreeColumn == e.Column)
			{
				var empl = userTree.GetDataRecordByNode(e.Node) as UserItem;
				if (empl == null) return;
				var dct = usersByLogin;
				if (dct.ContainsKey(empl.Login))
				{
					if (dct[empl.Login].Rights.HasFlag(UserRights.ENABLE))  e.Appearance.ForeColor = Color.FromArgb(64, Color.Gray);
				}
			}
		}

		void OnUserTreeGetNodeDisplayValue(object sender, GetNodeDisplayValueEventArgs e)
		{
			var compareTo = countColumn;
			var curCol = e.Column;
			// The count column shows the number of serials from usersByLogin, or "" when there are
			// none; logins missing from usersByLogin keep their default value.
			if (compareTo == curCol)
			{
				var empl = userTree.GetDataRecordByNode(e.Node) as UserItem;
				var dct = usersByLogin;
				if (Object.Equals(empl, null)) return;
				if (dct.ContainsKey(empl.Login)) e.Value = dct[empl.Login].Serials != null && dct[empl.Login].Serials.Length > 0 ? dct[empl.Login].Serials.Length.ToString() : "";
			}
		}
	}
}
