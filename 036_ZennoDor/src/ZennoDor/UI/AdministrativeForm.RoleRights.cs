/*
 * Edits per-role security levels for installed modules shown in a two-level tree, where each
 * node's Tag pairs a module with its items and each item's level sits in its own column. When the
 * selected role changes, the levels in the tree are written back into the items' permission
 * entries for the old role before the new role is loaded. A menu command sets one level in every
 * item column of top nodes and their direct children, recalculates each node's summary, and marks
 * the role as modified if any cell changed. Every method here finds item columns with the same
 * three-column stride.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarraTix.Classes;
using ZennoDor.UI.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;

namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
    public partial class AdministrativeForm : CustomSetupForm
    {
        void RefreshSchemeControls(SortedSet<LookUpItem> e)
        {
            // At most 20 rows: 5 entries show 5 rows, 25 entries show 20. Applying rights needs
            // more than one entry.
            schemeLookUp.DropDownRows = e.Count < 20 ? e.Count : 20;
            applyRightsButton.Enabled = e.Count > 1;
        }

        void OnSchemeChanged(object sender, System.EventArgs e)
        {
            // Stores the outgoing role's edits before currentScheme is replaced; this is skipped
            // on the first selection, when it is still null.
            if (currentScheme != null)
                SaveRoleRights(currentScheme.RoleName);
            moduleTree.BeginUpdate();
            // The focus handlers are detached while the new role loads so they don't react to the
            // reload, and reattached afterwards.
            moduleTree.FocusedNodeChanged -= OnFocusedNodeChanged;
            moduleTree.FocusedColumnChanged -= OnFocusedColumnChanged;
            currentScheme = (LookUpItem)roleEditItem.EditValue;
            LoadRoleRights(currentScheme.RoleName);
            moduleTree.FocusedNodeChanged += OnFocusedNodeChanged;
            moduleTree.FocusedColumnChanged += OnFocusedColumnChanged;
            moduleTree.EndUpdate();
        }

        void SaveRoleRights(string e)
        {
            foreach (TreeListNode ac in moduleTree.Nodes)
            {
                SecurityLevel ad;
                // Each item takes three columns and its level is in the first. n goes from 2 to 4
                // (read column 4, then 5), then 7 and 10, so item k reads column 4 + 3k.
                int n = 2;

                foreach (ModuleItem af in ((Tuple<InstalledModule, List<ModuleItem>>)ac.Tag).Item2)
                {
                    n += 2;
                    ad = (SecurityLevel)ac.GetValue(moduleTree.Columns[n++]);
                    // The key for this role is copied from the item's first existing entry with
                    // only the role changed, so each item needs at least one entry or First
                    // throws.
                    KeyValuePair<SettingsSheetInfo, SecurityLevel> ag = af.SheetPermissions.First();
                    SettingsSheetInfo sheet = new(ag.Key) { role = e };
                    // Adds an entry for a role seen for the first time, otherwise updates the
                    // level only when it differs.
                    if (af.SheetPermissions.ContainsKey(sheet))
                    {
                        if (af.SheetPermissions[sheet] != ad)
                            af.SheetPermissions[sheet] = ad;
                    }
                    else
                        af.SheetPermissions.Add(sheet, ad);                  
                }

                // Only direct children are visited, and n restarts at 2 for each child, so deeper
                // nodes are never saved.
                foreach (TreeListNode ak in ac.Nodes)
                {
                    n = 2;

                    foreach (ModuleItem af in ((Tuple<InstalledModule, List<ModuleItem>>)ak.Tag).Item2)
                    {
                        n += 2;
                        ad = (SecurityLevel)ak.GetValue(moduleTree.Columns[n++]);
                        KeyValuePair<SettingsSheetInfo, SecurityLevel> ag = af.SheetPermissions.First();
                        SettingsSheetInfo sheet = new(ag.Key) { role = e };
                        if (af.SheetPermissions.ContainsKey(sheet))
                        {
                            if (af.SheetPermissions[sheet] != ad)
                                af.SheetPermissions[sheet] = ad;
                        }
                        else
                            af.SheetPermissions.Add(sheet, ad);
                    }
                }
            }
        }

        void SetNodeRightsSummary(TreeListNode e)
        {
            // One counter per enum member, indexed by the level's integer value, so levels must be
            // numbered from 0 to count minus 1.
            int[] aw = new int[Enum.GetValues(typeof(SecurityLevel)).Length];

            int n = 2;
            foreach (ModuleItem u in ((Tuple<InstalledModule, List<ModuleItem>>)e.Tag).Item2)
            {
                n += 2;
                aw[(int)((SecurityLevel)e.GetValue(moduleTree.Columns[n++]))]++;
            }

            int ao = aw.Count(q => q > 0);

            // Levels Read, Read give one distinct level, and the summary is its index. Read, Write
            // give -1 for mixed. A node with no items gets null.
            if (ao == 1)
                e.SetValue(valueColumn, Array.FindIndex(aw, q => q > 0));
            else if (ao > 1)
                e.SetValue(valueColumn, -1);
            else
                e.SetValue(valueColumn, null);
        }

        void RemoveRoleRights(string e)
        {
            foreach (TreeListNode c in moduleTree.Nodes)
            {
                foreach (ModuleItem q in ((Tuple<InstalledModule, List<ModuleItem>>)c.Tag).Item2)
                {
                    KeyValuePair<SettingsSheetInfo, SecurityLevel> ag = q.SheetPermissions.First();
                    SettingsSheetInfo sheet = new(ag.Key) { role = e };
                    // Drops this role's entry for the item, built the same way as when saving. An
                    // item with no entry for the role keeps its permissions unchanged.
                    bool t = q.SheetPermissions.Remove(sheet);
                }

                foreach (TreeListNode ac in c.Nodes)
                {                    
                    foreach (ModuleItem da in ((Tuple<InstalledModule, List<ModuleItem>>)ac.Tag).Item2)
                    {
                        KeyValuePair<SettingsSheetInfo, SecurityLevel> ag = da.SheetPermissions.First();
                        SettingsSheetInfo sheet = new(ag.Key) { role = e };
                        bool t = da.SheetPermissions.Remove(sheet);
                    }
                }
            }
        }

        void OnRightsApplyClick(object sender, ItemClickEventArgs e)
        {
            if (XtraMessageBox.Show(str_SetQuestion, Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                return;
            moduleTree.BeginUpdate();
            // Detached so the values set below are not handled as user edits.
            moduleTree.CellValueChanging -= OnCellValueChanged;
            // The clicked menu item's Tag holds the name of the level to apply.
            SecurityLevel p = (SecurityLevel)Enum.Parse(typeof(SecurityLevel), e.Item.Tag.ToString());
            bool q = false;

            for (int g = 0; g < moduleTree.Nodes.Count; g++)
            {
                TreeListNode c = moduleTree.Nodes[g];
                int r = 2;

                foreach (ModuleItem s in ((Tuple<InstalledModule, List<ModuleItem>>)c.Tag).Item2)
                {
                    r += 2;
                    // Only cells that differ are written, so q is true only after a real change.
                    if ((SecurityLevel)c.GetValue(moduleTree.Columns[r]) != p)
                    {
                        c.SetValue(moduleTree.Columns[r], p);
                        q = true;
                    }
                    r++;
                }

                // The summary is recalculated after all of the row's item columns are set.
                SetNodeRightsSummary(c);

                for (int h = 0; h < c.Nodes.Count; h++)
                {
                    TreeListNode i = c.Nodes[h];
                    int n = 2;

                    foreach (ModuleItem o in ((Tuple<InstalledModule, List<ModuleItem>>)i.Tag).Item2)
                    {
                        n += 2;
                        if ((SecurityLevel)i.GetValue(moduleTree.Columns[n]) != p)
                        {
                            i.SetValue(moduleTree.Columns[n], p);
                            q = true;
                        }
                        n++;
                    }

                    SetNodeRightsSummary(i);
                }
            }

            moduleTree.CellValueChanging += OnCellValueChanged;
            moduleTree.EndUpdate();

            // Without any change the role is not marked as modified.
            if (!q)
                return;
            object j = schemeLookUp.DataSource;
            // Clearing and restoring the same data source makes the lookup bind again after
            // IsModified is set.
            schemeLookUp.DataSource = null;
            currentScheme.IsModified = true;
            schemeLookUp.DataSource = j;
        }
    }
}
