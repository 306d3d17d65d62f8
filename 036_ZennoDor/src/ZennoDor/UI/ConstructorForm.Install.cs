/*
 * Installs the module class focused in the class tree and runs scheme operations while the main
 * window and this form show they are busy. InstallFocusedModuleAsync installs the module through
 * settingsBuilder and fires change notifications on it and on its filtered linked modules. It then
 * updates the tree icon, grids and main form state, and reports the errors it gathered in one
 * message box. ModifySchemeAsync and RefreshScheme wrap their awaited work in try/finally, so the
 * busy indicators are cleared even when that work throws.
 */
using GlobalSettings = ZennoDor.UI.Classes.GlobalSettings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using TreeList = DevExpress.XtraTreeList.TreeList;

namespace ZennoDor.UI
{
    /// <summary>
    /// Предоставляет функции для добавления, удаления модулей, верификации и пр.
    /// </summary>
    #pragma warning disable 1591
    public partial class ConstructorForm: XtraForm
    {
        #region работа с модулями
        /// <summary>
        ///     Установка модуля выбранного класса
        /// </summary>
        private async Task InstallFocusedModuleAsync()
        {
            // Collects error text per module; installModuleAsync may add entries and the catch
            // block below appends to them, and any entry at all switches the final report from a
            // log line to an error box.
            var installResults = new Dictionary<InstalledModule, string>();
            globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;
            // The focused node must exist and carry a ModuleClassInfo tag, otherwise this cast or
            // the member access throws.
            var moduleClass = (ModuleClassInfo)classTree.FocusedNode.Tag;
            var module = (Classes.InstalledModule)await settingsBuilder.installModuleAsync(globalSettings, moduleClass, installResults, null, null, null, null, null, null, null);
            // A null result ends the method before any notification, grid refresh or report.
            if (module == null)
                return;

            if (AppBootstrap.MainWindow.ActivePanel != null)
                AppBootstrap.MainWindow.ResetActivePanel();

            try
            {
                if (module.LinkedModules != null)
                {
                    // Only linked modules that FilterCache.Instance.HasParentModule accepts
                    // receive the notifications; with LinkedModules null this step is skipped
                    // entirely.
                    foreach (Classes.InstalledModule linked in module.LinkedModules.Where(FilterCache.Instance.HasParentModule))
                    {
                        linked.FireChanges(SettingsType.Modules, ElementType.Device);
                        linked.FireChanges(SettingsType.Modules, ElementType.Group);
                        linked.FireChanges(SettingsType.Modules, ElementType.Driver);
                        linked.FireChanges(SettingsType.Modules, ElementType.Geofence);
                        linked.FireChanges(SettingsType.ModuleLinks, ElementType.Module);
                    }
                }
                // The installed module itself gets the same five notifications after its linked
                // modules, in the same order.
                module.FireChanges(SettingsType.Modules, ElementType.Device);
                module.FireChanges(SettingsType.Modules, ElementType.Group);
                module.FireChanges(SettingsType.Modules, ElementType.Driver);
                module.FireChanges(SettingsType.Modules, ElementType.Geofence);
                module.FireChanges(SettingsType.ModuleLinks, ElementType.Module);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogFatal(ResourceStrings.DecryptString("", 61289), ex, module);
                // Appends to any text already stored for this module instead of replacing it: an
                // existing "A" plus an exception message "B" becomes "A", a newline, then "B".
                installResults[module] = installResults.TryGetValue(module, out var failed) ? failed + Environment.NewLine + ZennoDor.Extenders.OtherExtenders.getExMessage(ex) : ZennoDor.Extenders.OtherExtenders.getExMessage(ex);
            }

            var node = (TreeListNode)moduleClass.node;
            // Both the normal and the selected image index are set, so the node shows the same
            // icon whether focused or not.
            if (node != null && node.ImageIndex != 2)
                node.ImageIndex = node.SelectImageIndex = 2;

            RefreshLookUpSources();
            installedModulesGrid.RefreshDataSource();
            // Focuses the last data row and makes it the only selection: with DataRowCount 5, row
            // handle 4 is focused and selected.
            modulesGridView.FocusedRowHandle = modulesGridView.DataRowCount - 1;
            modulesGridView.ClearSelection();
            modulesGridView.SelectRow(modulesGridView.FocusedRowHandle);
            modulesGridView.FocusedColumn = linkNameColumn;
            AppBootstrap.RefreshMainFormState();
            ApplyModuleSettings(null, SettingsType.Modules);
            globalSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;

            if (installResults.Count > 0)
            {
                string message = GlobalSettings.CommonFields.str_ThereAreExceptions;
                // Each module adds one line: its Caption, a separator string, then its collected
                // error text.
                foreach (var pair in installResults)
                    message = message + Environment.NewLine + pair.Key.Caption + ResourceStrings.DecryptString("", 58990) + pair.Value;
                XtraMessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 63126) + moduleClass.ModuleName);
            }

            // The result wizard opens after both success and failure whenever this setting is on.
            if (ConstructorSettings.ShowWizardAfterAdd)
                ShowResultMessage();

            classTree.InvalidateNodes();
        }

        /// <summary>
        ///     Изменение схемы с индикацией занятости
        /// </summary>
        private async Task ModifySchemeAsync(Action modifyCallback)
        {
            try
            {
                // Both indicators are started inside try, so the finally block ends them even if
                // starting or the awaited callback fails.
                AppBootstrap.MainWindow.BeginWaiting();
                BeginBusy();
                await globalSettings.ModifySchemeAsync(modifyCallback);
            }
            finally
            {
                AppBootstrap.MainWindow.EndWaiting();
                EndBusy();
            }
        }

        /// <summary>
        ///     Обновление схемы с индикацией занятости
        /// </summary>
        private async void RefreshScheme()
        {
            try
            {
                // Because the method is async void, an exception from RunTaskAsyncAction cannot be
                // awaited by the caller, but the finally block still runs first.
                AppBootstrap.MainWindow.BeginWaiting();
                BeginBusy();
                await RunTaskAsyncAction();
            }
            finally
            {
                AppBootstrap.MainWindow.EndWaiting();
                EndBusy();
            }
        }
        #endregion

    }
}
