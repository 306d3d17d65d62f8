/*
 * Builds the options dialog and moves edited settings between module controls and installed
 * modules. On load, installed modules are turned into a flat list of OptionsTreeViewNode records
 * bound to the tree list, and the node used last time is focused again from FormStore. These
 * records are group headers, common-settings nodes per module class, and individual-settings nodes
 * per installation. Focusing a node restarts a 300 ms timer; its tick fetches the node's module
 * controls, keeps those the security level allows, and wraps them in tab pages that are filled
 * only when first selected. Before focus, collapse, search or apply proceed, CanSaveSettings
 * writes the open controls back into the shown node and marks it Modified. ApplySettings pushes
 * modified settings to the modules and may save the scheme on a background worker, which a close
 * request waits for.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Classes;
using ZennoDor.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor {

    public partial class OptionsForm: CustomSetupForm {

        private const String OptionsExchangeItemsKey = "OptionsExchangeItems";
		/// <summary>
		/// Set by FormClosing; when the background save completes the form closes itself if this is
		/// still true, and a failed save clears it so the window stays open.
		/// </summary>
		private Boolean closeRequested;
		/// <summary>
		/// Set only by the OK button just before Close, so SaveFormState stores the "apply to other
		/// schemes" checkbox only when the dialog was confirmed.
		/// </summary>
		private Boolean okPressed;
        /// <summary>
        /// Records an apply request that arrived while the background save was running;
        /// RunWorkerCompleted runs ApplySettings again once that save ends.
        /// </summary>
        private Boolean applyPending;
        /// <summary>
        /// Node focused and visible as of the last UpdateSelectedNode, or null; the panel timer
        /// builds its tabs from whatever this holds when it fires.
        /// </summary>
        private OptionsTreeViewNode currentNode;
        /// <summary>
        /// Node whose controls currently fill the tabs, set after the timer builds them;
        /// CanSaveSettings writes back only while it equals currentNode.
        /// </summary>
        private OptionsTreeViewNode shownNode;
        /// <summary>
        /// For an individual node, the Settings of its ParentNode, passed to GetModuleControls as
        /// the temporary settings; null for other node types.
        /// </summary>
        private Object parentSettings;
        /// <summary>
        /// Created on demand by RestartPanelAutoUpdater and set back to null after its single tick,
        /// so a null value means no panel rebuild is waiting.
        /// </summary>
        private System.Windows.Forms.Timer panelUpdateTimer;
        /// <summary>
        /// Value passed to SelectSettingsPage for a page whose control is not loaded yet;
        /// LoadSelectedTabPage applies it after adding the control and then clears it.
        /// </summary>
        private Object pendingSettingValue;

        /// <summary>
        /// Data source of the tree list; handlers look records up as optionsNodes[treeListNode.Id],
        /// and nodes are only appended during Load before binding, so list order and node ids stay
        /// aligned.
        /// </summary>
        private List<OptionsTreeViewNode> optionsNodes = new List<OptionsTreeViewNode>();
        /// <summary>
        /// Message shown, and logged, when the clipboard holds nothing usable or applying a pasted
        /// item throws.
        /// </summary>
        [Translatable] public String str_CantPaste = A.ac.ulg(56941);
        /// <summary>
        /// Security levels the program site reports; only its keys are used, as the list of levels
        /// the module checks compare against.
        /// </summary>
        private SortedDictionary<String, ServerSecurityInfo> serverSecurityInfo = new SortedDictionary<String, ServerSecurityInfo>();

		public OptionsForm() {
            // All controls and event wiring come from InitializeComponent; the tree is filled
            // later in OptionsForm_Load.
            InitializeComponent();
        }

        /// <summary>
        /// Splits a group string into up to three parts, for example "Display|Colors" gives parent
        /// header "Display" and node "Colors", "Colors" gives a node with no header, and "|Colors"
        /// also gives no header because the first part is blank.
        /// </summary>
        private static Char[] groupSeparators = new Char[] { '|' };
        /// <summary>
        /// Search text is split on spaces and tabs into keywords, with empty entries dropped.
        /// </summary>
        private static Char[] keywordSeparators = new Char[] { '\x20', '\x09' };

        private void OptionsForm_Load(Object sender, EventArgs e) {
            // Size, window state and tree width are restored only when a previous session stored a
            // non-empty size; the stored bounds are positioned against the main form first.
            Size size = FormStore.Size;
            if (!size.IsEmpty) {
                FormStore.ParentBounds = GlobalSettings.MainForm.Bounds;
                Size = FormStore.Size;
            }
            GADctrl.SetResizable(this);
            size = FormStore.Size;
            if (!size.IsEmpty) {
                WindowState = FormStore.WindowState;
                layoutControlControl.Size = FormStore.TreeViewSize;
            }
            // Sorting with ModulesComparer lets the following pass compare only neighbours; both
            // members of a neighbouring pair are marked when module name and ToString match
            // case-insensitively and both are either inner or top-level modules. For example,
            // sorted [X, X, Y] with equal texts marks indexes 0 and 1.
            List<InstalledModule> _modules = GlobalSettings.ProgramSite.AllInstalledModules.ToList();
            // one module in several places may be installed multiple times, but we have to look at it only once
            _modules.Sort(new ModulesComparer());
            // A marked installation gets its InstallationID appended to its fallback group name,
            // so two identical installations show as distinct tree nodes.
            Boolean[] _installedModulesMarks = new Boolean[_modules.Count];
            for (Int32 i = 0, j = 1; j < _modules.Count; i++, j++)
                if (String.Compare(_modules[i].ModuleInfo.ModuleName, _modules[j].ModuleInfo.ModuleName, true) == 0)
                    if (String.Compare(_modules[i].ToString(), _modules[j].ToString(), true) == 0) {
                        if ((_modules[i].parentModule == null) == (_modules[j].parentModule == null)) {
                            _installedModulesMarks[i] = _installedModulesMarks[j] = true;
                        }
                    }
            // Common nodes are built only when an installation's ModuleInfo differs from the
            // previous one's, so consecutive installations sharing one ModuleInfo produce a single
            // set of common nodes.
            ModuleClassInfo _lastModuleClassInfo = null;
            // Last common node of the current module class; it is passed to the constructor of
            // each individual node of that class and is reset to null before new common nodes are
            // built.
            OptionsTreeViewNode _lastCommonTreeViewNode = null;
            OptionsTreeViewNode _selectedOptionsTreeViewNode = null;
            // Node keys start at 1 and only increase, because key 0 is what the constructor
            // receives when a node has no parent header.
            Int32 _lastNodeKey = 1;
            serverSecurityInfo = GlobalSettings.ProgramSite.GetFeaturesInfo();
            for (Int32 _i = 0; _i < _modules.Count; _i++) {
                InstalledModule _installedModule = _modules[_i];
                // Inner modules, those with a parentModule, get no individual node of their own;
                // only their common settings are offered.
                Object _individualSettings = _installedModule.parentModule == null ? _installedModule.IndividualSettings : null; // inner module settings are managed along with the parent module ones
                if (_installedModule.CommonSettings != null || _individualSettings != null) {
                    // The common check uses the class's ModuleInfo.SecurityLevels, the individual
                    // check uses the installation's own SecurityLevels; a module is skipped
                    // entirely only when both fail.
                    Boolean _canGetCommonSettings = ModuleValidation.CheckSecurityLevel(_installedModule.ModuleInfo.SecurityLevels, serverSecurityInfo.Keys, ElementType.Module, SettingsType.Common);
                    Boolean _canGetIndividualSettings = ModuleValidation.CheckSecurityLevel(_installedModule.SecurityLevels, serverSecurityInfo.Keys, ElementType.Module, SettingsType.Individual);
                    if (_canGetCommonSettings || _canGetIndividualSettings) {
                        if (_lastModuleClassInfo != _installedModule.ModuleInfo) {
                            _lastModuleClassInfo = _installedModule.ModuleInfo;
                            String[] _groups = null;
                            if (_installedModule.CommonSettings != null) {
                                // Groups come from Ext.GetGroups; when that returns null they are
                                // collected from the distinct Group values of the common settings
                                // objects, and if none has a group no common node is created for
                                // the class.
                                _groups = Ext.GetGroups(_lastModuleClassInfo, ElementType.Module, SettingsType.Common); // _lastModuleClassInfo is the same as _installedModule.ModuleInfo
                                if (_groups == null) {
                                    if (_installedModule.CommonSettings != null) {
                                        List<String> _groupsList = new List<String>();
                                        foreach (IAutoGRAPHSettings autoGRAPHSettings in _installedModule.CommonSettings)
                                            if (autoGRAPHSettings?.Group != null)
                                                _groupsList.AddIfNotExist(autoGRAPHSettings.Group);
                                        if (_groupsList.Any()) _groups = _groupsList.ToArray();
                                    } else {
                                        _groups = new String[] { _lastModuleClassInfo.ModuleName };
                                    }
                                }
                            }
                            _lastCommonTreeViewNode = null;
                            // Position of the group within this class's groups; together with the
                            // class type name it identifies the node to refocus from
                            // FormStore.SettingsGroupIndex.
                            Int32 _settingsGroupIndex = 0;
                            if (_groups != null) foreach (String _fullGroupName in _groups) {
                                    String[] _splittedGroup = _fullGroupName.Split(groupSeparators);
                                    if (_splittedGroup.Length == 0) continue;
                                    OptionsTreeViewNode _parentOptionsTreeViewNode = null;
                                    String _groupName;
                                    if (_splittedGroup.Length >= 2) {
                                        _groupName = _splittedGroup[1];
                                        if (!String.IsNullOrWhiteSpace(_splittedGroup[0])) { // search the parent group
                                            // Header nodes are found by text among all nodes built
                                            // so far, so groups of different modules that name the
                                            // same header share one header node; a new header gets
                                            // level 0 and SettingsGroupIndex -1.
                                            _parentOptionsTreeViewNode = optionsNodes.LastOrDefault(n => n.Type == SettingsType.Nothing && n.Text == _splittedGroup[0]);
                                            if (_parentOptionsTreeViewNode == null) {
                                                optionsNodes.Add(_parentOptionsTreeViewNode = new OptionsTreeViewNode(_splittedGroup[0], null, 0, null, 0, _lastNodeKey++, _installedModule, SettingsType.Nothing, -1, null));
                                            }
                                        }
                                    } else _groupName = _splittedGroup[0];
                                    // Common node at level 1 under the header's key, or key 0
                                    // without one; a third group part, when present, is passed as
                                    // the constructor's second argument, and the previous common
                                    // node of the class as the last.
                                    optionsNodes.Add(_lastCommonTreeViewNode = new OptionsTreeViewNode(_groupName, _splittedGroup.Length >= 3 ? _splittedGroup[2] : null, 1, null, _parentOptionsTreeViewNode != null ? _parentOptionsTreeViewNode.key : 0, _lastNodeKey++, _installedModule, SettingsType.Common, _settingsGroupIndex, _lastCommonTreeViewNode));
                                    if (_settingsGroupIndex == FormStore.SettingsGroupIndex) {
                                        if (String.Equals(_lastModuleClassInfo.TypeName, FormStore.ModuleTypeName)) {
                                            _selectedOptionsTreeViewNode = _lastCommonTreeViewNode;
                                        }
                                    }
                                    _settingsGroupIndex++;
                                }
                        }
                        // Individual nodes are built only for top-level installations that pass
                        // the individual security check, after the class's common nodes so each
                        // can receive _lastCommonTreeViewNode.
                        if (_individualSettings != null) {
                            if (_canGetIndividualSettings) {
                                String[] _groups = null;
                                if (_individualSettings != null) {
                                    _groups = Ext.GetGroups(_lastModuleClassInfo, ElementType.Module, SettingsType.Individual);
                                    if (_groups == null) {
                                        // Without explicit groups, the group comes from a single
                                        // settings object, from the distinct groups of a settings
                                        // array, or otherwise from the installation's ToString
                                        // with the duplicate suffix from the marks above.
                                        if (_individualSettings is IAutoGRAPHSettings) _groups = new String[] { ((IAutoGRAPHSettings)_individualSettings).Group };
                                        else if (_individualSettings is IAutoGRAPHSettings[]) {
                                            List<String> _groupsList = new List<String>();
                                            foreach (IAutoGRAPHSettings autoGRAPHSettings in (IAutoGRAPHSettings[])_individualSettings)
                                                if (autoGRAPHSettings != null)
                                                    if (autoGRAPHSettings.Group != null)
                                                        _groupsList.AddIfNotExist(autoGRAPHSettings.Group);
                                            if (_groupsList.Any()) _groups = _groupsList.ToArray();
                                        } else {
                                            _groups = new String[] { _installedModule.ToString() };
                                            if (_installedModulesMarks[_i]) _groups[0] += A.ac.ulg(50747) + _installedModule.InstallationID;
                                        }
                                    }
                                }
                                // Holds the previously built individual node of this installation,
                                // passed as the last constructor argument of the next one, so the
                                // first node receives null.
                                OptionsTreeViewNode _parentOptionsTreeViewNode = null;
                                Int32 _settingsGroupIndex = 0;
                                if (_groups != null) foreach (String _fullGroupName in _groups) {
                                        String[] _splittedGroup = _fullGroupName.Split(groupSeparators);
                                        if (_splittedGroup.Length == 0) continue;
                                        OptionsTreeViewNode _groupTreeNode = null;
                                        String _groupName;
                                        if (_splittedGroup.Length >= 2) {
                                            _groupName = _splittedGroup[1];
                                            if (!String.IsNullOrWhiteSpace(_splittedGroup[0])) { // search the parent group
                                                _groupTreeNode = optionsNodes.LastOrDefault(n => n.Type == SettingsType.Nothing && n.Text == _splittedGroup[0]);
                                                if (_groupTreeNode == null) {
                                                    optionsNodes.Add(_groupTreeNode = new OptionsTreeViewNode(_splittedGroup[0], null, 0, null, 0, _lastNodeKey++, _installedModule, SettingsType.Nothing, -1, null));
                                                }
                                            }
                                        } else _groupName = _splittedGroup[0];
                                        // Individual node at level 1 under its header key,
                                        // carrying the class's last common node as its fourth
                                        // constructor argument.
                                        optionsNodes.Add(_parentOptionsTreeViewNode = new OptionsTreeViewNode(_groupName, _splittedGroup.Length >= 3 ? _splittedGroup[2] : null, 1, _lastCommonTreeViewNode, _groupTreeNode != null ? _groupTreeNode.key : 0, _lastNodeKey++, _installedModule, SettingsType.Individual, _settingsGroupIndex, _parentOptionsTreeViewNode));
                                        if (_settingsGroupIndex == FormStore.SettingsGroupIndex) {
                                            // Individual nodes are matched for refocusing by
                                            // installation id and group index, unlike common
                                            // nodes, which are matched by class type name.
                                            if (String.Equals(_installedModule.InstallationID, FormStore.InstallationID)) {
                                                _selectedOptionsTreeViewNode = _parentOptionsTreeViewNode;
                                            }
                                        }
                                        _settingsGroupIndex++;
                                    }
                            }
                        }
                    }
                }
            }
            // Detached so binding the data source and setting FocusedNode do not each rebuild the
            // panel; UpdateSelectedNode is called once after reattaching.
            treeList.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(treeList_FocusedNodeChanged);
            treeList.DataSource = optionsNodes;
            if (_selectedOptionsTreeViewNode != null) {
                // The stored tab index is put on the node before focusing, so the panel built
                // later opens on the same tab as last time.
                _selectedOptionsTreeViewNode.TabIndex = FormStore.TabIndex;
                treeList.FocusedNode = treeList.FindNodeByKeyID(_selectedOptionsTreeViewNode.key);
            }
            // complete the treeview with same name nodes
            OptionsTreeViewNode[] _individualNodes = optionsNodes.Where(n => n.Type == SettingsType.Individual).OrderBy(n => n.Text).ToArray();
            Boolean[] _sameTextFound = new Boolean[_individualNodes.Length];
            for (Int32 i = 0, j = 1; j < _individualNodes.Length; i++, j++) if (String.Compare(_individualNodes[i].Text, _individualNodes[j].Text, true) == 0) _sameTextFound[i] = _sameTextFound[j] = true;
            for (Int32 i = 0; i < _individualNodes.Length; i++) if (_sameTextFound[i]) _individualNodes[i].Text = _individualNodes[i].Text + A.ac.ulg(50747) + _individualNodes[i].iModule.InstallationID;
            // The module filter lists each distinct installation behind the tree's nodes,
            // disambiguated the same way as above, with item 0 holding a null value that stands
            // for all modules.
            List<InstalledModule> _installedModules = optionsNodes.Select(n => n.iModule).Where(m => m != null).Distinct().ToList();
            _installedModules.Sort(new ModulesComparer());
            Boolean[] _sameNameFound = new Boolean[_installedModules.Count];
            for (Int32 i = 0, j = 1; j < _installedModules.Count; i++, j++) if (String.Compare(_installedModules[i].ModuleInfo.ModuleName, _installedModules[j].ModuleInfo.ModuleName, true) == 0) if (String.Compare(_installedModules[i].ToString(), _installedModules[j].ToString(), true) == 0) _sameNameFound[i] = _sameNameFound[j] = true;
            LookUpEditItem[] _modulesItems = new LookUpEditItem[_installedModules.Count + 1];
            _modulesItems[0] = new LookUpEditItem(null, GlobalSettings.ProgramSite.autoGRAPHResources.str_All);
            for (Int32 i = 0, j = 0; j < _installedModules.Count; i++, j++) {
                InstalledModule _installedModule = _installedModules[i];
                _modulesItems[j + 1] = new LookUpEditItem(_installedModule, _sameNameFound[i] ? _installedModule.ToString() + A.ac.ulg(50747) + _installedModule.InstallationID : _installedModule.ToString());
            }
            moduleLookUpEdit.Properties.DataSource = _modulesItems;
            // One drop-down row per item, so the whole list shows without scrolling.
            moduleLookUpEdit.Properties.DropDownRows = _modulesItems.Length;
            moduleLookUpEdit.Properties.NullText = GlobalSettings.ProgramSite.autoGRAPHResources.str_All;
            treeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(treeList_FocusedNodeChanged);
            UpdateSelectedNode();
            applyToOtherSchemesCheckEdit.Checked = Settings.Default.ApplyToOtherSchemes;
        }

        #region Finding

        /// <summary>
        /// Shared by the search box and the module filter. After filtering, a search-text change
        /// with a match focuses the first matching node; otherwise the focused node is kept if
        /// still visible, or replaced by its parent if that is visible, or the first node is
        /// focused.
        /// </summary>
        private void findButtonEdit_EditValueChanged(Object sender, EventArgs e) {
            TreeListNode _initialNode = FilterNodes();
            treeList.ExpandAll();
            if (sender == findButtonEdit) {
                if (_initialNode != null) {
                    treeList.FocusedNode = _initialNode;
                    if (!xtraTabControl.Visible) UpdateSelectedNode();
                    return;
                }
            }
            // Example: a focused child hidden by the filter under a visible header moves focus to
            // the header; if the header is hidden too, MoveFirst is used.
            TreeListNode _focusedNode = treeList.FocusedNode;
            if (_focusedNode != null) {
                if (!_focusedNode.Visible) _focusedNode = _focusedNode.ParentNode;
                if (_focusedNode != null) if (!_focusedNode.Visible) _focusedNode = null;
            }
            if (_focusedNode == null) {
                treeList.MoveFirst();
            } else if (treeList.FocusedNode != _focusedNode) treeList.FocusedNode = _focusedNode;
            UpdateSelectedNode();
        }

        // clear the search while pressing the search button
        private void findButtonEdit_ButtonPressed(Object sender, ButtonPressedEventArgs e) {
            // Detached while clearing so the buffered change does not fire later on top of the
            // direct call that follows.
            findButtonEdit.EditValueChanged -= new EventHandler(findButtonEdit_EditValueChanged);
            findButtonEdit.Text = String.Empty;
            findButtonEdit.EditValueChanged += new EventHandler(findButtonEdit_EditValueChanged);
            findButtonEdit_EditValueChanged(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Only two levels exist, headers at level 0 with children, and nodes without a header at
        /// the top level. A header stays visible when any child matches, every other top-level node
        /// is judged by itself, and the first match is returned only when keywords were typed.
        /// </summary>
        private TreeListNode FilterNodes() {
            InstalledModule _selectedModule = moduleLookUpEdit.EditValue as InstalledModule;
            // Ё and ё in the search text are replaced by Е and е before it is split into keywords.
            String[] _searchKeywords = findButtonEdit.Text.Trim().Replace('Ё', 'Е').Replace('ё', 'е').Split(keywordSeparators, StringSplitOptions.RemoveEmptyEntries);
            OptionsTreeViewNode _firstOptionsTreeViewNode = null;
            // BeginUpdate and EndUpdate batch the visibility changes into a single redraw.
            treeList.BeginUpdate();
            foreach (TreeListNode treeListNode in treeList.Nodes) {
                OptionsTreeViewNode _treeViewNode = optionsNodes[treeListNode.Id];
                if (_treeViewNode.Type == SettingsType.Nothing) {
                    Boolean _found = false;
                    foreach (TreeListNode _childTreeListNode in treeListNode.Nodes) {
                        Boolean _visible = NodeMatches(optionsNodes[_childTreeListNode.Id], _selectedModule, _searchKeywords, ref _firstOptionsTreeViewNode);
                        if (_visible) _found = true;
                        _childTreeListNode.Visible = _visible;
                    }
                    treeListNode.Visible = _found;
                } else {
                    treeListNode.Visible = NodeMatches(_treeViewNode, _selectedModule, _searchKeywords, ref _firstOptionsTreeViewNode);
                }
            }
            treeList.EndUpdate();
            if (!_searchKeywords.Any() || _firstOptionsTreeViewNode == null) return null;
            return treeList.FindNodeByKeyID(_firstOptionsTreeViewNode.key);
        }

        /// <summary>
        /// A node must first contain all keywords in its Text or in its Keywords. Common nodes then
        /// pass when no module is selected or the selected installation shares their ModuleInfo;
        /// individual nodes pass only for that exact installation; headers never pass here.
        /// </summary>
        private Boolean NodeMatches(OptionsTreeViewNode _node, InstalledModule _moduleToFind, String[] _searchKeywords, ref OptionsTreeViewNode _firstOptionsTreeViewNode) {
            if (!_node.Text.ContainsAll(_searchKeywords) && !_node.Keywords.ContainsAll(_searchKeywords)) return false;
            Boolean _addable = false;
            switch (_node.Type) {
                case SettingsType.Common:
                    _addable = _moduleToFind == null || _node.iModule.ModuleInfo == _moduleToFind.ModuleInfo;
                    break;
                case SettingsType.Individual:
                    _addable = _moduleToFind == null || _node.iModule == _moduleToFind;
                    break;
            }
            // Records the first passing node in visiting order, which FilterNodes then returns for
            // focusing.
            if (_addable && _firstOptionsTreeViewNode == null) _firstOptionsTreeViewNode = _node;
            return _addable;
        }

        #endregion

        #region Modification

        /// <summary>
        /// Used for the custom ascending sort set on the name column: Boolean.CompareTo orders
        /// false before true, so nodes without children come before headers, and equal groups are
        /// ordered by their name text.
        /// </summary>
        private void treeList_CompareNodeValues(Object sender, CompareNodeValuesEventArgs e) {
            Int32 _result = e.Node1.HasChildren.CompareTo(e.Node2.HasChildren);
            if (_result == 0) {
                _result = ((String)e.Node1.GetValue(nameTreeListColumn)).CompareTo(e.Node2.GetValue(nameTreeListColumn));
            }
            e.Result = _result;
        }

        private void OptionsForm_Shown(Object sender, EventArgs e) {
            if (treeList.FocusedNode != null) {
                treeList.GetVisibleIndexByNode(treeList.FocusedNode);
            }
        }

        #endregion

        #region Tree loading

        /// <summary>
        /// Captures window state, size and tree width for the next opening, and records which node
        /// to refocus. A focused header with children is replaced by its first child, so the next
        /// Load matches a real settings node by class type name and group index, plus installation
        /// id for individual nodes.
        /// </summary>
        private void SaveFormState() {
            FormStore.WindowState = WindowState;
            Size _size;
            if (WindowState != FormWindowState.Normal) {
                // When maximized or minimized, RestoreBounds gives the normal-window size, so
                // reopening does not start at the maximized size.
                _size = RestoreBounds.Size;
            } else {
                _size = Size;
            }
            FormStore.Size = _size;
            FormStore.TreeViewSize = layoutControlControl.Size;
            FormStore.ModuleTypeName = null;
            FormStore.InstallationID = null;
            FormStore.SettingsGroupIndex = 0;
            if (treeList.FocusedNode != null) {
                OptionsTreeViewNode _focusedNode = optionsNodes[treeList.FocusedNode.Id];
                if (_focusedNode.Type == SettingsType.Nothing) if (treeList.FocusedNode.HasChildren) _focusedNode = optionsNodes[treeList.FocusedNode.FirstNode.Id];
                InstalledModule _installedModule = _focusedNode.iModule;
                FormStore.ModuleTypeName = _installedModule.ModuleInfo.TypeName;
                if (_focusedNode.Type == SettingsType.Individual) FormStore.InstallationID = _installedModule.InstallationID;
                FormStore.TabIndex = _focusedNode.TabIndex;
                FormStore.SettingsGroupIndex = _focusedNode.SettingsGroupIndex;
            }
            if (okPressed) Settings.Default.ApplyToOtherSchemes = applyToOtherSchemesCheckEdit.Checked;
        }

        /// <summary>
        /// actual apply
        /// </summary>
        private Boolean ApplySettings() {
            // Returns true only when a background scheme save was started. If a save is already
            // running, the request is remembered in applyPending and nothing is applied now.
            Boolean savingStarted = false;
            if (backgroundWorker.IsBusy) {
                applyPending = true;
            } else {
                Dictionary<InstalledModule, String> prevSettingsDelegatesErrors = new Dictionary<InstalledModule, String>();
                GlobalSettings.ProgramSite.progressBar.Caption = GlobalSettings.ProgramSite.autoGRAPHResources.str_ApplySettings;
                Boolean CurrentSchemeModified = false;

                // Nodes are grouped by module class, and within a class individual nodes are
                // grouped further by installation, so each installation gets one SetSettings call
                // per apply.
                List<ModulesNodes> _modulesSettings = new List<ModulesNodes>();

                foreach (OptionsTreeViewNode _node in optionsNodes.Where(n => n.Type != SettingsType.Nothing)) {
                    InstalledModule _installedModule = _node.iModule;
                    ModuleClassInfo _installedModuleInfo = _installedModule.ModuleInfo;
                    ModulesNodes _currentModule = _modulesSettings.LastOrDefault(t => t.module == _installedModuleInfo);
                    if(_currentModule == null) _modulesSettings.Add(_currentModule = new ModulesNodes(_installedModuleInfo));
                    switch (_node.Type) {
                        case SettingsType.Common:
                            _currentModule.CommonSettings.Add(_node);
                            break;
                        case SettingsType.Individual:
                            IndividualSettingsSheetsModules _sheetModule = _currentModule.IndividualSheetsSettings.LastOrDefault(t => t.module == _installedModule);
                            if(_sheetModule == null) _currentModule.IndividualSheetsSettings.Add(_sheetModule = new IndividualSettingsSheetsModules(_installedModule));
                            _sheetModule.IndividualSettings.Add(_node);
                            break;
                    }
                }

                // For each class, new common settings are cloned from the first common node's
                // Settings only when any common node of the class is Modified; all of them are
                // then cleared. The previous common array is read before any assignment so the
                // delegates can compare old and new values.
                foreach (ModulesNodes modulesNodes in _modulesSettings) {
                    OptionsTreeViewNode _firstCommonSheet = modulesNodes.CommonSettings.FirstOrDefault();
                    IAutoGRAPHSettings[] _previousCommonSettings = null;
                    IAutoGRAPHSettings[] _newCommonSettings = null;
                    if (_firstCommonSheet != null) {
                        _previousCommonSettings = _firstCommonSheet.iModule.CommonSettings;
                        if (modulesNodes.CommonSettings.Any(n => n.Modified)) {
                            _newCommonSettings = ObjectCopier.Clone<IAutoGRAPHSettings[]>(_firstCommonSheet.Settings);
                            CurrentSchemeModified = true;
                            foreach (OptionsTreeViewNode _node in modulesNodes.CommonSettings) {
                                _node.Modified = false;
                            }
                        }
                    }
                    // Each installation of the class gets the new common array and, if any of its
                    // sheets is Modified, a clone of its first sheet's Settings. SetSettings is
                    // called with the union of changed kinds, and a failure is logged and recorded
                    // without stopping the loop.
                    if (modulesNodes.IndividualSheetsSettings.Any()) {
                        foreach (IndividualSettingsSheetsModules _sheetsModules in modulesNodes.IndividualSheetsSettings) {
                            InstalledModule _installedModule = _sheetsModules.module;
                            List<OptionsTreeViewNode> _sheets = _sheetsModules.IndividualSettings;
                            OptionsTreeViewNode _firstSheet = _sheets.First();
                            IAutoGRAPHSettings[] _previousSettings = _installedModule.IndividualSettings;
                            SettingsType _what = SettingsType.Nothing;
                            if (_newCommonSettings != null) {
                                _installedModule.CommonSettings = _newCommonSettings;
                                _what |= SettingsType.Common;
                            }
                            if (_sheets.Any(n => n.Modified)) {
                                _installedModule.IndividualSettings = ObjectCopier.Clone<IAutoGRAPHSettings[]>(_firstSheet.Settings);
                                _what |= SettingsType.Individual;
                                CurrentSchemeModified = true;
                                foreach (OptionsTreeViewNode _node in _sheets) {
                                    _node.Modified = false;
                                }
                            }
                            if(_what != SettingsType.Nothing) {
                                try {
                                    PrevSettingsDelegatesShell _prevSettingsDelegatesShell = new PrevSettingsDelegatesShell(_installedModule, _previousCommonSettings, _previousSettings, GlobalSettings.ProgramSite);
                                    InstalledModule.SetSettings(_installedModule.Module, _installedModule.ShellProvider, _what, ExtServ, _prevSettingsDelegatesShell, Guid.Empty);
                                } catch (Exception ex) {
                                    GlobalSettings.LogException(A.ac.ulg(52520), ex, _installedModule);
                                    prevSettingsDelegatesErrors[_installedModule] = ex.GetExceptionMessage();
                                }
                                // From here on, later installations of the same class receive the
                                // new common array as their previous common settings.
                                _previousCommonSettings = _newCommonSettings;
                            }
                        }
                        if (_newCommonSettings != null) {
                            // Linked modules of any installed module that share the class's module
                            // name but have a different type name also receive the new common
                            // settings.
                            IEnumerable<InstalledModule> _linkedModules = GlobalSettings.ProgramSite.installedModules.Where(m => m.LinkedModules != null).SelectMany(m => m.LinkedModules);
                            foreach (InstalledModule _installedModule in _linkedModules.Where(m => String.Compare(m.ModuleInfo.ModuleName, _firstCommonSheet.iModule.ModuleInfo.ModuleName, true) == 0 && String.Compare(m.ModuleInfo.TypeName, _firstCommonSheet.iModule.ModuleInfo.TypeName, true) != 0)) {
                                _installedModule.CommonSettings = _newCommonSettings;
                                try {
                                    PrevSettingsDelegatesShell _prevSettingsDelegatesShell = new PrevSettingsDelegatesShell(_installedModule, _previousCommonSettings, _installedModule.IndividualSettings, GlobalSettings.ProgramSite);
                                    InstalledModule.SetSettings(_installedModule.Module, _installedModule.ShellProvider, SettingsType.Common, ExtServ, _prevSettingsDelegatesShell, Guid.Empty);
                                } catch (Exception ex) {
                                    GlobalSettings.LogException(A.ac.ulg(52520), ex, _installedModule);
                                    prevSettingsDelegatesErrors[_installedModule] = ex.GetExceptionMessage();
                                }
                                _previousCommonSettings = _newCommonSettings;
                            }
                        }
                    } else if (_newCommonSettings != null) {
                        // A class with only common nodes pushes the new common settings to every
                        // installed module with the same module name, case-insensitively.
                        IEnumerable<InstalledModule> _modules = GlobalSettings.ProgramSite.AllInstalledModules;
                        foreach (InstalledModule _installedModule in _modules.Where(m => String.Compare(m.ModuleInfo.ModuleName, _firstCommonSheet.iModule.ModuleInfo.ModuleName, true) == 0)) {
                            _installedModule.CommonSettings = _newCommonSettings;
                            try {
                                PrevSettingsDelegatesShell _prevSettingsDelegatesShell = new PrevSettingsDelegatesShell(_installedModule, _previousCommonSettings, _installedModule.IndividualSettings, GlobalSettings.ProgramSite);
                                InstalledModule.SetSettings(_installedModule.Module, _installedModule.ShellProvider, SettingsType.Common, ExtServ, _prevSettingsDelegatesShell, Guid.Empty);
                            } catch (Exception ex) {
                                GlobalSettings.LogException(A.ac.ulg(52520), ex, _installedModule);
                                prevSettingsDelegatesErrors[_installedModule] = ex.GetExceptionMessage();
                            }
                            _previousCommonSettings = _newCommonSettings;
                        }
                        // When the changed class is the main image selector or the properties
                        // registry module, every installed module is also notified, with Editor or
                        // File as the change kind respectively, and its current settings are
                        // passed as the previous ones.
                        if (_firstCommonSheet.iModule == GlobalSettings.ProgramSite.mainImageSelectorModule || _firstCommonSheet.iModule == GlobalSettings.ProgramSite.propertiesRegistryModule) {
                            foreach (InstalledModule _installedModule in _modules) {
                                try {
                                    SettingsType _target = _firstCommonSheet.iModule == GlobalSettings.ProgramSite.mainImageSelectorModule ? SettingsType.Editor : SettingsType.File;
                                    PrevSettingsDelegatesShell _prevSettingsDelegatesShell = new PrevSettingsDelegatesShell(_installedModule, _installedModule.CommonSettings, _installedModule.IndividualSettings, GlobalSettings.ProgramSite);
                                    InstalledModule.SetSettings(_installedModule.Module, _installedModule.ShellProvider, _target, ExtServ, _prevSettingsDelegatesShell, Guid.Empty);
                                } catch (Exception ex) {
                                    GlobalSettings.LogException(A.ac.ulg(52520), ex, _installedModule);
                                    prevSettingsDelegatesErrors[_installedModule] = ex.GetExceptionMessage();
                                }
                            }
                        }
                    }
                }
                // Open modules refresh in every case, but modules are reloaded only when something
                // in the current scheme changed.
                foreach (var _openModule in GlobalSettings.GetOpenModules()) _openModule.RefreshSettings();
                if (CurrentSchemeModified) GlobalSettings.ReloadModules();
                GlobalSettings.ProgramSite.progressBar.Position = 0;
                GlobalSettings.ProgramSite.progressBar.Caption = GlobalSettings.ProgramSite.autoGRAPHResources.str_Ready;
                // The scheme is saved in the background only when the checkbox is on and a current
                // scheme exists; the worker's completion handler resets the progress bar
                // afterwards.
                if (applyToOtherSchemesCheckEdit.Checked) {
                    if (GlobalSettings.ProgramSite.currentScheme != null) {
                        GlobalSettings.ProgramSite.progressBar.Caption = GlobalSettings.ProgramSite.autoGRAPHResources.str_Saving;
                        backgroundWorker.RunWorkerAsync();
                        savingStarted = true;
                    }
                }
                // The error dictionary is keyed by module, so each module appears once with its
                // last error message, one line per module.
                if (prevSettingsDelegatesErrors.Count > 0) {
                    String _error = GlobalSettings.ProgramSite.autoGRAPHResources.str_ThereAreExceptions;
                    foreach (KeyValuePair<InstalledModule, String> errors in prevSettingsDelegatesErrors) {
                        _error = _error + Environment.NewLine + errors.Key.ToString() + A.ac.ulg(50747) + errors.Value;
                    }
                    XtraMessageBox.Show(_error, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return savingStarted;
        }

        private void backgroundWorker_DoWork(Object sender, System.ComponentModel.DoWorkEventArgs e) {
			// Runs on a worker thread; any exception surfaces as e.Error in RunWorkerCompleted.
			GlobalSettings.SaveCurrentScheme(GlobalSettings.ProgramSite, SchemeSaveMode.Default);
        }

        private void backgroundWorker_RunWorkerCompleted(Object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
            // A failed save is reported and keeps the window open.
            if (e.Error != null) {
                closeRequested = false;
                XtraMessageBox.Show(GlobalSettings.ProgramSite.autoGRAPHResources.str_ThereAreExceptions + Environment.NewLine + e.Error.GetExceptionMessage(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // An apply requested during the save runs now; if it started another save this handler
            // returns, and that save's completion performs the reset and any pending close.
            if (applyPending) {
                applyPending = false;
                if (ApplySettings()) return;
            }
            GlobalSettings.ProgramSite.progressBar.Position = 0;
            GlobalSettings.ProgramSite.progressBar.Caption = GlobalSettings.ProgramSite.autoGRAPHResources.str_Ready;
            // Close raises FormClosing again, which now succeeds because the worker is no longer
            // busy.
            if (closeRequested) Close(); 
        }

        private void treeList_BeforeFocusNode(Object sender, BeforeFocusNodeEventArgs e) {
            // Focus cannot move while the open controls fail to write back, so invalid input stays
            // visible for correction.
            e.CanFocus = CanSaveSettings();
        }

        private void treeList_BeforeCollapse(Object sender, BeforeCollapseEventArgs e) {
            // Only a collapse that would hide the focused node, and so move the focus, needs the
            // same write-back check.
            if (treeList.FocusedNode != null && treeList.FocusedNode.HasAsParent(e.Node)) {
                e.CanCollapse = CanSaveSettings();
            }
        }

        private void treeList_FocusedNodeChanged(Object sender, FocusedNodeChangedEventArgs e) {
            UpdateSelectedNode();
        }

        // when closing the configuration window
        private void OptionsForm_FormClosing(Object sender, FormClosingEventArgs e) {
            // A running save cancels the close; RunWorkerCompleted closes the form once the save
            // ends, unless the save failed.
            closeRequested = true;
            if (backgroundWorker.IsBusy) {
                e.Cancel = true;
            }
        }

        // closed the configuration window: store its state and release the setup controls
        private void OptionsForm_FormClosed(Object sender, FormClosedEventArgs e) {
            // The timer is stopped first so a pending tick cannot rebuild tab pages after the form
            // has closed.
            StopPanelAutoUpdater();
            // State is saved before the tab pages are torn down, while the focused node and tree
            // width are still available.
            SaveFormState();
            foreach (XtraTabPage _xtraTabPage in xtraTabControl.TabPages) {
                ModuleControl _moduleControl = ((XtraTabPageInfo)_xtraTabPage.Tag).moduleControl;
                ModuleControl.ModuleWasClosed(_moduleControl);
                ((XtraTabPageInfo)_xtraTabPage.Tag).moduleControl = null;
                _xtraTabPage.Controls.Remove(_moduleControl);
            }
        }

        // apply the settings; the OK button also closes the configuration window
        private void applySimpleButton_Click(Object sender, EventArgs e) {
            // Shared by OK and Apply. Nothing is applied when the write-back fails, and OK then
            // keeps the window open; if the apply started a save, the close is deferred by
            // FormClosing until the save completes.
            if (CanSaveSettings()) {
                ApplySettings();
                if (sender == okSimpleButton) {
                    okPressed = true;
                    Close();
                }
            }
        }

        /// <summary>
        /// Resets the current node and its parent settings, then takes the focused node only if it
        /// is visible, so a focused node hidden by the filter yields an empty caption and a panel
        /// without options. Rebuilding is deferred to the timer, and the wait panel shows until it
        /// fires.
        /// </summary>
        private void UpdateSelectedNode() {
            String _caption = String.Empty;
            currentNode = null;
            parentSettings = null;
            TreeListNode _focusedNode = treeList.FocusedNode;
            if (_focusedNode != null && _focusedNode.Visible) {
                currentNode = optionsNodes[_focusedNode.Id];
                switch (currentNode.Type) {
                    case SettingsType.Nothing:
                        _caption = currentNode.Text;
                        break;
                    case SettingsType.Common:
                        // Caption is the common-options text, the A.ac.ulg(50747) separator and
                        // the class's module name; individual nodes use the installation's
                        // ToString instead.
                        _caption = GlobalSettings.ProgramSite.autoGRAPHResources.str_CommonOptions + A.ac.ulg(50747) + currentNode.iModule.ModuleInfo.ModuleName;
                        break;
                    case SettingsType.Individual:
                        _caption = GlobalSettings.ProgramSite.autoGRAPHResources.str_IndividualOptions + A.ac.ulg(50747) + currentNode.iModule.ToString();
                        parentSettings = currentNode.ParentNode != null ? currentNode.ParentNode.Settings : null;
                        break;
                }
            }
            if (groupControl.Text != _caption) groupControl.Text = _caption;
            RestartPanelAutoUpdater();
            waitPanel.Visible = true;
        }

        /// <summary>
        /// The first call creates and starts the timer; each later call restarts the 300 ms
        /// countdown. Moving through five nodes within 300 ms of each other therefore builds the
        /// panel once, for the last node.
        /// </summary>
        private void RestartPanelAutoUpdater() {
            if (panelUpdateTimer == null) {
                panelUpdateTimer = new System.Windows.Forms.Timer();
                panelUpdateTimer.Interval = 300;
                panelUpdateTimer.Tick += new EventHandler(UpdatePanelSettings);
                panelUpdateTimer.Start();
                return;
            }
            panelUpdateTimer.Stop();
            panelUpdateTimer.Start();
        }

        /// <summary>
        /// Stopping and detaching leaves nothing to tick; the next restart creates a fresh timer.
        /// </summary>
        private void StopPanelAutoUpdater() {
            if (panelUpdateTimer == null) return;
            panelUpdateTimer.Stop();
            panelUpdateTimer.Tick -= new EventHandler(UpdatePanelSettings);
            panelUpdateTimer = null;
        }

        private void UpdatePanelSettings(Object sender, EventArgs e) {
            // Stopped first, which makes the timer one-shot, before building the panel for
            // whatever node is current at tick time.
            StopPanelAutoUpdater();
            UpdatePanelModules(currentNode, parentSettings, serverSecurityInfo);
            shownNode = currentNode;
            waitPanel.Visible = false;
        }

		/// <summary>
		/// With a null node no controls are requested, and the notes label shows the no-options
		/// text. Controls whose security level is ReadOnly are made read-only, and only levels
		/// above zero are kept. Old pages release their controls before the page list is cleared.
		/// </summary>
		private void UpdatePanelModules(OptionsTreeViewNode optionsTreeViewNode, Object _tempSettings, SortedDictionary<String, ServerSecurityInfo> _serverSecurityInfo) {
            InstalledModule _module = optionsTreeViewNode != null ? optionsTreeViewNode.iModule : null;
            ModuleControl[] _moduleControls = _module != null ? InstalledModule.GetModuleControls(_module.Module, _module.OptionsSetupTimeProvider, optionsTreeViewNode.Type, ExtServ, GlobalSettings.moduleControlsFlags, _tempSettings, null, null, null) : null;
            List<ModuleControl> _allowedControls = new List<ModuleControl>();
            if (_moduleControls != null) {
                String[] _serverAvailableLevels = _serverSecurityInfo.Keys.ToArray();
                foreach (ModuleControl modCtrl in _moduleControls.Where(m => m != null)) {
                    SecurityLevel _securityLevel = ModuleSecurity.GetSecurityLevel(_module, _serverAvailableLevels, ExtServ, optionsTreeViewNode.Type, modCtrl.GetType());
                    modCtrl.ReadOnly = _securityLevel == SecurityLevel.ReadOnly;
                    if (_securityLevel > 0) _allowedControls.Add(modCtrl);
                }
            }
            xtraTabControl.BeginUpdate();
            // Detached during the rebuild so assigning SelectedTabPageIndex does not overwrite the
            // node's stored TabIndex; the selected page is then loaded explicitly.
            xtraTabControl.TabPageChanged -= new TabPageChangedEventHandler(xtraTabControl_TabPageChanged);
            foreach (XtraTabPage _xtraTabPage in xtraTabControl.TabPages) {
                ModuleControl _moduleControl = ((XtraTabPageInfo)_xtraTabPage.Tag).moduleControl;
                ModuleControl.ModuleWasClosed(_moduleControl);
                ((XtraTabPageInfo)_xtraTabPage.Tag).moduleControl = null;
                _xtraTabPage.Controls.Remove(_moduleControl);
            }
            xtraTabControl.TabPages.Clear();
            if (_allowedControls.Any()) {
                List<XtraTabPage> _xtraTabPages = new List<XtraTabPage>(_allowedControls.Count);
                AddTabPages(_allowedControls, _module.ModuleInfo.xmlElement, ref _xtraTabPages, optionsTreeViewNode.Type, optionsTreeViewNode.SettingsGroupIndex);
                xtraTabControl.TabPages.AddRange(_xtraTabPages.ToArray());
                Int32 _tabIndex = optionsTreeViewNode.TabIndex;
                // The stored tab index is clamped to the pages present, for example 5 with three
                // pages becomes 2 and -1 becomes 0.
                if (_tabIndex < 0) _tabIndex = 0; else if (_tabIndex >= xtraTabControl.TabPages.Count) _tabIndex = xtraTabControl.TabPages.Count - 1;
                xtraTabControl.SelectedTabPageIndex = _tabIndex;
                xtraTabControl.Visible = true;
                LoadSelectedTabPage();
                notesLabelControl.Visible = false;
            } else {
                Int32 _controlsCount = _moduleControls != null ? _moduleControls.Count(mc => mc != null) : 0;
                // The notes text tells apart controls that exist but are all denied by security
                // from a node that offers no controls at all.
                notesLabelControl.Text = _controlsCount > 0 ? GlobalSettings.ProgramSite.autoGRAPHResources.str_NotAllowed : GlobalSettings.ProgramSite.autoGRAPHResources.str_NoOptions;
                notesLabelControl.Visible = true;
                xtraTabControl.Visible = false;
            }
            xtraTabControl.TabPageChanged += new TabPageChangedEventHandler(xtraTabControl_TabPageChanged);
            xtraTabControl.EndUpdate();
            // force the tab control to lay out its pages again
            xtraTabControl.Height++;
            xtraTabControl.Height--;
        }

		/// <summary>
		/// Applies the XML layout stored in the module info for each control's type, then creates
		/// one page per control without adding the control itself; the control waits in the page's
		/// Tag until LoadSelectedTabPage adds it. A page is visible only when the control's
		/// TabIndex equals the node's settings group index.
		/// </summary>
		private void AddTabPages(IEnumerable<ModuleControl> moduleControls, XmlElement xmlElementModuleInfo, ref List<XtraTabPage> tabPages, SettingsType type, Int32 groupIndex) {
            if (moduleControls == null) return;
            foreach (ModuleControl item in moduleControls) {
                if (xmlElementModuleInfo != null) {
                    XmlElement _xmlElementLayout = xmlElementModuleInfo.SelectSingleNode(LayoutHelper.GetLayoutXPath(item.GetType())) as XmlElement;
                    LayoutHelper.ApplyLayout(item, _xmlElementLayout, true);
                }
                tabPages.Add(new XtraTabPage {
                    Text = item.Text,
                    Tag = new XtraTabPageInfo(item, type),
                    Padding = new Padding(8),
                    PageVisible = item.TabIndex == groupIndex
                });
            }
        }

        private void xtraTabControl_TabPageChanged(Object sender, TabPageChangedEventArgs e) {
            // The selected index is stored on the focused node so returning to it, or reopening
            // the form, opens the same tab.
            if (treeList.FocusedNode != null) optionsNodes[treeList.FocusedNode.Id].TabIndex = xtraTabControl.SelectedTabPageIndex;
            if (e.Page != null) {
                if (e.Page.Tag != null) {
                    ModuleControl moduleControl = ((XtraTabPageInfo)e.Page.Tag).moduleControl;
                    if (moduleControl != null) {
                        moduleControl.Focus();
                    }
                }
            }
            LoadSelectedTabPage();
        }

        /// <summary>
        /// A page without child controls has not been loaded yet. Loading reads the focused node's
        /// first settings object into the control, binds it, fits it to the page padding and adds
        /// it; a pending value from SelectSettingsPage is applied just before the control is added.
        /// </summary>
        private void LoadSelectedTabPage() {
            XtraTabPage _selectedTabPage = xtraTabControl.SelectedTabPage;
            if (_selectedTabPage != null) {
                if (_selectedTabPage.Controls.Count == 0) {
                    OptionsTreeViewNode treeOptionNode = optionsNodes[treeList.FocusedNode.Id];
                    ModuleControl _currentModuleControl = ((XtraTabPageInfo)_selectedTabPage.Tag).moduleControl;
                    XmlElement xmlElement = treeOptionNode.iModule.ModuleInfo.xmlElement;
                    if (xmlElement != null) {
                        XmlElement xmlElementLayout = xmlElement.SelectSingleNode(LayoutHelper.GetLayoutXPath(_currentModuleControl.GetType())) as XmlElement;
                        LayoutHelper.ApplyLayout(_currentModuleControl, xmlElementLayout, false);
                    }
                    Padding padding;
                    try {
                        // Every page of a node reads and binds the same object, the first element
                        // of the node's Settings.
                        Object setup = treeOptionNode.Settings[0];
                        _currentModuleControl.ReadSetupTime(treeOptionNode.iModule.OptionsSetupTimeProvider, setup, ExtServ, Guid.Empty, null);
                        _currentModuleControl.bs.DataSource = setup;
                        padding = _selectedTabPage.Padding;
                        _currentModuleControl.Bounds = new Rectangle(padding.Left, padding.Top, _selectedTabPage.Width - padding.Horizontal, _selectedTabPage.Height - padding.Vertical);
                        _currentModuleControl.Dock = DockStyle.Fill;
                        _currentModuleControl.Font = Font;
                        if (pendingSettingValue != null) MergeActionsControl.SetMergeXmlFile(_currentModuleControl, pendingSettingValue);
                        _selectedTabPage.Controls.Add(_currentModuleControl);
                    } catch (Exception ex) {
                        // A failed load releases the control and shows an ExceptionControl with
                        // the message and full exception text instead. The page then has a child
                        // control, so it is not retried until the pages are rebuilt.
                        ModuleControl.ModuleWasClosed(_currentModuleControl);
                        ((XtraTabPageInfo)_selectedTabPage.Tag).moduleControl = null;
                        _selectedTabPage.Controls.Remove(_currentModuleControl);
                        ExceptionControl _exceptionControl = new ExceptionControl();
                        LayoutHelper.ApplyLayout(_exceptionControl);
                        _exceptionControl.labelInformation.Text = ex.ToString();
                        _exceptionControl.labelMessage.Text = ex.Message;
                        padding = _selectedTabPage.Padding;
                        _exceptionControl.Bounds = new Rectangle(padding.Left, padding.Top, _selectedTabPage.Width - padding.Horizontal, _selectedTabPage.Height - padding.Vertical);
                        _exceptionControl.Dock = DockStyle.Fill;
                        _exceptionControl.Font = Font;
                        _selectedTabPage.Controls.Add(_exceptionControl);
                    }
                }
            }
            // Cleared even when no page was loaded, so a stored value applies only to the load
            // that immediately follows it.
            pendingSettingValue = null;
        }

        /// <summary>
        /// Indexes outside the page range are ignored. A loaded page gets the value at once; an
        /// unloaded one that is not yet selected stores it in pendingSettingValue, and selecting it
        /// triggers the load that applies it.
        /// </summary>
        internal override void SelectSettingsPage(Int32 pageIndex, Object value) {
            if (pageIndex < 0) return;
            if (pageIndex >= xtraTabControl.TabPages.Count) return;
            XtraTabPage xtraTabPage = xtraTabControl.TabPages[pageIndex];
            ModuleControl moduleControl = ((XtraTabPageInfo)xtraTabPage.Tag).moduleControl;
            if (xtraTabPage.Controls.Count > 0) {
                MergeActionsControl.SetMergeXmlFile(moduleControl, value);
            }
            if (xtraTabControl.SelectedTabPage != xtraTabPage) {
                if (xtraTabPage.Controls.Count == 0) pendingSettingValue = value;
                xtraTabControl.SelectedTabPage = xtraTabPage;
            }
        }

        // Are the changes saved
        private Boolean CanSaveSettings() {
            // Write-back happens only when pages exist and the tabs belong to the current node;
            // during the timer delay after a focus change, shownNode still differs and nothing is
            // written.
            if (treeList.FocusedNode != null) {
                if (xtraTabControl.TabPages.Count > 0 && shownNode == currentNode) {
                    Object _settingsToModify;
                    try {
                        for (Int32 _i = 0; _i < xtraTabControl.TabPages.Count; _i++) {
                            XtraTabPage _xtraTabPage = xtraTabControl.TabPages[_i];
                            if (_xtraTabPage.Controls.Count > 0) {
                                ModuleControl moduleControl = ((XtraTabPageInfo)_xtraTabPage.Tag).moduleControl;
                                if (moduleControl != null) {
                                    // EndEdit commits the binding source's pending edit before
                                    // WriteSetupTime copies the control values into the shown
                                    // node's first settings object; only loaded pages are written.
                                    moduleControl.bs.EndEdit();
                                    moduleControl.WriteSetupTime(shownNode.iModule.OptionsSetupTimeProvider, shownNode.Settings[0], ExtServ, Guid.Empty);
                                }
                            }
                        }
                    } catch (Exception ex) {
                        // Any write failure shows its message, when not blank, and returns false,
                        // which blocks the focus change, collapse, search change or apply that
                        // asked.
                        String message = ex.GetExceptionMessage();
                        if (!String.IsNullOrWhiteSpace(message)) XtraMessageBox.Show(message);
                        return false;
                    }
                    _settingsToModify = null;
                    switch (shownNode.Type) {
                        case SettingsType.Common:
                            _settingsToModify = shownNode.iModule.CommonSettings;
                            break;
                        case SettingsType.Individual:
                            _settingsToModify = shownNode.iModule.IndividualSettings;
                            break;
                    }
                    // The node's Settings are compared by value with the module's live settings of
                    // the same kind. Modified is only ever set here, and it is cleared when
                    // ApplySettings pushes the node.
                    if (!ObjectsExtensions.ValueEquals(shownNode.Settings, _settingsToModify)) shownNode.Modified = true;
                }
            }
            return true;
        }

        // Right-click pops up a shortcut menu
        private void treeList_MouseDown(Object sender, MouseEventArgs e) {
            // The menu opens only in the tree's Regular state and over a cell, row, select image
            // or empty area. The node under the cursor is focused first, so Copy and Paste act on
            // it.
            TreeList _treeList = (TreeList)sender;
            if (e.Button == System.Windows.Forms.MouseButtons.Right) {
                if (_treeList.State == TreeListState.Regular) {
					TreeListHitInfo _treeListHitInfo = _treeList.CalcHitInfo(e.Location);
					if (_treeListHitInfo.HitInfoType == HitInfoType.Cell || _treeListHitInfo.HitInfoType == HitInfoType.Row || _treeListHitInfo.HitInfoType == HitInfoType.SelectImage || _treeListHitInfo.HitInfoType == HitInfoType.Empty) {
                        _treeList.FocusedNode = _treeListHitInfo.Node;
                        popupMenu.ShowPopup(_treeList.PointToScreen(e.Location));
                    }
                }
            }
        }

        private void popupMenu_BeforePopup(Object sender, CancelEventArgs e) {
            // Copy is enabled only for a visible node that is not a header; Paste depends only on
            // whether the clipboard holds data in the options format.
            OptionsTreeViewNode optionsNode = (OptionsTreeViewNode)treeList.GetDataRecordByNode(treeList.FocusedNode);
            Boolean _canCopy = treeList.FocusedNode != null && treeList.FocusedNode.Visible && optionsNode.Type != SettingsType.Nothing;
            barButtonItem_Copy.Enabled = _canCopy;
            barButtonItem_Paste.Enabled = OptionsClipboard.CanPaste(A.ac.ulg(95863));
        }

        private void barButtonItem_Copy_ItemClick(Object sender, ItemClickEventArgs e) {
            // Writes the open controls back first so the copied item includes edits not yet
            // written to the node's Settings.
            CanSaveSettings();
            OptionsClipboard.Copy(((OptionsTreeViewNode)treeList.GetDataRecordByNode(treeList.FocusedNode)).ToExchangeItem(), A.ac.ulg(95863));
        }

        private void barButtonItem_Paste_ItemClick(Object sender, ItemClickEventArgs e) {
            // Common items go to the first common node whose module type full name matches the
            // item's, whatever node is focused. Individual items go to the focused node, and only
            // elements whose runtime types match are replaced.
            OptionsExchangeItem _oei = OptionsClipboard.Paste(A.ac.ulg(95863));
            if (_oei == null) {
                XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			try {
				Boolean _found = false;
                switch (_oei.Type) {
                    case SettingsType.Common:
                        OptionsTreeViewNode _mSel = optionsNodes.FirstOrDefault(n => n.Type == SettingsType.Common && n.iModule.ModuleInfo.TypeFullName == _oei.ModuleType);
                        if (_mSel != null && _mSel.Settings != null) {
                            // The pasted objects are cloned, and elements are copied up to the
                            // shorter length, so an item with three objects fills only two slots
                            // of a two-element Settings array.
                            IAutoGRAPHSettings[] _objectsCollection = ObjectCopier.Clone<IAutoGRAPHSettings[]>(_oei.ObjectsCollection);
                            for (Int32 i = 0; i < _objectsCollection.Length && i < _mSel.Settings.Length; i++) {
                                IAutoGRAPHSettings _settings = _objectsCollection[i];
                                _mSel.Settings[i] = _settings;
                            }
                            _mSel.Modified = true;
                            // The panel is rebuilt only when the focused node is that module's
                            // common node, since it shows the replaced settings.
                            OptionsTreeViewNode _selectedNode = (OptionsTreeViewNode)treeList.GetDataRecordByNode(treeList.FocusedNode);
                            if (_selectedNode != null && _selectedNode.Type == SettingsType.Common)
                                if (String.Equals(_selectedNode.iModule.ModuleInfo.TypeFullName, _oei.ModuleType)) _found = true;
                        }
                        break;
                    case SettingsType.Individual:
                        OptionsTreeViewNode _iSel = (OptionsTreeViewNode)treeList.GetDataRecordByNode(treeList.FocusedNode);
                        if (_iSel != null && _iSel.Settings != null) {
                            // This branch does not set Modified itself; CanSaveSettings sets it
                            // when it next finds the node's Settings differ from the module's
                            // individual settings.
                            IAutoGRAPHSettings[] _objectsCollection = ObjectCopier.Clone<IAutoGRAPHSettings[]>(_oei.ObjectsCollection);
                            for (Int32 i = 0; i < _iSel.Settings.Length && i < _objectsCollection.Length; i++) {
                                IAutoGRAPHSettings _settings = _objectsCollection[i];
                                if (_iSel.Settings[i].GetType() == _settings.GetType()) {
                                    _iSel.Settings[i] = _settings;
                                    _found = true;
                                }
                            }
                        }
                        break;
                }
                if (_found) UpdateSelectedNode();
            } catch (Exception ex) {
                GlobalSettings.LogError(str_CantPaste, ex, (InstalledModule)null);
                XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OptionsForm_KeyDown(Object sender, KeyEventArgs e) {
            // KeyPreview on the form routes keys here before child controls. Masking with KeyCode
            // strips the modifiers, so any combination including Ctrl, such as Ctrl+Shift+W,
            // closes the dialog.
            Keys _key = e.KeyData & Keys.KeyCode;
            switch (_key) {
                case Keys.W:
                    if ((e.KeyData & Keys.Control) != 0) {
                        Close();
                        e.Handled = true;
                    }
                    break;
            }
        }

        private void findButtonEdit_EditValueChanging(Object sender, ChangingEventArgs e) {
            // A failed write-back cancels the search text change, so filtering cannot hide the
            // node whose edits were rejected.
            e.Cancel = !CanSaveSettings();
        }

        /// <summary>
        /// Ctrl+C and Ctrl+V in the tree reuse the menu items' click handlers; the Paste handler
        /// itself reports an empty or unreadable clipboard.
        /// </summary>
        private void treeList_KeyDown(Object sender, KeyEventArgs e) {
            Keys _key = e.KeyData & Keys.KeyCode;
            switch (_key) {
                case Keys.C:
                    if ((e.KeyData & Keys.Control) != 0) {
                        barButtonItem_Copy.PerformClick();
                        e.Handled = true;
                    }
                    break;
                case Keys.V:
                    if ((e.KeyData & Keys.Control) != 0) {
                        barButtonItem_Paste.PerformClick();
                        e.Handled = true;
                    }
                    break;
            }
        }

        #endregion
    }
}
