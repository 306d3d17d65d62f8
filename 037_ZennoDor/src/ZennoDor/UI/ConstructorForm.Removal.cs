/*
 * Removes the modules selected in the constructor's module grid, and activates the scheme chosen
 * in a lookup. Removal first closes every selected module and those of its linked modules that
 * have a parent module, then handles each module in turn: it unregisters it from the main window,
 * drops its captions, picks a neighbouring row to refocus, removes it through a ModuleConstructor,
 * updates its class icon in the tree and logs it. The grid and button handlers are detached during
 * this work and reattached afterwards, and dock manager updates are batched between BeginUpdate
 * and EndUpdate. Modules linked to the removed ones are collected and passed to FireModuleChanges
 * at the end.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using GarraTix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZennoDor.UI
{
    public partial class ConstructorForm: XtraForm
    {
        /// <summary>
        /// With confirmRemoval true the user is asked first in a Yes/No box; nothing happens when
        /// no rows are selected or the answer is No.
        /// </summary>
        private async Task RemoveSelectedModulesAsync(bool confirmRemoval)
        {
            if (moduleGridView.SelectedRowsCount > 0 && (!confirmRemoval || XtraMessageBox.Show(this.str_RemoveModulesQuestion, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                // HideEditor closes any active in-place editor before rows are removed.
                moduleGridView.HideEditor();

                int p = 0;
                int[] rows = moduleGridView.GetSelectedRows();
                int rowHandle;
                InstalledModule installedModule;
                // Remembers the focused module; if it is among those removed, it is replaced below
                // by a neighbouring visible row so that focus can be restored at the end.
                installedModule = moduleGridView.GetRow(moduleGridView.FocusedRowHandle) as InstalledModule;

                // Detached so that focus changes made during removal do not reach
                // OnFocusedModuleChanged; both handlers are attached again near the end of the
                // method.
                this.moduleButtonEdit.ButtonPressed -= this.HandleButtonPressedAsync;
                moduleGridView.FocusedRowChanged -= this.OnFocusedModuleChanged;

                List<InstalledModule> installedModules = new List<InstalledModule>(moduleGridView.SelectedRowsCount);

                while (p < rows.Length)
                {
                    rowHandle = rows[p];
                    // Rows for which IsModuleCoreLogged returns true are skipped and stay
                    // installed.
                    if (!IsModuleCoreLogged(moduleGridView, rowHandle))
                    {
                        installedModules.Add(moduleGridView.GetRow(rowHandle) as InstalledModule);
                    }
                    p++;
                }

                // All selected modules are closed in this first pass before any of them is
                // removed.
                foreach (var im in installedModules)
                {
                    if (im.LinkedModules != null)
                    {
                        foreach (InstalledModule linkedModule in im.LinkedModules.Where(module => module.parentModule != null))
                        {
                            linkedModule.Module.Close(linkedModule.ShellProvider);
                        }
                    }
                    im.Module.Close(im.ShellProvider);
                }

                // Collects modules to report as changed: parentless modules in a removed module's
                // LinkedModules, and any other module whose LinkedModules contains the removed
                // one.
                var logParentsToRemove = new List<InstalledModule>();
                // BeginUpdate runs only when the dock manager has a form, and EndUpdate checks the
                // same condition, so the two calls stay paired.
                if (AppBootstrap.MainWindow.dockManager.Form != null)
                    AppBootstrap.MainWindow.dockManager.BeginUpdate();
                ModuleConstructor moduleConstructor = new ModuleConstructor(this.globalSettings, this.globalSettingsConstructor);

                foreach (var im in installedModules)
                {
                    if (im.LinkedModules != null)
                    {
                        foreach (InstalledModule logParent in im.LinkedModules)
                        {
                            if (logParent != null && logParent.parentModule == null && !logParentsToRemove.Contains(logParent))
                                logParentsToRemove.Add(logParent);
                        }
                    }

                    foreach (InstalledModule logParent in globalSettings.GetModulesIncludesAutoAdded().Where(module => module != im))
                    {
                        if (logParent.LinkedModules != null && logParent.LinkedModules.Any(moduleInLinkedModules => moduleInLinkedModules == im))
                        {
                            if (!logParentsToRemove.Contains(logParent))
                                logParentsToRemove.Add(logParent);
                        }
                    }

                    if (globalSettings.activeModule == im)
                        globalSettings.activeModule = null;
                    im.deleted = true;
                    AppBootstrap.MainWindow.UnregisterModule(im);
                    if (im.ModuleCaptions != null)
                    {
                        foreach (ModuleCaption link in im.ModuleCaptions.Where(caption => caption != null))
                            AppBootstrap.MainWindow.RemoveCaption(link);
                        im.ModuleCaptions = null;
                    }
                    int index = globalSettings.installedModules.IndexOf(im);
                    if (installedModule == im)
                    {
                        // Turns the list index into a visible index and takes the next visible
                        // row, or the previous one when there is no next; for example, removing
                        // the last of three visible rows refocuses the second.
                        rowHandle = moduleGridView.GetVisibleIndex(moduleGridView.GetRowHandle(index));
                        int vrhNext = moduleGridView.GetNextVisibleRow(rowHandle);
                        if (vrhNext < 0)
                            vrhNext = moduleGridView.GetPrevVisibleRow(rowHandle);

                        installedModule = moduleGridView.GetRow(moduleGridView.GetVisibleRowHandle(vrhNext)) as InstalledModule;
                    }

                    // Each removal is awaited before the next module is handled.
                    await this.RunAsync(() => moduleConstructor.RemoveModule(im));

                    // A removed module is taken off the change list because it no longer exists.
                    logParentsToRemove.Remove(im);

                    // The tree icon becomes index 1 when no installed module of the same class
                    // remains and 2 otherwise; both index properties are set only when the value
                    // changes.
                    bool classUnused = !globalSettings.installedModules.Any(module => module.ModuleInfo == im.ModuleInfo);
                    TreeListNode node = im.ModuleInfo.node as TreeListNode;

                    if (node != null)
                    {
                        int img = classUnused ? 1 : 2;
                        if (img != node.ImageIndex)
                            node.SelectImageIndex = node.ImageIndex = img;
                    }

                    moduleGrid.RefreshDataSource();

                    GlobalSettings.LogInfo(ZennoDor.Resources.str_ModuleRemoved + im.ModuleInfo.ModuleName);
                    // ClearReferences comes last because the log line above still reads
                    // im.ModuleInfo.
                    im.ClearReferences();
                }

                if (AppBootstrap.MainWindow.dockManager.Form != null)
                    AppBootstrap.MainWindow.dockManager.EndUpdate();

                AppBootstrap.MainWindow.RefreshModulesList();

                BindLookUpEditors();
                moduleGridView.FocusedRowChanged += this.OnFocusedModuleChanged;
                SelectFocusedModule(true);
                // Refocuses the remembered module through its index in installedModules.
                moduleGridView.FocusedRowHandle = moduleGridView.GetRowHandle(globalSettings.installedModules.IndexOf(installedModule));

                moduleGridView.ClearSelection();
                moduleGridView.SelectRow(moduleGridView.FocusedRowHandle);

                AppBootstrap.ApplySchemeChanges();
                FireModuleChanges(logParentsToRemove, SettingsType.Modules | SettingsType.Links);

                this.moduleButtonEdit.ButtonPressed += HandleButtonPressedAsync;

                moduleTree.InvalidateNodes();
            }
        }

        private async void ActivateSelectedScheme()
        {
            // The activatingScheme flag blocks re-entry while a scheme load is awaited.
            if (activatingScheme)
                return;

            activatingScheme = true;
            AGScheme scheme = schemeLookUp.EditValue as AGScheme;
            // A scheme is loaded only when one is chosen and it differs from the current scheme;
            // Activate is called on the form in every case.
            if (scheme != null && scheme != globalSettings.CurrentScheme)
                await AppBootstrap.LoadSchemeAsync(scheme.GUID, SchemeLoadMode.Default, null);

            Activate();
            activatingScheme = false;
        }
    }
}
