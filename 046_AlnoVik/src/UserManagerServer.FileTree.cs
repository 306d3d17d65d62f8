/*
 * Builds a flat list of A.d entries that link into a tree from per-key file listings, and holds
 * small UI helpers. FilesList makes one Type 2 root per dictionary key, named from the sl() lookup
 * or from the key itself. BuildFileTree hangs each file (Type 3) under that root, creating or
 * reusing one Type 1 entry per path segment. The other methods show message boxes, re-enable
 * controls, pair an item with a serial number and fetch a grid row.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading.Tasks;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DataLoader;
using System.Collections.Generic;
using GarraTix;
using System.Linq;
using GarraTix.Classes;
using DevExpress.XtraGrid.Columns;

namespace AlnoVik
{
	public partial class UserManagerServer : UserControl
	{
		List<A.d> FilesList(Dictionary<int, GetFileListResult> D)
		{
			Dictionary<int, GroupOrElementInfo> G = sl();
			List<A.d> C = new List<A.d>();
			// ToArray runs the Select first, filling C, so roots come first and all descendants
			// follow.
			return D.Select(b =>
			{
				GroupOrElementInfo device;
				var disk = new A.d
				{
					ID = Guid.NewGuid(),
					Name = G.TryGetValue(b.Key, out device) && device != null ? device.Name : b.Key.ToString(),
					Type = 2
				};
				C.AddRange(BuildFileTree(disk, b.Value.Result));
				return disk;
			}).ToArray().Concat(C).ToList();
		}

		IEnumerable<A.d> BuildFileTree(A.d parent, IEnumerable<ResponseFileItem> files)
		{
			var D = new List<A.d>();
			foreach (var file in files)
			{
				// ParentID starts at the root and is replaced below when the file has path
				// segments.
				var d = new A.d { Name = Path.GetFileName(file.FileName), ID = Guid.NewGuid(), Length = file.Length, cd = file, ParentID = parent.ID, Modified = file.Modified.ToLocalTime(), Type = 3 };
				// Set only when sj is non-null and its Login matches the file's User exactly, case
				// included.
				d.IsMyFile = sj != null ? string.Compare(sj.Login, file.User) == 0 : false;
				D.Add(d);
				if (file.Path.Any())
				{
					Guid? E = parent.ID;
					foreach (var b in file.Path)
					{
						// Reuse searches only this call's list, so segments are shared within one
						// root, never across roots; files a/b/x and a/c/y share one "a".
						A.d F = D.FirstOrDefault(c => c.Type == 1 && c.Name == b && c.ParentID == E);
						if (F == null)
						{
							D.Add(F = new A.d { ID = Guid.NewGuid(), ParentID = E, Name = b, Type = 1 });
						}
						E = F.ID;
					}
					d.ParentID = E;
				}
			}
			return D;
		}

		void SetTask(Task<Version> E)
		{
			// Invoke runs the body on the control's UI thread, so a background continuation can
			// call this.
			object D = Invoke(new Action(() =>
			{
				// E.Result waits for the task and throws if it failed; the version is offered only
				// when strictly newer.
				Version newVersion = E.Result.CompareTo(co.GetVersion()) > 0 ? E.Result : null;
				string C = cn + A.e.lx(296214) + co.AGMode + A.e.lx(296215) + co.Version;
				string B = newVersion != null ? A.e.lx(296216) + newVersion : null;
				XtraMessageBox.Show(
					string.IsNullOrEmpty(B) ? C : C + Environment.NewLine + Environment.NewLine + B,
					cn,
					MessageBoxButtons.OK,
					MessageBoxIcon.Asterisk);
			}));
		}

		private void RefreshDeviceTree()
		{
			db.Invalidate();
			db.Refresh();
			ht.Enabled = hw.Enabled = true;
		}

		void OnSaveFinished()
		{
			dc.Enabled = ga.Enabled = true;
			gv.Visible = false;
			var D = XtraMessageBox.Show(
				StrSavingOK,
				cn,
				MessageBoxButtons.OK,
				MessageBoxIcon.Asterisk);
		}

		private void ShowSavedMessage()
		{
			XtraMessageBox.Show(
				StrSavingOK,
				cn,
				MessageBoxButtons.OK,
				MessageBoxIcon.Asterisk);
		}

		private A.a<GroupOrElementInfo, int?> WithSerial(GroupOrElementInfo item)
		{
			return new A.a<GroupOrElementInfo, int?>(item, co.GetSerialNumber(item.GUID));
		}

		DeviceItem GetDevice(int B)
		{
			// Returns null when the row is not a DeviceItem.
			return ep.GetRow(B) as DeviceItem;
		}
	}
}
