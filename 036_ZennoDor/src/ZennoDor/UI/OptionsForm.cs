/*
 * Runs the program's options dialog. OnFormLoad builds a flat list of OptionsTreeViewNode records
 * from the installed modules' common and individual settings groups, keeps only what the user's
 * roles allow, and binds that list to a tree with a module filter and a search box.
 * ShowNodeControls fills the tab control with a node's module controls, and LoadSelectedPage binds
 * each page, on first display only, to the node's working Settings. Focus changes, collapses,
 * search edits, copy and apply all first run CommitCurrentPage, which writes page values back and
 * marks the node Modified. ApplySettings then pushes modified copies into the modules, raises
 * their change notifications and may start a background scheme save, with applyPending and
 * closeRequested holding back a repeat apply or the close until that save ends.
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
using GarraTix.Extenders;
using GarraTix.UI;
using IAutoGRAPHModule = GarraTix.UI.IAutoGRAPHModule;
using IZennoDor = GarraTix.UI.IZennoDor;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Properties;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.SchemeUserRightsManager;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraWaitForm;
using ImageCollection = DevExpress.Utils.ImageCollection;

namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
    #region OptionsForm

    /// <summary>
    /// Настройки программы
    /// </summary>
    public partial class OptionsForm : CustomSetupForm
    {
        #region Constants

        private const string OptionsExchangeItemsFormat = "OptionsExchangeItems";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Splits a group caption path such as "Folder|Group|extra" into its segments in
        /// OnFormLoad.
        /// </summary>
        private static readonly char[] groupPathSeparators = new[] { '|' };

        private static readonly char[] keywordSeparators = new[] { ' ', '\t' };

        /// <summary>
        /// Data source of optionsTreeList. The tree's node Id is used as an index back into this
        /// list in SaveFormState, OnSelectedPageChanged and LoadSelectedPage, so the list must not
        /// be reordered after binding.
        /// </summary>
        private readonly List<OptionsTreeViewNode> nodes = new List<OptionsTreeViewNode>();

        /// <summary>
        /// Message shown and logged when pasting options from the clipboard fails or the clipboard
        /// holds nothing usable.
        /// </summary>
        [Translatable]
        public string str_CantPaste = ResourceStrings.DecryptString("★", 59734);
        /// <summary>
        /// Set by OnFormClosing. OnSaveWorkerCompleted closes the form again once the save is done,
        /// unless the save failed, which clears this flag.
        /// </summary>
        private bool closeRequested;
        /// <summary>
        /// Only when OK closed the form does SaveFormState persist the auto-save checkbox.
        /// </summary>
        private bool okPressed;
        /// <summary>
        /// Set when Apply is pressed while saveWorker is still busy. OnSaveWorkerCompleted then
        /// runs ApplySettings once more.
        /// </summary>
        private bool applyPending;
        /// <summary>
        /// CommitCurrentPage only writes pages back when this node and editedNode are the same
        /// object.
        /// </summary>
        private OptionsTreeViewNode displayedNode;
        private OptionsTreeViewNode editedNode;
        private object activationState;
        /// <summary>
        /// Restartable timer created by StartRefreshTimer and released by StopRefreshTimer, which
        /// also runs on close.
        /// </summary>
        private Timer refreshTimer;
        /// <summary>
        /// Set only when activatePage targets a page whose control is not loaded yet.
        /// LoadSelectedPage hands it to OnActivate and then clears it, so it is used at most once.
        /// </summary>
        private object pendingActivateParameters;  // The last parameters passed to activatePage.
        /// <summary>
        /// Roles of the current user, keyed by role name. The keys drive the visibility checks in
        /// OnFormLoad.
        /// </summary>
        private SortedDictionary<string, ServerSecurityInfo> userRoles = new SortedDictionary<string, ServerSecurityInfo>();

        private IContainer components;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private SimpleButton applyButton;
        private CheckEdit autoSaveCheckEdit;
        private GroupControl settingsGroupControl;
        private LabelControl noOptionsLabel;
        private XtraTabControl settingsTabControl;
        private TreeList optionsTreeList;
        private TreeListColumn textColumn;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutRootGroup;
        private LayoutControlItem treeLayoutItem;
        private SplitterItem splitterItem;
        private LayoutControlItem settingsLayoutItem;
        private ProgressPanel progressPanel;
        private ImageCollection treeImages;
        private BackgroundWorkerWithToken saveWorker;
        private LookUpEdit moduleFilterLookUp;
        private LayoutControlItem moduleFilterLayoutItem;
        private ButtonEdit searchButtonEdit;
        private LayoutControlItem searchLayoutItem;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem copyBarButtonItem;
        private BarButtonItem pasteBarButtonItem;
        private PopupMenu treePopupMenu;
        private ImageCollection barImages;

        #endregion Fields

        #region Constructors

        public OptionsForm()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Restores the saved form geometry, then builds the tree records, the duplicate suffixes
        /// and the module filter list.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            // A stored size is trimmed to the working area of the main window's screen before use,
            // so a size saved on a larger screen does not overflow. When the stored size is empty,
            // the designer size is kept.
            if (OptionsStore.formSize.IsEmpty == false)
            {
                DesktopStoreExtenders.trimFormSize(OptionsStore, Screen.GetWorkingArea(AppBootstrap.MainWindow));
                Size = OptionsStore.formSize;
            }

            // Centring runs after the size is restored, so the restored size is what gets centred.
            // StartPosition is Manual, so nothing else positions the form.
            CenterToParent();

            if (OptionsStore.formSize.IsEmpty == false)
            {
                WindowState = OptionsStore.formState;
                treeLayoutItem.Width = OptionsStore.leftLayoutWidth;
            }

            // Создаём все данные для TreeView из данных в AppBootstrap.AppSettings.
            var list = AppBootstrap.AppSettings.GetModulesIncludesAutoAdded().Cast<ZennoDor.UI.Classes.InstalledModule>().ToList();
            // Only neighbours in the comparer's order are compared. A module is flagged when the
            // next or previous one has the same ModuleName and Caption, ignoring case, and both
            // have a parent or both have none. A flagged module later gets its Name appended to
            // its default caption.
            list.Sort(new InstalledModuleComparer());
            var hasDuplicate = new bool[list.Count];
            for (int first = 0, second = 1; second < list.Count; ++first, ++second)
            {
                if (string.Compare(list[first].ModuleInfo.ModuleName, list[second].ModuleInfo.ModuleName, true) != 0) continue;
                if (string.Compare(list[first].Caption, list[second].Caption, true) != 0) continue;
                if (list[first].parentModule == null != (list[second].parentModule == null)) continue;
                hasDuplicate[first] = hasDuplicate[second] = true;
            }

            ModuleClassInfo lastModule = null;
            OptionsTreeViewNode lastSettingsGroup = null;
            OptionsTreeViewNode selectedSettingsGroupNode = null;
            // Record IDs start at 1 because a parent ID of 0 marks a top-level record.
            var nodeId = 1;
            userRoles = AppBootstrap.AppSettings.getRoles();
            for (var iModule0 = 0; iModule0 < list.Count; ++iModule0)
            {
                var iModule = list[iModule0];

                // Only modules without a parentModule contribute individual settings. Linked child
                // modules show just the shared common settings.
                object individualSettings = iModule.parentModule == null ? iModule.IndividualSettings : null;

                if (iModule.CommonSettings == null && individualSettings == null)
                {
                    continue;
                }

                // Two role checks run, one for CommonSettings and one for IndividualSettings. The
                // second result, held in commonSettingsCanBeShownInOs despite its name, also gates
                // the individual block below. The module is skipped only when both checks fail.
                var moduleCanBeShownInOs = iModule.ModuleInfo.SecurityLevels.CheckVisibility(userRoles.Keys, ElementType.Module, SettingsType.CommonSettings);
                var commonSettingsCanBeShownInOs = iModule.SecurityLevels.CheckVisibility(userRoles.Keys, ElementType.Module, SettingsType.IndividualSettings);

                // Если нет прав не только на метод общих настроек модуля, но и на метод индивидуальных настроек, то пропустить модуль.
                if (!moduleCanBeShownInOs && !commonSettingsCanBeShownInOs)
                {
                    continue;
                }

                #region Create Common Settings

                // Common groups are created once for each run of consecutive modules that share
                // the same ModuleInfo. Later modules of that run add only their individual groups.
                // A module skipped above does not update lastModule.
                if (lastModule != iModule.ModuleInfo)
                {
                    lastModule = iModule.ModuleInfo;
                    // Group captions come from the module class's descriptions. Failing that, they
                    // come from the Descriptions of each common settings instance, concatenated in
                    // order.
                    var groupCaptions = iModule.CommonSettings != null ? lastModule.getSettingsDescriptions(ElementType.Module, SettingsType.CommonSettings) : null;
                    if (groupCaptions == null && iModule.CommonSettings != null)
                    {
                        var ds = new List<string>(); // Descriptions.
                        foreach (var settingsInstance in iModule.CommonSettings)
                        {
                            if (settingsInstance?.Descriptions != null)
                                ds.AddRange(settingsInstance.Descriptions);
                        }

                        if (ds.Any())
                            groupCaptions = ds.ToArray();
                    }

                    lastSettingsGroup = null;
                    var settingGroupIndex = 0;

                    if (groupCaptions != null)
                    {
                        foreach (var groupCaption in groupCaptions)
                        {
                            // Caption "General|Colors|extra" gives a folder record "General",
                            // found by text or created with type 0 and group index -1, and a group
                            // record "Colors" under it that receives "extra" as its second
                            // argument. Caption "Colors" gives a top-level group. In "|Colors" the
                            // blank first segment also gives a top-level "Colors".
                            var gc = groupCaption.Split(groupPathSeparators);
                            if (gc.Length == 0) continue;

                            OptionsTreeViewNode parentNode = null;
                            if (gc.Length >= 2 && !string.IsNullOrWhiteSpace(gc[0]))
                            {
                                // Folders are matched by text among all records built so far, so
                                // groups from different modules that name the same folder share
                                // one folder record.
                                parentNode = nodes.LastOrDefault(node => node.Type == 0 && node.Text == gc[0]);
                                if (parentNode == null)
                                {
                                    nodes.Add(parentNode = new OptionsTreeViewNode(gc[0], null, 0, null, 0, nodeId++, iModule, 0, -1, null));
                                }
                            }

                            nodes.Add(lastSettingsGroup = new OptionsTreeViewNode(gc.Length < 2 ? gc[0] : gc[1], gc.Length < 3 ? null : gc[2], 1, null, parentNode == null ? 0 : parentNode.ID, nodeId++, iModule, SettingsType.CommonSettings, settingGroupIndex, lastSettingsGroup));
                            // Restores the common group that was selected when the form last
                            // closed: the same group index within a module whose TypeName matches
                            // the stored class name.
                            if (settingGroupIndex == OptionsStore.settingsGroupIndex && lastModule.TypeName == OptionsStore.selectedClassName)
                                selectedSettingsGroupNode = lastSettingsGroup;
                            ++settingGroupIndex;
                        }
                    }
                }

                #endregion

                #region Create Individual Settings

                if (individualSettings != null && commonSettingsCanBeShownInOs)
                {
                    // lastModule equals iModule.ModuleInfo at this point, because the block above
                    // assigns it whenever it differs.
                    var groupCaptions = lastModule.getSettingsDescriptions(ElementType.Module, SettingsType.IndividualSettings);
                    if (groupCaptions == null)
                    {
                        // Fallback captions for individual settings: the Descriptions of a single
                        // settings object, then the joined Descriptions of an array, and finally
                        // the module's Caption, plus its Name when OnFormLoad flagged the module
                        // as a duplicate.
                        if (individualSettings is GarraTix.IAutoGRAPHSettings)
                        {
                            groupCaptions = ((GarraTix.IAutoGRAPHSettings)individualSettings).Descriptions;
                        }
                        else if (individualSettings is GarraTix.IAutoGRAPHSettings[])
                        {
                            var ds = new List<string>(); // Descriptions.
                            foreach (var settingsInstance in (GarraTix.IAutoGRAPHSettings[])individualSettings)
                            {
                                if (settingsInstance is GarraTix.IAutoGRAPHSettings ss && ss.Descriptions != null)
                                    ds.AddRange(ss.Descriptions);
                            }

                            if (ds.Any())
                                groupCaptions = ds.ToArray();
                        }
                        else
                        {
                            groupCaptions = new[] { iModule.Caption };
                            if (hasDuplicate[iModule0])
                                groupCaptions[0] += ResourceStrings.DecryptString(" ", 60852) + iModule.Name;
                        }
                    }

                    // Individual group indexes restart at 0 for each module, so restoring one
                    // matches on module Name plus index.
                    OptionsTreeViewNode lastIndividualGroup = null;
                    var settingGroupIndex = 0;
                    if (groupCaptions != null)
                    {
                        foreach (var groupCaption in groupCaptions)
                        {
                            var gc = groupCaption.Split(groupPathSeparators);
                            if (gc.Length == 0) continue;

                            OptionsTreeViewNode otn = null;
                            if (gc.Length >= 2 && !string.IsNullOrWhiteSpace(gc[0]))
                            {
                                var otn2 = nodes.LastOrDefault(node => node.Type == 0 && node.Text == gc[0]);
                                if (otn2 == null)
                                {
                                    nodes.Add(otn2 = new OptionsTreeViewNode(gc[0], null, 0, null, 0, nodeId++, iModule, 0, -1, null));
                                }

                                otn = otn2;
                            }

                            nodes.Add(lastIndividualGroup = new OptionsTreeViewNode(gc.Length < 2 ? gc[0] : gc[1], gc.Length < 3 ? null : gc[2], 1, lastSettingsGroup, otn == null ? 0 : otn.ID, nodeId++, iModule, SettingsType.IndividualSettings, settingGroupIndex, lastIndividualGroup));
                            // Because module groups are created in list order, the last record
                            // that matches the stored index and name becomes the focused one.
                            if (settingGroupIndex == OptionsStore.settingsGroupIndex && iModule.Name == OptionsStore.selectedModuleName)
                                selectedSettingsGroupNode = lastIndividualGroup;
                            ++settingGroupIndex;
                        }
                    }
                }

                #endregion
            }

            // The handler is detached while the data source and focus are set, so binding does not
            // trigger view updates. It is attached again below and UpdateSettingsView is then
            // called once.
            optionsTreeList.FocusedNodeChanged -= OnFocusedNodeChanged;

            optionsTreeList.DataSource = nodes;
            if (selectedSettingsGroupNode != null)
            {
                // The stored tab index is put on the record, and ShowNodeControls later clamps it
                // to the page count and selects that tab.
                selectedSettingsGroupNode.TabIndex = OptionsStore.tabIndex;
                optionsTreeList.FocusedNode = optionsTreeList.FindNodeByKeyID(selectedSettingsGroupNode.ID);
            }

            {
                // Individual groups are sorted by text, and neighbours equal ignoring case are
                // flagged. Two "Display" groups from modules A and B both become "Display", a
                // separator and A or B, so the tree tells them apart.
                var items = nodes.Where(node => node.Type == SettingsType.IndividualSettings).OrderBy(node => node.Text).ToArray();

                var hasEqual = new bool[items.Length];
                for (int firstIndex = 0, secondIndex = 1; secondIndex < items.Length; ++firstIndex, ++secondIndex)
                {
                    if (string.Compare(items[firstIndex].Text, items[secondIndex].Text, true) != 0) continue;
                    hasEqual[firstIndex] = hasEqual[secondIndex] = true;
                }

                for (var i = 0; i < items.Length; ++i)
                {
                    if (hasEqual[i])
                    {
                        items[i].Text += ResourceStrings.DecryptString(" ", 60852) + items[i].iModule.Name;
                    }
                }
            }

            {
                // Builds the module filter choices from the distinct modules that own records.
                // Entry 0 has a null value and the "all" caption, which is also the NullText.
                // Three modules give four entries, and DropDownRows shows them all without
                // scrolling.
                var modules = nodes.Select(node => node.iModule).Where(module => module != null).Distinct().ToList();
                modules.Sort(new InstalledModuleComparer());
                var hasSameCaption = new bool[modules.Count];
                for (int firstIndex = 0, secondIndex = 1; secondIndex < modules.Count; ++firstIndex, ++secondIndex)
                {
                    if (string.Compare(modules[firstIndex].ModuleInfo.ModuleName, modules[secondIndex].ModuleInfo.ModuleName, true) != 0) continue;
                    if (string.Compare(modules[firstIndex].Caption, modules[secondIndex].Caption, true) != 0) continue;
                    hasSameCaption[firstIndex] = hasSameCaption[secondIndex] = true;
                }

                var values = new LookUpEditItem[modules.Count + 1];
                values[0] = new LookUpEditItem(null, ZennoDor.Classes.GlobalSettings.CommonFields.str_All);
                var valueIndex = 1;
                var moduleIndex = 0;
                while (moduleIndex < modules.Count)
                {
                    var module = modules[moduleIndex];
                    values[valueIndex] = new LookUpEditItem(module, hasSameCaption[moduleIndex] ? string.Concat(module.Caption, ResourceStrings.DecryptString(" ", 60852), module.Name) : module.Caption);
                    ++moduleIndex;
                    ++valueIndex;
                }

                moduleFilterLookUp.Properties.DataSource = values;
                moduleFilterLookUp.Properties.DropDownRows = values.Length;
            }

            moduleFilterLookUp.Properties.NullText = ZennoDor.Classes.GlobalSettings.CommonFields.str_All;
            optionsTreeList.FocusedNodeChanged += OnFocusedNodeChanged;
            UpdateSettingsView();
            autoSaveCheckEdit.Checked = AppBootstrap.OptionsViewSettings.OptionsFormStore.autosaving;
        }

        /// <summary>
        /// Runs when the search text or module filter changes. FindFirstMatchingNode applies the
        /// filter, then the tree is expanded so every match can be seen.
        /// </summary>
        private void OnFilterChanged(object sender, EventArgs e)
        {
            var node = FindFirstMatchingNode();
            optionsTreeList.ExpandAll();

            // A search that found something moves focus to the first match. The view is refreshed
            // here only if the tab control was hidden, because the focus change refreshes it
            // otherwise.
            if (sender == searchButtonEdit && node != null)
            {
                optionsTreeList.FocusedNode = node;
                if (settingsTabControl.Visible == false)
                {
                    UpdateSettingsView();
                }

                return;
            }

            // Otherwise focus is kept if the node is still visible, moved to its parent if only
            // the parent is visible, and moved to the first node if neither is visible.
            var focusedNode = optionsTreeList.FocusedNode;
            if (focusedNode != null)
            {
                if (focusedNode.Visible == false)
                {
                    focusedNode = focusedNode.ParentNode;
                }

                if (focusedNode != null && focusedNode.Visible == false)
                {
                    focusedNode = null;
                }
            }

            if (focusedNode == null)
            {
                optionsTreeList.MoveFirst();
            }
            else if (optionsTreeList.FocusedNode != focusedNode)
            {
                optionsTreeList.FocusedNode = focusedNode;
            }

            UpdateSettingsView();
        }

        /// <summary>
        /// Tests one record against the search words, first on its Text and then on its Keywords. A
        /// match counts only when it also passes the module filter. The first record that passes is
        /// stored in firstMatch and later calls leave it unchanged.
        /// </summary>
        private bool IsNodeMatching(OptionsTreeViewNode node, ZennoDor.UI.Classes.InstalledModule module, string[] words, ref OptionsTreeViewNode firstMatch)
        {
            var firstSearchSuccessfull = node.Text.ComplexTextSearching(words);
            var secondSearchSuccessfull = firstSearchSuccessfull == false && node.Keywords.ComplexTextSearching(words);

            if (firstSearchSuccessfull == false && secondSearchSuccessfull == false) return false;

            var isSelected = false;
            switch (node.Type)
            {
                // A common group passes when its ModuleInfo equals the filtered module's, so it
                // shows for every module of that class. An individual group must belong to that
                // exact module. Folder records (type 0) never pass.
                case SettingsType.CommonSettings:
                    isSelected = module == null || node.iModule.ModuleInfo == module.ModuleInfo;
                    break;

                case SettingsType.IndividualSettings:
                    isSelected = module == null || node.iModule == module;
                    break;
            }

            if (isSelected)
            {
                if (firstMatch == null)
                {
                    firstMatch = node;
                }
            }

            return isSelected;
        }

        /// <summary>
        /// Custom sort for textColumn. Since false sorts before true, records without children come
        /// before folders, and records of the same kind are ordered by display text with the
        /// default culture-aware, case-sensitive comparison.
        /// </summary>
        private void OnCompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            var result = e.Node1.HasChildren.CompareTo(e.Node2.HasChildren);
            if (result == 0)
            {
                result = string.Compare(e.Node1.GetDisplayText(textColumn), e.Node2.GetDisplayText(textColumn));
            }

            e.Result = result;
        }

        /// <summary>
        /// Runs once the form is visible, so the restored focused record is scrolled into view.
        /// </summary>
        private void OnFormShown(object sender, EventArgs e)
        {
            if (optionsTreeList.FocusedNode != null)
            {
                optionsTreeList.MakeNodeVisible(optionsTreeList.FocusedNode);
            }
        }

        /// <summary>
        /// Writes window state, normal-state size, tree width, and the selected group and tab into
        /// OptionsStore so OnFormLoad can restore them.
        /// </summary>
        private void SaveFormState()
        {
            OptionsStore.formState = WindowState;
            // When maximized or minimized, RestoreBounds holds the normal size, so that size is
            // stored instead of the maximized one.
            OptionsStore.formSize = WindowState != System.Windows.Forms.FormWindowState.Normal ? RestoreBounds.Size : Size;
            OptionsStore.leftLayoutWidth = treeLayoutItem.Width;
            OptionsStore.selectedModuleName = null;
            OptionsStore.selectedClassName = null;
            OptionsStore.settingsGroupIndex = 0;
            if (optionsTreeList.FocusedNode != null)
            {
                // A folder record cannot be restored by OnFormLoad, so when a folder with children
                // is focused its first child is stored instead.
                var otn = nodes[optionsTreeList.FocusedNode.Id];
                // Если нажата на Caption
                if (otn.Type == 0 && optionsTreeList.FocusedNode.HasChildren)
                    otn = nodes[optionsTreeList.FocusedNode.FirstNode.Id];

                var iModule = (ZennoDor.UI.Classes.InstalledModule)otn.iModule;
                OptionsStore.selectedClassName = iModule.ModuleInfo.TypeName;
                // The module name is stored only for individual groups. OnFormLoad matches common
                // groups by class name alone.
                if (otn.Type == SettingsType.IndividualSettings)
                {
                    OptionsStore.selectedModuleName = iModule.Name;
                }

                OptionsStore.tabIndex = otn.TabIndex;
                OptionsStore.settingsGroupIndex = otn.SettingsGroupIndex;
            }

            if (okPressed) AppBootstrap.OptionsViewSettings.OptionsFormStore.autosaving = autoSaveCheckEdit.Checked;
        }

        /// <summary>
        /// Runs before focus moves to another record. If committing the current pages fails, for
        /// example on invalid input, focus stays where it is.
        /// </summary>
        private void OnBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            e.CanFocus = CommitCurrentPage();
        }

        /// <summary>
        /// Collapsing an ancestor of the focused record would move focus, so the pages are
        /// committed first and a failed commit blocks the collapse.
        /// </summary>
        private void OnBeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            if (optionsTreeList.FocusedNode != null && optionsTreeList.FocusedNode.HasAsParent(e.Node))
            {
                e.CanCollapse = CommitCurrentPage();
            }
        }

        /// <summary>
        /// Closing is refused while a save is running. closeRequested lets OnSaveWorkerCompleted
        /// close the form when the save ends.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            closeRequested = true;
            if (saveWorker.IsBusy)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Disposes the module controls still held by the tab pages and clears their references,
        /// after the form state has been saved.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            StopRefreshTimer();
            SaveFormState();

            foreach (var page in settingsTabControl.TabPages)
            {
                var cntrl = (Control)page;
                var output = ((ControlSettingsPair)cntrl.Tag).Control;
                output?.Dispose();
                ((ControlSettingsPair)cntrl.Tag).Control = null;
                cntrl.Controls.Remove(output);
            }
        }

        /// <summary>
        /// Handles both OK and Apply. Nothing is applied when committing fails. Only OK marks the
        /// close as confirmed and closes, and that close is refused while a save is running.
        /// </summary>
        private void OnApplyButtonClick(object sender, EventArgs e)
        {
            if (CommitCurrentPage())
            {
                ApplySettings();
                if (sender == okButton)
                {
                    okPressed = true;
                    Close();
                }
            }
        }

        /// <summary>
        /// Pushes modified working copies into the modules and notifies them. It returns true only
        /// when a background scheme save was started by this call.
        /// </summary>
        private bool ApplySettings()
        {
            var savingStarted = false;
            // A second apply during a save is deferred. OnSaveWorkerCompleted repeats it when the
            // save ends.
            if (saveWorker.IsBusy)
            {
                applyPending = true;
                return savingStarted;
            }

            // Modules whose FireChanges threw, with their messages. They are reported together in
            // one message box at the end.
            var acts = new Dictionary<ZennoDor.UI.Classes.InstalledModule, string>();
            var progressBar = AppBootstrap.AppSettings.progressBar;
            progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_ApplySettings;
            var success = false;

            // Groups records by ModuleInfo. Common records go to OptionNodes, and individual
            // records go to one entry per module instance, so each module is updated once even
            // when it has several groups.
            var moduleModels = new List<ModuleOptionsModel>();
            // Получить все объекты модулей и группы настроек, которым соответствуют эти модули.
            foreach (var ow in nodes.Where(node => node.Type != 0))
            {
                var iModule = (ZennoDor.UI.Classes.InstalledModule)ow.iModule;
                var mi = iModule.ModuleInfo;
                // Поискать в списке только что составленных объектов модулей, объект, соответствующий текущему модулю.
                var model = moduleModels.LastOrDefault(item => item.ModuleInfo == mi);

                if (model == null)
                {
                    // Если не найден, то добавить в список.
                    moduleModels.Add(model = new ModuleOptionsModel(mi));
                }

                switch (ow.Type)
                {
                    case SettingsType.CommonSettings:
                        model.OptionNodes.Add(ow);
                        break;

                    case SettingsType.IndividualSettings:
                        {
                            var entry = model.ModuleEntries.LastOrDefault(item => item.Module == iModule);
                            if (entry == null)
                            {
                                model.ModuleEntries.Add(entry = new InstalledModuleEntry(iModule));
                            }

                            entry.ChildNodes.Add(ow);
                            break;
                        }
                }
            }

            foreach (var @ref in moduleModels)
            {
                var commonNodes = @ref.OptionNodes;
                var firstNode = commonNodes.FirstOrDefault();
                IAutoGRAPHSettings[] settings = null;
                IAutoGRAPHSettings[] settingsCopy = null;

                #region Общие настройки

                // When any common record of the class was modified, the first record's Settings
                // are cloned once and that copy is used for every module of the class. Clearing
                // Modified here keeps the next apply from sending the same change again.
                if (firstNode != null)
                {
                    settings = firstNode.iModule.CommonSettings;

                    if (commonNodes.Any(node => node.Modified))
                    {
                        settingsCopy = firstNode.Settings.CloneObject<IAutoGRAPHSettings[]>();
                        success = true;

                        // Обнулить все метки изменения настроек.
                        foreach (var node in commonNodes)
                        {
                            node.Modified = false;
                        }
                    }
                }

                #endregion

                // Modules with individual records get the common copy and/or a clone of their own
                // modified Settings. modifiedFlag joins the flags, so both changes are sent as
                // CommonSettings | IndividualSettings in one FireChanges call.
                if (@ref.ModuleEntries.Any())
                {
                    foreach (var exRef in @ref.ModuleEntries)
                    {
                        var iModule = exRef.Module;
                        var oos = exRef.ChildNodes;
                        var someBranch = oos.First();
                        var individualSettings = iModule.IndividualSettings;
                        SettingsType modifiedFlag = 0;

                        // Если общие настройки этого модуля изменены, то изменить значение в модуле.
                        if (settingsCopy != null)
                        {
                            iModule.CommonSettings = settingsCopy;
                            modifiedFlag |= SettingsType.CommonSettings;
                        }

                        // Если индивидуальные настройки в этом модуле изменены на уровне его групп, то изменить значение в модуле.
                        if (oos.Any(node => node.Modified))
                        {
                            iModule.IndividualSettings = someBranch.Settings.CloneObject<IAutoGRAPHSettings[]>();
                            modifiedFlag |= SettingsType.IndividualSettings;
                            success = true;

                            // Обнулить все метки изменения настроек.
                            foreach (var node in oos)
                            {
                                node.Modified = false;
                            }
                        }

                        // Exceptions are logged and collected, so one failing module does not stop
                        // the others from being updated.
                        if (modifiedFlag != 0)
                        {
                            try
                            {
                                var psd = new PrevSettingsDelegatesShell(iModule, settings, individualSettings, AppBootstrap.AppSettings);
                                iModule.Module.FireChanges(iModule.ShellProvider, modifiedFlag, SelectedElementType, psd, Guid.Empty);
                            }
                            catch (Exception ex)
                            {
                                ZennoDor.Classes.GlobalSettings.LogFatal(ResourceStrings.DecryptString("★", 61381), ex, iModule);
                                acts.Add(iModule, ex.getExMessage());
                            }

                            // After a module is notified, settings is replaced by settingsCopy,
                            // and later modules of this model receive that value as the earlier
                            // common settings.
                            settings = settingsCopy;
                        }
                    }

                    // A changed common copy is also given to linked child modules of the same
                    // class, found through LinkedModules of the installed modules, each with its
                    // own CommonSettings notification.
                    if (settingsCopy != null)
                    {
                        var linkedModules = AppBootstrap.AppSettings.installedModules.Where(module => module.LinkedModules != null).SelectMany(module => module.LinkedModules).Where(module => module != null && module.parentModule != null && module.ModuleInfo == firstNode.iModule.ModuleInfo);
                        foreach (ZennoDor.UI.Classes.InstalledModule iModule in linkedModules)
                        {
                            // Изменить значение настроек в модуле.
                            iModule.CommonSettings = settingsCopy;

                            // Вызвать событие изменения настроек для модуля.
                            try
                            {
                                var psd = new PrevSettingsDelegatesShell(iModule, settings, iModule.IndividualSettings, AppBootstrap.AppSettings);
                                iModule.Module.FireChanges(iModule.ShellProvider, SettingsType.CommonSettings, SelectedElementType, psd, Guid.Empty);
                            }
                            catch (Exception ex)
                            {
                                ZennoDor.Classes.GlobalSettings.LogFatal(ResourceStrings.DecryptString("★", 61381), ex, iModule);

                                acts.Add(iModule, ex.getExMessage());
                            }

                            settings = settingsCopy;
                        }
                    }
                }
                else if (settingsCopy != null)
                {
                    var modules = AppBootstrap.AppSettings.GetModulesIncludesAutoAdded().Cast<ZennoDor.UI.Classes.InstalledModule>();

                    foreach (var iModule in modules.Where(module => module.ModuleInfo == firstNode.iModule.ModuleInfo))
                    {
                        iModule.CommonSettings = settingsCopy;

                        try
                        {
                            var psd = new PrevSettingsDelegatesShell(iModule, settings, iModule.IndividualSettings, AppBootstrap.AppSettings);
                            iModule.Module.FireChanges(iModule.ShellProvider, SettingsType.CommonSettings, SelectedElementType, psd, Guid.Empty);
                        }
                        catch (Exception ex)
                        {
                            ZennoDor.Classes.GlobalSettings.LogFatal(ResourceStrings.DecryptString("★", 61381), ex, iModule);
                            acts.Add(iModule, ex.getExMessage());
                        }

                        settings = settingsCopy;
                    }

                    // A change to the image selector or properties registry module sends every
                    // module an ImageQuery or PropertiesQuery notification.
                    if (firstNode.iModule == AppBootstrap.AppSettings.mainImageSelectorModule || firstNode.iModule == AppBootstrap.AppSettings.propertiesRegistryModule)
                    {
                        foreach (var iModule in modules)
                        {
                            try
                            {
                                var queryType = firstNode.iModule == AppBootstrap.AppSettings.mainImageSelectorModule ? SettingsType.ImageQuery : SettingsType.PropertiesQuery;
                                var psd = new PrevSettingsDelegatesShell(iModule, iModule.CommonSettings, iModule.IndividualSettings, AppBootstrap.AppSettings);
                                iModule.Module.FireChanges(iModule.ShellProvider, queryType, SelectedElementType, psd, Guid.Empty);
                            }
                            catch (Exception ex)
                            {
                                ZennoDor.Classes.GlobalSettings.LogFatal(ResourceStrings.DecryptString("★", 61381), ex, iModule);
                                acts.Add(iModule, ex.getExMessage());
                            }
                        }
                    }
                }
            }

            // Settings-applied events are raised on every apply, whether or not anything changed.
            foreach (var evnt in AppBootstrap.GetSettingsEventRaisers())
            {
                evnt.RaiseSettingsApplied();
            }

            if (success)
            {
                ZennoDor.Classes.GlobalSettings.LogInfo(ResourceStrings.DecryptString("★", 60328));
                AppBootstrap.RefreshMainFormState();
            }

            AppBootstrap.AppSettings.progressBar.Max = 0;
            AppBootstrap.AppSettings.progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_Ready;
            // Saving starts only when auto-save is checked and the current scheme reports changes.
            if (autoSaveCheckEdit.Checked && AppBootstrap.AppSettings.CurrentScheme.WasModified)
            {
                AppBootstrap.AppSettings.progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_Saving;
                saveWorker.RunWorkerAsync();
                savingStarted = true;
            }

            if (acts.Count > 0)
            {
                var ds = ZennoDor.Classes.GlobalSettings.CommonFields.str_ThereAreExceptions;
                foreach (var acts2 in acts)
                {
                    // Each failure becomes one line of the error message: the module caption, a
                    // separator, then the exception message.
                    ds += Environment.NewLine + acts2.Key.Caption + ResourceStrings.DecryptString(": ", 59488) + acts2.Value;
                }

                DevExpress.XtraEditors.XtraMessageBox.Show(ds, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return savingStarted;
        }

        /// <summary>
        /// Saves the current scheme as saveWorker's DoWork handler, using the default save mode.
        /// </summary>
        private void OnSaveWorkerDoWork(object sender, DoWorkEventArgs e) => AppBootstrap.SaveCurrentScheme(AppBootstrap.AppSettings, default(SchemeSaveMode));

        /// <summary>
        /// A failed save cancels a pending close, so the form stays open after the error is shown.
        /// </summary>
        private void OnSaveWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                closeRequested = false;
                DevExpress.XtraEditors.XtraMessageBox.Show(ZennoDor.Classes.GlobalSettings.CommonFields.str_ThereAreExceptions + Environment.NewLine + e.Error.getExMessage(), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs the deferred apply. If that starts another save, this method returns early and
            // the progress reset and close wait for that save's completion.
            if (applyPending)
            {
                applyPending = false;
                if (ApplySettings())
                {
                    return;
                }
            }

            AppBootstrap.AppSettings.progressBar.Max = 0;
            AppBootstrap.AppSettings.progressBar.Text = ZennoDor.Classes.GlobalSettings.CommonFields.str_Ready;

            if (closeRequested)
            {
                Close();
            }
        }

        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            UpdateSettingsView();
        }

        /// <summary>
        /// Restarting an existing timer pushes its 300 ms tick back, so quick repeated calls lead
        /// to a single tick.
        /// </summary>
        private void StartRefreshTimer()
        {
            if (refreshTimer != null)
            {
                refreshTimer.Stop();
                refreshTimer.Start();
                return;
            }

            refreshTimer = new Timer();
            refreshTimer.Tick += OnRefreshTimerTick;
            refreshTimer.Interval = 300;
            refreshTimer.Start();
        }

        /// <summary>
        /// Unhooks the tick handler and drops the timer, so a later StartRefreshTimer creates a new
        /// one.
        /// </summary>
        private void StopRefreshTimer()
        {
            if (refreshTimer == null) return;
            refreshTimer.Stop();
            refreshTimer.Tick -= OnRefreshTimerTick;
            refreshTimer = null;
        }

        /// <summary>
        /// Rebuilds the tab pages for a record. A null record or module yields no controls, and the
        /// "no options" label is shown.
        /// </summary>
        private void ShowNodeControls(OptionsTreeViewNode node, object parameters, SortedDictionary<string, ServerSecurityInfo> securityInfos)
        {
            var iModule = node?.iModule as ZennoDor.UI.Classes.InstalledModule;
            var iAgModule = iModule?.Module as IAutoGRAPHModule;
            var controls = iAgModule?.GetModuleControls((IZennoDor)iModule.OptionsSetupTimeProvider, node.Type, SelectedElementType, ZennoDor.UI.Classes.GlobalSettings.moduleControlsFlags, parameters, null, null, null);

            var allowedControls = new List<ModuleControl>();
            if (controls != null)
            {
                // Собрать роли текущего пользователя.
                var roles = securityInfos.Keys.ToArray();

                // Each control gets the lowest security level the user's roles allow for its type.
                // Only FullAccess leaves it editable. A level of zero or below hides it.
                foreach (var control in controls.Where(item => item != null))
                {
                    var minimumSecurityLevel = iModule.GetMinimumSecurityLevel(roles, SelectedElementType, node.Type, control.GetType());
                    control.Enabled = minimumSecurityLevel == SecurityLevel.FullAccess;
                    if (minimumSecurityLevel <= 0)
                    {
                        continue;
                    }

                    allowedControls.Add(control);
                }
            }

            // Updates are suspended and the page-change handler is detached, so clearing and
            // refilling the pages does not load or deactivate controls along the way.
            settingsTabControl.BeginUpdate();
            settingsTabControl.SelectedPageChanged -= OnSelectedPageChanged;

            foreach (var page in settingsTabControl.TabPages)
            {
                var cntrl = (Control)page;
                var output = ((ControlSettingsPair)cntrl.Tag).Control;
                output?.Dispose();
                ((ControlSettingsPair)cntrl.Tag).Control = null;
                cntrl.Controls.Remove(output);
            }

            settingsTabControl.TabPages.Clear();
            if (allowedControls.Any())
            {
                // Modules can generate many individial settings pages.
                var buffer = new List<XtraTabPage>(allowedControls.Count);
                CreateTabPages(allowedControls, iModule.ModuleInfo.xmlElement, ref buffer, node.Type, node.SettingsGroupIndex);
                settingsTabControl.TabPages.AddRange(buffer.ToArray());
                // The stored tab index is clamped to the new page count. Index 5 with 3 pages
                // selects page 2, and -1 selects page 0.
                var pageIndex = node.TabIndex;
                if (pageIndex < 0)
                {
                    pageIndex = 0;
                }
                else if (pageIndex >= settingsTabControl.TabPages.Count)
                {
                    pageIndex = settingsTabControl.TabPages.Count - 1;
                }

                settingsTabControl.SelectedTabPageIndex = pageIndex;
                settingsTabControl.Visible = true;
                // Loads only the selected page. Other pages get their settings when they are first
                // selected.
                LoadSelectedPage();
                noOptionsLabel.Visible = false;
            }
            else
            {
                var count = controls == null ? 0 : controls.Count(item => item != null);
                // Says whether controls existed but all were denied by role, or the module
                // returned none.
                noOptionsLabel.Text = count > 0 ? ZennoDor.Classes.GlobalSettings.CommonFields.str_NotAllowed : ZennoDor.Classes.GlobalSettings.CommonFields.str_NoOptions;
                noOptionsLabel.Visible = true;
                settingsTabControl.Visible = false;
            }

            settingsTabControl.SelectedPageChanged += OnSelectedPageChanged;
            settingsTabControl.EndUpdate();
            // Changing the height by one pixel and back forces the control to lay out again after
            // EndUpdate.
            settingsTabControl.Height++;
            settingsTabControl.Height--;
        }

        /// <summary>
        /// Wraps each control in a tab page, translating it with the module XML child element named
        /// after the control's type. A page is visible only when the control's group index equals
        /// the record's, so controls for other groups of the same module stay hidden.
        /// </summary>
        private void CreateTabPages(IEnumerable<ModuleControl> controls, XmlElement moduleElement, ref List<XtraTabPage> pages, SettingsType settingsType, int settingsGroupIndex)
        {
            if (controls == null) return;
            foreach (var ie in controls)
            {
                if (moduleElement != null)
                {
                    var xe = moduleElement.SelectSingleNode(ie.GetType().Name) as XmlElement;
                    TranslateExtendersUi.TranslateFormContents(ie, xe, true);
                }

                pages.Add(new XtraTabPage() { Text = ie.Text, Tag = new ControlSettingsPair(ie, settingsType), Padding = new Padding(8), PageVisible = ie.SettingsGroupIndex == settingsGroupIndex });
            }
        }

        /// <summary>
        /// Stores the selected tab on the focused record, so it is reselected when the record is
        /// shown again and saved on close. The previous page's control is deactivated before the
        /// new page loads.
        /// </summary>
        private void OnSelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            var focusedNode = optionsTreeList.FocusedNode;
            if (focusedNode != null)
            {
                var otn = nodes[optionsTreeList.FocusedNode.Id];
                otn.TabIndex = settingsTabControl.SelectedTabPageIndex;
            }

            if (e.PrevPage != null && e.PrevPage.Tag != null)
            {
                var output = ((ControlSettingsPair)e.PrevPage.Tag).Control;
                output?.OnDeactivate();
            }

            LoadSelectedPage();
        }

        /// <summary>
        /// Loads the selected page the first time it is shown: the page has no child controls until
        /// then. The control reads from and binds to the record's first Settings entry.
        /// </summary>
        private void LoadSelectedPage()
        {
            var outputPage = settingsTabControl.SelectedTabPage;
            if (outputPage != null && outputPage.Controls.Count == 0)
            {
                var otn = nodes[optionsTreeList.FocusedNode.Id];
                var output = ((ControlSettingsPair)outputPage.Tag).Control;
                var xe = otn.iModule.ModuleInfo.xmlElement;
                if (xe != null)
                {
                    var sne = xe.SelectSingleNode(output.GetType().Name) as XmlElement;
                    TranslateExtendersUi.TranslateFormContents(output, sne, false);
                }

                try
                {
                    var setting = otn.Settings[0];
                    output.GetSettings(otn.iModule.OptionsSetupTimeProvider, setting, SelectedElementType, Guid.Empty, null);
                    output.bs.DataSource = setting;
                    output.Dock = DockStyle.Fill;
                    output.RightToLeft = RightToLeft;
                    // Parameters from an earlier activatePage call reach the control before it is
                    // added to the page.
                    if (pendingActivateParameters != null) output.OnActivate(pendingActivateParameters);
                    outputPage.Controls.Add(output);
                }
                catch (Exception ex)
                {
                    output.Dispose();
                    ((ControlSettingsPair)outputPage.Tag).Control = null;
                    outputPage.Controls.Remove(output);
                    var control = new ExceptionControl();
                    TranslateExtendersUi.TranslateForm(control);
                    control.messageMemo.Text = ex.Message;
                    control.stackTraceMemo.Text = ex.StackTrace;
                    control.Bounds = new Rectangle(outputPage.Padding.Left, outputPage.Padding.Top, outputPage.Width - outputPage.Padding.Horizontal, outputPage.Height - outputPage.Padding.Vertical);
                    control.Dock = DockStyle.Fill;
                    control.RightToLeft = RightToLeft;
                    outputPage.Controls.Add(control);
                }
            }

            // Cleared on every call, so deferred activation parameters apply at most once.
            pendingActivateParameters = null;
        }

        /// <summary>
        /// Активация указанной страницы.
        /// </summary>
        /// <param name="index">Страница в TabControl</param>
        /// <param name="parameters">Передаваемая дополнительная информация для устройства вывода</param>
        public override void activatePage(int index, object parameters)
        {
            // An index outside the page range is ignored.
            if (index < 0 || index >= settingsTabControl.TabPages.Count) return;

            var page = settingsTabControl.TabPages[index];
            var output = ((ControlSettingsPair)page.Tag).Control;
            // A loaded page is activated at once. An unloaded one keeps the parameters until
            // LoadSelectedPage runs after the selection change.
            if (page.Controls.Count > 0)
            {
                output?.OnActivate(parameters);
            }

            if (settingsTabControl.SelectedTabPage == page) return;
            if (page.Controls.Count == 0)
            {
                pendingActivateParameters = parameters;
            }

            settingsTabControl.SelectedTabPage = page;
        }

        /// <summary>
        /// Writes every loaded page of the edited record back into its working Settings. It returns
        /// false only when a page throws, and callers then cancel the focus change, collapse,
        /// search edit or apply.
        /// </summary>
        private bool CommitCurrentPage()
        {
            // There is nothing to commit when no record is focused, no pages exist, or the shown
            // record is not the edited one.
            if (optionsTreeList.FocusedNode == null || settingsTabControl.TabPages.Count <= 0 || editedNode != displayedNode)
            {
                return true;
            }

            try
            {
                foreach (XtraTabPage page in settingsTabControl.TabPages)
                {
                    if (page.Controls.Count <= 0) continue;
                    var output = ((ControlSettingsPair)page.Tag).Control;
                    if (output != null)
                    {
                        // EndEdit pushes pending binding edits into the object before SetSettings
                        // copies the control state into Settings[0].
                        output.bs.EndEdit();
                        output.SetSettings(editedNode.iModule.OptionsSetupTimeProvider, editedNode.Settings[0], SelectedElementType, Guid.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                var message = ex.getExMessage();
                if (!string.IsNullOrWhiteSpace(message))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(message);
                }

                return false;
            }

            object currentGroupSettings = null;
            switch (editedNode.Type)
            {
                case SettingsType.CommonSettings:
                    currentGroupSettings = editedNode.iModule.CommonSettings;
                    break;

                case SettingsType.IndividualSettings:
                    currentGroupSettings = editedNode.iModule.IndividualSettings;
                    break;
            }

            // The record is marked Modified only when its working copy differs from the module's
            // live common or individual settings. The flag is cleared only by ApplySettings.
            if (ZennoDor.Extenders.InstalledModuleExtenders.settingsEquals(editedNode.Settings, currentGroupSettings) == false)
            {
                editedNode.Modified = true;
            }

            return true;
        }

        /// <summary>
        /// A right click in the tree's normal state focuses the hit record and opens the copy/paste
        /// menu. Setting focus goes through OnBeforeFocusNode, so the current pages are committed
        /// first.
        /// </summary>
        private void OnTreeMouseUp(object sender, MouseEventArgs e)
        {
            var treeList = (TreeList)sender;
            if (e.Button == MouseButtons.Right && treeList.State == TreeListState.Regular)
            {
                var hitInfo = treeList.CalcHitInfo(e.Location);
                if (hitInfo.HitInfoType == HitInfoType.SelectImage || hitInfo.HitInfoType == HitInfoType.Cell || hitInfo.HitInfoType == HitInfoType.Row || hitInfo.HitInfoType == HitInfoType.Empty)
                {
                    treeList.FocusedNode = hitInfo.Node;
                    treePopupMenu.ShowPopup(treeList.PointToScreen(e.Location));
                }
            }
        }

        /// <summary>
        /// Copy needs a visible record that is not a folder. Paste is enabled only when the
        /// clipboard holds the exchange format.
        /// </summary>
        private void OnPopupBeforePopup(object sender, CancelEventArgs e)
        {
            var node = (OptionsTreeViewNode)optionsTreeList.GetDataRecordByNode(optionsTreeList.FocusedNode);
            var canCopy = optionsTreeList.FocusedNode != null && optionsTreeList.FocusedNode.Visible ? node.Type != 0 : false;
            copyBarButtonItem.Enabled = canCopy;
            pasteBarButtonItem.Enabled = Clipboard.ContainsData(ResourceStrings.DecryptString("", 62773));
        }

        private void OnCopyItemClick(object sender, ItemClickEventArgs e)
        {
            // Если пользователь собирался скопировать информацию, но ещё не успел перенести фокус на дерево настроек.
            CommitCurrentPage();
            CopyPaste<OptionsExchangeItem>.Copy(new OptionsExchangeItem((OptionsTreeViewNode)optionsTreeList.GetDataRecordByNode(optionsTreeList.FocusedNode)), ResourceStrings.DecryptString("", 61797));
        }

        /// <summary>
        /// Pastes clipboard settings into matching records and refreshes the view when the focused
        /// record changed.
        /// </summary>
        private void OnPasteItemClick(object sender, ItemClickEventArgs e)
        {
            var eai = CopyPaste<OptionsExchangeItem>.Paste(ResourceStrings.DecryptString("", 59521));
            if (eai == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                var res = false;

                switch (eai.Type)
                {
                    case SettingsType.CommonSettings:
                        {
                            // Common settings go to the first common record of the same module
                            // type, wherever focus is. Elements are replaced up to the shorter
                            // array: 3 copied into 2 replaces the first 2.
                            var otn = nodes.FirstOrDefault(node => node.iModule.ModuleInfo.TypeFullName == eai.FullName && node.Type == eai.Type);
                            if (otn == null || otn.Settings == null)
                            {
                                break;
                            }

                            var settingsToCopy = eai.Settings.CloneObject<IAutoGRAPHSettings[]>();
                            for (var i = 0; i < settingsToCopy.Length && i < otn.Settings.Length; ++i)
                            {
                                otn.Settings[i] = settingsToCopy[i];
                            }

                            otn.Modified = true;

                            // The view is refreshed only when the focused record is a common
                            // record of the pasted module type. Otherwise the pasted values appear
                            // when that record is next shown.
                            var focused = (OptionsTreeViewNode)optionsTreeList.GetDataRecordByNode(optionsTreeList.FocusedNode);
                            if (focused == null || focused.Type != SettingsType.CommonSettings)
                            {
                                break;
                            }

                            if (focused.iModule.ModuleInfo.TypeFullName != eai.FullName)
                            {
                                break;
                            }

                            res = true;
                            break;
                        }

                    case SettingsType.IndividualSettings:
                        // Individual settings go into the focused record. Only elements whose
                        // runtime type equals the copied element's are replaced, and a refresh
                        // follows only if at least one was.
                        if (optionsTreeList.GetDataRecordByNode(optionsTreeList.FocusedNode) is OptionsTreeViewNode otn2 && otn2.Settings != null)
                        {
                            var settingsToCopy = eai.Settings.CloneObject<IAutoGRAPHSettings[]>();
                            for (var index = 0; index < otn2.Settings.Length && index < settingsToCopy.Length; ++index)
                            {
                                var settingsToCopyItem = settingsToCopy[index];

                                if (!(otn2.Settings[index].GetType() == settingsToCopyItem.GetType()))
                                {
                                    continue;
                                }

                                otn2.Settings[index] = settingsToCopyItem;

                                res = true;
                            }
                        }

                        break;
                }

                if (res)
                {
                    UpdateSettingsView();
                }
            }
            catch (Exception ex)
            {
                ZennoDor.Classes.GlobalSettings.LogError(str_CantPaste, ex, null);
                DevExpress.XtraEditors.XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// With KeyPreview on, Ctrl+W closes the form wherever focus is. The close still goes
        /// through OnFormClosing.
        /// </summary>
        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.W:
                    if (!e.Control) break;
                    Close();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Rejects the search text change when the current pages cannot be committed, so filtering
        /// never hides a record whose edits failed to write back.
        /// </summary>
        private void OnSearchEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            e.Cancel = !CommitCurrentPage();
        }

        /// <summary>
        /// Ctrl+C and Ctrl+V in the tree run the same copy and paste handlers as the popup menu.
        /// </summary>
        private void OnTreeKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.C:
                    if (!e.Control) break;
                    copyBarButtonItem.PerformClick();
                    e.Handled = true;
                    return;

                case Keys.V:
                    if (!e.Control) break;
                    pasteBarButtonItem.PerformClick();
                    e.Handled = true;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and attaches the event handlers. The search box uses
        /// buffered change events with a 500 ms delay, so OnFilterChanged runs after typing pauses.
        /// textColumn uses custom sorting, which calls OnCompareNodeValues. OK and Apply share one
        /// click handler, while Cancel closes through its dialog result.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(OptionsForm));
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            applyButton = new SimpleButton();
            autoSaveCheckEdit = new CheckEdit();
            settingsGroupControl = new GroupControl();
            progressPanel = new ProgressPanel();
            noOptionsLabel = new LabelControl();
            settingsTabControl = new XtraTabControl();
            optionsTreeList = new TreeList();
            textColumn = new TreeListColumn();
            treeImages = new ImageCollection(components);
            layoutControl = new LayoutControl();
            searchButtonEdit = new ButtonEdit();
            moduleFilterLookUp = new LookUpEdit();
            layoutRootGroup = new LayoutControlGroup();
            treeLayoutItem = new LayoutControlItem();
            splitterItem = new SplitterItem();
            settingsLayoutItem = new LayoutControlItem();
            moduleFilterLayoutItem = new LayoutControlItem();
            searchLayoutItem = new LayoutControlItem();
            saveWorker = new BackgroundWorkerWithToken();
            barManager = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            barImages = new ImageCollection(components);
            copyBarButtonItem = new BarButtonItem();
            pasteBarButtonItem = new BarButtonItem();
            treePopupMenu = new PopupMenu(components);
            ((ISupportInitialize)autoSaveCheckEdit.Properties).BeginInit();
            ((ISupportInitialize)settingsGroupControl).BeginInit();
            settingsGroupControl.SuspendLayout();
            ((ISupportInitialize)settingsTabControl).BeginInit();
            ((ISupportInitialize)optionsTreeList).BeginInit();
            ((ISupportInitialize)treeImages).BeginInit();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)searchButtonEdit.Properties).BeginInit();
            ((ISupportInitialize)moduleFilterLookUp.Properties).BeginInit();
            ((ISupportInitialize)layoutRootGroup).BeginInit();
            ((ISupportInitialize)treeLayoutItem).BeginInit();
            ((ISupportInitialize)splitterItem).BeginInit();
            ((ISupportInitialize)settingsLayoutItem).BeginInit();
            ((ISupportInitialize)moduleFilterLayoutItem).BeginInit();
            ((ISupportInitialize)searchLayoutItem).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            ((ISupportInitialize)barImages).BeginInit();
            ((ISupportInitialize)treePopupMenu).BeginInit();
            SuspendLayout();
            //
            // okButton
            //
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.Location = new Point(522, 410);
            okButton.Margin = new Padding(0, 0, 4, 0);
            okButton.Name = ResourceStrings.DecryptString("", 58661);
            okButton.Size = new Size(80, 23);
            okButton.TabIndex = 2;
            okButton.Text = ResourceStrings.DecryptString("", 60263);
            okButton.Click += OnApplyButtonClick;
            //
            // cancelButton
            //
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(606, 410);
            cancelButton.Margin = new Padding(0, 0, 9, 0);
            cancelButton.Name = ResourceStrings.DecryptString("", 62583);
            cancelButton.Size = new Size(80, 23);
            cancelButton.TabIndex = 3;
            cancelButton.Text = ResourceStrings.DecryptString("", 62869);
            //
            // applyButton
            //
            applyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            applyButton.Location = new Point(695, 410);
            applyButton.Margin = new Padding(0);
            applyButton.Name = ResourceStrings.DecryptString("", 62129);
            applyButton.Size = new Size(80, 23);
            applyButton.TabIndex = 4;
            applyButton.Text = ResourceStrings.DecryptString("", 63572);
            applyButton.Click += OnApplyButtonClick;
            //
            // autoSaveCheckEdit
            //
            autoSaveCheckEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            autoSaveCheckEdit.EditValue = true;
            autoSaveCheckEdit.Location = new Point(9, 412);
            autoSaveCheckEdit.Margin = new Padding(0, 2, 9, 2);
            autoSaveCheckEdit.Name = ResourceStrings.DecryptString("", 60816);
            autoSaveCheckEdit.Properties.Caption = ResourceStrings.DecryptString("", 62058);
            autoSaveCheckEdit.Size = new Size(504, 20);
            autoSaveCheckEdit.TabIndex = 1;
            //
            // settingsGroupControl
            //
            settingsGroupControl.Controls.Add(progressPanel);
            settingsGroupControl.Controls.Add(noOptionsLabel);
            settingsGroupControl.Controls.Add(settingsTabControl);
            settingsGroupControl.Location = new Point(316, 0);
            settingsGroupControl.Name = ResourceStrings.DecryptString("", 59638);
            settingsGroupControl.Padding = new Padding(8);
            settingsGroupControl.Size = new Size(450, 392);
            settingsGroupControl.TabIndex = 1;
            //
            // progressPanel
            //
            progressPanel.Anchor = AnchorStyles.None;
            progressPanel.Appearance.BackColor = Color.Transparent;
            progressPanel.Appearance.Options.UseBackColor = true;
            progressPanel.AppearanceCaption.Font = new Font(ResourceStrings.DecryptString("", 61383), 12F, FontStyle.Regular, GraphicsUnit.Point);
            progressPanel.AppearanceCaption.Options.UseFont = true;
            progressPanel.AppearanceDescription.Font = new Font(ResourceStrings.DecryptString("", 61383), 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            progressPanel.AppearanceDescription.Options.UseFont = true;
            progressPanel.BorderStyle = BorderStyles.Simple;
            progressPanel.Description = ResourceStrings.DecryptString("", 58029);
            progressPanel.ImageHorzOffset = 20;
            progressPanel.Location = new Point(145, 186);
            progressPanel.Name = ResourceStrings.DecryptString("", 59355);
            progressPanel.ShowCaption = false;
            progressPanel.Size = new Size(160, 39);
            progressPanel.TabIndex = 2;
            progressPanel.Visible = false;
            //
            // noOptionsLabel
            //
            noOptionsLabel.Appearance.Options.UseTextOptions = true;
            noOptionsLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            noOptionsLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            noOptionsLabel.Dock = DockStyle.Fill;
            noOptionsLabel.Location = new Point(10, 31);
            noOptionsLabel.Name = ResourceStrings.DecryptString("", 58229);
            noOptionsLabel.Size = new Size(430, 351);
            noOptionsLabel.TabIndex = 1;
            //
            // settingsTabControl
            //
            settingsTabControl.Dock = DockStyle.Fill;
            settingsTabControl.Location = new Point(10, 31);
            settingsTabControl.Name = ResourceStrings.DecryptString("", 62368);
            settingsTabControl.Padding = new Padding(8);
            settingsTabControl.Size = new Size(430, 351);
            settingsTabControl.TabIndex = 0;
            settingsTabControl.SelectedPageChanged += OnSelectedPageChanged;
            //
            // optionsTreeList
            //
            optionsTreeList.Columns.AddRange(new TreeListColumn[] { textColumn });
            optionsTreeList.Location = new Point(0, 48);
            optionsTreeList.Name = ResourceStrings.DecryptString("", 63691);
            optionsTreeList.OptionsBehavior.Editable = false;
            optionsTreeList.OptionsMenu.EnableColumnMenu = false;
            optionsTreeList.OptionsMenu.EnableFooterMenu = false;
            optionsTreeList.OptionsMenu.ShowExpandCollapseItems = false;
            optionsTreeList.OptionsSelection.InvertSelection = true;
            optionsTreeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            optionsTreeList.OptionsView.ShowColumns = false;
            optionsTreeList.OptionsView.ShowHorzLines = false;
            optionsTreeList.OptionsView.ShowIndicator = false;
            optionsTreeList.OptionsView.ShowVertLines = false;
            optionsTreeList.SelectImageList = treeImages;
            optionsTreeList.Size = new Size(306, 344);
            optionsTreeList.TabIndex = 0;
            optionsTreeList.CompareNodeValues += OnCompareNodeValues;
            optionsTreeList.BeforeCollapse += OnBeforeCollapse;
            optionsTreeList.BeforeFocusNode += OnBeforeFocusNode;
            optionsTreeList.FocusedNodeChanged += OnFocusedNodeChanged;
            optionsTreeList.KeyDown += OnTreeKeyDown;
            optionsTreeList.MouseUp += OnTreeMouseUp;
            //
            // textColumn
            //
            textColumn.AppearanceHeader.Options.UseTextOptions = true;
            textColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            textColumn.FieldName = ResourceStrings.DecryptString("", 57789);
            textColumn.MinWidth = 34;
            textColumn.Name = ResourceStrings.DecryptString("", 60588);
            textColumn.SortMode = ColumnSortMode.Custom;
            textColumn.SortOrder = SortOrder.Ascending;
            textColumn.Visible = true;
            textColumn.VisibleIndex = 0;
            //
            // treeImages
            //
            treeImages.ImageStream = (ImageCollectionStreamer)resources.GetObject(ResourceStrings.DecryptString("", 57693));
            treeImages.Images.SetKeyName(0, ResourceStrings.DecryptString("", 57976));
            treeImages.Images.SetKeyName(1, ResourceStrings.DecryptString("", 61640));
            //
            // layoutControl
            //
            layoutControl.AllowCustomization = false;
            layoutControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            layoutControl.Controls.Add(searchButtonEdit);
            layoutControl.Controls.Add(moduleFilterLookUp);
            layoutControl.Controls.Add(settingsGroupControl);
            layoutControl.Controls.Add(optionsTreeList);
            layoutControl.Location = new Point(9, 9);
            layoutControl.Margin = new Padding(0);
            layoutControl.Name = ResourceStrings.DecryptString("", 61689);
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(819, 373, 250, 350);
            layoutControl.OptionsFocus.EnableAutoTabOrder = false;
            layoutControl.Root = layoutRootGroup;
            layoutControl.Size = new Size(766, 392);
            layoutControl.TabIndex = 0;
            //
            // searchButtonEdit
            //
            searchButtonEdit.Location = new Point(50, 24);
            searchButtonEdit.Name = ResourceStrings.DecryptString("", 60939);
            searchButtonEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Search) });
            searchButtonEdit.Properties.EditValueChangedDelay = 500;
            searchButtonEdit.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            searchButtonEdit.Size = new Size(256, 20);
            searchButtonEdit.StyleController = layoutControl;
            searchButtonEdit.TabIndex = 5;
            searchButtonEdit.ButtonClick += OnSearchButtonClick;
            searchButtonEdit.EditValueChanged += OnFilterChanged;
            searchButtonEdit.EditValueChanging += OnSearchEditValueChanging;
            //
            // moduleFilterLookUp
            //
            moduleFilterLookUp.Location = new Point(50, 0);
            moduleFilterLookUp.Name = ResourceStrings.DecryptString("", 57756);
            moduleFilterLookUp.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            moduleFilterLookUp.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.DecryptString("", 63451), ResourceStrings.DecryptString("", 63356)) });
            moduleFilterLookUp.Properties.DisplayMember = ResourceStrings.DecryptString("", 63451);
            moduleFilterLookUp.Properties.NullText = "";
            moduleFilterLookUp.Properties.PopupFormMinSize = new Size(20, 0);
            moduleFilterLookUp.Properties.ShowFooter = false;
            moduleFilterLookUp.Properties.ShowHeader = false;
            moduleFilterLookUp.Properties.ValueMember = ResourceStrings.DecryptString("", 57355);
            moduleFilterLookUp.Size = new Size(256, 20);
            moduleFilterLookUp.StyleController = layoutControl;
            moduleFilterLookUp.TabIndex = 4;
            moduleFilterLookUp.EditValueChanged += OnFilterChanged;
            //
            // layoutRootGroup
            //
            layoutRootGroup.CustomizationFormText = ResourceStrings.DecryptString("", 62806);
            layoutRootGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutRootGroup.GroupBordersVisible = false;
            layoutRootGroup.Items.AddRange(new BaseLayoutItem[] { treeLayoutItem, splitterItem, settingsLayoutItem, moduleFilterLayoutItem, searchLayoutItem });
            layoutRootGroup.Name = ResourceStrings.DecryptString("", 63720);
            layoutRootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutRootGroup.Size = new Size(766, 392);
            layoutRootGroup.TextVisible = false;
            //
            // treeLayoutItem
            //
            treeLayoutItem.Control = optionsTreeList;
            treeLayoutItem.CustomizationFormText = ResourceStrings.DecryptString("", 60755);
            treeLayoutItem.Location = new Point(0, 48);
            treeLayoutItem.Name = ResourceStrings.DecryptString("", 60755);
            treeLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            treeLayoutItem.Size = new Size(306, 344);
            treeLayoutItem.TextSize = new Size(0, 0);
            treeLayoutItem.TextVisible = false;
            //
            // splitterItem
            //
            splitterItem.AllowHotTrack = true;
            splitterItem.CustomizationFormText = ResourceStrings.DecryptString("", 59955);
            splitterItem.Location = new Point(306, 0);
            splitterItem.Name = ResourceStrings.DecryptString("", 59955);
            splitterItem.Size = new Size(10, 392);
            //
            // settingsLayoutItem
            //
            settingsLayoutItem.Control = settingsGroupControl;
            settingsLayoutItem.CustomizationFormText = ResourceStrings.DecryptString("", 63183);
            settingsLayoutItem.Location = new Point(316, 0);
            settingsLayoutItem.MinSize = new Size(450, 20);
            settingsLayoutItem.Name = ResourceStrings.DecryptString("", 63183);
            settingsLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            settingsLayoutItem.Size = new Size(450, 392);
            settingsLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
            settingsLayoutItem.TextSize = new Size(0, 0);
            settingsLayoutItem.TextVisible = false;
            //
            // moduleFilterLayoutItem
            //
            moduleFilterLayoutItem.Control = moduleFilterLookUp;
            moduleFilterLayoutItem.Location = new Point(0, 0);
            moduleFilterLayoutItem.Name = ResourceStrings.DecryptString("", 58086);
            moduleFilterLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            moduleFilterLayoutItem.Size = new Size(306, 24);
            moduleFilterLayoutItem.Text = ResourceStrings.DecryptString("", 59347);
            moduleFilterLayoutItem.TextSize = new Size(38, 13);
            //
            // searchLayoutItem
            //
            searchLayoutItem.Control = searchButtonEdit;
            searchLayoutItem.Location = new Point(0, 24);
            searchLayoutItem.Name = ResourceStrings.DecryptString("", 59818);
            searchLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            searchLayoutItem.Size = new Size(306, 24);
            searchLayoutItem.Text = ResourceStrings.DecryptString("", 58545);
            searchLayoutItem.TextSize = new Size(38, 13);
            //
            // saveWorker
            //
            saveWorker.WorkerReportsProgress = false;
            saveWorker.WorkerSupportsCancellation = false;
            saveWorker.DoWork += OnSaveWorkerDoWork;
            saveWorker.RunWorkerCompleted += OnSaveWorkerCompleted;
            //
            // barManager
            //
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Images = barImages;
            barManager.Items.AddRange(new BarItem[] { copyBarButtonItem, pasteBarButtonItem });
            barManager.MaxItemId = 17;
            //
            // barDockControlTop
            //
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new Size(784, 0);
            //
            // barDockControlBottom
            //
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 442);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new Size(784, 0);
            //
            // barDockControlLeft
            //
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new Size(0, 442);
            //
            // barDockControlRight
            //
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(784, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new Size(0, 442);
            //
            // barImages
            //
            barImages.ImageStream = (ImageCollectionStreamer)resources.GetObject(ResourceStrings.DecryptString("", 61298));
            barImages.InsertGalleryImage(ResourceStrings.DecryptString("", 63519), ResourceStrings.DecryptString("", 63710), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 63710)), 0);
            barImages.Images.SetKeyName(0, ResourceStrings.DecryptString("", 63519));
            barImages.InsertGalleryImage(ResourceStrings.DecryptString("", 62569), ResourceStrings.DecryptString("", 57354), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.DecryptString("", 57354)), 1);
            barImages.Images.SetKeyName(1, ResourceStrings.DecryptString("", 62569));
            //
            // copyBarButtonItem
            //
            copyBarButtonItem.Caption = ResourceStrings.DecryptString("", 60350);
            copyBarButtonItem.Id = 14;
            copyBarButtonItem.ImageOptions.ImageIndex = 0;
            copyBarButtonItem.Name = ResourceStrings.DecryptString("", 60589);
            copyBarButtonItem.ItemClick += OnCopyItemClick;
            //
            // pasteBarButtonItem
            //
            pasteBarButtonItem.Caption = ResourceStrings.DecryptString("", 60885);
            pasteBarButtonItem.Id = 15;
            pasteBarButtonItem.ImageOptions.ImageIndex = 1;
            pasteBarButtonItem.Name = ResourceStrings.DecryptString("", 63466);
            pasteBarButtonItem.ItemClick += OnPasteItemClick;
            //
            // treePopupMenu
            //
            treePopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(copyBarButtonItem), new LinkPersistInfo(pasteBarButtonItem) });
            treePopupMenu.Manager = barManager;
            treePopupMenu.Name = ResourceStrings.DecryptString("", 59153);
            treePopupMenu.BeforePopup += OnPopupBeforePopup;
            //
            // OptionsForm
            //
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(784, 442);
            Controls.Add(applyButton);
            Controls.Add(cancelButton);
            Controls.Add(okButton);
            Controls.Add(autoSaveCheckEdit);
            Controls.Add(layoutControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            IconOptions.ShowIcon = false;
            KeyPreview = true;
            MinimizeBox = false;
            MinimumSize = new Size(786, 474);
            Name = ResourceStrings.DecryptString("", 61460);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = ResourceStrings.DecryptString("", 61712);
            FormClosing += OnFormClosing;
            FormClosed += OnFormClosed;
            Load += OnFormLoad;
            Shown += OnFormShown;
            KeyDown += OnFormKeyDown;
            ((ISupportInitialize)autoSaveCheckEdit.Properties).EndInit();
            ((ISupportInitialize)settingsGroupControl).EndInit();
            settingsGroupControl.ResumeLayout(false);
            ((ISupportInitialize)settingsTabControl).EndInit();
            ((ISupportInitialize)optionsTreeList).EndInit();
            ((ISupportInitialize)treeImages).EndInit();
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)searchButtonEdit.Properties).EndInit();
            ((ISupportInitialize)moduleFilterLookUp.Properties).EndInit();
            ((ISupportInitialize)layoutRootGroup).EndInit();
            ((ISupportInitialize)treeLayoutItem).EndInit();
            ((ISupportInitialize)splitterItem).EndInit();
            ((ISupportInitialize)settingsLayoutItem).EndInit();
            ((ISupportInitialize)moduleFilterLayoutItem).EndInit();
            ((ISupportInitialize)searchLayoutItem).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ((ISupportInitialize)barImages).EndInit();
            ((ISupportInitialize)treePopupMenu).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }

    #endregion
}
