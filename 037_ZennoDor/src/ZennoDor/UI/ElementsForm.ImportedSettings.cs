/*
 * Merges imported settings into an element tree node and handles the form's tree, selection and
 * keyboard events. For a COMPORT element read from the new-file marker, an XML payload is
 * deserialized with SharpSerializer and its per-module setting arrays go straight into the node's
 * four stores. Element individual, element common, group individual and group common are those
 * four stores. Otherwise each installed module's ImportSettings gets the node's current four
 * values by ref, and changed results are written back. Every module that changed anything then
 * gets one fixModifiedSettings call with combined flags. The event handlers map TreeList nodes to
 * their bound records, then apply edits or gate toolbar actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using GarraTix;

using ZennoDor.Classes;
using ZennoDor.Extenders;

using Polenter.Serialization;

namespace ZennoDor.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// Returns true when any store of the node was updated. propsModified is set when the
        /// module that changed is the properties registry module. version and NewSettings matter
        /// only on the per-module import path.
        /// </summary>
        private bool ApplyImportedSettings(ElementTreeViewNode node, string filename, Dictionary<string, string> settings, int version, bool NewSettings, out bool propsModified)
        {
            bool retval = false;
            propsModified = false;

            // Both conditions are needed for the direct path. Any other element type, or any other
            // file name, goes through the per-module import below.
            if (ElementType == GarraTix.ElementType.COMPORT && filename == GlobalSettings.NewFile)
            {
                InstalledModule elementSettingsModule = null;
                InstalledModule modComOptModule = null;

                foreach (KeyValuePair<string, string> pair in settings)
                {
                    if (pair.Key.StartsWith(Constants.ElementSettings))
                    {
                        // Only a key that is exactly the element-settings prefix followed by the
                        // scope name is read. Other keys with the same prefix are ignored.
                        if (pair.Key.Substring(Constants.ElementSettings.Length).Equals(Constants.ElementScopeSettings))
                        {
                            SharpSerializer serializer = new SharpSerializer(ZennoDor.SchemeStorage.OwnTypesBinder.XmlSettings());

                            System.IO.MemoryStream stream = new System.IO.MemoryStream(System.Text.Encoding.UTF8.GetBytes(pair.Value));

                            // There is no try here, so a deserialization exception leaves the
                            // method. A payload of another type yields null and is skipped.
                            ElementSettingsStore elmSettings = serializer.Deserialize(stream) as ElementSettingsStore;

                            if (elmSettings != null)
                            {
                                if (elmSettings.ElmIndSettings != null)
                                {
                                    CustomSettingsStore[] indAppSettings = elmSettings.ElmIndSettings;

                                    for (int i = 0; i < indAppSettings.Length; i++)
                                    {
                                        var setting = indAppSettings[i];

                                        // Takes the first installed module for which
                                        // DeviceTypes.IsValue holds on an entry whose Id equals
                                        // the stored EisType.
                                        elementSettingsModule = AppBootstrap.Settings.installedModules.FirstOrDefault(x => x.DeviceTypes.IsValue(x => x.Id == setting.EisType));

                                        // An entry with no matching module or an empty NewSettings
                                        // array is skipped and does not change retval.
                                        if (elementSettingsModule != null && setting.NewSettings.Length > 0)
                                        {
                                            // The Settings member of each NewSettings entry is
                                            // gathered into one array, replacing the module's
                                            // value in the node's element individual store.
                                            node.ElmIndSettings.updateSettings(elementSettingsModule, setting.NewSettings.Select(x => x.Settings).ToArray());

                                            retval = true;
                                        }
                                    }
                                }

                                // Same lookup and update as above, applied to the element common
                                // store.
                                if (elmSettings.ElmComSettings != null)
                                {
                                    CustomStoreModuleClass[] comAppSettings = elmSettings.ElmComSettings;

                                    for (int i = 0; i < comAppSettings.Length; i++)
                                    {
                                        var setting = comAppSettings[i];

                                        modComOptModule = AppBootstrap.Settings.installedModules.FirstOrDefault(x => x.DeviceTypes.IsValue(x => x.Id == setting.EisType));

                                        if (modComOptModule != null && setting.NewSettings.Length > 0)
                                        {
                                            node.ElmComSettings.updateSettings(modComOptModule, setting.NewSettings.Select(x => x.Settings).ToArray());

                                            retval = true;
                                        }
                                    }
                                }
                                
                                // Same lookup and update, applied to the group individual store.
                                if (elmSettings.GrpIndSettings != null)
                                {
                                    CustomSettingsStore[] appSettings = elmSettings.GrpIndSettings;

                                    for (int i = 0; i < appSettings.Length; i++)
                                    {
                                        var setting = appSettings[i];

                                        var module = AppBootstrap.Settings.installedModules.FirstOrDefault(x => x.DeviceTypes.IsValue(x => x.Id == setting.EisType));

                                        if (module != null && setting.NewSettings.Length > 0)
                                        {
                                            node.GrpIndSettings.updateSettings(module, setting.NewSettings.Select(x => x.Settings).ToArray());

                                            retval = true;
                                        }
                                    }
                                }

                                // Same lookup and update, applied to the group common store. Only
                                // in this loop can the direct path set propsModified.
                                if (elmSettings.GrpComSettings != null)
                                {
                                    CustomStoreModuleClass[] appSettings = elmSettings.GrpComSettings;

                                    for (int i = 0; i < appSettings.Length; i++)
                                    {
                                        var setting = appSettings[i];

                                        var module = AppBootstrap.Settings.installedModules.FirstOrDefault(x => x.DeviceTypes.IsValue(x => x.Id == setting.EisType));

                                        if (module != null && setting.NewSettings.Length > 0)
                                        {
                                            node.GrpComSettings.updateSettings(module, setting.NewSettings.Select(x => x.Settings).ToArray());

                                            if (module == AppBootstrap.Settings.propertiesRegistryModule)
                                            {
                                                propsModified = true;
                                            }

                                            retval = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Each installed module is handled on its own, and its flags are reset for every
                // module.
                foreach (var module in AppBootstrap.Settings.installedModules)
                {
                    GarraTix.SettingsType changeFlags = (GarraTix.SettingsType)0;

                    // When NewSettings is false the import is skipped. Only the addNewSettings
                    // step below runs for the module.
                    if (NewSettings)
                    {
                        // An exception from any step in this block is swallowed. Flags already set
                        // stay set, and the addNewSettings step still runs.
                        try
                        {
                            var value = node.GrpComSettings.getSettings(module);
                            var grpIndValue = node.GrpIndSettings.getSettings(module);
                            var elmComValue = node.ElmComSettings.getSettings(module);
                            var eqValue = node.ElmIndSettings.getSettings(module);

                            // ImportSettings receives these objects by ref. Each result is later
                            // compared with the value it was made from, using settingsEquals.
                            object GrpComSettings = value.CloneObject();
                            object GrpIndSettings = grpIndValue.CloneObject();
                            object ElmComSettings = elmComValue.CloneObject();
                            object ElmIndSettings = eqValue.CloneObject();

                            // The module sees the element type, file name, raw key/value pairs,
                            // its own common and individual settings and the version. It may
                            // change any of the four values.
                            module.Module.ImportSettings(ElementType, filename, settings, module.CommonSettings, module.IndividualSettings, ref GrpComSettings, ref GrpIndSettings, ref ElmComSettings, ref ElmIndSettings, version);

                            // A store is written only when the imported value differs. Its flag is
                            // set only when updateSettings reports a change.
                            if (!value.settingsEquals(GrpComSettings))
                            {
                                if (node.GrpComSettings.updateSettings(module, GrpComSettings)) changeFlags |= GarraTix.SettingsType.GroupComSettings;
                            }

                            if (!grpIndValue.settingsEquals(GrpIndSettings))
                            {
                                if (node.GrpIndSettings.updateSettings(module, GrpIndSettings)) changeFlags |= GarraTix.SettingsType.GroupIndSettings;
                            }

                            // Element-level results are stored only for COMPORT nodes. For other
                            // node types, imported element values are discarded.
                            if (node.Type == GroupNodeType.COMPORT)
                            {
                                if (!elmComValue.settingsEquals(ElmComSettings))
                                {
                                    if (node.ElmComSettings.updateSettings(module, ElmComSettings)) changeFlags |= GarraTix.SettingsType.ElementComSettings;
                                }

                                if (!eqValue.settingsEquals(ElmIndSettings))
                                {
                                    if (node.ElmIndSettings.updateSettings(module, ElmIndSettings)) changeFlags |= GarraTix.SettingsType.ElementIndSettings;
                                }
                            }
                        }
                        catch { }
                    }

                    // addNewSettings is called with false for both element stores of a COMPORT
                    // node. Each store sets its flag when the call returns true.
                    if (node.Type == GarraTix.GroupNodeType.COMPORT)
                    {
                        if (node.ElmComSettings.addNewSettings(module, GarraTix.SettingsType.ElementComSettings, ElementType, false))
                        {
                            changeFlags |= GarraTix.SettingsType.ElementComSettings;
                        }

                        if (node.ElmIndSettings.addNewSettings(module, GarraTix.SettingsType.ElementIndSettings, ElementType, false))
                        {
                            changeFlags |= GarraTix.SettingsType.ElementIndSettings;
                        }
                    }

                    // One fixModifiedSettings call per module carries all its flags. For example,
                    // a group common change plus a new element individual value passes
                    // GroupComSettings | ElementIndSettings.
                    if (changeFlags != 0)
                    {
                        node.fixModifiedSettings(changeFlags, module);
                        if (module == AppBootstrap.Settings.propertiesRegistryModule)
                        {
                            propsModified = true;
                        }
                        retval = true;
                    }
                }
            }
            return retval;
        }

        #region Events

        /// <summary>
        /// Returns the record bound to the tree node. It is null when the record is missing or of
        /// another type.
        /// </summary>
        private ElementTreeViewNode GetElementNode(TreeListNode treeNode)
        {
            return (elementTree.GetDataRecordByNode(treeNode) as ElementTreeViewNode);
        }

        private OptionsTreeViewNode GetOptionsNode(TreeListNode treeNode)
        {
            return (optionsTree.GetDataRecordByNode(treeNode) as OptionsTreeViewNode);
        }

        /// <summary>
        /// The serial number may be null and is passed to SetSerialNo as is, keyed by the node's
        /// ID.
        /// </summary>
        private void ApplySerialNumber(int? serialNumber, TreeListNode treeNode)
        {
            ElementTreeViewNode node = GetElementNode(treeNode);
            if (AppBootstrap.Settings.SetSerialNo(serialNumber, node.ID, AppBootstrap.DeviceTable) == GarraTix.SetSettingsResult.Success)
            {
                // Only a Success result marks element common settings as modified for the
                // serial-number selector module. The form's current element node is marked, not
                // the looked-up node.
                currentElementNode.fixModifiedSettings(GarraTix.SettingsType.ElementComSettings, AppBootstrap.Settings.serialNumberSelectorModule);
            }
        }

        private void SetRegistryProperty(string name, object value, TreeListNode treeNode)
        {
            RegistryProperty prop = new RegistryProperty(name)
            {
                type = PropType.STRING
            };
            // A non-string value also gives null, because the as cast fails. For example, "  "
            // becomes null, "abc" stays "abc", and 5 becomes null.
            prop.value = (string.IsNullOrWhiteSpace(value as string)) ? null : value;

            ElementTreeViewNode node = GetElementNode(treeNode);
            // The form's propsModified method is called only when SetProps reports success.
            if (AppBootstrap.Settings.SetProps(ElementType, node.ID, AppBootstrap.DeviceTable, prop, false, default(DateTime)))
            {
                propsModified(true);
            }
        }

        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            TreeListNode node = e.Node;
            TreeListNode oldNode = e.OldNode;

            // This applies only when focus leaves a node for no node. The old node's settings are
            // applied and then the settings are reloaded.
            if (node == null && oldNode != null)
            {
                ApplyNodeSettings(e.OldNode, false, false);
                ReloadSettings(false, false);
            }

            // focusSyncing is cleared on every focus change, before the toolbar and the matching
            // node are refreshed.
            focusSyncing = false;
            UpdateToolbarState();
            FindMatchingNode(true);
        }

        private void OnTreeNodeChanged(object sender, NodeEventArgs e)
        {
            FindMatchingNode(true);
        }

        private void OnBeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            // Short-circuit order means ApplyNodeSettings runs only while dragging and for a node
            // whose Id is not 0. A failed apply then blocks the drag.
            e.CanDrag = dragging && e.Node.Id != 0 && ApplyNodeSettings(elementTree.FocusedNode, false, false);
        }

        private void UpdateDeleteState(object sender, EventArgs e)
        {
            elementTree.InvalidateSummaryFooterPanel();
            // The button is enabled for two or more selected nodes, or for one node whose Id is
            // not 0. A single selected node with Id 0 disables it and the delete menu item.
            RefreshButton.Enabled = elementTree.Selection.Count > 1 || (elementTree.Selection.Count == 1 && elementTree.Selection[0].Id != 0);
            deleteMenuItem.Enabled = RefreshButton.Enabled;
        }

        /// <summary>
        /// Keys map to toolbar clicks. C, X and V are handled only with Control. Any other key
        /// leaves Handled unchanged.
        /// </summary>
        private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Control+Insert clicks copyShortcutItem, and plain Insert clicks
                // deleteItemButton.
                case System.Windows.Forms.Keys.Insert:
                    ((e.Control) ? copyShortcutItem : deleteItemButton).PerformClick();
                    e.Handled = true;
                    break;
                // Delete clicks RefreshButton, whose enabled state is set in UpdateDeleteState.
                case System.Windows.Forms.Keys.Delete:
                    RefreshButton.PerformClick();
                    e.Handled = true;
                    break;
                case System.Windows.Forms.Keys.C:
                    if (e.Control)
                    {
                        EditButton.PerformClick();
                        e.Handled = true;
                    }
                    break;
                case System.Windows.Forms.Keys.X:
                    if (e.Control)
                    {
                        DeleteButton.PerformClick();
                        e.Handled = true;
                    }
                    break;
                case System.Windows.Forms.Keys.V:
                    if (e.Control)
                    {
                        PasteButton.PerformClick();
                        e.Handled = true;
                    }
                    break;
            }
        }
        #endregion
    }
}
