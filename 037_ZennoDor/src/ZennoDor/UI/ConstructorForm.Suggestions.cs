/*
 * Suggests module installs and property links for the module grid, and handles key presses and
 * name edits in that grid. SuggestModulesAsync first collects the current module and its filtered
 * linked modules. It then finds properties that no installed module can fill but for which a
 * module names a recommended class, and offers them in a wizard with every option checked,
 * installing the accepted classes one after another. Next it asks the settings constructor for
 * possible links, offers them in a second wizard and applies the checked ones in the background.
 * The two grid handlers send Enter, Delete and name edits to the options form, reinitialization or
 * a background rename, each followed by refreshes.
 */
#nullable disable
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZennoDor.UI
{
    public partial class ConstructorForm : XtraForm
    {
        /// <summary>
        /// Runs the recommended-modules stage before the possible-links stage, so getPossibleLinks
        /// is called only after that stage's installs have finished. Returns null whenever at least
        /// one wizard was shown, even if the user cancelled it. It returns str_CantHelpInformation
        /// only when there were no recommendations and the link map was empty.
        /// </summary>
        private async Task<string> SuggestModulesAsync()
        {
            LinkContext linkContext = new LinkContext();
            linkContext.Owner = this;
            // Closes any open cell editor in the module grid before a dialog can appear.
            this.moduleGridView.HideEditor();
            bool wizardShown = false;
            List<Tuple<Type, ModuleClassInfo>> recommendedClasses = new List<Tuple<Type, ModuleClassInfo>>();
            linkContext.ModuleList = new List<ZennoDor.UI.Classes.InstalledModule>();
            // The current module goes first in ModuleList, which is the search order for
            // recommended class names, so its recommendation takes precedence over those of linked
            // modules.
            linkContext.ModuleList.Add(this.currentModule);
            if (this.currentModule.LinkedModules != null)
            {
                List<ZennoDor.UI.Classes.InstalledModule> installedModuleList = linkContext.ModuleList;
                InstalledModule[] linkedModules = this.currentModule.LinkedModules;
                Func<InstalledModule, bool> predicate;
                // The predicate delegate is created once and stored in a static field of
                // ModuleFilterCache, and later calls reuse it.
                if ((predicate = ModuleFilterCache.ParentPredicateAlt) == null)
                {
                    ModuleFilterCache.ParentPredicateAlt = predicate = new Func<InstalledModule, bool>(ModuleFilterCache.Instance.HasParentModuleAlt);
                }

                // Only linked modules that pass the filter are appended, and each is cast to the
                // UI InstalledModule type, so an element of another type would make the Cast
                // throw.
                installedModuleList.AddRange(
                    linkedModules.Where<InstalledModule>(predicate)
                        .Cast<ZennoDor.UI.Classes.InstalledModule>());
            }

            // A property yields a recommendation only if all of these hold: a LinkedBy type passes
            // the type filter, no installed module can already fill it, some module in ModuleList
            // names a recommended class, and that class is found among available modules and is
            // assignable to the property type.
            foreach (PropertyLinkInfo propertyLinkInfo in InstalledModule.PropertiesList)
            {
                ModuleLinkItem linkItem = new ModuleLinkItem();
                linkItem.PropertyLink = propertyLinkInfo;
                GroupNameFilter nameFilter = new GroupNameFilter();
                if (linkContext.TypeFilter == null)
                    linkContext.TypeFilter = new Func<Type, bool>(linkContext.ContainsAssignableModule);
                if (linkItem.PropertyLink.LinkedBy.Any<Type>(linkContext.TypeFilter))
                {
                    if (!this.globalSettings.installedModules.Any<InstalledModule>(
                            new Func<InstalledModule, bool>(linkItem.IsPropertyAssignable)))
                    {
                        nameFilter.GroupAndTypeName = null;
                        // The first module returning a non-null recommended class name ends the
                        // search.
                        foreach (ZennoDor.UI.Classes.InstalledModule installedModule in linkContext.ModuleList)
                        {
                            nameFilter.GroupAndTypeName = installedModule.Module.RecommendedClassName(linkItem.PropertyLink.Property);
                            if (nameFilter.GroupAndTypeName != null)
                                break;
                        }

                        if (nameFilter.GroupAndTypeName != null)
                        {
                            ModuleClassInfo moduleClassInfo =
                                GlobalSettingsConstructor.availableModules.FirstOrDefault<ModuleClassInfo>(
                                    new Func<ModuleClassInfo, bool>(nameFilter.IsVisibleGroupClass));
                            // A name lookup can return a class that does not fit the property
                            // type, and this check drops such a match instead of offering it.
                            if (moduleClassInfo != null && linkItem.PropertyLink.Property.IsAssignableFrom(moduleClassInfo.Type))
                                recommendedClasses.Add(new Tuple<Type, ModuleClassInfo>(linkItem.PropertyLink.Property, moduleClassInfo));
                        }
                    }
                }
            }

            if (recommendedClasses.Count > 0)
            {
                wizardShown = true;
                ConstructorInstallationWizardForm form = new ConstructorInstallationWizardForm();
                form.RightToLeft = this.RightToLeft;
                TranslateExtendersUi.TranslateForm(form);
                form.questionIndex = ConstructorInstallationWizardForm.QuestionKind.RecommendedModules;
                // Options are added in recommendedClasses order, so a checked index maps straight
                // back to its tuple. A property type Foo recommended as module Bar shows as "Foo :
                // Bar".
                foreach (Tuple<Type, ModuleClassInfo> tuple in recommendedClasses)
                    form.optionsList.Items.Add(
                        (object)(tuple.Item1.Name + " : " + tuple.Item2.ModuleName), CheckState.Checked);
                if (form.ShowDialog(this) == DialogResult.OK &&
                    form.optionsList.CheckedItemsCount > 0)
                {
                    Dictionary<InstalledModule, string> errors = new Dictionary<InstalledModule, string>();
                    this.globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;
                    // Counted before installing and compared afterwards, so the grid, lookups and
                    // links are refreshed only when the number of installed modules changed.
                    int moduleCount = this.globalSettings.installedModules.Count;
                    foreach (int index in form.optionsList.CheckedIndices)
                    {
                        ModuleClassInfo classInfo = recommendedClasses[index].Item2;
                        // Each install is awaited before the next begins. The same errors
                        // dictionary goes to installModuleAsync and to the catch below, and all of
                        // its entries are shown in one message at the end.
                        ZennoDor.UI.Classes.InstalledModule result =
                            (ZennoDor.UI.Classes.InstalledModule)await this.settingsConstructor.installModuleAsync(
                                this.globalSettings, classInfo, errors, null, null, null, null, null, null, null);
                        // A null result skips both the notifications and the tree icon update.
                        if (result != null)
                        {
                            try
                            {
                                // Linked modules passing the second cached filter get the same
                                // five notifications as the new module, and they get them before
                                // it does.
                                if (result.LinkedModules != null)
                                {
                                    Func<InstalledModule, bool> parentPredicate;
                                    if ((parentPredicate = ModuleFilterCache.ParentPredicateSecond) == null)
                                    {
                                        ModuleFilterCache.ParentPredicateSecond = parentPredicate = new Func<InstalledModule, bool>(ModuleFilterCache.Instance.HasParentModuleSecond);
                                    }

                                    foreach (InstalledModule linked in result.LinkedModules.Where<InstalledModule>(parentPredicate))
                                    {
                                        ZennoDor.UI.Classes.InstalledModule current = (ZennoDor.UI.Classes.InstalledModule)linked;
                                        current.FireChanges(SettingsType.PropertyConstructor, ElementType.Module);
                                        current.FireChanges(SettingsType.PropertyConstructor, ElementType.License);
                                        current.FireChanges(SettingsType.PropertyConstructor, ElementType.Properties);
                                        current.FireChanges(SettingsType.PropertyConstructor, ElementType.Compound);
                                        current.FireChanges(SettingsType.XMLSettingsFile, ElementType.Accessible);
                                    }
                                }

                                result.FireChanges(SettingsType.PropertyConstructor, ElementType.Module);
                                result.FireChanges(SettingsType.PropertyConstructor, ElementType.License);
                                result.FireChanges(SettingsType.PropertyConstructor, ElementType.Properties);
                                result.FireChanges(SettingsType.PropertyConstructor, ElementType.Compound);
                                result.FireChanges(SettingsType.XMLSettingsFile, ElementType.Accessible);
                            }
                            catch (Exception ex)
                            {
                                // A failure in any notification is logged and recorded under the
                                // new module. The remaining notifications for it are skipped, but
                                // its tree icon is still updated and the loop goes on to the next
                                // checked class.
                                GlobalSettings.LogFatal(ResourceStrings.Decrypt("", 60458), ex, result);
                                errors.Add(result, OtherExtenders.getExMessage(ex));
                            }

                            // Sets image 2 as both the normal and selected icon of the installed
                            // class's tree node, and leaves a node that already shows it
                            // untouched.
                            TreeListNode node = (TreeListNode)classInfo.node;
                            if (node != null && node.ImageIndex != 2)
                                node.ImageIndex = node.SelectImageIndex = 2;
                        }
                    }

                    if (this.globalSettings.installedModules.Count != moduleCount)
                    {
                        // Clears the restart notification only when one is pending.
                        if (AppBootstrap.MainWindow.restartNotification != null)
                            AppBootstrap.MainWindow.ClearRestartNotification();
                        this.BindLookUpEditors();
                        this.moduleGridControl.RefreshDataSource();
                        this.UpdateButtonStates();
                        this.RecalculateModuleLinks();
                        this.RefreshPropertyLinks(true);
                        AppBootstrap.ApplySchemeChanges();
                        this.FireModuleChanges(null, SettingsType.PropertyConstructor);
                    }

                    // The progress text is set back to ready before any error box is shown.
                    this.globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
                    if (errors.Count > 0)
                    {
                        string message = GlobalSettings.CommonFields.str_ThereAreExceptions;
                        // Each failure adds one line of caption and message after the heading, so
                        // two failures give a three-line message. Every key must be castable to
                        // MultiCaption.
                        foreach (KeyValuePair<InstalledModule, string> error in errors)
                        {
                            message = message + Environment.NewLine +
                                      ((MultiCaption)error.Key).Caption + ": " + error.Value;
                        }

                        XtraMessageBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            InstallContext installContext = new InstallContext();
            installContext.FinderContext = linkContext;
            // LinkMap keys are indexes into globalSettings.installedModules. Each key holds
            // candidate targets, where Item2 is the property link and Item3 the module it would
            // link to.
            installContext.LinkMap = this.settingsConstructor.getPossibleLinks(this.globalSettings);
            if (installContext.LinkMap.Count > 0)
            {
                wizardShown = true;
                installContext.WizardForm = new ConstructorInstallationWizardForm();
                installContext.WizardForm.RightToLeft = this.RightToLeft;
                TranslateExtendersUi.TranslateForm(installContext.WizardForm);
                installContext.WizardForm.questionIndex = ConstructorInstallationWizardForm.QuestionKind.PossibleLinks;
                foreach (KeyValuePair<int, List<Tuple<int, PropertyLinkInfo, InstalledModule, bool>>> link in installContext.LinkMap)
                {
                    foreach (Tuple<int, PropertyLinkInfo, InstalledModule, bool> target in link.Value)
                    {
                        // One checked option per target, so a key with three targets adds three
                        // lines.
                        installContext.WizardForm.optionsList.Items.Add(
                            (object)string.Format(
                                ResourceStrings.Decrypt("", 62794),
                                this.globalSettings.installedModules[link.Key].Name,
                                target.Item2.Property.Name,
                                target.Item3.Name), CheckState.Checked);
                    }
                }

                if (installContext.WizardForm.ShowDialog(this) == DialogResult.OK &&
                    installContext.WizardForm.optionsList.CheckedItemsCount > 0)
                {
                    // ChangedModules is created empty just before ApplyModuleLinks runs off the UI
                    // thread. Whatever it holds afterwards is passed to FireModuleChanges, and the
                    // refreshes start only after the await completes.
                    installContext.ChangedModules = new List<InstalledModule>();
                    await this.RunInBackgroundAsync(new Action(installContext.ApplyModuleLinks));
                    this.RecalculateModuleLinks();
                    this.RefreshPropertyLinks(true);
                    AppBootstrap.ApplySchemeChanges();
                    this.FireModuleChanges(installContext.ChangedModules, SettingsType.LicenseRemote);
                }
            }

            // For example, no recommendations and an empty LinkMap return the message, while a
            // wizard that was shown and cancelled returns null.
            return wizardShown ? null : this.str_CantHelpInformation;
        }

        /// <summary>
        /// Ignored entirely while isEditingLocked is set. On Delete with exactly one selected row,
        /// TryDeleteRow is tried first, and a successful delete neither reinitializes nor marks the
        /// key handled. If the delete fails, or the selection is not a single row, the form
        /// reinitializes through InitializeAsync(true).
        /// </summary>
        private async void ModuleGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.isEditingLocked)
                return;
            Keys keyCode = e.KeyCode;
            if (keyCode == Keys.Return)
            {
                // Enter opens the options form on its Accessible page and consumes the key.
                this.OpenOptionsForm(ElementType.Accessible);
                e.Handled = true;
            }
            else if (keyCode == Keys.Delete &&
                     (this.moduleGridView.SelectedRowsCount != 1 ||
                      !this.TryDeleteRow(this.moduleGridView, this.moduleGridView.FocusedRowHandle)))
            {
                await this.InitializeAsync(true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reacts only to edits in nameColumn2, and does nothing when the new value equals the
        /// row's current Name.
        /// </summary>
        private async void ModuleGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            EditContext editContext = new EditContext();
            GridView gridView = (GridView)sender;
            if (gridView.FocusedColumn != this.nameColumn2)
                return;
            int focusedRowHandle = gridView.FocusedRowHandle;
            // The focused row is taken as the renamed module, so the edited cell is assumed to
            // belong to the focused row.
            editContext.RenamedModule = (ZennoDor.UI.Classes.InstalledModule)gridView.GetRow(focusedRowHandle);
            editContext.NewName = (string)e.Value;
            if (editContext.RenamedModule.Name != editContext.NewName)
            {
                // The rename runs in the background, and the panels, lookups, links and scheme are
                // refreshed only after it completes. Every installed module, not just the renamed
                // one, is then notified with ModuleName.
                await this.RunInBackgroundAsync(new Action(editContext.RenameModule));
                AppBootstrap.SetModulePanelsVisible(editContext.RenamedModule, true);
                this.BindLookUpEditors();
                this.RefreshPropertyLinks(true);
                AppBootstrap.ApplySchemeChanges();
                this.FireModuleChanges(
                    this.globalSettings.installedModules.Cast<ZennoDor.UI.Classes.InstalledModule>(),
                    SettingsType.ModuleName);
            }
        }
    }
}
