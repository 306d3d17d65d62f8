/*
 * Manages the per-role permission grid of the administrative form. Each root node and its direct
 * children carry a tuple whose second item lists modules, and module i is shown in tree column
 * 4+3i. Switching profiles first writes the grid back into the outgoing role's entries in each
 * module's SecurityLevels with AddRoleToNodes. It then refills the grid for the new role with
 * SyncRolePermissions. After a node's module cells change, RefreshStateColumn sums them up in
 * levelColumn, and event handlers are detached around these programmatic edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI {

  public partial class AdministrativeForm : CustomSetupForm {

    /// <summary>
    /// Caps the dropdown at 20 visible rows: 35 profiles give 20 rows and 7 give 7. Bulk apply
    /// needs at least two profiles.
    /// </summary>
    void UpdateProfileControls(SortedSet<RoleDefinition> profiles) {
      lookUpEdit.DropDownRows = profiles.Count < 20
        ? profiles.Count
        : 20;

      bulkApplyItem.Enabled = profiles.Count>1;
    }

    /// <summary>
    /// The outgoing profile's grid values are saved under its name before SelectedProfile is
    /// replaced, so edits survive the switch.
    /// </summary>
    void OnProfileChanged(object sender, EventArgs e) {
      if (SelectedProfile != null) {
        AddRoleToNodes(SelectedProfile.Name);
      }

      permissionTree.BeginUpdate();

      // Detached so that refilling the grid does not fire the focus handlers; they are reattached
      // before EndUpdate.
      permissionTree.FocusedNodeChanged -= OnFocusedNodeChanged;
      permissionTree.FocusedColumnChanged -= OnFocusedColumnChanged;

      SelectedProfile = (RoleDefinition)levelEditItem.EditValue;
      SyncRolePermissions(SelectedProfile.Name);

      permissionTree.FocusedNodeChanged += OnFocusedNodeChanged;
      permissionTree.FocusedColumnChanged += OnFocusedColumnChanged;
      permissionTree.EndUpdate();
    }

    /// <summary>
    /// Only root nodes and their direct children are visited. Module i maps to column 4+3i: section
    /// starts at 2, is raised by 2 before use and by 1 after, giving columns 4, 7 and 10.
    /// </summary>
    void SyncRolePermissions(string roleForAdmin) {
      for (int nodeIndex = 0; nodeIndex < permissionTree.Nodes.Count; nodeIndex++) {
        TreeListNode node = permissionTree.Nodes[nodeIndex];
        int section = 2;

        foreach (ModuleLoadResult installedModule in ((Tuple<InstalledModule, List<ModuleLoadResult>>)node.Tag).Item2) {
          section += 2;
          // If the module has no entry for the role, FirstOrDefault yields a default pair, so the
          // cell gets default(SecurityLevel).
          node.SetValue(permissionTree.Columns[section++], installedModule.SecurityLevels.FirstOrDefault(x => x.Key.role == roleForAdmin).Value);
        }

        RefreshStateColumn(node);

        for (int childNodeIndex = 0; childNodeIndex < node.Nodes.Count; childNodeIndex++) {
          TreeListNode childNode = node.Nodes[childNodeIndex];
          section = 2;

          foreach (ModuleLoadResult installedModule in ((Tuple<InstalledModule, List<ModuleLoadResult>>)childNode.Tag).Item2) {
            section += 2;
            childNode.SetValue(permissionTree.Columns[section++], installedModule.SecurityLevels.FirstOrDefault(x => x.Key.role == roleForAdmin).Value);
          }

          RefreshStateColumn(childNode);
        }
      }
    }

    /// <summary>
    /// Copies each module cell back into that module's SecurityLevels under the given role. The
    /// entry is added when absent and overwritten when different.
    /// </summary>
    void AddRoleToNodes(string roleForAdmin) {
      foreach (TreeListNode node in permissionTree.Nodes) {
        int section = 2;

        foreach (ModuleLoadResult installedModule in ((Tuple<InstalledModule, List<ModuleLoadResult>>)node.Tag).Item2) {
          // The key is cloned from the module's first key with only role changed. First throws on
          // an empty SecurityLevels, so every module needs at least one entry.
          KeyValuePair<SettingsSheetInfo, SecurityLevel> first = installedModule.SecurityLevels.First();
          SettingsSheetInfo sect = new SettingsSheetInfo(first.Key) { role = roleForAdmin };
          section += 2;
          SecurityLevel level = (SecurityLevel)node.GetValue(permissionTree.Columns[section++]);

          if (installedModule.SecurityLevels.ContainsKey(sect)) {
            if (installedModule.SecurityLevels[sect] != level) {
              installedModule.SecurityLevels[sect] = level;
            }
          } else {
            installedModule.SecurityLevels.Add(sect, level);
          }
        }

        foreach (TreeListNode childNode in node.Nodes) {
          int childSection = 2;

          foreach (ModuleLoadResult installedModule in ((Tuple<InstalledModule, List<ModuleLoadResult>>)childNode.Tag).Item2) {
            KeyValuePair<SettingsSheetInfo, SecurityLevel> first = installedModule.SecurityLevels.First();
            SettingsSheetInfo sect = new SettingsSheetInfo(first.Key) { role = roleForAdmin };
            childSection += 2;
            SecurityLevel level = (SecurityLevel)childNode.GetValue(permissionTree.Columns[childSection++]);

            if (installedModule.SecurityLevels.ContainsKey(sect)) {
              if (installedModule.SecurityLevels[sect] != level) {
                installedModule.SecurityLevels[sect] = level;
              }
            } else {
              installedModule.SecurityLevels.Add(sect, level);
            }
          }
        }
      }
    }

    /// <summary>
    /// Sets levelColumn to the level shared by all module cells, to -1 when they differ, or to null
    /// when the node has no modules. Example: cells 2, 2, 2 give byLevel[2]=3 and one non-zero
    /// count, so levelColumn becomes 2; cells 1 and 2 give -1.
    /// </summary>
    void RefreshStateColumn(TreeListNode node) {
      // Cells are counted by numeric enum value, so each level must lie in 0..count-1 to be a
      // valid index. FindIndex then returns that value.
      int[] byLevel = new int[Enum.GetValues(typeof(SecurityLevel)).Length];
      int section = 2;

      foreach (ModuleLoadResult module in ((Tuple<InstalledModule, List<ModuleLoadResult>>)node.Tag).Item2) {
        section += 2;
        SecurityLevel val = (SecurityLevel)node.GetValue(permissionTree.Columns[section++]);
        byLevel[(int)val]++;
      }

      int level = byLevel.Count(x => x != 0);

      if (level == 1) {
        node.SetValue(levelColumn, Array.FindIndex(byLevel, x => x > 0));
        return;
      }

      if (level > 1) {
        node.SetValue(levelColumn, -1);
        return;
      }

      node.SetValue(levelColumn, null);
    }

    /// <summary>
    /// Drops the role's entry from each module of root and child nodes. A missing key makes Remove
    /// return false and changes nothing.
    /// </summary>
    void RemoveRoleFromNodes(string roleForAdmin) {
      foreach (TreeListNode node in permissionTree.Nodes) {
        foreach (ModuleLoadResult installedModule in ((Tuple<InstalledModule, List<ModuleLoadResult>>)node.Tag).Item2) {
          KeyValuePair<SettingsSheetInfo, SecurityLevel> first = installedModule.SecurityLevels.First();
          SettingsSheetInfo sect = new SettingsSheetInfo(first.Key) { role = roleForAdmin };
          bool removed = installedModule.SecurityLevels.Remove(sect);
        }

        foreach (TreeListNode childNode in node.Nodes) {
          foreach (ModuleLoadResult installedModule in ((Tuple<InstalledModule, List<ModuleLoadResult>>)childNode.Tag).Item2) {
            KeyValuePair<SettingsSheetInfo, SecurityLevel> first = installedModule.SecurityLevels.First();
            SettingsSheetInfo sect = new SettingsSheetInfo(first.Key) { role = roleForAdmin };
            bool removed = installedModule.SecurityLevels.Remove(sect);
          }
        }
      }
    }

    void OnSetLevelClicked(object sender, ItemClickEventArgs e) {
      if (XtraMessageBox.Show(str_SetQuestion, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) {
        return;
      }

      permissionTree.BeginUpdate();
      // Unhooked so the SetValue calls below do not run the cell-editing handler.
      permissionTree.CellValueChanging -= OnCellValueChanging;
      bool wereChanges = false;
      // The menu item's Tag holds the level as text that Enum.Parse accepts.
      SecurityLevel level = (SecurityLevel)Enum.Parse(typeof(SecurityLevel), e.Item.Tag.ToString());

      for (int nodeIndex = 0; nodeIndex < permissionTree.Nodes.Count; nodeIndex++) {
        TreeListNode node = permissionTree.Nodes[nodeIndex];
        int section = 2;

        // Устанавливаем выделенному уровню администрирования уровень безопасности
        foreach (ModuleLoadResult module in ((Tuple<InstalledModule, List<ModuleLoadResult>>)node.Tag).Item2) {
          section += 2;
          // Compares first, so wereChanges becomes true only when at least one cell actually
          // differs.
          if ((SecurityLevel)node.GetValue(permissionTree.Columns[section]) != level) {
            wereChanges = true;
            node.SetValue(permissionTree.Columns[section], level);
          }
          section++;
        }

        RefreshStateColumn(node);

        for (int childNodeIndex = 0; childNodeIndex < node.Nodes.Count; childNodeIndex++) {
          TreeListNode childNode = node.Nodes[childNodeIndex];
          section = 2;

          foreach (ModuleLoadResult module in ((Tuple<InstalledModule, List<ModuleLoadResult>>)childNode.Tag).Item2) {
            section += 2;
            if ((SecurityLevel)childNode.GetValue(permissionTree.Columns[section]) != level) {
              wereChanges = true;
              childNode.SetValue(permissionTree.Columns[section], level);
            }
            section++;
          }

          RefreshStateColumn(childNode);
        }
      }


      permissionTree.CellValueChanging += OnCellValueChanging;
      permissionTree.EndUpdate();

      // If no cell differed, the profile is not marked dirty and the lookup is left untouched.
      if (!wereChanges) return;

      object pvr = lookUpEdit.DataSource;
      lookUpEdit.DataSource = null; // Для очистки коллекции доступных вариантов
      // The new grid values are written into the modules' SecurityLevels by AddRoleToNodes, which
      // OnProfileChanged calls before switching.
      SelectedProfile.IsDirty = true;
      lookUpEdit.DataSource = pvr;
    }
  }
}
