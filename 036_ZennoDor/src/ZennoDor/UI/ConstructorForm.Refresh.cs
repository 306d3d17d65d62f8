/*
 * Builds and refreshes the constructor form's controls from the global settings: the tree of
 * available modules grouped under headings, the scheme picker, the caption and force-update
 * editors, and the installed-modules grid. Handlers are detached before controls are filled from
 * code and reattached afterwards, so those writes do not look like user edits.
 * setParametersBeforeClosing stores the window state, the focused tree module and the properties
 * tab into ConstructorSettings, and PopulateModuleTree later uses the stored type name to refocus
 * that module.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.UI.Classes;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI
{
    /// <summary>
    /// Отображает диалог для работы с конструктором схем.
    /// </summary>
    public partial class ConstructorForm
    {
        /// <summary>
        /// Создает дерево доступных модулей.
        /// </summary>
        private void PopulateModuleTree()
        {
            classTree.BeginUpdate();

            string prevGroup = null;
            TreeListNode groupNode = null;
            TreeListNode currGroupNode = null;

            var availableModules = ZennoDor.Classes.GlobalSettingsConstructor.availableModules
                .Where(FilterCache.Instance.IsVisibleClass)
                .ToArray();
            // Each visible module gets an ordering entry, and modules with none get a fallback
            // entry under the external group name.
            var availableModulesOrders = new ModuleEntry[availableModules.Length];
            for (int i = 0; i < availableModules.Length; i++)
                availableModulesOrders[i] = entriesByKey.TryGetValue(availableModules[i].TypeFullName, out var order)
                    ? order 
                    : new ModuleEntry(0, int.MaxValue, str_ExternalGroupName);
            // Sorts the module array in step with its entries, using the entries' own comparison,
            // so that index i in both arrays still refers to the same module.
            Array.Sort(availableModulesOrders, availableModules);
            for (int i = 0; i < availableModules.Length; i++)
            {
                var module = availableModules[i];
                var groupResult = availableModulesOrders[i];

                // A new group node starts whenever the group text changes, compared ignoring case,
                // so same-named groups must be adjacent after the sort. On the first module
                // prevGroup is null, which compares unequal to any non-null text and so opens the
                // first group.
                if (string.Compare(groupResult.Text, prevGroup, true) != 0)
                {
                    prevGroup = groupResult.Text;
                    groupNode = classTree.AppendNode(null, -1);
                    groupNode.SetValue(nameColumn, prevGroup);
                }

                // Icon 2 marks a module whose type name is already installed, and icon 1 marks any
                // other.
                int imgIndex = globalSettings.installedModules.Any(m => m.ModuleInfo.TypeName == module.TypeName) ? 2 : 1;
                var moduleNode = classTree.AppendNode(null, groupNode);
                module.node = moduleNode;
                // For example, Index 3 and module name "Parser" display as "3: Parser", while
                // Index 0 shows the bare name.
                var namePrefix = groupResult.Index == 0 ? "" : $"{groupResult.Index}: ";
                string dispName = $"{namePrefix}{module.ModuleName}";

                moduleNode.ImageIndex = imgIndex;
                moduleNode.Tag = module;
                moduleNode.SelectImageIndex = imgIndex;
                moduleNode.SetValue(nameColumn, dispName);

                // If several nodes match the saved type name, the last one wins; it is focused
                // only after EndUpdate so that the tree can scroll to it.
                if (module.TypeName == ConstructorSettings.SelectedNodeClassName)
                    currGroupNode = moduleNode;
            }

            classTree.EndUpdate();
        
            if (currGroupNode != null)
            {
                classTree.FocusedNode = currGroupNode;
                classTree.MakeNodeVisible(currGroupNode);
            }
        }

        /// <summary>
        /// Устанавливает текущую схему в списке выбора без вызова обработчика изменения.
        /// </summary>
        internal virtual void WireSchemeLookUp()
        {
            // Detaching first means assigning EditValue below does not run the change handler.
            moduleLookUp.EditValueChanging -= currentRow_EditValueChanging;

            //Заполняем
            moduleLookUp.EditValue = globalSettings.CurrentScheme;

            moduleLookUp.EditValueChanging += currentRow_EditValueChanging;
        }

        /// <summary>
        /// Сохраняет параметры настроек и обновляет список установленных модулей.
        /// </summary>
        internal virtual void SaveSettingsAndRefreshModules()
        {
            // The settings are stored before the grid is refreshed and the row reselected.
            setParametersBeforeClosing();
            installedModulesGrid.RefreshDataSource();
            SelectModuleRow();
            RebuildPropertyLinks(true);
        }

        /// <summary>
        /// Перезаполнение параметров настроек и сохранение.
        /// </summary>
        public virtual void setParametersBeforeClosing()
        {
            //Перезаполнение настроек
            ConstructorSettings.WindowState = (ZennoDor.FormWindowState)WindowState;
            // A maximized or minimized window stores RestoreBounds, its normal-state size, instead
            // of the current bounds.
            ConstructorSettings.Bounds = WindowState == System.Windows.Forms.FormWindowState.Normal ? Bounds : RestoreBounds;
            // Null when nothing is focused or when the focused node is a group heading, whose Tag
            // is not a ModuleClassInfo.
            ConstructorSettings.SelectedNodeClassName = classTree.FocusedNode?.Tag is ModuleClassInfo mod ? mod.TypeName : null;
            ConstructorSettings.CurrentRowModuleName = selectedModule?.Name;
            ConstructorSettings.ModulePropertiesTabIndex = propertiesTabs.SelectedTabPageIndex;
        }

        /// <summary>
        /// Выделение строки в таблице по индексу модуля.
        /// </summary>
        private void SelectModuleRow()
        {
            RefreshLookUpSources();

            // FindIndex gives -1 when no module matches, and the focused row handle is then left
            // unchanged.
            int indexModule = globalSettings.installedModules.FindIndex(IsCurrentRowModule);

            if (indexModule >= 0)
                modulesGridView.FocusedRowHandle = modulesGridView.GetRowHandle(indexModule);

            // Clearing first leaves the focused row as the only selected row.
            modulesGridView.ClearSelection();

            //Выделение строки
            modulesGridView.SelectRow(modulesGridView.FocusedRowHandle);
            ApplyModuleSelection(true);
        }

        /// <summary>
        /// Перезаполняет список выбора схем.
        /// </summary>
        private void ReloadSchemeLookUp()
        {
            // The flag stays set while the list is rebound and is cleared only at the end.
            isInitializing = true;
            moduleLookUp.EditValueChanged -= currentRow_EditValueChanging;
            moduleLookUp.Properties.BeginUpdate();
            // Setting the source to null first makes the control rebind even when the same list
            // instance is assigned again.
            moduleLookUp.Properties.DataSource = null;
            moduleLookUp.Properties.DataSource = globalSettings.includedSchemes;
            // The drop-down is sized to show every scheme at once.
            moduleLookUp.Properties.DropDownRows = globalSettings.includedSchemes.Count;
            moduleLookUp.EditValue = globalSettings.CurrentScheme;
            moduleLookUp.Properties.EndUpdate();
            isDirty = false;
            moduleLookUp.EditValueChanged += currentRow_EditValueChanging;
            isInitializing = false;
        }

        /// <summary>
        /// Перезаполняет список схем, заголовок и признак принудительного обновления текущей схемы.
        /// </summary>
        internal virtual void LoadSchemeEditors()
        {
            ReloadSchemeLookUp();

            // Detaching the handlers keeps loading the current scheme's caption and flag from
            // firing the edit handlers.
            captionEdit.TextChanged -= OnCaptionTextChanged;
            captionEdit.Text = globalSettings.CurrentScheme.Caption;
            captionEdit.TextChanged += OnCaptionTextChanged;

            forceUpdateCheck.CheckedChanged -= OnForceUpdateChanged;
            forceUpdateCheck.Checked = globalSettings.CurrentScheme.ForceUpdate;
            forceUpdateCheck.CheckedChanged += OnForceUpdateChanged;
        }

        /// <summary>
        /// Обновляет список выбора схем и помечает схему как измененную.
        /// </summary>
        internal virtual void FinishSchemeRefresh()
        {
            moduleLookUp.Refresh();
            // Marks the scheme as changed after the picker is redrawn.
            isDirty = true;
        }
    }
}
