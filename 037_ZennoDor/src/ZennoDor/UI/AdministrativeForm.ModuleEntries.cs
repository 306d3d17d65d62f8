/*
 * Collects the administrative controls of a module together with their per-sheet security levels,
 * saves window and selection state when the form closes, and writes edited security levels back
 * into the module descriptions before an optional background autosave. BuildModuleEntries asks the
 * module for its controls, binds each one to a settings object and appends a ModuleLoadResult to
 * the caller's list. Each tree node's Tag holds a tuple of an InstalledModule and such a list.
 * ApplySecurityLevelsAndSave reads those tuples from top-level and child nodes and merges their
 * levels into ModuleInfo and InstalledModule. Closing is cancelled while loadWorker is busy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor.Classes.GlobalSettings;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI
{
    /// <summary>
    /// Form class providing base functional for administrative forms of particular module. 
    /// </summary>
    public partial class AdministrativeForm : CustomSetupForm
    {
        #region BuildModuleEntries
        /// <summary>
        /// Generate ControlsList using received information
        /// </summary>
        private void BuildModuleEntries(
             InstalledModule module,
             ref List<ModuleLoadResult> securityInfos,
             ElementType elementType,
             SettingsType type,
             object elementSettings,
             object deviceSettings,
             object moduleSettings,
             object globalSettings,
             Guid id = default)
        {
            // Only administrative controls are requested; a null array adds nothing to
            // securityInfos.
            ModuleControl[] moduleControlArray = ((IAutoGRAPHModule)module.Module).GetModuleControls((IZennoDor)module.ShellProvider, type, elementType, ModuleControlsFlags.Administrative, elementSettings, deviceSettings, moduleSettings, globalSettings);

            if (moduleControlArray == null)
                return;

            object setting = null;
            SortedDictionary<SettingsSheetInfo, SecurityLevel> levels = null;
            // Chooses which passed settings object backs the controls and which level table to
            // read: ModuleInfo.SecurityLevels, or the installed module's own SecurityLevels for
            // Element and Sensor sheets. Combinations not listed leave setting and levels null, so
            // the controls get a null data source and default levels.
            switch (elementType)
            {
                case ElementType.Module:
                    switch (type)
                    {
                        case SettingsType.Module:
                            setting = elementSettings;
                            levels = module.ModuleInfo.SecurityLevels;
                            break;
                        case SettingsType.Element:
                            setting = deviceSettings;
                            levels = module.SecurityLevels;
                            break;
                    }
                    break;

                case ElementType.Device:
                case ElementType.Sensor:
                case ElementType.Controller:
                case ElementType.CustomController:
                case ElementType.UsedDevice:
                    switch (type)
                    {
                        case SettingsType.Device:
                            setting = moduleSettings;
                            levels = module.ModuleInfo.SecurityLevels;
                            break;
                        case SettingsType.Module:
                            setting = globalSettings;
                            levels = module.ModuleInfo.SecurityLevels;
                            break;
                        case SettingsType.Sensor:
                            // Sensor settings are fetched from the shell for the given id with
                            // inherited values, rather than taken from the arguments.
                            setting = module.ShellProvider.GetMySettings(type, elementType, id, InheritType.Inherited);
                            levels = module.SecurityLevels;
                            break;
                        case SettingsType.Element:
                            setting = module.Module.GetSettingsObject(module.ShellProvider, type, elementType);
                            levels = module.SecurityLevels;
                            break;
                    }
                    break;
            }

            // Records how many descriptions each settings object in the array holds; objects with
            // null Descriptions are skipped and add no entry.
            List<int> numList = new List<int>();
            if (setting is IAutoGRAPHSettings[] settingsArray)
            {
                foreach (IAutoGRAPHSettings settings in settingsArray)
                    if (settings.Descriptions != null)
                        numList.Add(settings.Descriptions.Length);
            }

            // num selects the current settings object, index counts the groups used within it, and
            // count is the last SettingsGroupIndex that advanced the walk.
            int num = 0;
            int index = 0;
            int count = 0;

            // Only controls whose SecurityLevelLogic equals 1 are bound and returned; all others
            // are dropped.
            foreach (ModuleControl moduleControl in moduleControlArray.Where(c => c.SecurityLevelLogic == 1))
            {
                if (module.ModuleInfo.xmlElement != null)
                {
                    // Looks up a child element named after the control's type and applies it to
                    // the control.
                    XmlElement element = module.ModuleInfo.xmlElement.SelectSingleNode(moduleControl.GetType().Name) as XmlElement;
                    TranslateExtendersUi.ApplyFormXml(moduleControl, element, false);
                }

                // For Device and Sensor sheets, each rise in SettingsGroupIndex increments index.
                // Once index reaches the description count of the current settings object, the
                // walk moves to the next object. Example: numList = {2, 1} and group indexes 0, 1,
                // 2 give num 0, 0, 1, because the third control raises index to 2, which resets it
                // and moves num on.
                if (type == SettingsType.Device || type == SettingsType.Sensor)
                {
                    if (count < moduleControl.SettingsGroupIndex)
                    {
                        if (++index >= numList[num])
                        {
                            ++num;
                            index = 0;
                        }
                        count = moduleControl.SettingsGroupIndex;
                    }
                }

                // For other sheet types num stays 0, so every control binds to the first array
                // element; a non-array setting gives a null data source.
                object dataSource = setting is IAutoGRAPHSettings[]
                    ? ((IAutoGRAPHSettings[])setting)[num]
                    : null;

                // The control loads its settings from the shell first, and then its binding source
                // is pointed at the same object.
                moduleControl.GetSettings(module.ShellProvider, dataSource, elementType, id, null);
                moduleControl.bs.DataSource = dataSource;
                moduleControl.Dock = DockStyle.Fill;

                string controlName = moduleControl.GetType().Name;
                // Keeps only the level entries whose sheet type matches the current type and whose
                // elementType field equals the control's type name.
                SortedDictionary<SettingsSheetInfo, SecurityLevel> controlLevels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();

                if (levels != null)
                {
                    foreach (KeyValuePair<SettingsSheetInfo, SecurityLevel> keyValuePair in levels.Where(c => c.Key.type == type && c.Key.elementType == controlName))
                        controlLevels.Add(keyValuePair.Key, keyValuePair.Value);
                }
                // A control with no stored entry still gets one, keyed by an empty first argument
                // and the control name, so every returned control carries at least one level.
                if (!controlLevels.Any())
                    controlLevels.Add(new SettingsSheetInfo("", elementType, type, controlName), GetDefaultSecurityLevel());
                securityInfos.Add(new ModuleLoadResult(controlLevels, moduleControl));
            }
        }
        #endregion
        /// <summary>
        /// Administrator when security is enabled, otherwise All.
        /// </summary>
        private static SecurityLevel GetDefaultSecurityLevel() => !AppBootstrap.SecurityEnabled ? SecurityLevel.All : SecurityLevel.Administrator;


        #region Event handlers

        #region ScrollToFocusedNode
        /// <summary>
        /// Makes the focused node visible
        /// </summary>
        private void ScrollToFocusedNode(object sender, EventArgs e)
        {
            TreeListNode node = this.permissionTree.FocusedNode;
            // Does nothing when no node is focused.
            if (node != null)
            {
                this.permissionTree.MakeNodeVisible(this.permissionTree.FocusedNode);
            }
        }
        #endregion

        #region SaveFormState

        private void SaveFormState()
        {
            OptionsStore.formState = this.WindowState;

            // When the window is maximized or minimized, RestoreBounds supplies the normal-state
            // size, so that size is stored instead of the current one.
            switch (this.WindowState)
            {
                case FormWindowState.Normal:
                    OptionsStore.formSize = this.Size;
                    break;
                default:
                    OptionsStore.formSize = this.RestoreBounds.Size;
                    break;
            }

            OptionsStore.leftLayoutWidth = this.leftLayoutItem.Width;
            // Both selection names are cleared first so that, with no focused node, earlier values
            // are not kept.
            OptionsStore.selectedClassName = null;
            OptionsStore.selectedModuleName = null;
            ((AdministrativeFormStore)OptionsStore).roleName = this.SelectedProfile?.Name;

            if (this.permissionTree.FocusedNode != null)
            {
                // The class type name is stored for any focused node, but the module name only for
                // child nodes, which have a parent node.
                InstalledModule module = ((Tuple<InstalledModule, List<ModuleLoadResult>>)this.permissionTree.FocusedNode.Tag).Item1;
                OptionsStore.selectedClassName = module.ModuleInfo.TypeName;

                if (this.permissionTree.FocusedNode.ParentNode != null)
                    OptionsStore.selectedModuleName = module.Name;
            }
            // The autosave checkbox is stored only when the close was started from the close
            // button.
            if (this.closeRequested)
                AppBootstrap.Current.OptionsFormStore.autosaving = this.autoSaveCheck.Checked;
        }
        #endregion
        #region OnFormClosing
        /// <summary>
        /// Cancels closing while the background worker is busy
        /// </summary>
        /// <param name="sender">parent</param>
        /// <param name="e">Form closing arguments</param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // CanClose is set even when the close is then cancelled because loadWorker is still
            // running.
            this.CanClose = true;
            if (this.loadWorker.IsBusy)
                e.Cancel = true;
        }

        #endregion

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposes the refresh timer before the form state is saved.
            DisposeRefreshTimer();
            SaveFormState();
        }

        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            // Levels are applied for any sender. Only the close button also marks closeRequested,
            // so that the autosave choice is stored, and then closes the form.
            ApplySecurityLevelsAndSave();
            if (sender != this.closeButton)
                return;
            this.closeRequested = true;
            Close();
        }
        #endregion
        /// <summary>
        /// Returns true only when a background save was started. While loadWorker is busy it only
        /// sets IsLoading and returns false, without applying any levels.
        /// </summary>
        private bool ApplySecurityLevelsAndSave()
        {
            if (this.loadWorker.IsBusy)
            {
                this.IsLoading = true;
                return false;
            }

            // Pushes the selected role onto the tree nodes before their level lists are read.
            if (this.SelectedProfile != null)
                AddRoleToNodes(this.SelectedProfile.Name);

            // flag1 records whether any stored level table was created or changed; it decides
            // below whether scheme changes are applied.
            bool flag1 = false;
            foreach (TreeListNode current in this.permissionTree.Nodes)
            {
                // Top-level node tags supply the module class info, whose SecurityLevels receive
                // the merged levels.
                Tuple<InstalledModule, List<ModuleLoadResult>> tag = (Tuple<InstalledModule, List<ModuleLoadResult>>)current.Tag;

                ModuleClassInfo moduleClassInfo = tag.Item1.ModuleInfo;

                if (moduleClassInfo.SecurityLevels == null)
                {
                    moduleClassInfo.SecurityLevels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
                    flag1 = true;
                }

                foreach (ModuleLoadResult securityInfo in tag.Item2)
                {
                    foreach (KeyValuePair<SettingsSheetInfo, SecurityLevel> keyValuePair in securityInfo.Levels)
                    {
                        // Existing keys are overwritten only when the value differs and new keys
                        // are added; each such change sets flag1.
                        if (moduleClassInfo.SecurityLevels.ContainsKey(keyValuePair.Key))
                        {
                            if (moduleClassInfo.SecurityLevels[keyValuePair.Key] == keyValuePair.Value)
                                continue;
                            moduleClassInfo.SecurityLevels[keyValuePair.Key] = keyValuePair.Value;
                            flag1 = true;
                            continue;
                        }
                        moduleClassInfo.SecurityLevels.Add(keyValuePair.Key, keyValuePair.Value);
                        flag1 = true;
                    }
                }
                // Если есть непредвиденные параметры удаляем
                do
                {
                    // Each pass removes one stored key that no control's Levels contains, until no
                    // such key is left.
                    var firstKey = Enumerable.FirstOrDefault(moduleClassInfo.SecurityLevels.Keys, c =>
                        Enumerable.FirstOrDefault(tag.Item2, x => x.Levels.ContainsKey(c)) == null);

                    if (firstKey == null)
                        break;

                    moduleClassInfo.SecurityLevels.Remove(firstKey);

                    flag1 = true;
                }
                while (flag1);

                // Child nodes hold installed modules; the same merge and prune run against each
                // InstalledModule.SecurityLevels.
                foreach (TreeListNode current2 in current.Nodes)
                {
                    Tuple<InstalledModule, List<ModuleLoadResult>> tag2 = (Tuple<InstalledModule, List<ModuleLoadResult>>)current2.Tag;

                    InstalledModule item1 = tag2.Item1;
                    if (item1.SecurityLevels == null)
                    {
                        item1.SecurityLevels = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
                        flag1 = true;
                    }

                    foreach (ModuleLoadResult securityInfo in tag2.Item2)
                    {
                        foreach (KeyValuePair<SettingsSheetInfo, SecurityLevel> keyValuePair in securityInfo.Levels)
                        {
                            if (item1.SecurityLevels.ContainsKey(keyValuePair.Key))
                            {
                                if (item1.SecurityLevels[keyValuePair.Key] == keyValuePair.Value)
                                    continue;
                                item1.SecurityLevels[keyValuePair.Key] = keyValuePair.Value;
                                flag1 = true;
                                continue;
                            }
                            item1.SecurityLevels.Add(keyValuePair.Key, keyValuePair.Value);
                            flag1 = true;
                        }
                    }
                    do
                    {
                        // Same pruning as for the class table: stored keys that no control in this
                        // node still lists are removed one at a time.
                        SettingsSheetInfo info = Enumerable.FirstOrDefault(item1.SecurityLevels.Keys,
                           c => Enumerable.FirstOrDefault(tag2.Item2, x => x.Levels.ContainsKey(c)) == null);
                        if (info != null)
                        {
                            item1.SecurityLevels.Remove(info);
                            flag1 = true;
                        }
                        else
                            break;
                    }
                    while (flag1);
                }
            }
            // Any change turns security on globally and applies the scheme changes.
            if (flag1)
            {
                AppBootstrap.SecurityEnabled = true;
                AppBootstrap.ApplySchemeChanges();
            }
            // Resets the progress bar to the ready state before the autosave check.
            AppBootstrap.Settings.progressBar.Max = 0;
            AppBootstrap.Settings.progressBar.Text = CommonFields.str_Ready;
            // A save is started only if autosave is checked and the current scheme reports
            // modifications; otherwise false is returned.
            if (!this.autoSaveCheck.Checked || !AppBootstrap.Settings.CurrentScheme.WasModified)
                return false;
            AppBootstrap.Settings.progressBar.Text = CommonFields.str_Saving;
            this.loadWorker.RunWorkerAsync();
            return true;
        }


        /// <summary>
        /// Background Work for Save Settings To Scheme
        /// </summary>
        private void OnSaveDoWork(
          object sender,
          DoWorkEventArgs e)
        {
            // Runs as the BackgroundWorker DoWork handler, off the UI thread, and saves the
            // current settings in autosave mode.
            AppBootstrap.SaveScheme(AppBootstrap.Settings, SchemeSaveMode.Autosave);
        }
    }
}
