/*
 * Keeps the element tree, the options tree and the settings tab pages of an element setup form in
 * step. ReplaceSettingsControl builds the settings control of the selected tab on demand and binds
 * it to the settings of the focused option. ReinitForm reads back edited tabs and writes changed
 * values into group or element settings, guarded by the wfe flag, with wfd asking for a full
 * rebuild of the option nodes. wfc carries data from ServerDataAvailable to the next control that
 * is built, and wff carries the settings last reinitialized. The rest refreshes and filters the
 * element tree, adds nodes with unique default names, and gathers security roles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using DevExpress.XtraBars;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using GarraTix;

#pragma warning disable 67

namespace ZennoDor
{
    public partial class ElementsForm : CustomSetupForm
    {
#region methods
        /// <summary>
        /// Fills the selected tab only while it is empty, so a page's control is built once and
        /// then reused. It needs a focused record in both trees; if either is missing, nothing is
        /// built, though wfc is still cleared at the end.
        /// </summary>
        void ReplaceSettingsControl()
        {
            XtraTabPage tabPage = wha.SelectedTabPage;
            if (tabPage != null)
            {
                if (tabPage.Controls.Count == 0)
                {
                    var elementsTreeViewNode = wgn.GetDataRecordByNode(wgn.FocusedNode) as ElementTreeViewNode;
                    if (elementsTreeViewNode == null) return;

                    var optionsTreeViewNode = whb.GetDataRecordByNode(whb.FocusedNode) as OptionsTreeViewNode;
                    if (optionsTreeViewNode == null) return;

                    // The tab's Tag holds both the control to show and which kind of settings it
                    // edits; the switches below branch on that kind.
                    ModuleControl moduleControl = ((SettingsTabTag)tabPage.Tag).settingsControl;
                    var settingsType = ((SettingsTabTag)tabPage.Tag).settingsControlType;

                    elementsTreeViewNode.RefreshSettingsBackColor();
                    XmlElement moduleXmlElement = optionsTreeViewNode.iModule.ModuleInfo.xmlElement;
                    if (moduleXmlElement != null)
                    {
                        // Settings stored in the module's XML are looked up by a child element
                        // named after the control's class name.
                        var attributeXmlElement = moduleXmlElement.SelectSingleNode(ShAux.GetClassName(moduleControl.GetType())) as XmlElement;
                        SettingsForm.SilentInitializeControl(moduleControl, attributeXmlElement, false);
                    }

                    switch (settingsType)
                    {
                        case SettingsType.elementCommon:
                        case SettingsType.elementIndependent: break;
                        // For every kind except the two element kinds, the control is disabled
                        // when the focused element is not the option's SettingsOwnerNode, so it
                        // can be viewed there but not edited.
                        default: if (elementsTreeViewNode != optionsTreeViewNode.SettingsOwnerNode) SettingsForm.SilentEnableControl(moduleControl, false); break;
                    }

                    try
                    {
                        IAutoGRAPHSettings settings;
                        switch (settingsType)
                        {
                            case SettingsType.selectionElementCommon:
                            // Both selection kinds read one slot of the option's Settings array at
                            // SettingsArrayIndex; every other kind reads the first ElementSettings
                            // entry.
                            case SettingsType.selectionElementIndependent: settings = optionsTreeViewNode.Settings[optionsTreeViewNode.SettingsArrayIndex]; break;
                            default: settings = optionsTreeViewNode.ElementSettings[0]; break;
                        }

                        Type defaultClassType = settings != null ? settings.GetType() : null;
                        // wff is dropped when it has the same runtime type as the settings being
                        // shown, so only a value of a different type reaches SilentSetInitValues.
                        if (wff?.GetType() == defaultClassType) wff = null;

                        SettingsForm.SilentSetInitValues(
                            moduleControl,
                            optionsTreeViewNode.iModule.GetSettingsModule(vxo),
                            settings,
                            vxo,
                            elementsTreeViewNode.Id,
                            wff);

                        moduleControl.bs.DataSource = settings;
                        // Fits the control inside the page padding; for example, a 400x300 page
                        // with 4-pixel padding on each side gives bounds (4, 4, 392, 292). Dock
                        // Fill then keeps it sized to the page.
                        moduleControl.Bounds = new Rectangle(
                            tabPage.Padding.Left,
                            tabPage.Padding.Top,
                            tabPage.Width - tabPage.Padding.Horizontal,
                            tabPage.Height - tabPage.Padding.Vertical);
                        moduleControl.Dock = DockStyle.Fill;
                        moduleControl.Font = Font;
                        // Data that ServerDataAvailable held back while this page was still empty
                        // is handed to the new control here.
                        if (wfc != null) moduleControl.HandleProtocol(wfc);

                        tabPage.Controls.Add(moduleControl);
                    }
                    catch (Exception ex)
                    {
                        // On any failure the module control is detached and the Tag's control is
                        // set to null; ServerDataAvailable and ReinitForm test for null, so they
                        // skip this page from then on.
                        SettingsForm.SilentClearInitValues(moduleControl);
                        ((SettingsTabTag)tabPage.Tag).settingsControl = null;
                        tabPage.Controls.Remove(moduleControl);
                        // The page shows an exception control instead, filled with the inner
                        // exception text and the serialization details, sized like a module
                        // control.
                        var exceptionControl = new ExceptionControl();
                        SettingsForm.SilentInitializeControl(exceptionControl);
                        exceptionControl.txtMessage.Text = ShAux.GetInnerException(ex);
                        exceptionControl.txtSettings.Text = ShAux.GetSerializationException(ex);
                        exceptionControl.Bounds = new Rectangle(
                            tabPage.Padding.Left,
                            tabPage.Padding.Top,
                            tabPage.Width - tabPage.Padding.Horizontal,
                            tabPage.Height - tabPage.Padding.Vertical);
                        exceptionControl.Dock = DockStyle.Fill;
                        exceptionControl.Font = Font;
                        tabPage.Controls.Add(exceptionControl);
                    }
                }
            }
            // Cleared on every call, so held-back data is applied at most once and only to a
            // control built in this same call.
            wfc = null;
        }

        /// <summary>
        /// device is a tab index; values below zero or beyond the last tab are ignored.
        /// </summary>
        internal override void ServerDataAvailable(int device, object clientData)
        {
            if (device >= 0)
            {
                if (device < wha.TabPages.Count)
                {
                    var tabPage = wha.TabPages[device];
                    var moduleControl = ((SettingsTabTag)tabPage.Tag).settingsControl;
                    // Only a page that already holds a control gets the data directly.
                    if (tabPage.Controls.Count > 0) moduleControl?.HandleProtocol(clientData);
                    if (wha.SelectedTabPage != tabPage)
                    {
                        // A page that is not built yet keeps the data in wfc, so a later
                        // ReplaceSettingsControl can hand it to the new control; a built page has
                        // already received it above.
                        if (tabPage.Controls.Count == 0) wfc = clientData;
                        wha.SelectedTabPage = tabPage;
                    }
                }
            }
        }

        /// <summary>
        /// With no position, security is shown. Otherwise it asks each installed module that
        /// implements ISecurable and keeps one answer: a candidate replaces the kept info when
        /// CompareServerSecurityInfos(kept, candidate) is greater than zero. With no securable
        /// module the result is true.
        /// </summary>
        internal override bool ShowSecurity(int? pos)
        {
            if (!pos.HasValue) return true;
            ServerSecurityInfo serverSecurityInfo = null;
            foreach (var module in iModuleManager.installedModules.Where(x => x.Module is ISecurable))
            {
                var securityInfo = ((IDeviceDataBase)module.Module).GetSecurityInfo(pos.Value);
                if (serverSecurityInfo != null)
                {
                    if (ShAux.CompareServerSecurityInfos(serverSecurityInfo, securityInfo) > 0) serverSecurityInfo = securityInfo;
                }
                else
                {
                    serverSecurityInfo = securityInfo;
                }
            }
            return serverSecurityInfo == null || serverSecurityInfo.showSecurity;
        }

        /// <summary>
        /// Reads the security name of an element node from the registry and copies it to the node
        /// only when it differs; group nodes are skipped.
        /// </summary>
        void StoreSecurityName(ElementTreeViewNode node)
        {
            if (node.Type != GroupNodeType.element) return;

            RegistryProperty securityNameProperty = ShAux.GetProperty(RegistryStrings.Security_x007C_SecurityName);

            // RegistryReadOnly fills the value of the property passed in the array, which is read
            // back on the next line; a value that is not a string becomes null.
            iModuleManager.RegistryReadOnly(vxo, node.Id, vxo, false, new RegistryProperty[] { securityNameProperty }, default(DateTime));
            var value = securityNameProperty.value as string;
            if (!ShAux.AreEqual(node.SecurityName, value)) node.SecurityName = value;
        }

        /// <summary>
        /// Same read-and-compare step as StoreSecurityName, for the property rep name.
        /// </summary>
        void StorePropertyRepName(ElementTreeViewNode node)
        {
            if (node.Type != GroupNodeType.element) return;

            RegistryProperty propertyRepNameProperty = ShAux.GetProperty(RegistryStrings.PropertyRef_x007C_PropertyRepName);

            iModuleManager.RegistryReadOnly(vxo, node.Id, vxo, false, new RegistryProperty[] { propertyRepNameProperty }, default(DateTime));
            var value = propertyRepNameProperty.value as string;
            if (!ShAux.AreEqual(node.PropertyRepName, value)) node.PropertyRepName = value;
        }

        /// <summary>
        /// wfd asks ReinitForm for the full rebuild of the option nodes. When wfe shows a pass is
        /// already running, only the flag is set; that pass reads wfd at its later checks and
        /// clears it at the end. updateWatch reaches ReinitForm as its insert argument.
        /// </summary>
        internal override void Reinitialize(bool updateWatch = false)
        {
            wfd = true;
            if (!wfe) ReinitForm(false, updateWatch);
        }

        /// <summary>
        /// Saves what the user changed in the settings tabs and returns false when reading the
        /// controls threw. Work is done only if the focused element and option are still the pair
        /// cached in wek and wel and at least one tab exists; otherwise only the flags are reset
        /// and the result is true. silent skips the selection kinds and keeps the element kinds;
        /// insert changes how group common settings are written.
        /// </summary>
        bool ReinitForm(bool silent, bool insert = false)
        {
            IAutoGRAPHSettings[] defaultSettings;

            bool result = true;
            bool reinitialized = false;
            // Set for the whole pass and cleared at the end, so Reinitialize calls made meanwhile
            // do not start a second pass.
            wfe = true;

            ElementTreeViewNode elementsTreeViewNode = wgn.GetDataRecordByNode(wgn.FocusedNode) as ElementTreeViewNode;
            OptionsTreeViewNode optionsTreeViewNode = whb.GetDataRecordByNode(whb.FocusedNode) as OptionsTreeViewNode;
            if (whb.FocusedNode != null && wha.TabPages.Count > 0 && wek == elementsTreeViewNode && wel == optionsTreeViewNode)
            {
                try
                {
                    foreach (XtraTabPage tabPage in wha.TabPages)
                    {
                        if (tabPage.Controls.Count > 0)
                        {
                            var moduleControl = ((SettingsTabTag)tabPage.Tag).settingsControl;
                            if (moduleControl != null)
                            {
                                // Only built pages whose control reports changed values are read
                                // back; any such page marks the pass as reinitialized, which the
                                // store step below requires.
                                if (moduleControl.ValuesChanged())
                                {
                                    reinitialized = true;
                                    var type = ((SettingsTabTag)tabPage.Tag).settingsControlType;
                                    switch (type)
                                    {
                                        case SettingsType.selectionElementCommon:
                                        case SettingsType.selectionElementIndependent:
                                            if (silent) continue;
                                            // EndEdit commits pending binding edits into the bound
                                            // settings object before the values are read back.
                                            moduleControl.bs.EndEdit();
                                            SettingsForm.SilentReinitValues(
                                                moduleControl,
                                                optionsTreeViewNode.iModule.GetSettingsModule(vxo),
                                                wff = optionsTreeViewNode.Settings[optionsTreeViewNode.SettingsArrayIndex],
                                                vxo,
                                                elementsTreeViewNode.Id);
                                            break;
                                        case SettingsType.elementCommon:
                                        case SettingsType.elementIndependent:
                                            moduleControl.bs.EndEdit();
                                            SettingsForm.SilentReinitValues(
                                                moduleControl,
                                                optionsTreeViewNode.iModule.GetSettingsModule(vxo),
                                                wff = optionsTreeViewNode.ElementSettings != null ? optionsTreeViewNode.ElementSettings[0] : null,
                                                vxo,
                                                elementsTreeViewNode.Id);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failing read shows the error text when it is not empty and sets result to
                    // false, which skips the store step below.
                    string msg = ShAux.GetExceptionMessage(ex);
                    if (!string.IsNullOrEmpty(msg)) MessageBox.Show(msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = false;
                }

                bool elementUpdated = false;
                InstalledModule propertiesModule = optionsTreeViewNode.iModule;

                if (result)
                {
                    // Writes changes to group-level settings on the option's SettingsOwnerNode and
                    // to the focused element's own settings. The common kind keys its dictionaries
                    // by the module's ModuleInfo, the independent kind by the InstalledModule
                    // itself.
                    switch (optionsTreeViewNode.Type)
                    {
                        case SettingsType.selectionElementCommon:
                            if (optionsTreeViewNode.Settings != null && !silent)
                            {
                                var groupCommonSettings = optionsTreeViewNode.SettingsOwnerNode.GrpComSettings.Settings;
                                // When inserting and the owner has no group common dictionary yet,
                                // a new one is created with only this module's key mapped to null,
                                // and the value comparison is skipped.
                                if (insert && groupCommonSettings == null)
                                {
                                    var grpComSettings = optionsTreeViewNode.SettingsOwnerNode.GrpComSettings;
                                    var dict = new Dictionary<ModuleClassInfo, IAutoGRAPHSettings[]>();
                                    dict.Add(propertiesModule.ModuleInfo, null);
                                    grpComSettings.Settings = dict;
                                    optionsTreeViewNode.SettingsOwnerNode.RefreshSettingsBackColor(SettingsType.selectionElementCommon, propertiesModule);
                                    elementUpdated = true;
                                }
                                else
                                {
                                    IAutoGRAPHSettings[] currSettings = optionsTreeViewNode.Settings;
                                    groupCommonSettings.TryGetValue(propertiesModule.ModuleInfo, out defaultSettings);
                                    IAutoGRAPHSettings currSetting = null;
                                    IAutoGRAPHSettings dfltSetting = null;
                                    // A negative SettingsArrayIndex leaves both single values
                                    // null; the whole array is then written below if the
                                    // comparison lets it through.
                                    if (optionsTreeViewNode.SettingsArrayIndex >= 0)
                                    {
                                        currSetting = currSettings[optionsTreeViewNode.SettingsArrayIndex];
                                        if (defaultSettings != null) dfltSetting = defaultSettings[optionsTreeViewNode.SettingsArrayIndex];
                                    }
                                    // Writes only when something was read back and the edited slot
                                    // differs from the stored group default. The write itself is
                                    // skipped while inserting, but the owner's background color is
                                    // still refreshed and the element marked updated.
                                    if (reinitialized && !HashedIAutoGRAPHSettings.AreEqual(currSetting, dfltSetting))
                                    {
                                        if (!insert)
                                        {
                                            if (optionsTreeViewNode.SettingsArrayIndex < 0)
                                            {
                                                groupCommonSettings[propertiesModule.ModuleInfo] = HashedIAutoGRAPHSettings.GetEx(optionsTreeViewNode.Settings);
                                            }
                                            else if (optionsTreeViewNode.Settings != null)
                                            {
                                                IAutoGRAPHSettings[] grp = optionsTreeViewNode.Settings;
                                                IAutoGRAPHSettings[] storedSettings = groupCommonSettings[propertiesModule.ModuleInfo];
                                                // A stored array of the wrong length is replaced by
                                                // an empty one of the right length. For example,
                                                // with three settings and two stored entries, a new
                                                // array of three is made and only the edited slot is
                                                // filled; the other two stay null.
                                                if (storedSettings == null || storedSettings.Length != grp.Length)
                                                {
                                                    storedSettings = new IAutoGRAPHSettings[grp.Length];
                                                }
                                                storedSettings[optionsTreeViewNode.SettingsArrayIndex] = HashedIAutoGRAPHSettings.GetEx(grp[optionsTreeViewNode.SettingsArrayIndex]);
                                                groupCommonSettings[propertiesModule.ModuleInfo] = storedSettings;
                                            }
                                        }
                                        optionsTreeViewNode.SettingsOwnerNode.RefreshSettingsBackColor(SettingsType.selectionElementCommon, propertiesModule);
                                        elementUpdated = true;
                                    }
                                }
                            }
                            // Element-level common settings are replaced only on element nodes,
                            // only after a read-back, and only when the option's values differ
                            // from the element's stored ones.
                            if (optionsTreeViewNode.ElementSettings != null && elementsTreeViewNode.Type == GroupNodeType.element && reinitialized && !HashedIAutoGRAPHSettings.AreEqual(optionsTreeViewNode.ElementSettings, elementsTreeViewNode.ElmComSettings.Settings[propertiesModule.ModuleInfo]))
                            {
                                elementsTreeViewNode.ElmComSettings.Settings[propertiesModule.ModuleInfo] = HashedIAutoGRAPHSettings.GetEx(optionsTreeViewNode.ElementSettings);
                                elementsTreeViewNode.RefreshSettingsBackColor(SettingsType.elementCommon, propertiesModule);
                                elementUpdated = true;
                            }
                            break;
                        case SettingsType.selectionElementIndependent:
                            // Same slot-or-whole-array write as the common case, on the owner's
                            // independent dictionary, with no insert special case.
                            if (optionsTreeViewNode.Settings != null && !silent)
                            {
                                var groupIndSettings = optionsTreeViewNode.SettingsOwnerNode.GrpIndSettings.Settings;
                                var currSettings = optionsTreeViewNode.Settings;
                                groupIndSettings.TryGetValue(propertiesModule, out defaultSettings);

                                IAutoGRAPHSettings currSetting = null;
                                IAutoGRAPHSettings dfltSetting = null;
                                if (optionsTreeViewNode.SettingsArrayIndex >= 0)
                                {
                                    currSetting = currSettings[optionsTreeViewNode.SettingsArrayIndex];
                                    if (defaultSettings != null) dfltSetting = defaultSettings[optionsTreeViewNode.SettingsArrayIndex];
                                }

                                if (reinitialized && !HashedIAutoGRAPHSettings.AreEqual(currSetting, dfltSetting))
                                {
                                    if (optionsTreeViewNode.SettingsArrayIndex < 0)
                                    {
                                        groupIndSettings[propertiesModule] = HashedIAutoGRAPHSettings.GetEx(optionsTreeViewNode.Settings);
                                    }
                                    else if (optionsTreeViewNode.Settings != null)
                                    {
                                        IAutoGRAPHSettings[] grp = optionsTreeViewNode.Settings;
                                        IAutoGRAPHSettings[] storedSettings = groupIndSettings[propertiesModule];
                                        if (storedSettings == null || storedSettings.Length != grp.Length)
                                        {
                                            storedSettings = new IAutoGRAPHSettings[grp.Length];
                                        }
                                        storedSettings[optionsTreeViewNode.SettingsArrayIndex] = HashedIAutoGRAPHSettings.GetEx(grp[optionsTreeViewNode.SettingsArrayIndex]);
                                        groupIndSettings[propertiesModule] = storedSettings;
                                    }
                                    optionsTreeViewNode.SettingsOwnerNode.RefreshSettingsBackColor(SettingsType.selectionElementIndependent, propertiesModule);
                                    elementUpdated = true;
                                }
                            }
                            if (optionsTreeViewNode.ElementSettings != null && elementsTreeViewNode.Type == GroupNodeType.element)
                            {
                                if (reinitialized && !HashedIAutoGRAPHSettings.AreEqual(optionsTreeViewNode.ElementSettings, elementsTreeViewNode.ElmIndSettings.Settings[propertiesModule]))
                                {
                                    elementsTreeViewNode.ElmIndSettings.Settings[propertiesModule] = HashedIAutoGRAPHSettings.GetEx(optionsTreeViewNode.ElementSettings);
                                    elementsTreeViewNode.RefreshSettingsBackColor(SettingsType.elementIndependent, propertiesModule);
                                    elementUpdated = true;
                                }
                            }
                            break;
                    }
                }

                // The security name and property rep name are re-read after a full rebuild, or
                // when an update touched settings of the registry properties module. BeginUpdate
                // and EndUpdate wrap both writes into one tree update.
                if (wfd || (elementUpdated && iModuleManager.propertiesRegistryModule == propertiesModule))
                {
                    wgn.BeginUpdate();

                    StoreSecurityName(elementsTreeViewNode);
                    StorePropertyRepName(elementsTreeViewNode);

                    wgn.EndUpdate();
                }

                if (wfd)
                {
                    ElementTreeViewNode selectedElementsTreeViewNode = wgn.GetDataRecordByNode(wgn.FocusedNode) as ElementTreeViewNode;
                    OptionsTreeViewNode selectedModulesTreeViewNode = null;
                    // Rebuilds each visible option node from wdy for the focused element. A node
                    // with the same Type as the node just before it is initialised with true and
                    // then given that node's Settings and ElementSettings arrays, so both share
                    // them.
                    foreach (var modulesTreeViewNode in wdz.Where(x => x.iModule.Visible))
                    {
                        if (selectedModulesTreeViewNode != null && modulesTreeViewNode.Type == selectedModulesTreeViewNode.Type)
                        {
                            modulesTreeViewNode.InitFromSettings(wdy, selectedElementsTreeViewNode, true);
                            modulesTreeViewNode.Settings = selectedModulesTreeViewNode.Settings;
                            modulesTreeViewNode.ElementSettings = selectedModulesTreeViewNode.ElementSettings;
                        }
                        else
                        {
                            modulesTreeViewNode.InitFromSettings(wdy, selectedElementsTreeViewNode, false);
                        }
                        TreeListNode tn = whb.FindNodeByKeyID(modulesTreeViewNode.Id);
                        // Only the whd cell of the matching row in the options tree is redrawn.
                        if (tn != null) whb.RefreshCell(tn, whd);
                        selectedModulesTreeViewNode = modulesTreeViewNode;
                    }
                    UpdateModulesStatus(false, insert);
                }
            }
            wfd = false;
            wfe = false;
            return result;
        }

        /// <summary>
        /// Rebuilds the element tree from its data source and restores focus. For the device
        /// element type, when any module or its module info has security levels, top-level nodes
        /// that fail ElementsSecured are removed first.
        /// </summary>
        void RefreshElementsTree(object sender, EventArgs e)
        {
            if (!wgn.Nodes.Cast<TreeListNode>().Any()) return;

            // The focus is remembered by the first non-negative id found among the top-level
            // nodes; with none found, FirstOrDefault gives 0.
            int focusedNodeId = wgn.Nodes.Cast<TreeListNode>().Select(GetFocusedNodeId).Where(x => x >= 0).FirstOrDefault();
            bool refocus = false;
            if (vxo == ElementType.device)
            {
                bool securityLevelsFound = false;
                foreach (InstalledModule module in iModuleManager.GetAllModules())
                {
                    if (module.SecurityLevels != null || module.ModuleInfo.SecurityLevels != null)
                    {
                        securityLevelsFound = true;
                        break;
                    }
                }
                if (securityLevelsFound)
                {
                    ElementTreeViewNode focusedElementNode = GetGroupNode(wgn.FocusedNode);
                    // Runs backwards so removing a node does not shift the indexes still to be
                    // visited.
                    for (int i = wgn.Nodes.Count - 1; i >= 0; i--)
                    {
                        TreeListNode nd = wgn.Nodes[i];
                        var elementsTreeViewNode = wgn.GetDataRecordByNode(nd) as ElementTreeViewNode;
                        if (!ElementsSecured(elementsTreeViewNode))
                        {
                            if (elementsTreeViewNode == focusedElementNode) refocus = true;   //focused node removed
                            wgn.Nodes.Remove(nd);
                        }
                    }
                }
            }
            // When every top-level node was removed, nothing is refreshed; if the focused node had
            // been removed and the tree still reports a focused node, it is reselected.
            if (wgn.Nodes.Count == 0)
            {
                if (refocus && wgn.FocusedNode != null) wgn.FocusedNode.Selected = true;
                return;
            }

            // The focus handlers are detached while the data source reloads, so focus moves during
            // the reload do not run them; they are reattached right after.
            wgn.BeforeFocusNode -= ElementsTree_BeforeFocusNode;
            wgn.FocusedNodeChanged -= elementsTree_FocusedNodeChanged;
            wgn.FocusedNodeChanged -= ModulesTree_FocusedNodeChanged;
            // Snapshot taken before the refresh. Nodes that are gone afterwards have their pelrimex
            // removed from wdy, which keeps that map in step with wdx.
            var collectedElementTreeViewNodes = wdx.ToList();
            try
            {
                // Any exception from the reload is swallowed, so the handlers are always
                // reattached.
                wgn.RefreshDataSource();
            }
            catch
            {
            }
            // A set of the nodes now in wdx makes each membership test below a hash lookup.
            var currentElementTreeViewNodes = new HashSet<ElementTreeViewNode>(wdx);
            foreach (var treeViewNode in collectedElementTreeViewNodes)
            {
                if (!currentElementTreeViewNodes.Contains(treeViewNode))
                {
                    wdy.Remove(treeViewNode.Id);
                }
            }
            wgn.BeforeFocusNode += ElementsTree_BeforeFocusNode;
            wgn.FocusedNodeChanged += elementsTree_FocusedNodeChanged;
            wgn.FocusedNodeChanged += ModulesTree_FocusedNodeChanged;

            // Focus returns to the node with the remembered id if it still exists; the tree is
            // then expanded and the focused element selected again.
            TreeListNode focusedTreeListNode = wgn.FindNodeByID(focusedNodeId);
            if (focusedTreeListNode != null) wgn.SetFocusedNode(focusedTreeListNode);
            ShAux.ExpandAll(wgn.Nodes);
            if (wgn.FocusedNode != null) wgn.FocusedNode.Selected = true;
            SelectFocusedElement(true);
        }

        /// <summary>
        /// Recursive test: an element is true, a group is true when any descendant is an element,
        /// and null or any other type is false. For example, a group holding only an empty group
        /// gives false.
        /// </summary>
        bool ContainsElements(ElementTreeViewNode node)
        {
            if (node != null)
            {
                switch (node.Type)
                {
                    case GroupNodeType.group: return GetChildNodes(node).Any(ContainsElements);
                    case GroupNodeType.element: return true;
                }
            }
            return false;
        }

        void AddButton_Click(object sender, EventArgs e)
        {
            AddNewNode(GetNewNodeType());
        }

        GroupNodeType GetNewNodeType()
        {
            // The geoFence element type adds groups; every other type adds elements.
            return vxo != ElementType.geoFence ? GroupNodeType.element : GroupNodeType.group;
        }

        /// <summary>
        /// Saves pending edits through ReinitForm first and stops if that fails. A new element or
        /// group is created next to a focused element or inside a focused group.
        /// </summary>
        void AddNewNode(GroupNodeType elementTreeViewNodeType)
        {
            if (!ReinitForm(false)) return;

            TreeListNode parentTreeListNode = wgn.FocusedNode;
            ElementTreeViewNode elementsTreeViewNode = (ElementTreeViewNode)wgn.GetDataRecordByNode(parentTreeListNode);
            Guid rowId = elementsTreeViewNode.Id;
            // When an element is focused, its parent becomes the parent, so the new node becomes a
            // sibling of the element.
            if (elementsTreeViewNode.Type == GroupNodeType.element)
            {
                parentTreeListNode = parentTreeListNode.ParentNode;
                rowId = elementsTreeViewNode.parentRowId;
            }

            var createElement = elementTreeViewNodeType == GroupNodeType.element;

            ElementTreeViewNode ng = new ElementTreeViewNode
            {
                Description = GetDefaultFriendlyName(parentTreeListNode, elementTreeViewNodeType),
                Id = Guid.NewGuid(),
                parentRowId = rowId,
                Type = elementTreeViewNodeType,
                ImageIndex = createElement ? 2 : 0
            };

            // The node goes into wdx before the lookup below, so the tree can find it by id.
            wdx.Add(ng);

            if (createElement)
            {
                // Only elements load default common and independent settings from the database.
                SettingsForm.GetDefaultSettingsFromDB(ng.ElmComSettings, iModuleManager, SettingsType.elementCommon, vxo, false, null, null, ng.Id);
                SettingsForm.GetDefaultSettingsFromDB(ng.ElmIndSettings, iModuleManager, SettingsType.elementIndependent, vxo, false, null, null, ng.Id);
            }

            wdy.Add(ng.Id, ng);

            // Focuses the new row and opens the editor on column wgo for the name.
            wgn.FocusedNode = wgn.FindNodeByKeyID(ng.Id);
            wgn.FocusedColumn = wgo;
            wgn.ShowEditor();
        }

        /// <summary>
        /// Groups always use the group word; elements use the word for the current element type,
        /// falling back to the device word.
        /// </summary>
        string GetDefaultGroupName(GroupNodeType groupType)
        {
            return
                groupType != GroupNodeType.element ? frm_ShellRes.str_Group :
                    vxo == ElementType.device ? frm_ShellRes.str_Device :
                    vxo == ElementType.geoFence ? frm_ShellRes.str_GeoFence :
                    vxo == ElementType.driver ? frm_ShellRes.str_Driver :
                    vxo == ElementType.implement ? frm_ShellRes.str_Implement :
                    vxo == ElementType.taskType ? frm_ShellRes.str_Task :
                    frm_ShellRes.str_Device;
        }

        /// <summary>
        /// Tries "Base 1" up to "Base 999" and returns the first name not used by a direct child of
        /// the parent. For example, with "Device 1" and "Device 2" taken it returns "Device 3"; if
        /// all 999 are taken the plain base name is returned.
        /// </summary>
        string GetDefaultFriendlyName(TreeListNode parentTreeListNode, GroupNodeType groupType)
        {
            string deviceDefaultName = GetDefaultGroupName(groupType);
            for (int i = 1; i < 1000; i++)
            {
                string name = $"{deviceDefaultName} {i}";
                bool r = false;
                foreach (TreeListNode tln in parentTreeListNode.Nodes)
                {
                    if (GetGroupNode(tln).Description == name)
                    {
                        r = true;
                        break;
                    }
                }
                if (r == false) return name;
            }
            return deviceDefaultName;
        }

        /// <summary>
        /// Hit-tests the tree at the current mouse position. When bit 4 of element is set the hit
        /// node's parent is returned, otherwise the node itself; for example, 5 gives the parent
        /// and 3 the node.
        /// </summary>
        TreeListNode GetMiddleNode(TreeList sourceTree, int element)
        {
            TreeListHitInfo hitInfo = sourceTree.CalcHitInfo(sourceTree.PointToClient(Control.MousePosition));
            if (hitInfo.Node == null) return null;
            if ((element & 4) != 0) return hitInfo.Node.ParentNode;
            return hitInfo.Node;
        }

        private void MnuNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The menu item's Tag is converted to an integer and then to the node type to create.
            AddNewNode((GroupNodeType)Enum.ToObject(typeof(GroupNodeType), Convert.ToInt32(e.Item.Tag)));
        }

        /// <summary>
        /// Collects security roles for a node, keyed and sorted by role name. An element gives at
        /// most one role from weq.GetRole for its position; a group is searched recursively; a null
        /// node gives an empty result.
        /// </summary>
        private SortedDictionary<string, ServerSecurityInfo> SelectSecurityNodes(ElementTreeViewNode mnuNode)
        {
            var securityInfos = new SortedDictionary<string, ServerSecurityInfo>();
            var securableModules = iModuleManager.installedModules.Where(x => x.Module is ISecurable).ToArray();
            if (mnuNode != null)
            {
                switch (mnuNode.Type)
                {
                    case GroupNodeType.group: SelectSecurityNodesR(mnuNode, ref securityInfos, securableModules); break;
                    case GroupNodeType.element:
                        var securityInfo = weq.GetRole(
                            ElementTreeViewNode.GetPos(mnuNode),
                            securableModules);
                        if (securityInfo != null) securityInfos.Add(securityInfo.roleName, securityInfo);
                        break;
                }
            }
            return securityInfos;
        }

        /// <summary>
        /// A group without children takes every role from weo. Otherwise children are walked
        /// depth-first, and when two elements give the same role name, the stored info is replaced
        /// if CompareServerSecurityInfos(stored, new) is greater than zero.
        /// </summary>
        private void SelectSecurityNodesR(ElementTreeViewNode groupNode, ref SortedDictionary<string, ServerSecurityInfo> securityInfos, InstalledModule[] securableModules)
        {
            var elementTreeViewNodeArray = GetChildNodes(groupNode).ToArray();
            if (!elementTreeViewNodeArray.Any())
            {
                SelectAllSecurityNodes(ref securityInfos);
                return;
            }

            ServerSecurityInfo existingSecurityInfo;
            foreach (var childNode in elementTreeViewNodeArray)
            {
                switch (childNode.Type)
                {
                    case GroupNodeType.group:
                        SelectSecurityNodesR(childNode, ref securityInfos, securableModules);
                        break;
                    case GroupNodeType.element:
                        var securityInfo = weq.GetRole(
                            ElementTreeViewNode.GetPos(childNode),
                            securableModules
                        );
                        if (securityInfo != null)
                        {
                            if (securityInfos.TryGetValue(securityInfo.roleName, out existingSecurityInfo))
                            {
                                if (ShAux.CompareServerSecurityInfos(existingSecurityInfo, securityInfo) > 0)
                                {
                                    securityInfos[securityInfo.roleName] = securityInfo;
                                }
                            }
                            else
                            {
                                securityInfos.Add(securityInfo.roleName, securityInfo);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Merges every entry of weo into the result with the same replace rule: a new entry is
        /// added, and an existing one is replaced only when it compares greater than the new info.
        /// </summary>
        private void SelectAllSecurityNodes(ref SortedDictionary<string, ServerSecurityInfo> securityInfos)
        {
            var securityInfosEnum = weo.GetEnumerator();
            ServerSecurityInfo existingSecurityInfo;
            while (securityInfosEnum.MoveNext())
            {
                var kvp = securityInfosEnum.Current;
                var roleName = kvp.Key;
                var securityInfo = kvp.Value;
                if (securityInfos.TryGetValue(roleName, out existingSecurityInfo))
                {
                    if (ShAux.CompareServerSecurityInfos(existingSecurityInfo, securityInfo) > 0)
                    {
                        securityInfos[securityInfo.roleName] = securityInfo;
                    }
                }
                else
                {
                    securityInfos.Add(securityInfo.roleName, securityInfo);
                }
            }
        }
#endregion methods
    }
}
#pragma warning restore 67
