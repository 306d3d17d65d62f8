/*
 * Drives the module tree and role list of the administrative form. It rejects edits of empty
 * cells, shows a hand cursor over editable status and level cells, and copies a changed value into
 * a node's item columns. It also adds and removes roles. After a cell change the node's rights
 * summary is updated and the current scheme is marked modified. After a role change the sorted
 * role set is re-bound and a role is selected through roleEditItem.
 */
namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;
	using GarraTix.Classes;
	using GarraTix;
	using GarraTix.UI;
	using UI.Classes;
	using UI.Extenders;
	using DevExpress.XtraBars;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraTreeList;
	using DevExpress.XtraTreeList.Columns;
	using DevExpress.XtraTreeList.Nodes;


	public partial class AdministrativeForm : CustomSetupForm
	{
		private void CancelInvalidEdit(object sender, CancelEventArgs e)
		{
			// The loop body returns at once, so this works as an if: the edit goes ahead only when
			// a node and a column are focused and the cell already holds a value, and otherwise it
			// is cancelled.
			for (var node = moduleTree.FocusedNode; node != null && moduleTree.FocusedColumn != null && moduleTree.FocusedNode.GetValue(moduleTree.FocusedColumn) != null;)
				return;

			e.Cancel = true;
		}

		private void ShowHandCursorOverEditCell(object sender, MouseEventArgs e)
		{
			TreeListHitInfo hi = moduleTree.CalcHitInfo(e.Location);
			if (hi != null && hi.Node != null && hi.Column != null
				&& (hi.Column.ColumnEdit == statusImageEdit || hi.Column.ColumnEdit == levelEditor)
				&& hi.Node.GetValue(hi.Column) != null)
			{
				moduleTree.Cursor = Cursors.Hand;
				return;
			}

			moduleTree.Cursor = Cursors.Default;
		}

		private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			RepositoryItem col = e.Column.ColumnEdit;
			if (col != statusImageEdit && e.Column.ColumnEdit != levelEditor)
				return;

			moduleTree.BeginUpdate();
			// The handler is detached so the SetValue calls below do not re-enter it, and it is
			// reattached after the summary is updated.
			moduleTree.CellValueChanging -= new CellValueChangedEventHandler(this.OnCellValueChanged);

			if (e.Column == valueColumn)
			{
				if (e.Value is int)
				{
					// A negative value falls back to level 0.
					SecurityLevel level = (int)e.Value >= 0 ? (SecurityLevel)e.Value : 0;
					// Each item moves the index on by three, so with three items the level is
					// written to columns 4, 7 and 10.
					int index = 2;
					foreach (var item in ((Tuple<InstalledModule, List<ModuleItem>>)e.Node.Tag).Item2)
					{
						index += 2;
						e.Node.SetValue(moduleTree.Columns[index++], level);
					}
				}
			}
			else
				e.Node.SetValue(e.Column, e.Value);

			SetNodeRightsSummary(e.Node);

			moduleTree.CellValueChanging += new CellValueChangedEventHandler(this.OnCellValueChanged);
			moduleTree.EndUpdate();

			object dataSource = schemeLookUp.DataSource;
			schemeLookUp.DataSource = null;
			currentScheme.IsModified = true;
			schemeLookUp.DataSource = dataSource;
		}

		private void AddRoleClick(object sender, ItemClickEventArgs e)
		{
			var filter = new RoleNameFilter();
			var roles = (SortedSet<LookUpItem>)schemeLookUp.DataSource;
			var addForm = new AddRoleForm();
			TranslateExtendersUi.TranslateForm(addForm);
			addForm.nameTextBox.Text = BuildUniqueRoleName(str_Role, roles);
			if (addForm.ShowDialog(this) != DialogResult.OK)
				return;

			filter.Name = addForm.nameTextBox.Text.Trim();
			// If a role with the entered name already exists, it is reused instead of being added
			// again, and either way it becomes the selected role.
			LookUpItem role = roles.FirstOrDefault(filter.Matches);
			if (role == null)
			{
				schemeLookUp.DataSource = null;
				roles.Add(role = new LookUpItem(filter.Name));
				schemeLookUp.DataSource = roles;
				RefreshSchemeControls(roles);
			}

			roleEditItem.EditValue = role;
		}

		private void RemoveRoleClick(object sender, ItemClickEventArgs e)
		{
			var roles = (SortedSet<LookUpItem>)schemeLookUp.DataSource;
			// The removed role's position is kept so that the role now at that position, or the
			// last role, is selected next.
			var index = 0;
			foreach (var role in roles)
			{
				if (role == currentScheme)
					break;
				index++;
			}

			roles.Remove(currentScheme);
			if (index >= roles.Count)
				index = roles.Count - 1;

			RefreshSchemeControls(roles);
			RemoveRoleRights(currentScheme.RoleName);
			currentScheme = null;
			roleEditItem.EditValue = roles.ElementAt(index);
		}

		/// <summary>
		/// Tries the base name, then the name followed by 2, 3 and so on up to 999, and returns the
		/// first one that no existing role takes; for example, if "Role" is taken this gives
		/// "Role2". It returns null if every name is taken.
		/// </summary>
		internal static string BuildUniqueRoleName(string localStr, SortedSet<LookUpItem> existingRoles)
		{
			int roleNum = 1;
			for (; roleNum < 1000; roleNum++)
			{
				var builder = new UniqueNameBuilder();
				builder.Name = localStr;
				if (roleNum > 1)
					builder.Name = builder.Name + roleNum.ToString();

				if (!existingRoles.Any(builder.IsTaken))
					return builder.Name;
			}

			return null;
		}

		private void HandleCloseShortcut(object sender, KeyEventArgs e)
		{
			// Only Ctrl+W closes the form.
			if (e.KeyCode != Keys.W || !e.Control)
				return;

			Close();
			e.Handled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}
	}
}
