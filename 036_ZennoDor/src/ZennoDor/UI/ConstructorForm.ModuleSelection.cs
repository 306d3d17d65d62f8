/*
 * Keeps the constructor form's side panels in step with the module focused in the main modules
 * grid. ApplyModuleSelection stores that module in selectedModule and then runs the button, link,
 * property and panel rebuilds, which all read that shared field, so it must be assigned first. The
 * rebuilds refill the backing lists, refresh their grids and restore focus and selection. Other
 * methods fill the per-type lookup drop-downs, push settings changes into modules and collect
 * their failures, and open the caption editor and element options dialogs.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix.UI;
using ZennoDor.UI.Extenders;

namespace ZennoDor.UI
{
    public partial class ConstructorForm : XtraForm
    {
        private void ApplyModuleSelection(bool ignoreSame)
        {
            int row = modulesGridView.FocusedRowHandle;
            // A negative handle means no data row is focused, so the selection becomes null and
            // the dependent panels are cleared or hidden.
            ZennoDor.UI.Classes.InstalledModule module = row >= 0 ?
                (ZennoDor.UI.Classes.InstalledModule)modulesGridView.GetRow(row) : null;
            if (selectedModule == module && ignoreSame)
                return; //focus same module ignoring

            // This flag is true only when both the old and new modules exist and share the same
            // ModuleInfo. The rebuilds use it to keep the current row focus instead of jumping
            // back to row 0.
            bool isDifferenceModule = selectedModule != null && module != null && selectedModule.ModuleInfo == module.ModuleInfo;

            Action getPanelProps = () => {
                selectedModule = module;

                UpdateButtonStates();

                UpdateModuleLinks();

                RebuildPropertyLinks(isDifferenceModule);

                RebuildPanelList(isDifferenceModule);
            };

            getPanelProps();
        }

        private void RebuildPanelList(bool isDifferenceModule)
        {
            bool hasModule = selectedModule != null;
            externalGroup.Visible = hasModule;
            // A hidden group also collapses its layout row to zero height, so it leaves no empty
            // gap.
            layoutRowStyle.Height = externalGroup.Visible ? layoutRowHeight : 0f;

            modulePanelProps.Clear();

            if (hasModule)
            {
                int count = (selectedModule.CaptionItems == null ? 0 : selectedModule.CaptionItems.Length);
                // Index -1 stands for the selected module itself, and 0..count-1 stand for its
                // caption items. With two caption items the grid gets three rows: str_Options, "1"
                // and "2".
                for (int i = -1; i < count; i++)
                {
                    // Null caption items are skipped, so a row's number still matches its item
                    // index plus one.
                    var modulePanel = (i < 0 ? (MultiCaption)selectedModule : selectedModule.CaptionItems[i]);
                    if (modulePanel is null)
                        continue;
                    modulePanelProps.Add(new ModulePanelProps(i < 0 ? str_Options : (i + 1).ToString(), modulePanel,
                        i < 0 ? System.Windows.Forms.Keys.None : selectedModule.CaptionItems[i].ModuleView.ShowHideShortcutKeys,
                        i < 0 ? false : selectedModule.CaptionItems[i].ModuleView.ShowInFullScreen));
                }
            }

            modulePanelPropsGrid.RefreshDataSource();

            // The focused row is kept only when the same ModuleInfo is reselected. Otherwise the
            // list starts over at its first row.
            if (!isDifferenceModule)
                modulesGridView2.FocusedRowHandle = 0;

            modulesGridView2.ClearSelection();

            modulesGridView2.SelectRow(modulesGridView2.FocusedRowHandle);
        }

        private void RefreshLookUpSources()
        {
            foreach (var kvp in lookUpEditsByType)
            {
                ZennoDor.UI.Classes.InstalledModule[] installedModules = globalSettings.GetModulesOfType(kvp.Key);
                int installedModulesLen = installedModules.Length;
                ModuleLink[] dataSource;

                // With n installed modules the array has n+1 slots. Slots 0..n-1 are links to the
                // modules, and slot n is a "none" entry. For example, 3 modules give 4 entries and
                // 4 drop-down rows.
                if(installedModulesLen > 0)
                {
                    dataSource = new ModuleLink[installedModulesLen + 1];
                    for (int i = 0; i <= installedModulesLen; ++i)
                    {
                     switch(i < installedModulesLen)
                        {
                            case true:
                                dataSource[i] = new ModuleLink(kvp.Key, installedModules[i]);
                                break;
                            case false: 
                                dataSource[i] = new ModuleLink(null, null, string.Empty + str_none + '-');
                                break;
                        }
                    }

                    // This exchange sort orders only the first n entries by moduleName, ignoring
                    // case, so the "none" entry always stays last.
                    if (installedModulesLen > 1)
                        for (int i = 0; i < installedModulesLen - 1; ++i)
                            for (int j = i + 1; j < installedModulesLen; ++j)
                                if (string.Compare(dataSource[i].moduleName, dataSource[j].moduleName, true) > 0)
                                {
                                    ModuleLink temp = dataSource[i];
                                    dataSource[i] = dataSource[j];
                                    dataSource[j] = temp;
                                }
                }
                else
                {
                    // When no module of this type is installed, the array is empty and there is no
                    // "none" entry either.
                    dataSource = new ModuleLink[installedModulesLen];
                }                

                kvp.Value.DataSource = dataSource;
                kvp.Value.DropDownRows = dataSource.Length;
            }
        }

        private void RebuildPropertyLinks(bool isDifferenceModule)
        {
            var groupLabelText = (selectedModule == null ?
                string.Empty : selectedModule.Name + " " + str_Properties);

            // The text is assigned only when it differs, which avoids a needless update of the
            // group caption.
            if (externalGroup.Text != groupLabelText) {
                externalGroup.Text = groupLabelText;
            }

            moduleLinks.Clear();
            if (selectedModule != null)
            {
                if (selectedModule.LinkedModules != null)
                {
                    // The index j walks LinkedModules and k walks AutoLinkedModules, each in
                    // property-list order. Both arrays are assumed to hold one entry for each
                    // matching property, in that order.
                    int j = 0;
                    int k = 0;
                    var a = InstalledModule.PropertiesList;
                    for (int i = 0; i < a.Length; ++i)
                    {
                        var tupleLink = new { propInfo = a[i] };
                        if (tupleLink.propInfo.LinkedBy.Any(IsModuleTypeAssignable))
                        {
                            // The index j advances even when the entry is skipped below, so later
                            // properties still line up with their slots.
                            ZennoDor.UI.Classes.InstalledModule im = (ZennoDor.UI.Classes.InstalledModule)selectedModule.LinkedModules[j++];
                            // Modules that have a parent are left out here, and the auto-linked
                            // branch below covers those properties.
                            if (im != null && im.parentModule != null)
                                continue;
                            moduleLinks.Add(new ModuleLink(tupleLink.propInfo.Property, im));
                        }
                        else if (selectedModule.LinkedModules.Any(_ => _?.parentModule != null && tupleLink.propInfo.LinkedBy.Any(t => t.IsAssignableFrom(_.ModuleInfo.Type))))
                        {
                            // This branch is reached when no LinkedBy type passes
                            // IsModuleTypeAssignable, but some linked child module's type fits
                            // this property.
                            ZennoDor.UI.Classes.InstalledModule im2 = (ZennoDor.UI.Classes.InstalledModule)selectedModule.AutoLinkedModules[k++];
                            moduleLinks.Add(new ModuleLink(tupleLink.propInfo.Property, im2));
                        }
                    }
                }
            }
            moduleLinksGrid.RefreshDataSource();

            if (!isDifferenceModule)
                propertiesView.FocusedRowHandle = 0;

            propertiesView.ClearSelection();

            propertiesView.SelectRow(propertiesView.FocusedRowHandle);
        }

        private void ApplyModuleSettings(IEnumerable<InstalledModule> iModules, SettingsType handleType)
        {
            // With the All flag, every module is updated, including auto-added ones, whatever
            // iModules contains.
            var modules = handleType.HasFlag(SettingsType.All) ?
                globalSettings.GetModulesIncludesAutoAdded() : iModules;

            bool any = modules != null && modules.Count() != 0;
            if (!any)
                return; //select nothing

            Dictionary<ZennoDor.UI.Classes.InstalledModule, string> except = new Dictionary<ZennoDor.UI.Classes.InstalledModule, string>();
            globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;
            foreach (ZennoDor.UI.Classes.InstalledModule module in modules)
            {
                try
                {
                    // Modules outside iModules, or every module when iModules is null, get the
                    // full SettingsType.All. The listed ones get only the requested handleType.
                    module.FireChanges(iModules == null || !iModules.Contains(module) ?
                        SettingsType.All : handleType, ElementType.EM_ProjectProperty);
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogFatal("Ошибка при сохранении настроек в модуль: ", ex, module);
                    // A failure is logged and recorded, and the loop goes on, so one faulty module
                    // does not stop the others.
                    except.Add(module, ex.getExMessage());
                }
            }
            globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;

            string messageBoxCaption = string.Empty;
            if (except.Count > 0)
            {
                messageBoxCaption = GlobalSettings.CommonFields.str_ThereAreExceptions;
                foreach (var kvp in except)
                {
                    // The message lists each failed module on its own line as its caption followed
                    // by the error text.
                    messageBoxCaption += Environment.NewLine + kvp.Key.Caption + ": " + kvp.Value;
                }
                XtraMessageBox.Show(messageBoxCaption, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void UpdateButtonStates()
        {
            int row = modulesGridView.FocusedRowHandle;
            var f = buttonEditor.Buttons;
            if (row < 0)
            {
                f[0].Enabled = false;
                f[1].Enabled = false;
            }
            else
            {
                // In a 3-row grid with row 2 focused, the first button is enabled and the second
                // is disabled, because row 2 is the last row.
                f[0].Enabled = row > 0;
                f[1].Enabled = row < modulesGridView.DataRowCount - 1;
            }
            // The third button is enabled only when IsRowValid rejects the focused row.
            f[2].Enabled = !IsRowValid(modulesGridView,
                modulesGridView.FocusedRowHandle);

            // All three buttons are hidden while isBusy is set.
            bool visible = !isBusy;
            f[0].Visible = visible;
            f[1].Visible = visible;
            f[2].Visible = visible;
        }

        private void EditPanelCaption(ModulePanelProps props)
        {
            // Any in-place edit is committed and closed before the dialog opens, so the grid does
            // not hold a pending edit while the caption changes underneath it.
            modulesGridView2.PostEditor();
            modulesGridView2.HideEditor();

            var panel = props.multiCaption;

            var form = new ConstructorEditCaptionForm() { RightToLeft = RightToLeft };
            form.TranslateForm();
            form.multiCaption = panel;
            form.ShowDialog(this);
            // A cancelled or unchanged dialog leaves the grid row and the main window untouched.
            if (!form.modified)
                return;

            props.caption = panel.Caption;
            if (panel is ModuleCaption moduleCaption)
            {
                AppBootstrap.MainWindow.ApplyItemCaptions(moduleCaption, true);
            }

            AppBootstrap.RefreshMainFormState();

            // When the module's own options row is edited, project properties are pushed to every
            // installed module.
            if (panel is ZennoDor.UI.Classes.InstalledModule)
                ApplyModuleSettings(globalSettings.installedModules.Cast<ZennoDor.UI.Classes.InstalledModule>(), SettingsType.ProjectProperties);
        }

        private void OpenOptionsForm(ElementType modulePanel)
        {
            Guid guid = Guid.Empty;
            // Element types that are not listed here keep Guid.Empty.
            switch (modulePanel)
            {
                case ElementType.EM_ProjectSettings:
                    guid = globalSettings.GetCurrentDeviceOrGroupGuid();
                    break;
                case ElementType.EM_GraphModule:
                    guid = globalSettings.GetCurrentObjectGuid();
                    break;
                case ElementType.EM_CaptureUpdateCountModule:
                    guid = globalSettings.GetCurrentDriverGuid();
                    break;
                case ElementType.EM_UpdateTimeDataModule:
                    guid = globalSettings.GetCurrentImplementGuid();
                    break;
            }
            AppBootstrap.MainWindow.ShowElementForm(this, modulePanel, guid, new Action<OptionsFormStore>(CopySelectionTo));
        }
    }
}
