/*
 * Handles the import side of the elements form: it opens the import dialogs, runs the import on
 * importWorker, applies imported settings to element tree nodes, and reacts to element tree
 * events. The dialogs open modally on this form and hand their choices to RunImportWorker, which
 * bundles them into one HandlerThreadPrms argument. Before the worker starts, the focused-node
 * handler is unsubscribed and the tree is put into an update batch. ApplyImportedSettings takes
 * one of two paths. It either unpacks a serialized ElementSettingsStore for a single device class,
 * or lets every installed module map the raw key/value settings onto a node's four settings sets.
 * The property-editor callbacks write through AppBootstrap.AppSettings and then mark the node or
 * the properties as modified.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GarraTix;
using ZennoDor.Extenders;
using ZennoDor.UI.Extenders;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Polenter.Serialization;

namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
    /// <summary>
    ///     Форма информации об элементах
    /// </summary>
    public partial class ElementsForm : CustomSetupForm
    {
        #region Методы открытые

        /// <summary>
        ///     Импорт из файла(ов)
        /// </summary>
        void ShowFilesImportForm(string[] paths, TreeListNode node)
        {
            // The options dialog appears once, however many of the paths end in ".kml". Its dialog
            // result is not read, so the file import dialog below opens in every case.
            if (paths.FirstOrDefault(s => s.EndsWith(".kml")) != null)
            {
                //Дополнительные настройки
                KMLImportOptionsForm optionsForm =
                    new KMLImportOptionsForm(ZennoDor.UI.Classes.GlobalSettings.KMLImportOption);
                // The form is translated before it is shown, so the dialog opens already in the
                // current UI language.
                TranslateExtendersUi.TranslateForm(optionsForm);
                optionsForm.ShowDialog(this);
            }

            // The import form gets the target node and every dropped or selected path, including
            // non-KML ones. It copies this form's right-to-left layout.
            ElementsImportFromFilesForm form = new ElementsImportFromFilesForm(node, paths) {RightToLeft = RightToLeft};
            TranslateExtendersUi.TranslateForm(form);
            form.ShowDialog(this);
        }

        /// <summary>
        ///     Импорт доступных устройств
        /// </summary>
        void ShowDevicesImportForm(Dictionary<string, Dictionary<int, string>> accessible,
                                   TreeListNode node)
        {
            // The accessible-device map is passed through untouched; only the import form reads
            // it.
            DevicesImportAccessibleForm form = new DevicesImportAccessibleForm(node, accessible){RightToLeft = RightToLeft};
            TranslateExtendersUi.TranslateForm(form);
            form.ShowDialog(this);
        }

        //Выполнение процесса
        internal void RunImportWorker(CustomImportForm importUI, ImportMode mode,
                                      List<int> rt, string[] paths,
                                      TreeListNode node, bool addNew, bool onlyAdd)
        {
            // The focused-node handler is unsubscribed and the tree update batch opened before
            // RunWorkerAsync. This keeps focus changes made while the import fills the tree from
            // triggering saves and option filtering. All seven arguments travel to the worker as a
            // single HandlerThreadPrms object.
            importUI.SetThreadWorking(true);
            elementTree.FocusedNodeChanged -= OnFocusedNodeChanged;
            elementTree.BeginUpdate();
            importWorker.RunWorkerAsync(
                new HandlerThreadPrms(importUI, mode, rt, paths, node, addNew, onlyAdd));
        }

        //Прерывание процесса
        internal void CancelImport()
        {
            // Only requests cancellation from importWorker and returns at once; nothing here waits
            // for the import to stop.
            importWorker.CancelAsync();
        }

        #endregion

        #region Методы закрытые

        //Импорт из настроек
        private bool ApplyImportedSettings(ElementTreeViewNode node, string clsName,
                                           Dictionary<string, string> settings, int virtualComDevice,
                                           bool onlyAdd, out bool modifiedPropModule)
        {
            // Both outputs start false. They turn true only when some settings set on the node
            // actually changes, or, for the out flag, when the changed module is the properties
            // registry module.
            modifiedPropModule = false;
            bool result = false;
            // Special path: a device element whose class name matches one fixed decrypted name
            // gets its settings from a serialized store rather than from the modules' own import
            // logic.
            if (SelectedElementType == ElementType.Device &&
                clsName == ResourceStrings.DecryptString("", 62941))
            {
                string regKey = ResourceStrings.DecryptString("", 60745);
                foreach (KeyValuePair<string, string> pair in settings)
                {
                    // A key qualifies only if it equals regKey followed by exactly "settings"; a
                    // longer key with the same start is ignored. Every qualifying pair is
                    // processed in turn.
                    if (pair.Key.StartsWith(regKey) && pair.Key.Substring(regKey.Length).Equals("settings"))
                    {
                        // The pair's value is treated as serialized text and read back through
                        // SharpSerializer with the scheme storage's XML settings. A result of any
                        // other type becomes null through "as" and is skipped.
                        MemoryStream stream =
                            new MemoryStream(Encoding.UTF8.GetBytes(pair.Value));
                        ElementSettingsStore elementSettingsStore =
                            new SharpSerializer(ZennoDor.SchemeStorage.OwnTypesBinder.XmlSettings())
                                .Deserialize(stream) as ElementSettingsStore;
                        if (elementSettingsStore != null)
                        {
                            //Обработка сщхраненных настроек элементов, включая все подключенные через них платы с настройками
                            if (elementSettingsStore.ElmIndSettings != null)
                            {
                                // Element individual stores are matched to installed modules by
                                // module Name. A store with no matching module, or with an empty
                                // NewSettings array, leaves the node unchanged. Null entries in
                                // NewSettings pass through as null settings via s?.Settings.
                                foreach (var settingsStore in elementSettingsStore.ElmIndSettings)
                                {
                                    var mod =
                                        AppBootstrap.AppSettings.installedModules.FirstOrDefault(module =>
                                                                                module.Name ==
                                                                                settingsStore.
                                                                                    ModuleName);
                                    if (mod == null)
                                        continue;
                                    if (settingsStore.NewSettings.Length > 0)
                                    {
                                        node.ElmIndSettings.updateSettings(mod,
                                                                           settingsStore.NewSettings.
                                                                               Select(s =>
                                                                                      s?.
                                                                                      Settings).
                                                                               ToArray());
                                        result = true;
                                    }
                                }
                            }

                            //Обработка сщхраненных настроек общих плат подключенных через элемент
                            if (elementSettingsStore.ElmComSettings != null)
                            {
                                foreach (var settingsStore in elementSettingsStore.ElmComSettings)
                                {
                                    // Common stores are matched on the module's
                                    // ModuleInfo.TypeFullName against the store's ClassName, not
                                    // on Name as the individual stores are.
                                    var mod =
                                        AppBootstrap.AppSettings.installedModules.FirstOrDefault(module =>
                                                                                module.ModuleInfo.TypeFullName ==
                                                                                settingsStore.
                                                                                    ClassName);
                                    if (mod == null)
                                        continue;
                                    if (settingsStore.NewSettings.Length > 0)
                                    {
                                        node.ElmComSettings.updateSettings(mod,
                                                                           settingsStore.NewSettings.
                                                                               Select(s =>
                                                                                      s?.
                                                                                      Settings).
                                                                               ToArray());
                                        result = true;
                                    }
                                }
                            }

                            //Обработка сщхраненных настроек плат, подключенных через группу
                            if (elementSettingsStore.GrpIndSettings != null)
                            {
                                // Same Name-based matching as the element individual stores, but
                                // written into the node's group individual set.
                                foreach (var settingsStore in elementSettingsStore.GrpIndSettings)
                                {
                                    var mod =
                                        AppBootstrap.AppSettings.installedModules.FirstOrDefault(module =>
                                                                                module.Name ==
                                                                                settingsStore.
                                                                                    ModuleName);
                                    if (mod == null)
                                        continue;
                                    if (settingsStore.NewSettings.Length > 0)
                                    {
                                        node.GrpIndSettings.updateSettings(mod,
                                                                           settingsStore.NewSettings.
                                                                               Select(s =>
                                                                                      s?.
                                                                                      Settings).
                                                                               ToArray());
                                        result = true;
                                    }
                                }
                            }

                            //Обработка сщхраненных настроек общих плат, подключенных через группу
                            if (elementSettingsStore.GrpComSettings != null)
                            {
                                // Group common stores use TypeFullName matching like the element
                                // common ones.
                                foreach (var settingsStore in elementSettingsStore.GrpComSettings)
                                {
                                    var mod =
                                        AppBootstrap.AppSettings.installedModules.FirstOrDefault(module =>
                                                                                module.ModuleInfo.TypeFullName ==
                                                                                settingsStore.
                                                                                    ClassName);
                                    if (mod == null)
                                        continue;
                                    if (settingsStore.NewSettings.Length > 0)
                                    {
                                        node.GrpComSettings.updateSettings(mod,
                                                                           settingsStore.NewSettings.
                                                                               Select(s =>
                                                                                      s?.
                                                                                      Settings).
                                                                               ToArray());
                                        // Among the four store kinds, only group common settings
                                        // raise modifiedPropModule, and only for the properties
                                        // registry module.
                                        if (mod == AppBootstrap.AppSettings.propertiesRegistryModule)
                                            modifiedPropModule = true;
                                        result = true;
                                    }
                                }
                            }
                        }
                    }
                }
                // Returns without running the standard per-module path, so modules' ImportSettings
                // and fixModifiedSettings are never called for this class.
                return result;
            }
            //Обработка стандартных настроек
            foreach (
                ZennoDor.UI.Classes.InstalledModule installedModule in AppBootstrap.AppSettings.installedModules)
            {
                // Collects the SettingsType flags of the sets that changed for this module;
                // fixModifiedSettings needs them below.
                var modifType = SettingsType.None;

                // With onlyAdd set, existing settings are not re-imported and only missing element
                // sets can be added below. Any exception in the block is caught, and the flags
                // already set stay.
                if (!onlyAdd)
                    try
                    {
                        // Each current set is cloned so the module edits copies through ref while
                        // the originals remain for comparison. The copies are passed in the order
                        // group common, group individual, element common, element individual. Note
                        // that commonSettings is the clone of the element individual set and
                        // elmSetings the clone of the group individual set.
                        var clComSettings =
                            node.GrpComSettings.getSettings(installedModule);
                        var comSettings = clComSettings.CloneObject();
                        var clElmSettings =
                            node.ElmIndSettings.getSettings(installedModule);
                        var commonSettings = clElmSettings.CloneObject();
                        var individualSettings =
                            node.GrpIndSettings.getSettings(installedModule);
                        var elmSetings = individualSettings.CloneObject();
                        var comElmSettings =
                            node.ElmComSettings.getSettings(installedModule);
                        var elmComSettings = comElmSettings.CloneObject();
                        installedModule.Module.ImportSettings(SelectedElementType, clsName, settings,
                                                              installedModule.CommonSettings,
                                                              installedModule.
                                                                  IndividualSettings,
                                                              ref comSettings,
                                                              ref elmSetings,
                                                              ref elmComSettings,
                                                              ref commonSettings, virtualComDevice);

                        // A set is written back only if the module changed it. The flag is added
                        // only if updateSettings reports success. Group sets are written for any
                        // node type.
                        if (!clComSettings.settingsEquals(comSettings))
                            if (node.GrpComSettings.updateSettings(installedModule,
                                                                   comSettings))
                                modifType |= SettingsType.GrpCom;
                        if (!individualSettings.settingsEquals(elmSetings))
                            if (node.GrpIndSettings.updateSettings(installedModule,
                                                                   elmSetings))
                                modifType |= SettingsType.GrpInd;
                        // Element-level sets are compared and written only for element nodes; a
                        // group node keeps them untouched.
                        if (node.Type == GroupNodeType.Element)
                        {
                            if (!comElmSettings.settingsEquals(elmComSettings))
                                if (node.ElmComSettings.updateSettings(installedModule,
                                                                       elmComSettings))
                                    modifType |= SettingsType.ElmCom;
                            if (!clElmSettings.settingsEquals(commonSettings))
                                if (node.ElmIndSettings.updateSettings(installedModule,
                                                                       commonSettings))
                                    modifType |= SettingsType.ElmInd;
                        }
                    }
                    catch
                    {
                    }

                // Runs even when onlyAdd is true or the import threw. For element nodes it lets
                // the module add element common and individual sets the node still lacks.
                if (node.Type == GroupNodeType.Element)
                {
                    if (node.ElmComSettings.addNewSettings(installedModule,
                                                           SettingsType.ElmCom, SelectedElementType, false))
                        modifType |= SettingsType.ElmCom;
                    if (node.ElmIndSettings.addNewSettings(installedModule,
                                                           SettingsType.ElmInd, SelectedElementType, false))
                        modifType |= SettingsType.ElmInd;
                }

                // A module that changed nothing is skipped. Otherwise its flags are recorded on
                // the node, and the method's result becomes true.
                if (modifType == SettingsType.None) continue;
                node.fixModifiedSettings(modifType, installedModule);
                if (installedModule == AppBootstrap.AppSettings.propertiesRegistryModule)
                    modifiedPropModule = true;
                result = true;
            }
            return result;
        }

        //Получить параметры узла элемента
        private ElementTreeViewNode GetElementNode(TreeListNode node)
        {
            // Returns null when the record behind the tree node is not an ElementTreeViewNode.
            return elementTree.GetDataRecordByNode(node) as ElementTreeViewNode;
        }

        //Получить параметры узла опций
        private OptionsTreeViewNode GetOptionsNode(TreeListNode node)
        {
            // Returns null when the record behind the options node is not an OptionsTreeViewNode.
            return optionsTree.GetDataRecordByNode(node) as OptionsTreeViewNode;
        }

        //Событие установки серионного номера в редакторе свойств
        private void SetSerialNumberSetting(int? arg1,
                                            TreeListNode node)
        {
            // The serial number, which may be null, is stored under the node's ID for the current
            // element type.
            ElementTreeViewNode nd = GetElementNode(node);
            if (AppBootstrap.AppSettings.SetSerialNo(arg1, nd.ID, AppBootstrap.CurrentElementType) ==
                SetSettingsResult.OK)
            {
                // Only an OK result marks the element common settings of the serial number
                // selector module. The mark goes on FocusedElementNode, not on nd.
                FocusedElementNode.fixModifiedSettings(SettingsType.ElmCom,
                                                       AppBootstrap.AppSettings.serialNumberSelectorModule);
            }
        }

        //Событие установки свойста в редакторе свойств
        private void SetRegistryPropertyValue(string name, object val,
                                              TreeListNode node)
        {
            // The property is always stored as a string type. Any value that is not a non-blank
            // string becomes null: "  " gives null, the integer 5 gives null, and "abc" is kept.
            RegistryProperty prop = new RegistryProperty(name) {type = PropType.PropStr};
            prop.value = string.IsNullOrWhiteSpace(val as string)
                             ? null
                             : val;

            ElementTreeViewNode node2 = GetElementNode(node);
            // new DateTime() passes DateTime.MinValue. propsModified(true) is called only when
            // SetProps reports success.
            if (AppBootstrap.AppSettings.SetProps(SelectedElementType, node2.ID, AppBootstrap.CurrentElementType, prop, false, new DateTime()))
            {
                propsModified(true);
            }
        }
        #endregion

        void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // When focus moves to no node, the previously focused node's settings are saved and
            // the property panel is refilled. In every case the pending popup is cleared, the
            // buttons are refreshed and the options tree is refiltered.
            TreeListNode node = e.Node;
            if (node == null)
            {
                TreeListNode oldNode = e.OldNode;
                if (oldNode != null)
                {
                    SaveNodeSettings(e.OldNode, false, false);
                    FillPropertyNode(false, false);
                }
            }
            // Clearing PopupPending on every focus change keeps a popup requested for the old node
            // from carrying over.
            PopupPending = false;
            UpdateButtonStates();
            FilterOptionsTree(true);
        }

        void OnNodeActivated(object sender, NodeEventArgs e)
        {
            // Activating a node refilters the options tree just as a focus change does.
            FilterOptionsTree(true);
        }

        void OnBeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            // A drag is allowed only with full access, for a node whose Id is not 0, and only if
            // the focused node's settings save successfully. Because && short-circuits, the save
            // runs only when the first two conditions hold.
            e.CanDrag = HasFullAccess &&
                        (e.Node.Id == 0) ==
                        false && SaveNodeSettings(elementTree.FocusedNode, false, false);
        }


        void UpdateSelectionState(object sender, EventArgs e)
        {
            // Enabled for any multi-selection, or for a single selected node whose Id is not 0.
            // Selecting only node 0 disables it, while nodes 0 and 3 together enable it.
            ProxyButton.Enabled =
                elementTree.Selection.Count > 1 ||
                (elementTree.Selection.Count == 1 && elementTree.Selection[0].Id != 0);
            // The summary footer is redrawn so its totals follow the new selection.
            elementTree.InvalidateSummaryFooterPanel();
            // redoItem mirrors ProxyButton's enabled state exactly.
            redoItem.Enabled = ProxyButton.Enabled;
        }
    }
}
