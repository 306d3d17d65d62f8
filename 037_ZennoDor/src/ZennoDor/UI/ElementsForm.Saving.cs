/*
 * Pushes the form's edited element tree into the scheme and notifies every installed module of
 * what changed, then optionally saves the scheme on a BackgroundWorker. ApplyModuleSettings
 * compares the edited nodes with the stored ones to build change flags, saves the nodes, refreshes
 * tree images and calls FireChanges on modules in a fixed order. If a save is still running, the
 * request is marked in isSearching and OnSaveCompleted repeats it once that save ends, then closes
 * the form if closePending is set. The search handlers refocus the options tree after the query
 * changes or is cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI.Extenders;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI;

/// <summary>
/// Окно настройки элементов схемы.
/// </summary>
public partial class ElementsForm : CustomSetupForm
{
    #region Private Methods

    /// <summary>
    /// Применить изменения элементов схемы к модулям.
    /// </summary>
    /// <returns> Была ли запущена фоновая задача сохранения схемы. </returns>
    private bool ApplyModuleSettings()
    {
        var ret = false;

        // A second apply cannot run while a save is in progress, so the request is only recorded
        // here and OnSaveCompleted calls this method again afterwards.
        if (exportWorker.IsBusy)
        {
            isSearching = true;
            return ret;
        }

        var elements = AppBootstrap.Settings.GetElements(ElementType, false);
        var nodesForApply = elements is null ? Array.Empty<ElementNode>() : (elements.Nodes ?? Array.Empty<ElementNode>());
        // Differing counts already mean the structure changed, and the per-node comparison below
        // is then skipped, which also keeps nodesForApply[i] from going out of range.
        var hasUnappliedChanges = elementNodes.Count != nodesForApply.Length;
        var modules = AppBootstrap.Settings.GetModulesIncludesAutoAdded().ToList();
        // One flag set per module, indexed like modules, collecting what each edited node reports
        // as changed for that module.
        var modesOfChanging = new SettingsType[modules.Count];

        for (var i = 0; i < elementNodes.Count; i++)
        {
            var node = elementNodes[i];

            for (var j = 0; j < modules.Count; j++)
                modesOfChanging[j] |= node.getModifiedSettingsTypes(modules[j]);

            // Modified-settings marks are cleared as they are collected, so a later apply does not
            // report the same changes again.
            node.clearModifiedSettings();

            if (!hasUnappliedChanges)
            {
                var node2 = nodesForApply[i];

                if (node.Type != node2.Type || node.ID != node2.GUID)
                {
                    hasUnappliedChanges = true;
                }
                else
                {
                    // The stored parent is turned into an edited-node ID by position: if stored
                    // node 3's parent is stored node 1, the expected ParentID is
                    // elementNodes[1].ID; a parent not found in the stored array leaves
                    // Guid.Empty.
                    var parentID = Guid.Empty;

                    if (node2.Parent is not null)
                    {
                        var i2 = Array.IndexOf(nodesForApply, node2.Parent);

                        if (i2 >= 0)
                            parentID = elementNodes[i2].ID;
                    }

                    if (node.ParentID != parentID)
                        hasUnappliedChanges = true;
                }
            }
        }

        // Any change in count, type, ID or parent is reported to modules as ChildElementsList;
        // otherwise the flags start empty.
        var allModifications = hasUnappliedChanges ? SettingsType.ChildElementsList : default;

        // Names are compared only when the structure matches, because only then do equal indexes
        // refer to the same element; one differing name is enough to set the Name flag.
        if (!hasUnappliedChanges)
        {
            for (var i = 0; i < elementNodes.Count; i++)
            {
                if (elementNodes[i].Name != nodesForApply[i].Name)
                {
                    allModifications |= SettingsType.Name;
                    break;
                }
            }
        }

        // Nothing is saved or sent to modules unless some scheme-wide flag or some module's own
        // flags are set.
        var hasModifications = allModifications != default || modesOfChanging.Any(m => m != default);

        // Module failures are collected here and shown together at the end instead of stopping the
        // remaining modules.
        var exes = new Dictionary<InstalledModule, string>();
        // These device, geofence, driver, implement and task node lists and GUID sets are read
        // before SaveElementNodes and ApplySchemeChanges run, and the same references are passed
        // to every PrevSettingsDelegatesShell below.
        var nodes1 = AppBootstrap.Settings.Devices.Nodes;
        var node1s1 = AppBootstrap.Settings.Devices.ElementGuids;
        var nodes2 = AppBootstrap.Settings.GeoFences.Nodes;
        var node2s1 = AppBootstrap.Settings.GeoFences.ElementGuids;
        var nodes3 = AppBootstrap.Settings.Drivers.Nodes;
        var node3s = AppBootstrap.Settings.Drivers.ElementGuids;
        var nodes4 = AppBootstrap.Settings.Implements.Nodes;
        var node4s = AppBootstrap.Settings.Implements.ElementGuids;
        var nodes5 = AppBootstrap.Settings.Tasks.Nodes;
        var node5s = AppBootstrap.Settings.Tasks.ElementGuids;

        if (hasModifications)
        {
            SaveElementNodes();
            allModifications |= SettingsType.ElementsList;

            // Images are reloaded in this form only when the main image selector module itself
            // reported an ImagesLoadStatus change; a module not in the list (index -1) is ignored.
            if (AppBootstrap.Settings.mainImageSelectorModule is not null)
            {
                var i = modules.IndexOf(AppBootstrap.Settings.mainImageSelectorModule);

                if (i >= 0 && modesOfChanging[i].HasFlag(SettingsType.ImagesLoadStatus))
                {
                    allModifications |= SettingsType.Images;
                    RefreshImages();
                }
            }

            if (AppBootstrap.Settings.serialNumberSelectorModule is not null)
            {
                var i = modules.IndexOf(AppBootstrap.Settings.serialNumberSelectorModule);

                if (i >= 0 && modesOfChanging[i].HasFlag(SettingsType.SerialNumbersLoadStatus))
                    allModifications |= SettingsType.SerialNumbers;
            }

            if (AppBootstrap.Settings.timeZoneSelectorModule is not null)
            {
                var i = modules.IndexOf(AppBootstrap.Settings.timeZoneSelectorModule);

                if (i >= 0 && modesOfChanging[i].HasFlag(SettingsType.ImagesLoadStatus))
                    allModifications |= SettingsType.TimeShifts;
            }

            if (AppBootstrap.Settings.propertiesRegistryModule is not null)
            {
                var i = modules.IndexOf(AppBootstrap.Settings.propertiesRegistryModule);

                if (i >= 0 && modesOfChanging[i].HasFlag(SettingsType.ImagesLoadStatus))
                    allModifications |= SettingsType.Properties;
            }

            // Scheme changes are applied before any module is notified.
            AppBootstrap.ApplySchemeChanges();

            // Notification runs in three passes: device data handlers, then device selectors, then
            // every other module; each receives the scheme-wide flags combined with its own
            // modesOfChanging entry.
            for (var i = 0; i < modules.Count; i++)
            {
                var module = modules[i];
                AppBootstrap.Settings.progressBar.Text = GlobalSettings.CommonFields.str_ApplySettings;

                if (module.Module is IDeviceDataHandler)
                {
                    try
                    {
                        var prevSettingsDelegates = new PrevSettingsDelegatesShell(module, module.CommonSettings, module.IndividualSettings, AppBootstrap.Settings, nodes1, node1s1, nodes2, node2s1, nodes3, node3s, nodes4, node4s, nodes5, node5s);
                        module.Module.FireChanges(module.ShellProvider, allModifications | modesOfChanging[i], ElementType, prevSettingsDelegates, Guid.Empty);
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged and remembered under the module, and the loop goes
                        // on with the next module.
                        GlobalSettings.LogFatal("", ex, module, Array.Empty<object>());
                        exes.Add(module, ex.getExMessage());
                    }
                }
            }

            for (var i = 0; i < modules.Count; i++)
            {
                var module = modules[i];

                if (module.Module is IDeviceSelector)
                {
                    try
                    {
                        var prevSettingsDelegates = new PrevSettingsDelegatesShell(module, module.CommonSettings, module.IndividualSettings, AppBootstrap.Settings, nodes1, node1s1, nodes2, node2s1, nodes3, node3s, nodes4, node4s, nodes5, node5s);
                        module.Module.FireChanges(module.ShellProvider, allModifications | modesOfChanging[i], ElementType, prevSettingsDelegates, Guid.Empty);
                    }
                    catch (Exception ex)
                    {
                        GlobalSettings.LogFatal("", ex, module, Array.Empty<object>());
                        exes.Add(module, ex.getExMessage());
                    }
                }
            }

            // Handlers and selectors were notified in the passes above and are skipped here.
            for (var i = 0; i < modules.Count; i++)
            {
                var module = modules[i];

                if (module.Module is IDeviceDataHandler || module.Module is IDeviceSelector)
                    continue;

                try
                {
                    var prevSettingsDelegates = new PrevSettingsDelegatesShell(module, module.CommonSettings, module.IndividualSettings, AppBootstrap.Settings, nodes1, node1s1, nodes2, node2s1, nodes3, node3s, nodes4, node4s, nodes5, node5s);
                    module.Module.FireChanges(module.ShellProvider, allModifications | modesOfChanging[i], ElementType, prevSettingsDelegates, Guid.Empty);
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogFatal("", ex, module, Array.Empty<object>());
                    exes.Add(module, ex.getExMessage());
                }
            }

            // Progress bar is reset to its ready state once all modules have been notified.
            AppBootstrap.Settings.progressBar.Max = 0;
            AppBootstrap.Settings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
        }

        // Saving starts only when autosave is checked and the scheme is marked modified; the true
        // result tells OnSaveCompleted that a new save is under way.
        if (autosaveCheckEdit.Checked && AppBootstrap.Settings.CurrentScheme.WasModified)
        {
            AppBootstrap.Settings.progressBar.Text = GlobalSettings.CommonFields.str_Saving;
            exportWorker.RunWorkerAsync();
            ret = true;
        }

        // Errors are shown after the save may have started, as one message listing each module
        // caption, a resource string and the exception text.
        if (exes.Count > 0)
        {
            var str = GlobalSettings.CommonFields.str_ThereAreExceptions;

            foreach (var pr in exes)
                str += Environment.NewLine + pr.Key.Caption + ResourceStrings.Decrypt("", 59694) + pr.Value;

            XtraMessageBox.Show(str, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        return ret;
    }

    /// <summary>
    /// Записать элементы браузера в схему.
    /// </summary>
    private void SaveElementNodes()
    {
        // The nodes in nodesById are serialized with the shared XML serializer settings into a
        // memory stream, and the resulting data's length is logged with the element type.
        var data = nodesById.ToElementNodeList(new(GlobalSettings.serializerXmlSettings), new MemoryStream(), true);
        GlobalSettings.LogInfo("", ElementType.ToString(), data.Length);
        // GetElements is called here with true, whereas ApplyModuleSettings reads the stored nodes
        // with false.
        AppBootstrap.Settings.GetElements(ElementType, true).Set(data);
    }

    /// <summary>
    /// Задать изображения групп и элементов схемы.
    /// </summary>
    private void RefreshImages()
    {
        var getImageProps = new GetImageProps(GetMainImage);
        // Entry 1 of the module image list for this element type is used as the tree image source.
        var imageCollection = AppBootstrap.Settings.GetModuleImages(ElementType)[1];
        IsImageDrawingEnabled = imageCollection is not null;

        // Without a collection the tree falls back to defaultImages and IsImageDrawingEnabled
        // stays false.
        if (!IsImageDrawingEnabled)
        {
            elementTree.SelectImageList = defaultImages;
            return;
        }

        // The 16×16 size is set on the value returned by createCopy, not on the collection taken
        // from settings, and that same sized collection is also used to assign node image indexes.
        imageCollection = imageCollection.createCopy();
        imageCollection.ImageSize = new(16, 16);
        elementTree.SelectImageList = imageCollection.ToDEImageCollection();
        ElementTreeViewNode.SetImageIndexes(elementNodes, ElementType, getImageProps, imageCollection);
        elementTree.Refresh();
    }

    /// <summary>
    /// Сохранить схему.
    /// </summary>
    /// <param name="sender"> Объект, из-за которого было вызвано событие. </param>
    /// <param name="e"> Параметры события.</param>
    private void OnSaveDoWork(object sender, DoWorkEventArgs e)
    {
        // Runs on the worker thread and performs a full-mode save of the current settings.
        AppBootstrap.SaveScheme(AppBootstrap.Settings, SchemeSaveMode.FullMode);
    }

    /// <summary>
    /// Обработать событие о завершении задачи сохранения схемы.
    /// </summary>
    /// <param name="sender"> Объект, из-за которого было вызвано событие. </param>
    /// <param name="e"> Параметры события.</param>
    private void OnSaveCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // An apply requested while this save was running is performed now; if it starts another
        // save, this handler returns and the next completion finishes the progress bar and
        // closing.
        if (isSearching)
        {
            isSearching = false;

            if (ApplyModuleSettings())
                return;
        }

        AppBootstrap.Settings.progressBar.Max = 0;
        AppBootstrap.Settings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;

        // A close requested while saving is carried out only after the save has ended.
        if (!closePending)
            return;

        Close();
    }

    /// <summary>
    /// Обработать событие об изменении поискового запроса.
    /// </summary>
    /// <param name="sender"> Объект, из-за которого было вызвано событие. </param>
    /// <param name="e"> Параметры события.</param>
    private void OnSearchValueChanged(object sender, EventArgs e)
    {
        // The tree is fully expanded after matching so that any node found can be shown and
        // focused.
        var found = FindMatchingNode(false);
        optionsTree.ExpandAll();

        // A match is focused only when the change came from SearchBox; the options page is opened
        // in that case only if the settings tabs are hidden.
        if (sender == SearchBox && found is not null)
        {
            optionsTree.FocusedNode = found;

            if (!settingsTabs.Visible)
                ShowOptionsPage(false, false);

            return;
        }

        // Otherwise the current focus is kept if visible, else its parent if visible, else the
        // tree moves to its first node.
        var curr = optionsTree.FocusedNode;

        if (curr is not null)
        {
            if (!curr.Visible)
                curr = curr.ParentNode;

            if (curr is not null && !curr.Visible)
                curr = null;
        }

        if (curr is null)
            optionsTree.MoveFirst();
        else if (optionsTree.FocusedNode != curr)
            optionsTree.FocusedNode = curr;

        ShowOptionsPage(false, false);
    }

    /// <summary>
    /// Обработать нажатие кнопки редактора поиска (очистить поисковый запрос).
    /// </summary>
    /// <param name="sender"> Объект, из-за которого было вызвано событие. </param>
    /// <param name="e"> Параметры события.</param>
    private void OnSearchButtonPressed(object sender, ButtonPressedEventArgs e)
    {
        // Detaching the handler keeps clearing the text from running the search; it is then called
        // once directly, with this handler's sender, so the SearchBox branch applies only when
        // that sender is SearchBox.
        SearchBox.EditValueChanged -= OnSearchValueChanged;
        SearchBox.Text = string.Empty;
        SearchBox.EditValueChanged += OnSearchValueChanged;
        OnSearchValueChanged(sender, EventArgs.Empty);
    }
    #endregion
}
