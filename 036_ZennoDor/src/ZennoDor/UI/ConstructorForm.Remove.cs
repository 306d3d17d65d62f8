/*
 * Removes the selected modules from the current scheme, and opens the scheme picked in the lookup.
 * Removal collects the selected rows and closes them. For each collected module it then gathers
 * the modules it links to or that link to it, detaches it from the main window's bars, panels and
 * active slot, deletes it on a background task and updates its class tree icon. Grid focus and
 * button handlers stay detached for the whole pass. Afterwards focus is restored and the gathered
 * modules get their settings reapplied.
 */
using GlobalSettings = ZennoDor.UI.Classes.GlobalSettings;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using GarraTix;
using System.Threading.Tasks;

namespace ZennoDor.UI
{

    public partial class ConstructorForm : XtraForm
    {
        /// <summary>
        /// Removes the selected rows; confirmRemoval set to true skips the yes/no prompt, and with
        /// no selected rows nothing happens.
        /// </summary>
        private async Task Btn_Remove_ClickAsync(bool confirmRemoval = false)
        {
            int[] array;
            List<InstalledModule> list;
            int i;
            int rowHandle;
            if (modulesGridView.SelectedRowsCount > 0 && (confirmRemoval || XtraMessageBox.Show(str_RemoveModulesQuestion, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                modulesGridView.HideEditor();
                // Detached so that rows vanishing and focus moving during removal don't run focus
                // or button logic; they are re-added near the end.
                modulesGridView.FocusedRowChanged -= new FocusedRowChangedEventHandler(OnFocusedRowChanged);
                buttonEditor.ButtonPressed -= new ButtonPressedEventHandler(ButtonEditor_ButtonPressed);
                // The focused module is captured now so focus can be restored afterwards; it is
                // replaced below if it is itself removed.
                InstalledModule currentModule = (InstalledModule)modulesGridView.GetRow(modulesGridView.FocusedRowHandle);
                list = new List<InstalledModule>(modulesGridView.SelectedRowsCount);
                array = modulesGridView.GetSelectedRows();
                for (i = 0; i < array.Length; i++)
                {
                    rowHandle = array[i];
                    // Only rows for which IsRowValid returns false are collected.
                    if (!IsRowValid(modulesGridView, rowHandle))
                    {
                        list.Add((InstalledModule)modulesGridView.GetRow(rowHandle));
                    }
                }
                // Every collected module, and each of its linked modules that passes
                // HasParentModule, is closed in this separate pass before the deletion loop
                // starts.
                foreach (InstalledModule item2 in list)
                {
                    if (item2.LinkedModules != null)
                    {
                        InstalledModule[] linked = item2.LinkedModules;
                        foreach (InstalledModule installedModule in linked.Where(FilterCache.Instance.HasParentModule))
                        {
                            installedModule.Module.Close(installedModule.ShellProvider);
                        }
                    }
                    item2.Module.Close(item2.ShellProvider);
                }
                List<InstalledModule> linkedModules = new List<InstalledModule>();
                // Dock updates are batched only when the dock manager has a form; the matching
                // EndUpdate repeats the same check.
                if (AppBootstrap.MainWindow.dockManager.Form != null)
                {
                    AppBootstrap.MainWindow.dockManager.BeginUpdate();
                }
                ModuleConstructor Constructor = new ModuleConstructor(globalSettings, settingsBuilder);
                foreach (Classes.InstalledModule Module in list)
                {
                    if (Module.LinkedModules != null)
                    {
                        InstalledModule[] linked = Module.LinkedModules;
                        foreach (InstalledModule item in linked)
                        {
                            // Linked modules with no parent are gathered once each, so their
                            // settings can be reapplied after all removals.
                            if (item != null && item.parentModule == null && !linkedModules.Contains(item))
                            {
                                linkedModules.Add(item);
                            }
                        }
                    }
                    // Also gathers every other module whose LinkedModules lists the one being
                    // removed.
                    foreach (InstalledModule item in globalSettings.GetModulesIncludesAutoAdded().Where((InstalledModule m) => m != Module))
                    {
                        InstalledModule[] linked = item.LinkedModules;
                        if (linked != null && linked.Any((InstalledModule x) => x == Module) && !linkedModules.Contains(item))
                        {
                            linkedModules.Add(item);
                        }
                    }
                    if (globalSettings.activeModule == Module)
                    {
                        globalSettings.activeModule = null;
                    }
                    Module.deleted = true;
                    AppBootstrap.MainWindow.RemoveModuleBar(Module);
                    if (Module.CaptionItems != null)
                    {
                        ModuleCaption[] captions = Module.CaptionItems;
                        foreach (ModuleCaption item3 in captions.Where((ModuleCaption x) => x != null))
                        {
                            AppBootstrap.MainWindow.ReleaseModulePanel(item3);
                        }
                        Module.CaptionItems = null;
                    }
                    // The index is read before DeleteModule runs and is used to find the grid row
                    // of the removed module.
                    int num = globalSettings.installedModules.IndexOf(Module);
                    if (Module == currentModule)
                    {
                        // If the removed focused module is the last visible row, GetNextVisibleRow
                        // returns a negative value and the previous visible row becomes the new
                        // focus target instead.
                        int visibleIndex = modulesGridView.GetVisibleIndex(modulesGridView.GetRowHandle(num));
                        int nextVisibleRow = modulesGridView.GetNextVisibleRow(visibleIndex);
                        if (nextVisibleRow < 0)
                        {
                            nextVisibleRow = modulesGridView.GetPrevVisibleRow(visibleIndex);
                        }
                        currentModule = (InstalledModule)modulesGridView.GetRow(modulesGridView.GetVisibleRowHandle(nextVisibleRow));
                    }
                    // Each deletion is awaited in turn, so modules are deleted one at a time while
                    // the UI thread stays responsive; the dock batch stays open across these
                    // awaits.
                    await RunInBackgroundAsync(() => Constructor.DeleteModule(Module));
                    // A module being removed may have been gathered as linked while an earlier
                    // module in the list was processed, so it is dropped here.
                    linkedModules.Remove(Module);
                    bool noOtherInstances = !globalSettings.installedModules.Any((InstalledModule m) => m.ModuleInfo == Module.ModuleInfo);
                    TreeListNode node = (TreeListNode)Module.ModuleInfo.node;
                    if (node != null)
                    {
                        // The tree node gets image 1 when no installed module still shares this
                        // ModuleInfo, otherwise 2; the assignment is skipped when the index
                        // already matches.
                        int imageIndex = noOtherInstances ? 1 : 2;
                        if (imageIndex != node.ImageIndex)
                        {
                            node.ImageIndex = node.SelectImageIndex = imageIndex;
                        }
                    }
                    installedModulesGrid.RefreshDataSource();
                    GlobalSettings.LogInfo("Модуль " + Module.ModuleInfo.ModuleName + " удалён из схемы", Array.Empty<object>());
                    Module.ClearReferences();
                }
                if (AppBootstrap.MainWindow.dockManager.Form != null)
                {
                    AppBootstrap.MainWindow.dockManager.EndUpdate();
                }
                AppBootstrap.MainWindow.BuildModuleBars();
                RefreshLookUpSources();
                // Re-attached before focus is set, so OnFocusedRowChanged runs for the restored
                // row.
                modulesGridView.FocusedRowChanged += new FocusedRowChangedEventHandler(OnFocusedRowChanged);
                ApplyModuleSelection(true);
                modulesGridView.FocusedRowHandle = modulesGridView.GetRowHandle(globalSettings.installedModules.IndexOf(currentModule));
                modulesGridView.ClearSelection();
                modulesGridView.SelectRow(modulesGridView.FocusedRowHandle);
                AppBootstrap.RefreshMainFormState();
                // Settings are reapplied once, after every removal, to all gathered modules.
                ApplyModuleSettings(linkedModules, SettingsType.Any);
                buttonEditor.ButtonPressed += new ButtonPressedEventHandler(ButtonEditor_ButtonPressed);
                classTree.InvalidateNodes();
            }
        }

        private async void ModuleLookUp_EditValueChanged(object sender, EventArgs e)
        {
            // The flag blocks re-entry, so value changes raised while a scheme is opening are
            // ignored.
            if (!isInitializing)
            {
                isInitializing = true;
                AGScheme scheme = moduleLookUp.EditValue as AGScheme;
                // Choosing the scheme that is already current opens nothing; the form is still
                // reactivated.
                if (scheme != null && scheme != globalSettings.CurrentScheme)
                {
                    await AppBootstrap.OpenScheme(scheme.GUID, LoadMode.Default, null);
                }
                // Brings this form back to the front after the scheme has been opened.
                Activate();
                isInitializing = false;
            }
        }
    }
}
