/*
 * Edits roles on the administrative form: permission-tree cell changes, adding and removing roles,
 * Ctrl+W closing and disposal. Roles are kept in a SortedSet that serves as the lookup editor's
 * data source. Cell edits mark the selected profile modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors.Repository;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace ZennoDor.UI
{
	public partial class AdministrativeForm : CustomSetupForm
	{
		private void OnCellValueChanging( object sender, CellValueChangedEventArgs args )
		{
			RepositoryItem columnEdit = args.Column.ColumnEdit;
			RepositoryItemImageComboBox imageEdit = imageEditor;
			if ( columnEdit != imageEdit && args.Column.ColumnEdit != levelEditor )
			{
				return;
			}
			// The handler is unhooked so its own SetValue calls don't re-enter it, then rehooked
			// after RefreshStateColumn.
			permissionTree.BeginUpdate();
			permissionTree.CellValueChanging -= OnCellValueChanging;
			if ( args.Column != levelColumn )
			{
				args.Node.SetValue( args.Column, args.Value );
			}
			else if ( args.Value is int )
			{
				SecurityLevel level;
				// A negative level falls back to UserSecurityLevel0.
				if ( (int) args.Value >= 0 )
				{
					level = (SecurityLevel) args.Value;
				}
				else
				{
					level = SecurityLevel.UserSecurityLevel0;
				}
				// The loop adds 2, sets that column, then adds 1, so the first three module load
				// results get columns 4, 7 and 10.
				Int32 columnIndex = 2;
				foreach ( var module in ( (Tuple<InstalledModule, List<ModuleLoadResult>>) args.Node.Tag ).Item2 )
				{
					columnIndex += 2;
					args.Node.SetValue( permissionTree.Columns[ columnIndex++ ], level );
				}
			}
			RefreshStateColumn( args.Node );
			permissionTree.CellValueChanging += OnCellValueChanging;
			permissionTree.EndUpdate();
			// The data source is detached and reattached around setting Modified so the lookup
			// rebinds.
			Object userData = lookUpEdit.DataSource;
			lookUpEdit.DataSource = null;
			SelectedProfile.Modified = true;
			lookUpEdit.DataSource = userData;
		}

		private void OnAddRoleClick( object sender, ItemClickEventArgs args )
		{
			SortedSet<RoleDefinition> roles = (SortedSet<RoleDefinition>) lookUpEdit.DataSource;
			var addRoleForm = new AddRoleForm();
			TranslateExtendersUi.TranslateForm( addRoleForm );
			addRoleForm.RoleNameEdit.Text = GenerateUniqueName( str_Role, roles );
			if ( addRoleForm.ShowDialog( this ) != DialogResult.OK )
			{
				return;
			}
			String roleName = addRoleForm.RoleNameEdit.Text.Trim();
			// The name is trimmed first, and an existing role with that name is selected instead
			// of being added again.
			RoleDefinition role = roles.FirstOrDefault( item => item.Name == roleName );
			if ( role == null )
			{
				lookUpEdit.DataSource = null;
				roles.Add( role = new RoleDefinition( roleName ) );
				lookUpEdit.DataSource = roles;
				UpdateProfileControls( roles );
			}
			levelEditItem.EditValue = role;
		}

		private void OnRemoveRoleClick( object sender, ItemClickEventArgs args )
		{
			SortedSet<RoleDefinition> roles = (SortedSet<RoleDefinition>) lookUpEdit.DataSource;
			// The removed role's position is recorded so the role then at that position, or the
			// last one, gets selected.
			Int32 index = 0;
			foreach ( RoleDefinition role in roles )
			{
				if ( role == SelectedProfile )
				{
					break;
				}
				++index;
			}
			roles.Remove( SelectedProfile );
			if ( index >= roles.Count )
			{
				index = roles.Count - 1;
			}
			UpdateProfileControls( roles );
			// Uses the name before SelectedProfile is cleared.
			RemoveRoleFromNodes( SelectedProfile.Name );
			SelectedProfile = null;
			levelEditItem.EditValue = roles.ElementAt( index );
		}

		internal static String GenerateUniqueName( String baseName, SortedSet<RoleDefinition> roles )
		{
			// Tries baseName, then baseName2 up to baseName999, returning null if all are taken;
			// with "Role" and "Role2" present it returns "Role3".
			for ( Int32 i = 1; i < 1000; ++i )
			{
				String candidate = baseName;
				if ( i > 1 )
				{
					candidate = candidate + i;
				}
				if ( ! roles.Any( role => role.Name == candidate ) )
				{
					return candidate;
				}
			}
			return null;
		}

		private void OnKeyDown( object sender, KeyEventArgs args )
		{
			var keyCode = args.KeyCode;
			// Only Ctrl+W is handled, by closing the form.
			if ( keyCode != Keys.W || ! args.Control )
			{
				return;
			}
			Close();
			args.Handled = true;
		}

		protected override void Dispose( Boolean disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
