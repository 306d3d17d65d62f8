/*
 * Keeps the constructor form's caption-panel grid, property-link grid, lookup editors and module
 * toolbar buttons matched to the module the user has focused. SelectFocusedModule is the entry
 * point: it reads the focused grid row, stores it in currentModule, then refreshes buttons, links,
 * property links and caption panels. It passes a flag saying whether the same ModuleInfo is still
 * selected, so each grid can keep its focused row. FireModuleChanges applies settings to modules
 * and gathers any failures into one error dialog; EditCaption and OpenOptionsForm open secondary
 * dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Extenders;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;


namespace ZennoDor.UI
{
    /// <summary>
    /// ‘орма конструктора
    /// </summary>
    public partial class ConstructorForm : XtraForm
    {
        private void SelectFocusedModule(bool forceRefresh)
        {
            int rowHandle = moduleGridView.FocusedRowHandle;
            // A negative row handle, such as when no row is focused, yields a null module, which
            // hides the properties group further down.
            Classes.InstalledModule focusedModule = rowHandle >= 0 ? (Classes.InstalledModule)moduleGridView.GetRow(rowHandle) : null;
            
            // Refocusing the same row does nothing unless a refresh is forced.
            if (currentModule == focusedModule && !forceRefresh) { return; }

            // True only when both modules exist and share ModuleInfo; the refresh methods then
            // keep their grid focus instead of jumping to the first row.
            bool sameModule = (currentModule != null) && (focusedModule != null) && (currentModule.ModuleInfo == focusedModule.ModuleInfo);

            // Assigned before the calls below because each of them reads currentModule.
            currentModule = focusedModule;

            UpdateButtonStates();
            RecalculateModuleLinks();
            RefreshPropertyLinks(sameModule);
            RefreshModulePanels(sameModule);
        }

        /// <summary>
        /// ¬ыдать панели редактировани€ дл€ выбранного модул€
        /// </summary>
        /// <param name="repeatSelection">ѕродолжить выделение если модуль совпадает</param>
        private void RefreshModulePanels(bool repeatSelection)
        {
            propertiesGroup.Visible = currentModule != null;
            // Hiding the group also collapses its layout row to zero height; groupDefaultHeight
            // restores it when a module is selected again.
            groupRowStyle.Height = propertiesGroup.Visible ? groupDefaultHeight : 0;
            panelProps.Clear();

            if (currentModule != null)
            {
                // A null caption array is treated as empty, so only the options row for the module
                // itself is listed.
                ModuleCaption[] moduleCaptions = currentModule.ModuleCaptions ?? new ModuleCaption[0];

                // Index -1 stands for the module itself, and captions follow numbered from 1. For
                // example, two captions give the rows Options, "1" and "2".
                for (int i = -1; i < moduleCaptions.Length; i++)
                {
                    MultiCaption mod = i >= 0 ? moduleCaptions[i] : currentModule;

                    if (mod != null)
                    {
                        // Caption rows take their content control's shortcut keys and full-screen
                        // flag. The options row gets Keys.None and false.
                        panelProps.Add(i >= 0
                            ? new ModulePanelProps((i + 1).ToString(), mod,
                                moduleCaptions[i].ContentControl.ShowHideShortcutKeys,
                                moduleCaptions[i].ContentControl.ShowInFullScreen)
                            : new ModulePanelProps(str_Options, mod,
                                System.Windows.Forms.Keys.None, false));
                    }
                }
            }

            moduleGrid.RefreshDataSource();
            // Unless the same module is still selected, focus returns to the first panel row.
            if (!repeatSelection)
                moduleGrid2.FocusedRowHandle = 0;

            // Selection is narrowed to the single focused row.
            moduleGrid2.ClearSelection();
            moduleGrid2.SelectRow(moduleGrid2.FocusedRowHandle);
        }

        /// <summary>
        /// ƒобавить модули в лукапы
        /// </summary>
        private void BindLookUpEditors()
        {
            // Each lookup editor is keyed by the module type it lists.
            foreach (KeyValuePair<Type, RepositoryItemLookUpEdit> foo in lookUpEditors)
            {
                Classes.InstalledModule[] modules = globalSettings.GetModulesOfType(foo.Key);

                int len = modules.Length;

                ModuleLink[] mods;

                // With no modules of this type, the editor gets an empty source and no "none"
                // entry.
                if (len > 0)
                {
                    // One extra slot at the end holds the "none" entry.
                    mods = new ModuleLink[len + 1];
                    for (int i = 0; i < len; i++)
                    {
                        mods[i] = new ModuleLink(foo.Key, modules[i], null);
                    }

                    // This in-place exchange sort compares names case-insensitively, so "beta",
                    // "Alpha" becomes "Alpha", "beta". Only the first len slots are sorted, which
                    // keeps "none" last.
                    for (int i = 0; i < len - 1; i++)
                    {
                        for (int j = i + 1; j < len; j++)
                        {
                            if (string.Compare(mods[i].moduleName, mods[j].moduleName, true) > 0)
                            {
                                // замен€ем
                                ModuleLink temp = mods[i];
                                mods[i] = mods[j];
                                mods[j] = temp;
                            }
                        }

                    }

                    // The "none" entry has no type and no module, only display text.
                    mods[len] = new ModuleLink(null, null, "<" + str_none + ">");
                }
                else
                {
                    mods = new ModuleLink[0];
                }

                foo.Value.DataSource = mods;
                // The drop-down shows as many rows as there are items, so the whole list is
                // visible at once.
                foo.Value.DropDownRows = mods.Length;
            }
        }

        /// <summary>
        /// ¬ыдать панели редактировани€ дл€ выбранного модул€
        /// </summary>
        /// <param name="repeatSelection">ѕродолжить выделение если модуль совпадает</param>
        private void RefreshPropertyLinks(bool repeatSelection)
        {
            if (currentModule != null)
            {
                string newText = currentModule.Name + " - " + str_Properties;

                // The title is assigned only when its text actually differs.
                if (propertiesGroup.Text != newText)
                {
                    propertiesGroup.Text = newText;
                }
            }
            else
            {
                propertiesGroup.Text = string.Empty;
            }

            moduleLinks.Clear();

            if (currentModule != null)
            {
                if (currentModule.LinkedModules != null)
                {
                    // ind walks LinkedModules and autoInd walks AutoLinkedModules. Each advances
                    // only when a property of its kind is met, so both lists are read in property
                    // order. This relies on each list holding one entry per matching property.
                    int ind = 0;
                    int autoInd = 0;

                    var properties = InstalledModule.PropertiesList;

                    for (int i = 0; i < properties.Length; i++)
                    {
                        var property = properties[i];
                        ParentLinkFilter linkFilter = new ParentLinkFilter { PropertyLink = property };

                        if (property.LinkedBy.Any(IsModuleAssignableTo))
                        {
                            // ind has already advanced when a module is skipped below, so later
                            // properties stay aligned with their entries.
                            Classes.InstalledModule m = (Classes.InstalledModule)currentModule.LinkedModules[ind++];

                            // Modules that have a parent are left out of the list. A null entry is
                            // still added and shows an unassigned link.
                            if (m != null && m.parentModule != null)
                            {
                                continue;
                            }

                            moduleLinks.Add(new ModuleLink(property.Property, m, null));
                        }
                        else if (currentModule.LinkedModules.Any(linkFilter.HasLinkedTypeMatch))
                        {
                            // This branch covers properties that are not directly linkable but
                            // match the type of some linked module; they take the next auto-linked
                            // entry.
                            Classes.InstalledModule m = (Classes.InstalledModule)currentModule.AutoLinkedModules[autoInd++];

                            moduleLinks.Add(new ModuleLink(property.Property, m, null));

                        }

                    }

                }

            }

            propertyGrid.RefreshDataSource();

            // Same focus rule as for the caption panels: focus resets to the first row unless the
            // module is unchanged.
            if (!repeatSelection)
                propertyGridView.FocusedRowHandle = 0;

            propertyGridView.ClearSelection();
            propertyGridView.SelectRow(propertyGridView.FocusedRowHandle);
        }


        private void FireModuleChanges(IEnumerable<InstalledModule> modules, SettingsType forceReset)
        {
            // When the ResetAllModules bit is set, every module including auto-added ones is
            // processed, not just the ones passed in.
            IEnumerable<InstalledModule> targetModules = (forceReset & SettingsType.ResetAllModules) > 0 ? globalSettings.GetModulesIncludesAutoAdded() : modules;

            // With nothing to process, the method returns before touching the progress text.
            if (targetModules == null || targetModules.Count() == 0)
                return;

            Dictionary<Classes.InstalledModule, string> errors = new Dictionary<Classes.InstalledModule, string>();

            globalSettings.progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_ApplySettings;
            foreach (Classes.InstalledModule module in targetModules)
                try
                {
                    // Modules in the passed list get forceReset as given. Any other module,
                    // reached only in the all-modules case, gets a full ResetAllModules. For
                    // example, with the list {A} and A and B installed, A gets forceReset and B
                    // gets ResetAllModules.
                    module.FireChanges(modules != null && modules.Contains(module) ? forceReset : SettingsType.ResetAllModules, ElementType.Module);
                }
                catch (Exception ex)
                {
                    // A failure is logged and recorded, and the loop moves on to the remaining
                    // modules.
                    ZennoDor.Classes.GlobalSettings.LogFatal(nameof(FireModuleChanges), ex, module);
                    errors.Add(module, ex.getExMessage());
                }

            globalSettings.progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_Ready;

            if (errors.Count > 0)
            {
                string message = ZennoDor.Classes.GlobalSettings.CommonFields.str_ThereAreExceptions;

                foreach (var kvp in errors)
                    message += Environment.NewLine + kvp.Key.Caption + ": " + kvp.Value;
                XtraMessageBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void UpdateButtonStates()
        {
            int rowHandle = moduleGridView.FocusedRowHandle;

            var buttons = moduleButtonEdit.Buttons;

            // Button 1 is enabled when a data row follows the focused one, and button 0 when a row
            // precedes it.
            buttons[1].Enabled = rowHandle < moduleGridView.DataRowCount - 1;
            buttons[0].Enabled = rowHandle > 0;

            if (rowHandle < 0)
            {
                // With no focused row, buttons 0 and 1 are both disabled.
                buttons[0].Enabled = buttons[1].Enabled = false;
            }

            // Button 2 is disabled while the default row is focused.
            buttons[2].Enabled = !IsDefaultSelected(moduleGridView, moduleGridView.FocusedRowHandle);

            // When editing is locked, all three buttons are hidden whatever their enabled state.
            bool visible = !isEditingLocked;
            buttons[0].Visible = visible;
            buttons[1].Visible = visible;
            buttons[2].Visible = visible;
        }

        private void EditCaption(ModulePanelProps row)
        {
            // Commits any pending in-cell edit and closes the editor before the dialog works on
            // the same caption object.
            moduleGrid2.PostEditor();
            moduleGrid2.HideEditor();

            MultiCaption multiCaption = row.multiCaption;

            ConstructorEditCaptionForm editCaptionForm = new ConstructorEditCaptionForm()
            {
                RightToLeft = this.RightToLeft
            };


            TranslateExtendersUi.TranslateForm(editCaptionForm);

            editCaptionForm.multiCaption = multiCaption;


            editCaptionForm.ShowDialog(this);

            // An unmodified or cancelled dialog leaves the grid, window and modules untouched.
            if (!editCaptionForm.modified)
            {
                return;
            }

            row.caption = multiCaption.Caption;

            // A caption belonging to a content panel also updates the main window's copy.
            if (multiCaption is ModuleCaption cap)
            {
                AppBootstrap.MainWindow.UpdateCaption(cap, true);
            }

            AppBootstrap.ApplySchemeChanges();

            if (multiCaption is Classes.InstalledModule)
            {
                // Editing the module's own caption pushes an interface reset to every installed
                // module.
                FireModuleChanges(globalSettings.installedModules.Cast<Classes.InstalledModule>(), SettingsType.ResetInterfaceModule);
            }

        }

        private void OpenOptionsForm(ElementType ft)
        {
            // Element types outside the four handled cases open the options form with Guid.Empty.
            Guid settingsId = Guid.Empty;

            switch (ft)
            {
                case ElementType.Device:
                    settingsId = globalSettings.GetActiveGroupOrDeviceId(); break;
                case ElementType.Geofence:
                    settingsId = globalSettings.GetActiveGeofenceGroupId(); break;
                case ElementType.Driver:
                    settingsId = globalSettings.GetActiveDriverGroupId(); break;
                case ElementType.Implement:
                    settingsId = globalSettings.GetActiveImplementGroupId(); break;
            }

            // ApplySelectedModule is passed as the form's callback.
            AppBootstrap.MainWindow.ShowOptionsForm(this, ft, settingsId, ApplySelectedModule);
        }
    }
}
