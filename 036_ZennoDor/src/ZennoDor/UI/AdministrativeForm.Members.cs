using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GarraTix.Classes;
using ZennoDor.Classes;

namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
	public partial class AdministrativeForm
	{
		// The rights states' colours (denied, partly allowed, allowed): a cell's fill, its line and its focused line.
		private static readonly Color[] rightsFillColors;
		private static readonly Pen[] rightsLinePens;
		private static readonly Pen[] rightsFocusedLinePens;

		/// <summary>The page of the focused cell is shown once the focus has rested (the refresh timer).</summary>
		private void OnRefreshTimerTick(object sender, EventArgs e)
		{
			DisposeRefreshTimer();
			loadingPanel.Visible = false;
			clipboardSettings = currentModuleItem;
			ShowModuleControl(currentModuleItem);
		}

		/// <summary>Modules with pages first, then by name.</summary>
		private void OnCompareNodeValues(object sender, CompareNodeValuesEventArgs e)
		{
			var result = e.Node2.HasChildren.CompareTo(e.Node1.HasChildren);
			if (result == 0)
				result = string.Compare(e.Node1.GetDisplayText(moduleTree.Columns[0]), e.Node2.GetDisplayText(moduleTree.Columns[0]), StringComparison.CurrentCultureIgnoreCase);
			e.Result = result;
		}

		/// <summary>
		/// Shows the role's levels in the module tree (the columns SaveRoleRights reads back): the level stored for the
		/// role, else the page's default (its first entry); then each row's summary.
		/// </summary>
		void LoadRoleRights(string role)
		{
			foreach (TreeListNode node in moduleTree.Nodes)
			{
				LoadRoleRights(node, role);
				foreach (TreeListNode child in node.Nodes)
					LoadRoleRights(child, role);
			}
		}

		private void LoadRoleRights(TreeListNode node, string role)
		{
			if (!(node.Tag is Tuple<InstalledModule, List<ModuleItem>> tag))
				return;
			int n = 2;
			foreach (ModuleItem item in tag.Item2)
			{
				n += 2;
				KeyValuePair<SettingsSheetInfo, SecurityLevel> first = item.SheetPermissions.First();
				SettingsSheetInfo sheet = new(first.Key) { role = role };
				node.SetValue(moduleTree.Columns[n++], item.SheetPermissions.TryGetValue(sheet, out var level) ? level : first.Value);
			}
			SetNodeRightsSummary(node);
		}

		/// <summary>A role name as typed when a role is added: it matches a role of the same name, in any case.</summary>
		private sealed class RoleNameFilter
		{
			public string Name;

			public bool Matches(LookUpItem item) => string.Equals(item.RoleName, Name, StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>A name offered for a new role: taken when a role has it, in any case.</summary>
		private sealed class UniqueNameBuilder
		{
			public string Name;

			public bool IsTaken(LookUpItem item) => string.Equals(item.RoleName, Name, StringComparison.CurrentCultureIgnoreCase);
		}
	}
}
