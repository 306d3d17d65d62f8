/*
 * Builds the module palette tree from the public modules, grouped under one header node per group
 * label, and restores the previously focused module. Installed modules get image index 2 and
 * others 1, both when the tree is built and later in UpdateNodeImages. setParametersBeforeClosing
 * writes the window layout and selections into ConstructorSettings, which PopulateModuleTree and
 * SelectModuleRow read back. Scheme editors are refreshed with their change handlers detached, so
 * programmatic updates do not look like user edits.
 */
using GarraTix.UI;
using AutoGRAPH;
using AutoGRAPH.Interfaces;
using ZennoDor.Classes;
using ZennoDor.Enums;
using ZennoDor.UI.Classes;
using ZennoDor.UI.ModuleUserControls;
using ZennoDor.UI.ModuleUserControls.Oscilloscope;
using ZennoDor.UI.Modules;
using ZennoDor.UI.Modules.OnlineDeviceProvider;
using ZennoDor.UI.SchemesSynchronization;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI
{
  public partial class ConstructorForm : XtraForm
  {
    private void PopulateModuleTree()
    {
      ModuleGroup moduleGroup = default;
      TreeList list = moduleTree;
      list.BeginUpdate();
      String groupName = null;
      TreeListNode temp1 = null;
      TreeListNode selectedNode = null;
      ModuleClassInfo[] availableModules = GlobalSettingsConstructor.availableModules
            .Where(m => m.PublicModule)
            .ToArray();
      // Modules with no registered group share a fallback group labelled str_ExternalGroupName.
      ModuleGroup[] moduleGroups = new ModuleGroup[availableModules.Length];
      for (int i = 0; i < availableModules.Length; i++) {
        moduleGroups[i] = groupsByTypeName.TryGetValue(availableModules[i].TypeFullName, out var temp)
            ? temp
            : new ModuleGroup(0, int.MaxValue, str_ExternalGroupName);
      }
      // Sorts the groups with ModuleGroup's own comparison and reorders availableModules in step,
      // so index i still pairs a module with its group.
      Array.Sort(moduleGroups, availableModules);

      for (int i = 0; i < availableModules.Length; i++) {
                  ModuleClassInfo availableModule = availableModules[i];
                  moduleGroup = moduleGroups[i];

                  // A new header is added only when the label changes, compared
                  // case-insensitively, so equal labels must be adjacent after the sort. For
                  // example, the labels "A", "a", "B" give two headers.
                  if (string.Compare(groupName, moduleGroup.Label, true) != 0) {
                      groupName = moduleGroup.Label;
                      temp1 = moduleTree.AppendNode((object)null, -1);
                      temp1.SetValue(nameColumn, groupName);
                  }

                  // Image 2 marks a module already present in installedModules, and image 1 marks
                  // one that is only available.
                  int imageIndex = globalSettings.installedModules.Any(m => {
                      return m.ModuleClassInfo == availableModule;
                  }) ? 2 : 1;

                  availableModule.node = moduleTree.AppendNode((object)null, temp1);

                  // A nonzero PrimaryKey prefixes the name. Key 3 and module "X" give "3" +
                  // separator + "X", where the separator comes from ResourceStrings.
                  string moduleName = (moduleGroup.PrimaryKey != 0) ?
                      $"{moduleGroup.PrimaryKey}{ResourceStrings.Decrypt("", 58563)}{availableModule.ModuleName}" :
                      availableModule.ModuleName;

                  TreeListNode tempNode = (TreeListNode)(object)availableModule.node;
                  tempNode.SetValue(nameColumn, moduleName);
                  tempNode.ImageIndex = imageIndex;
                  tempNode.SelectImageIndex = imageIndex;
                  tempNode.Tag = availableModule;
                  // If several modules match the saved class name, the last one appended is
                  // focused.
                  if (availableModule.TypeName == ConstructorSettings.SelectedNodeClassName) {
                      selectedNode = tempNode;
                  }
              }

            moduleTree.EndUpdate();

            // The saved node is focused only after EndUpdate, so the tree has laid out the nodes
            // it scrolls to.
            if(selectedNode != null)
            {
                moduleTree.FocusedNode = selectedNode;
                moduleTree.MakeNodeVisible(selectedNode);
            }
        }

        internal virtual void RebindSchemeEvents()
        {
            // The handler is detached so that assigning the current scheme does not run
            // SchemeComboBox_EditValueChanging as if the user had changed it.
            schemeLookUp.EditValueChanging -= SchemeComboBox_EditValueChanging;
            schemeLookUp.EditValue = globalSettings.CurrentScheme;
            schemeLookUp.EditValueChanging += SchemeComboBox_EditValueChanging;
        }

        /// <summary>
        /// Scheme editors are filled before the module row is selected, and button states and links
        /// are computed after that selection.
        /// </summary>
        private void LoadControls()
        {
            RefreshSchemeEditors();
            SelectModuleRow();
            UpdateButtonStates();
            RecalculateModuleLinks();
        }

        private void UpdateNodeImages()
        {
            // Assumes the two-level shape from PopulateModuleTree: group headers at the root and
            // module nodes, tagged with ModuleClassInfo, under them.
            foreach(TreeListNode groupNode in moduleTree.Nodes)
            {
                foreach(TreeListNode node in groupNode.Nodes)
                {
                    ModuleClassInfo moduleClassInfo = (ModuleClassInfo)node.Tag;

                    int nextImageIndex = globalSettings.installedModules
                        .Any(im => im.ModuleClassInfo == moduleClassInfo) ? 2 : 1;

                    // Images are written only when the installed state has changed.
                    if(node.ImageIndex != nextImageIndex)
                    {
                        node.SelectImageIndex = node.ImageIndex = nextImageIndex;
                    }
                }
            }
        }

        private void SelectModuleRow()
        {
            BindLookUpEditors();
            // FindIndex gives -1 when no installed module matches, which leaves the grid's current
            // focus as it is.
            int index = globalSettings.installedModules.FindIndex(MatchesCurrentRowName);
            if(index >= 0)
            {
                // GetRowHandle maps the list index to the grid's row handle, which can differ once
                // the view is sorted or filtered.
                moduleGridView.FocusedRowHandle = moduleGridView.GetRowHandle(index);
            }
            moduleGridView.ClearSelection();
            moduleGridView.SelectRow(moduleGridView.FocusedRowHandle);
            SelectFocusedModule(true);
        }

        public virtual void setParametersBeforeClosing()
        {
            ConstructorSettings constructorSettings = ConstructorSettings;

            constructorSettings.WindowState = WindowState;
            // When the window is maximized or minimized, RestoreBounds is saved so the next
            // opening uses its normal size.
            ConstructorSettings.Bounds = (WindowState == FormWindowState.Normal) ? Bounds : RestoreBounds;

            ModuleClassInfo selectedNodeModuleClassInfo = (moduleTree.FocusedNode == null) ?
                null :
                (ModuleClassInfo)moduleTree.FocusedNode.Tag;

            this.ConstructorSettings.SelectedNodeClassName = (selectedNodeModuleClassInfo == null) ? null : selectedNodeModuleClassInfo.TypeName;
            this.ConstructorSettings.CurrentRowModuleName = (currentModule == null) ? null : currentModule.Name;

            // Сохранение выбранных вкладок редактирования параметров компонентов
            this.ConstructorSettings.ModulePropertiesTabIndex = modulePropertiesTabs.SelectedTabPageIndex;
        }

        internal virtual void RefreshSchemeEditors()
        {
            FillSchemeList();
            // Handlers are detached while the stored caption and flag are loaded, so loading does
            // not run their change handlers.
            captionEdit.TextChanged -= OnCaptionTextChanged;
            captionEdit.Text = ((MultiCaption)globalSettings.CurrentScheme).Caption;
            captionEdit.TextChanged += OnCaptionTextChanged;
            forceUpdateCheck.CheckedChanged -= OnForceUpdateToggled;
            forceUpdateCheck.Checked = globalSettings.CurrentScheme.ForceUpdate;
            forceUpdateCheck.CheckedChanged += OnForceUpdateToggled;
        }

        internal virtual void RefreshEditAndMarkDirty()
        {
            schemeLookUp.Refresh();
            // Marks the settings as changed.
            isDirty = true;
        }
    }
}
