/*
 * Shows indicator values for the selected data source in a DevExpress tree list, or shows favorite
 * parameters as editors in a flow layout. The source combo chooses auto-select, trips selector or
 * database. ReloadForSourceChange rebuilds the node list through BuildNodes and AddParameterNodes
 * when the structure changes, then fills values from the viewer's current params or from the
 * newest matching OnlineInfo. For the trips selector, stage values are also fetched on a
 * background worker, and the completion handler applies them only if the session still matches.
 * Favorites, source choice, toolbar visibility and node expansion flags go to and from
 * ViewSettings in the settings handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.ValuesIndicator;
using ZennoDor.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using IZennoDor = GarraTix.IZennoDor;

namespace ZennoDor.UI.Modules.ValuesIndicator
{
    public partial class ValuesIndicatorPanel : ModuleControl
    {
        /// <summary>
        /// Suffixes added to a parameter caption, indexed by the integer value of its addValueType:
        /// 0 adds nothing and 1, 2 and 3 add ".Avg", ".Min" and ".Max", so that integer must stay
        /// within 0..3.
        /// </summary>
        [Translatable]
        public string[] arr_columnNameAdd = { string.Empty, ".Avg", ".Min", ".Max" };
        /// <summary>
        /// Replaces the ToString text of the first SourceType value in the source-type combo built
        /// by OnPanelLoad.
        /// </summary>
        [Translatable]
        public string str_Auto = "Авто";

        /// <summary>
        /// Passed to getSourceItems as the caption of the auto-select entry in the source combo.
        /// </summary>
        [Translatable]
        public string str_Autoselect = "Автовыбор";

        [Translatable]
        public string str_CurrentValues = "Текущие значения";

        /// <summary>
        /// Header caption for the database row under the Source node built by BuildNodes.
        /// </summary>
        [Translatable]
        public string str_DataBase = "База данных";

        /// <summary>
        /// Passed to every IndicatorTreeListNode that BuildNodes and AddParameterNodes create.
        /// </summary>
        [Translatable]
        public string str_Error = "Ошибка";

        [Translatable]
        public string str_FileName = "Имя файла";

        /// <summary>
        /// Root caption BuildNodes uses for the first parameter block when the source type is
        /// DataBase; str_CurrentValues is used otherwise.
        /// </summary>
        [Translatable]
        public string str_LastValues = "Последние значения";

        [Translatable]
        public string str_Source = "Источник";

        [Translatable]
        public string str_SourceType = "Тип источника";

        /// <summary>
        /// Root caption for the second parameter block, which only the trips-selector path
        /// supplies.
        /// </summary>
        [Translatable]
        public string str_StageFromToZeroPoint = "Этап и ступень с нуля";
        /// <summary>
        /// Host used for CreateAga2Obj and given to every node; it must be set before Load, because
        /// OnPanelLoad reloads through it.
        /// </summary>
        internal IZennoDor Shell;
        /// <summary>
        /// Module name restored from settings and handed to getSourceItems to choose the first
        /// selection; RefreshSourceItems clears it once it has auto-selected a source, so it is
        /// used only once.
        /// </summary>
        private string sourceModuleName;
        /// <summary>
        /// Expansion flags for the root nodes. finalNodeExpanded applies when the tree has two
        /// roots, tabular and stage when it has three, and sourceNodeExpanded applies to the last
        /// root in both layouts.
        /// </summary>
        private bool finalNodeExpanded = false;
        private bool tabularNodeExpanded;
        private bool stageNodeExpanded;
        private bool sourceNodeExpanded;
        /// <summary>
        /// Favorite node names. Each name is the composite "name.addValueType.type" built in
        /// AddParameterNodes, so one parameter with two addValueTypes gives two separate favorites.
        /// </summary>
        private readonly HashSet<string> favorites = new HashSet<string>();
        /// <summary>
        /// Disposable object from Shell.CreateAga2Obj. It is recreated on every rebuilding reload,
        /// passed to GetParams and GetStatuses, and captured by each ShellSession.
        /// </summary>
        private IDisposable aga2Object;
        internal Guid currentGroupId;
        /// <summary>
        /// Set by CancelLoading and never reset, so after a cancel RunLoading starts no further
        /// background load.
        /// </summary>
        private bool loadingCancelled;
        /// <summary>
        /// Set when StartLoading has to cancel a busy worker; OnLoadingCompleted sees it and starts
        /// a fresh load instead of applying the old result.
        /// </summary>
        private bool restartPending;
        /// <summary>
        /// Stage values for the trips selector. They are cleared at the start of every reload and
        /// refilled either in ReloadForSourceChange or by a background load that has completed.
        /// </summary>
        private SortedDictionary<string, object> stageParams;
        private SortedDictionary<string, DevSwitchPrmStatusInfo> stageStatuses;
        /// <summary>
        /// Editor given to favorites cells of rows without a name (headers and groups), so those
        /// rows show no check box.
        /// </summary>
        private readonly RepositoryItem emptyRepositoryItem = new RepositoryItem();
        private readonly ImageAttributes imageAttributes = new ImageAttributes();
        /// <summary>
        /// Count of nodes up to and including the Source header, taken before the three source
        /// detail rows are added.
        /// </summary>
        private int nodeCount;
        /// <summary>
        /// List last bound to the tree, updated in OnNodesReloaded; BuildNodes compares a new list
        /// with it and skips rebinding when they match.
        /// </summary>
        private List<IndicatorTreeListNode> currentNodes;
        /// <summary>
        /// Identity of the focused row, captured before rebinding and matched by OnNodesReloaded to
        /// restore focus.
        /// </summary>
        private string focusedDescription;
        private string focusedGroupName;
        private string focusedName;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnName;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barStatus;
        private DevExpress.XtraBars.BarEditItem barEditSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit rpilueSource;
        private DevExpress.XtraBars.BarEditItem barEditSourceType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit rpilueSourceType;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit rpiPictureNull;
        private DevExpress.XtraBars.BarCheckItem bitmShowToolBar;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnFavorites;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rpicheditFavorites;
        private DevExpress.XtraBars.BarCheckItem barCheckItemFavorites;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupFlow;
        private DevExpress.XtraBars.BarCheckItem barCheckItemShowEmpty;
        private DevExpress.XtraBars.BarCheckItem barCheckItemFlowMode;
        private GarraTix.UI.BackgroundWorkerWithToken backgroundWorker;

        public ValuesIndicatorPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the source-type combo with one item per SourceType value, showing str_Auto for the
        /// first value and ToString for the rest. DropDownRows equals the item count, so every
        /// value is visible without scrolling. It then does a full structural reload.
        /// </summary>
        private void OnPanelLoad(object sender, EventArgs e)
        {
            SourceType[] sourceTypes = (SourceType[]) Enum.GetValues(typeof (SourceType));
            var items = new LookUpEditItem[sourceTypes.Length];
            items[0] = new LookUpEditItem(sourceTypes[0], this.str_Auto);
            for (int index = 1; index < items.Length; ++index)
                items[index] = new LookUpEditItem(sourceTypes[index], sourceTypes[index].ToString());
            this.rpilueSourceType.DataSource = items;
            this.rpilueSourceType.DropDownRows = items.Length;
            this.ReloadForSourceChange(this.Shell, SourceChangeType.Structure);
            // Detaches itself so this setup runs only on the first Load.
            this.Load -= new EventHandler(this.OnPanelLoad);
        }

        /// <summary>
        /// Copies saved ViewSettings into the controls and flags; any other settings object is
        /// ignored.
        /// </summary>
        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings viewSettings = e.SettingsObject as ViewSettings;
            if (viewSettings == null)
                return;
            this.sourceModuleName = viewSettings.sourceModuleName;
            // Setting EditValue raises EditValueChanged, which reaches OnSourceEditValueChanged
            // and a reload.
            this.barEditSourceType.EditValue = viewSettings.sourceType;
            this.barStatus.Visible = viewSettings.showSourceMenu;
            // Favorites are restored before EnableFavorites. Changing Checked raises
            // CheckedChanged, which filters and reloads using the favorites set.
            this.SetFavoriteNames(viewSettings.Favorites);
            this.barCheckItemFavorites.Checked = viewSettings.EnableFavorites;
            this.barCheckItemFlowMode.Checked = viewSettings.EnableFlowMode;
            this.finalNodeExpanded = viewSettings.FinalNodeExpanded;
            this.tabularNodeExpanded = viewSettings.TabularNodeExpanded;
            this.stageNodeExpanded = viewSettings.StageNodeExpanded;
            this.sourceNodeExpanded = viewSettings.SourceNodeExpanded;
        }

        /// <summary>
        /// Rebinds the source combo to the current source list and keeps a valid selection.
        /// getSourceItems returns the items and, through currentSource, the index to fall back on.
        /// A selection missing from the new list is dropped. An empty selection is replaced by that
        /// index. A changed or auto-select choice then triggers a full reload; otherwise values are
        /// refreshed visually unless settings are being applied.
        /// </summary>
        internal void RefreshSourceItems(IZennoDor zennoDor, SettingsType settingsType)
        {
            int currentSource = 0;
            LookUpEditItem[] sourceItems = OtherExtenders.getSourceItems((GarraTix.UI.IZennoDor)zennoDor, this.sourceModuleName, this.str_Autoselect, ref currentSource);
            RepositoryItemLookUpEdit sourceRepository = this.rpilueSource;
            sourceRepository.DataSource = sourceItems;
            // Caps the dropdown at 16 rows; for example, 20 sources show 16 rows with a scrollbar
            // and 5 sources show 5.
            sourceRepository.DropDownRows = sourceItems.Length < 16 ? sourceItems.Length : 16;
            object editValue = this.barEditSource.EditValue;
            // The handler is detached around each EditValue assignment, so these corrections do
            // not start a reload of their own; the single reload comes at the end.
            if (this.barEditSource.EditValue != null && !sourceItems.Any(this.IsCurrentSource))
            {
                this.barEditSource.EditValueChanged -= new EventHandler(this.OnSourceEditValueChanged);
                this.barEditSource.EditValue = null;
                this.barEditSource.EditValueChanged += new EventHandler(this.OnSourceEditValueChanged);
            }
            if ((this.barEditSource.EditValue == null) && (sourceItems.Length > currentSource))
            {
                barEditSource.EditValueChanged -= OnSourceEditValueChanged;
                barEditSource.EditValue = sourceItems[currentSource].Value;
                this.barEditSource.EditValueChanged += new EventHandler(this.OnSourceEditValueChanged);
                // The saved module name has now done its job; clearing it stops later refreshes
                // from forcing it again.
                this.sourceModuleName = null;
            }
            bool isAutoSelect = this.barEditSource.EditValue != null && ((SourceModuleInfo) this.barEditSource.EditValue).type == SourceModuleInfo.Type.AutoSelect;
            // The source combo is hidden when there is at most one source to choose from.
            this.barEditSource.Visibility = (sourceItems.Length > 1 ? BarItemVisibility.Always : BarItemVisibility.Never);
            // editValue is compared by reference with the value held on entry. Auto-select always
            // reloads, because the device it resolves to can change even when the combo value does
            // not.
            if (isAutoSelect || this.barEditSource.EditValue != editValue)
            {
                // Passing barEditSource as sender makes the reload SourcesRefresh, which rebuilds
                // the nodes.
                this.OnSourceEditValueChanged(this.barEditSource, EventArgs.Empty);
                return;
            }
            // While settings are being applied (InSetSettings), the visual reload is left out.
            if (!settingsType.HasFlag(SettingsType.InSetSettings))
                this.ReloadForSourceChange(zennoDor, SourceChangeType.Visual);
        }

        /// <summary>
        /// Chooses per-cell editors. Name cells of nodes that can show as a progress bar use the
        /// node's own CellEditItem, and favorites cells of nameless rows get the empty item so no
        /// check box is drawn.
        /// </summary>
        private void OnCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column == treeListColumnName)
            {
                IndicatorTreeListNode recordByNode = (IndicatorTreeListNode) ((TreeList) sender).GetDataRecordByNode(e.Node);
                if (recordByNode.CanShowAsProgressBar)
                    e.RepositoryItem = recordByNode.CellEditItem;
            }
            else
            {
                if (e.Column != treeListColumnFavorites)
                    return;
                IndicatorTreeListNode recordByNode = (IndicatorTreeListNode) ((TreeList) sender).GetDataRecordByNode(e.Node);
                e.RepositoryItem = string.IsNullOrWhiteSpace(recordByNode.name) ? this.emptyRepositoryItem : this.rpicheditFavorites;
            }
        }

        /// <summary>
        /// Shared EditValueChanged handler for both combos. The source-type combo is shown only
        /// when the selected source is a database. A change in the source combo rebuilds the nodes,
        /// while a change in the type combo only refreshes values.
        /// </summary>
        private void OnSourceEditValueChanged(object sender, EventArgs e)
        {
            BarItemVisibility value = BarItemVisibility.Never;
            if (barEditSource.EditValue != null && ((SourceModuleInfo)barEditSource.EditValue).type == SourceModuleInfo.Type.DataBase)
                value = BarItemVisibility.Always;
            barEditSourceType.Visibility = value;
            this.ReloadForSourceChange(Shell, sender == barEditSource ? SourceChangeType.SourcesRefresh : SourceChangeType.Visual);
        }

        /// <summary>
        /// Stops loading for good. The flag is set before CancelAsync, so OnLoadingDoWork reports
        /// the run as cancelled and RunLoading refuses any restart.
        /// </summary>
        internal void CancelLoading()
        {
            this.loadingCancelled = true;
            GarraTix.UI.BackgroundWorkerWithToken worker = backgroundWorker;
            worker.CancelAsync();
            if (this.aga2Object != null)
            {
                this.aga2Object.Dispose();
                this.aga2Object = null;
            }
        }

        /// <summary>
        /// Central reload. It clears stage values, resolves the selected source (Empty when none is
        /// selected), and on a structural change rebuilds the nodes with a new aga2Object. It then
        /// fills values for the source kind. Visual and Values changes keep the existing nodes and
        /// aga2Object.
        /// </summary>
        internal void ReloadForSourceChange(IZennoDor shell, SourceChangeType sourceChangeType)
        {
            this.stageParams = null;
            this.stageStatuses = null;
            SourceModuleInfo sourceModuleInfo = this.barEditSource.EditValue != null ? (SourceModuleInfo) this.barEditSource.EditValue : SourceModuleInfo.Empty;
            bool rebuild = sourceChangeType != SourceChangeType.Visual && sourceChangeType != SourceChangeType.Values;
            if (rebuild)
            {
                if(aga2Object != null)
                {
                    aga2Object.Dispose();
                    aga2Object = null;
                }
                // CreateAga2Obj is called on this.Shell, not on the shell parameter.
                aga2Object = this.Shell.CreateAga2Obj(false);
            }
            switch (sourceModuleInfo.type)
            {
                case SourceModuleInfo.Type.AutoSelect:
                    SourceInfo sourceInfo;
                    Guid dsGroupId = shell.Viewer.GetCurrentDSGroupOrDevice(out sourceInfo);
                    // Auto-select prefers the trips selector when it has a group and either the
                    // database side has source info or has no group; otherwise it falls through to
                    // the database handling for the current database group.
                    if (shell.Viewer.GetCurrentTSGroupOrDevice() != Guid.Empty && (sourceInfo != null || dsGroupId == Guid.Empty))
                        goto case SourceModuleInfo.Type.TripsSelector;
                    this.currentGroupId = dsGroupId;
                    if (rebuild)
                        this.BuildNodes(SourceModuleInfo.Type.DataBase, shell.Viewer.GetDevPrmsGroupInfoArray(this.currentGroupId, DevPrmsType.IndicatorValues, ImagesSize.DeviceIcon16x16), null);
                    OnlineInfo onlineInfo = null;
                    OnlineInfo[] onlineInfoArray = shell.Viewer.GetOnlineInfoArray(currentGroupId);
                    if (onlineInfoArray != null)
                        onlineInfo = onlineInfoArray.OrderBy(e => e.finalFields.LastUDT).ThenByDescending(e => e.sourceType).ThenBy(e => e.binFormatType).ThenByDescending(e => e.dataBaseGuid).LastOrDefault();
                    this.ShowOnlineValues(shell, onlineInfo);
                    break;
                case SourceModuleInfo.Type.TripsSelector:
                    this.currentGroupId = shell.Viewer.GetCurrentTSGroupOrDevice();
                    if (rebuild)
                        this.BuildNodes(SourceModuleInfo.Type.TripsSelector, shell.Viewer.GetDevPrmsGroupInfoArray(DevPrmsType.TimeSpan, ImagesSize.DeviceIcon16x16), shell.Viewer.GetDevPrmsGroupInfoArray(DevPrmsType.StageFromToZeroPoint, ImagesSize.DeviceIcon16x16));
                    var session = this.CreateSession(shell);
                    if (session != null)
                    {
                        // Fetches stage values at once (third argument false) so they can be shown
                        // before the background load finishes.
                        var tuple = shell.Viewer.GetParams(session.ReportPeriod.startDateTime, session.ReportPeriod.endDateTime, false, session.Subscription);
                        if (tuple != null)
                        {
                            this.stageParams = tuple.Item1;
                            this.stageStatuses = tuple.Item2;
                        }
                    }
                    // A background load starts only when the selector is idle; ShowCurrentValues
                    // runs either way with whatever stage values are present.
                    if (!shell.Viewer.TripsSelectorIsBusy())
                        this.StartLoading(shell);
                    this.ShowCurrentValues(shell);
                    break;
                case SourceModuleInfo.Type.DataBase:
                    this.currentGroupId = shell.Viewer.GetCurrentDSGroupOrDevice();
                    if (rebuild)
                        this.BuildNodes(SourceModuleInfo.Type.DataBase, shell.Viewer.GetDevPrmsGroupInfoArray(this.currentGroupId, DevPrmsType.IndicatorValues, ImagesSize.DeviceIcon16x16), null);
                    OnlineInfo recent = null;
                    OnlineInfo[] onlineInfoArray1 = shell.Viewer.GetOnlineInfoArray(currentGroupId);
                    if (onlineInfoArray1 != null)
                    {
                        // Unboxes the type combo value, so the combo must hold a SourceType before
                        // a database source is shown.
                        SourceType requestedType = (SourceType) this.barEditSourceType.EditValue;
                        // Auto keeps every entry for the selected database; any other type also
                        // requires a matching sourceType. The ordering that follows matches the
                        // auto-select case but leaves out the guid tie-break, because all entries
                        // share one guid here.
                        IEnumerable<OnlineInfo> filtered = requestedType == SourceType.Auto
                            ? onlineInfoArray1.Where(e => e.dataBaseGuid == sourceModuleInfo.guid)
                            : onlineInfoArray1.Where(e => e.dataBaseGuid == sourceModuleInfo.guid && e.sourceType == requestedType);
                        recent = filtered.OrderBy(e => e.finalFields.LastUDT).ThenByDescending(e => e.sourceType).ThenBy(e => e.binFormatType).LastOrDefault();
                    }
                    this.ShowOnlineValues(shell, recent);
                    break;
                default:
                    // Other source kinds fill no values; the nodes stay bound and only the stage
                    // values have been cleared.
                    return;
            }
        }

        /// <summary>
        /// Builds the flat node list with sequential IDs from 1, and with parent 0 for the roots.
        /// Given two plain parameters and no prms2, the list is: 1 header, 2 and 3 parameters, 4
        /// Source header, then 5 to 7 the Database, Source type and File name rows, giving two
        /// roots. With both arrays there are three roots, which matches the expansion switch below.
        /// </summary>
        private void BuildNodes(SourceModuleInfo.Type sourceType, DevPrmsGroupInfo[] prms, DevPrmsGroupInfo[] prms2)
        {
            List<IndicatorTreeListNode> treeListNodeList = new List<IndicatorTreeListNode>();
            int id = 1;
            int parentId;
            if (prms != null)
            {
                parentId = id;
                treeListNodeList.Add(new IndicatorTreeListNode(this.Shell, null, null, null, null,
                    sourceType == SourceModuleInfo.Type.DataBase ? this.str_LastValues : this.str_CurrentValues,
                    true, null, null, this.str_Error, 0.0d, 0.0d, id++, 0));
                this.AddParameterNodes(prms, treeListNodeList, ref id, parentId);
            }
            if (prms2 != null)
            {
                parentId = id;
                treeListNodeList.Add(new IndicatorTreeListNode(this.Shell, null, null, null, null,
                    this.str_StageFromToZeroPoint, true, null, null, this.str_Error, 0.0d, 0.0d, id++, 0));
                this.AddParameterNodes(prms2, treeListNodeList, ref id, parentId);
            }
            parentId = id;
            treeListNodeList.Add(new IndicatorTreeListNode(this.Shell, null, null, null, null, this.str_Source, true, null, null, this.str_Error, 0.0d, 0.0d, id++, 0));
            this.nodeCount = treeListNodeList.Count;
            treeListNodeList.Add(new IndicatorTreeListNode(this.Shell, null, null, null, null, this.str_DataBase, true, null, null, this.str_Error, 0.0d, 0.0d, id++, parentId));
            treeListNodeList.Add(new IndicatorTreeListNode(this.Shell, null, null, null, null, this.str_SourceType, true, null, null, this.str_Error, 0.0d, 0.0d, id++, parentId));
            treeListNodeList.Add(new IndicatorTreeListNode(this.Shell, null, null, null, null, this.str_FileName, true, null, null, this.str_Error, 0.0d, 0.0d, id++, parentId));
            // An identical list is not rebound, which keeps focus, scroll position and expansion
            // as they are.
            if (CustomTreeListNode.sameList(treeListNodeList, this.currentNodes))
                return;
            // The focused row is recorded before Nodes.Clear so OnNodesReloaded can find its match
            // in the new list.
            IndicatorTreeListNode recordByNode = (IndicatorTreeListNode)treeList.GetDataRecordByNode(treeList.FocusedNode);
            if (recordByNode != null)
            {
                focusedDescription = recordByNode.Description;
                focusedGroupName = recordByNode.groupName;
                focusedName = recordByNode.name;
            }
            treeList.Nodes.Clear();
            treeList.DataSource = treeListNodeList;
            if (treeList.Nodes != null)
            {
                // Root counts other than 2 or 3 (only the Source block, when both arrays are null)
                // restore no expansion state.
                switch (treeList.Nodes.Count)
                {
                    case 2:
                        if (finalNodeExpanded)
                            treeList.Nodes[0].ExpandAll();
                        if (sourceNodeExpanded)
                            treeList.Nodes[1].ExpandAll();
                        break;
                    case 3:
                        if (tabularNodeExpanded)
                            treeList.Nodes[0].ExpandAll();
                        if (stageNodeExpanded)
                            treeList.Nodes[1].ExpandAll();
                        if (sourceNodeExpanded)
                            treeList.Nodes[2].ExpandAll();
                        break;
                }
            }
            // Reapplies the favorites filter to the new nodes using the toolbar favorites toggle.
            this.ApplyFlowMode(barCheckItemFavorites.Checked);
        }

        /// <summary>
        /// Records expansion changes for the root nodes, raised by both AfterExpand and
        /// AfterCollapse. It uses the same two- and three-root layouts that BuildNodes restores,
        /// and ignores every other node.
        /// </summary>
        private void OnNodeExpandedChanged(object sender, NodeEventArgs e)
        {
            if (treeList.Nodes == null)
                return;
            switch (treeList.Nodes.Count)
            {
                case 2:
                    if (e.Node == treeList.Nodes[0])
                    {
                        this.finalNodeExpanded = e.Node.Expanded;
                        return;
                    }
                    if (e.Node != treeList.Nodes[1])
                        break;
                    this.sourceNodeExpanded = e.Node.Expanded;
                    break;
                case 3:
                    if (e.Node == treeList.Nodes[0])
                    {
                        this.tabularNodeExpanded = e.Node.Expanded;
                        break;
                    }
                    if (e.Node == treeList.Nodes[1])
                    {
                        this.stageNodeExpanded = e.Node.Expanded;
                        break;
                    }
                    if (e.Node != treeList.Nodes[2])
                        break;
                    this.sourceNodeExpanded = e.Node.Expanded;
                    break;
            }
        }

        /// <summary>
        /// Runs after a rebind. It stores the bound list as currentNodes, then tries to refocus the
        /// old row: first a non-group node with the same name, then a group with the same
        /// groupName, then any node with the same Description.
        /// </summary>
        private void OnNodesReloaded(object sender, EventArgs e)
        {
            List<IndicatorTreeListNode> source = this.treeList.DataSource as List<IndicatorTreeListNode>;
            this.currentNodes = source;
            IndicatorTreeListNode indicatorTreeListNode = null;
            string name = this.focusedName;
            if (name != null)
                indicatorTreeListNode = currentNodes.FirstOrDefault(this.MatchesFocusedName);
            if (indicatorTreeListNode == null && focusedGroupName != null)
                indicatorTreeListNode = currentNodes.FirstOrDefault(this.MatchesFocusedGroupName);
            if (indicatorTreeListNode == null && focusedDescription != null)
                indicatorTreeListNode = currentNodes.FirstOrDefault(this.MatchesFocusedDescription);
            if (indicatorTreeListNode != null)
            {
                TreeListNode nodeByKeyId = this.treeList.FindNodeByKeyID(indicatorTreeListNode.ID);
                if (nodeByKeyId != null)
                    this.treeList.FocusedNode = nodeByKeyId;
            }
        }

        /// <summary>
        /// Appends nodes for one parameter array. A plain DevPrmInfo becomes a leaf under parentId.
        /// A group becomes a node under parentId and its parameters become leaves under the group's
        /// ID. id advances through ref so IDs stay unique across calls, and each leaf's Favorites
        /// flag is taken from the favorites set.
        /// </summary>
        private void AddParameterNodes(DevPrmsGroupInfo[] groups, List<IndicatorTreeListNode> nodes, ref int id, int parentId)
        {
            // Disposes the flow editors built for the previous nodes; UpdateFavoriteEditor creates
            // new ones on demand.
            this.ClearLayoutItems();
            for (int index = 0; index < groups.Length; ++index)
            {
                DevPrmsGroupInfo devPrmsGroupInfo = groups[index];
                if (devPrmsGroupInfo is DevPrmInfo)
                {
                    DevPrmInfo devPrmInfo = (DevPrmInfo)devPrmsGroupInfo;
                    IndicatorTreeListNode item = new IndicatorTreeListNode(this.Shell,
                        null, devPrmInfo.name + ".addValueType." + devPrmInfo.addValueType.ToString(), devPrmInfo.alias, null,
                        devPrmInfo.caption + this.arr_columnNameAdd[(int)devPrmInfo.addValueType],
                        false, devPrmInfo.format, devPrmInfo.unit, this.str_Error, devPrmInfo.min, devPrmInfo.max,
                        id++, parentId);
                    item.Favorites = favorites.Contains(item.name);
                    nodes.Add(item);
                }
                else
                {
                    int groupId = id;
                    nodes.Add(new IndicatorTreeListNode(this.Shell, devPrmsGroupInfo.name, null, null, null,
                        devPrmsGroupInfo.caption, true, null, null, this.str_Error, 0.0d, 0.0d, id++, parentId));
                    DevPrmInfo[] devPrmInfoArray = devPrmsGroupInfo.devPrmInfoArray;
                    for (int index2 = 0; index2 < devPrmInfoArray.Length; ++index2)
                    {
                        DevPrmInfo devPrmInfo = devPrmInfoArray[index2];
                        IndicatorTreeListNode item = new IndicatorTreeListNode(this.Shell,
                            devPrmsGroupInfo.name, devPrmInfo.name + ".addValueType." + devPrmInfo.addValueType.ToString(), devPrmInfo.alias,
                            devPrmsGroupInfo.caption, devPrmInfo.caption + this.arr_columnNameAdd[(int)devPrmInfo.addValueType],
                            false, devPrmInfo.format, devPrmInfo.unit, this.str_Error, devPrmInfo.min, devPrmInfo.max,
                            id++, groupId);
                        item.Favorites = favorites.Contains(item.name);
                        nodes.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the control of each flow-layout item inside one BeginUpdate/EndUpdate pair.
        /// Each item is cast to LayoutControlItem, so the group must hold only control items.
        /// </summary>
        private void ClearLayoutItems()
        {
            layoutGroupFlow.BeginUpdate();
            // The controls are collected into an array before disposal, so the loop does not
            // enumerate Items while controls are being disposed.
            Control[] controls = layoutGroupFlow.Items.Cast<BaseLayoutItem>().Select(item => ((LayoutControlItem)item).Control).ToArray();
            for (int index = 0; index < controls.Length; ++index)
                controls[index].Dispose();
            layoutGroupFlow.EndUpdate();
        }

        /// <summary>
        /// Fills live values from the viewer plus any stored stage values into the bound nodes,
        /// then repaints; it does nothing while the tree is bound to something other than a node
        /// list.
        /// </summary>
        private void ShowCurrentValues(IZennoDor shell)
        {
            List<IndicatorTreeListNode> nodes = treeList.DataSource as List<IndicatorTreeListNode>;
            if (nodes == null)
                return;
            this.FillNodeValues(shell, nodes, shell.Viewer.GetParams(false, aga2Object), shell.Viewer.GetStatuses(false, aga2Object),
                stageParams, stageStatuses, shell.Viewer.GetSourceInfo());
            treeList.Refresh();
        }

        /// <summary>
        /// Fills the nodes from one OnlineInfo, using its last source-info entry; when recent is
        /// null, all sources are passed as null.
        /// </summary>
        private void ShowOnlineValues(IZennoDor shell, OnlineInfo recent)
        {
            List<IndicatorTreeListNode> nodes = treeList.DataSource as List<IndicatorTreeListNode>;
            if (nodes == null)
                return;
            if (recent != null)
            {
                this.FillNodeValues(shell, nodes, recent.finalParams, recent.finalStatuses, null, null, recent.sourceInfoArray.LastOrDefault());
            }
            else
            {
                this.FillNodeValues(shell, nodes, null, null, null, null, null);
            }
            treeList.Refresh();
        }

        /// <summary>
        /// Syncs the flow-layout editor of a favorite node, reusing the layout item found by node
        /// name or creating one. Non-favorites and nameless nodes are skipped.
        /// </summary>
        private void UpdateFavoriteEditor(IndicatorTreeListNode node)
        {
            if (string.IsNullOrWhiteSpace(node.name))
                return;
            bool flag = favorites.Contains(node.name);
            if (!flag)
                return;

            LayoutControlItem layoutControlItem =
                layoutGroupFlow.Items.FindByName(node.name) as LayoutControlItem;

            BaseEdit baseEdit = layoutControlItem != null ? (BaseEdit) layoutControlItem.Control : CreateValueEditor(node);
            // EditValue is compared by reference. The editor is reset to null before the new value
            // is assigned, and text-only nodes get DisplayText instead.
            if (node.CanShowAsProgressBar && baseEdit.EditValue != node.Value)
            {
                baseEdit.EditValue = null;
                baseEdit.EditValue = node.Value;
                return;
            }
            baseEdit.Text = node.DisplayText;
        }

        /// <summary>
        /// Creates a flow-layout editor for a node and adds it to the flow group under a label.
        /// Progress-bar nodes get an editor cloned from their CellEditItem. Others get a
        /// button-less, unfocusable ButtonEdit with its text box hidden, whose text is reset to
        /// node.DisplayText on every paint unless EditValue is an empty string.
        /// </summary>
        private BaseEdit CreateValueEditor(IndicatorTreeListNode node)
        {
            BaseEdit baseEdit;
            if (node.CanShowAsProgressBar)
            {
                baseEdit = node.CellEditItem.CreateEditor();
                baseEdit.Properties.Assign(node.CellEditItem);
            }
            else
            {
                ButtonEdit buttonEdit = new ButtonEdit()
                {
                    Properties =
                    {
                        TextEditStyle = TextEditStyles.HideTextEditor
                    }
                };
                buttonEdit.Properties.AllowFocused = false;
                buttonEdit.Properties.Buttons.Clear();
                baseEdit = buttonEdit;
                baseEdit.Paint += (s, e) =>
                {
                    if ((s as BaseEdit)?.EditValue as string != string.Empty)
                        (s as BaseEdit).Text = node.DisplayText;
                };
            }
            baseEdit.Name = node.name;
            baseEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // Locks the editor to its current size so the flow layout cannot stretch or shrink it.
            baseEdit.MaximumSize = baseEdit.MinimumSize = baseEdit.Size;
            // Replaces the display text with node.DisplayText for any value other than an empty
            // string.
            baseEdit.CustomDisplayText += (s, e) =>
            {
                if (e.Value as string != string.Empty)
                    e.DisplayText = node.DisplayText;
            };
            layoutGroupFlow.BeginUpdate();
            // The label is "group: description:"; for example, group "Pump" with description
            // "Flow" gives "Pump: Flow:", and a node without a group gives "Flow:".
            string prefix = string.IsNullOrWhiteSpace(node.groupDescription) ? string.Empty : node.groupDescription + ": ";
            LayoutControlItem layoutControlItem = layoutGroupFlow.AddItem(prefix + node.Description + ":", baseEdit);
            // The item name equals node.name; UpdateFavoriteEditor and OnFavoriteCheckedChanged
            // use FindByName with it.
            layoutControlItem.Name = node.name;
            layoutControlItem.TextVisible = true;
            layoutControlItem.SizeConstraintsType = SizeConstraintsType.Default;
            layoutGroupFlow.EndUpdate();
            return baseEdit;
        }

        /// <summary>
        /// Draws an image right-aligned 2 px from the right edge and centered vertically. An image
        /// that fits is drawn unscaled. A larger one is scaled to fit with its aspect ratio kept;
        /// the cross-multiplied check picks the limiting side without division. For example, a
        /// 40x20 image in 30x30 bounds gives 1200 &gt;= 600, so it is drawn at 30x15 with y = Top +
        /// 7.
        /// </summary>
        private static void DrawImageAtRight(Image image, Graphics graphics, Rectangle outerBounds)
        {
            int num1;
            int num2;
            if (image.Width <= outerBounds.Width && image.Height <= outerBounds.Height)
            {
                graphics.DrawImageUnscaledAndClipped(image,
                    new Rectangle(outerBounds.Right - image.Width - 2,
                        outerBounds.Top + (outerBounds.Height - image.Height) / 2,
                        image.Width, image.Height));
                return;
            }
            if (image.Width * outerBounds.Height >= outerBounds.Width * image.Height)
            {
                num1 = outerBounds.Width;
                // MidpointRounding.AwayFromZero rounds a half-pixel result such as 7.5 up to 8.
                num2 = (int) Math.Round((double) (outerBounds.Width * image.Height) / image.Width,
                    MidpointRounding.AwayFromZero);
            }
            else
            {
                num1 = (int) Math.Round((double) (outerBounds.Height * image.Width) / image.Height,
                    MidpointRounding.AwayFromZero);
                num2 = outerBounds.Height;
            }
            graphics.DrawImage(image, outerBounds.Right - num1 - 2,
                outerBounds.Top + (outerBounds.Height - num2) / 2,
                num1, num2);
        }

        /// <summary>
        /// A right-click opens the context menu at the cursor, converted from tree coordinates to
        /// screen coordinates.
        /// </summary>
        private void OnTreeListMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            popupMenu.ShowPopup((sender as TreeList).PointToScreen(e.Location));
        }

        /// <summary>
        /// Syncs the menu's toolbar check with the bar's current visibility before the menu opens.
        /// </summary>
        private void OnPopupMenuPopup(object sender, EventArgs e)
        {
            this.bitmShowToolBar.Checked = this.barStatus.Visible;
        }

        private void OnShowToolBarItemClick(object sender, ItemClickEventArgs e)
        {
            this.barStatus.Visible = !this.barStatus.Visible;
        }

        /// <summary>
        /// Favorites toggle on the toolbar. It mirrors its state to the menu item, filters the
        /// tree, and does a full reload. The equality check stops recursion: setting the menu item
        /// raises OnFavoritesMenuCheckedChanged, which finds both equal and returns.
        /// </summary>
        private void OnFavoritesCheckedChanged(object sender, ItemClickEventArgs e)
        {
            BarCheckItem item = (BarCheckItem) sender;
            if (this.barCheckItemShowEmpty.Checked != item.Checked)
                this.barCheckItemShowEmpty.Checked = item.Checked;
            this.ApplyFlowMode(item.Checked);
            this.ReloadForSourceChange(this.Shell, SourceChangeType.Structure);
        }

        /// <summary>
        /// Menu copy of the favorites toggle; it pushes its state to the toolbar item, whose
        /// handler does the real work.
        /// </summary>
        private void OnFavoritesMenuCheckedChanged(object sender, ItemClickEventArgs e)
        {
            BarCheckItem barCheckItem = (BarCheckItem) sender;
            if (this.barCheckItemFavorites.Checked == barCheckItem.Checked)
                return;
            this.barCheckItemFavorites.Checked = barCheckItem.Checked;
        }

        /// <summary>
        /// CheckedChanged of the in-place favorites editor. The editor's parent is the tree, and
        /// the focused row is the one being edited. Checking adds the name. Unchecking removes it
        /// and disposes its flow editor. PostEditor commits the cell value.
        /// </summary>
        private void OnFavoriteCheckedChanged(object sender, EventArgs e)
        {
            CheckEdit checkEdit = (CheckEdit) sender;
            TreeList tree = (TreeList) checkEdit.Parent;
            IndicatorTreeListNode node = (IndicatorTreeListNode) tree.GetDataRecordByNode(tree.FocusedNode);
            if (string.IsNullOrWhiteSpace(node.name))
                return;
            if (checkEdit.Checked)
            {
                favorites.Add(node.name);
            }
            else
            {
                favorites.Remove(node.name);
                layoutGroupFlow.BeginUpdate();
                LayoutControlItem layoutControlItem = (LayoutControlItem) layoutGroupFlow.Items.FindByName(node.name);
                if (layoutControlItem != null)
                    layoutControlItem.Control.Dispose();
                layoutGroupFlow.EndUpdate();
            }
            tree.PostEditor();
        }

        /// <summary>
        /// Writes the panel state into ViewSettings. The source is saved as a module name resolved
        /// from its guid, or null when nothing is selected or the module is unknown.
        /// </summary>
        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings viewSettings = e.SettingsObject as ViewSettings;
            if (viewSettings == null)
                return;
            string moduleName = null;
            if (this.barEditSource.EditValue != null)
            {
                ModuleInfo moduleInfo = e.ShellProvider.GetModuleInfo(((SourceModuleInfo) this.barEditSource.EditValue).guid);
                if (moduleInfo != null)
                    moduleName = moduleInfo.Name;
            }
            viewSettings.sourceModuleName = moduleName;
            viewSettings.sourceType = (SourceType) this.barEditSourceType.EditValue;
            viewSettings.showSourceMenu = this.barStatus.Visible;
            viewSettings.Favorites = this.GetFavoriteNames();
            viewSettings.EnableFavorites = this.barCheckItemFavorites.Checked;
            viewSettings.EnableFlowMode = this.barCheckItemFlowMode.Checked;
            viewSettings.FinalNodeExpanded = this.finalNodeExpanded;
            viewSettings.TabularNodeExpanded = this.tabularNodeExpanded;
            viewSettings.StageNodeExpanded = this.stageNodeExpanded;
            viewSettings.SourceNodeExpanded = this.sourceNodeExpanded;
        }

        /// <summary>
        /// Returns a new array of the favorite names, in the set's order.
        /// </summary>
        internal string[] GetFavoriteNames()
        {
            return favorites.ToArray<string>();
        }

        /// <summary>
        /// Shows only favorites (and their ancestors) or every node. Focus is cleared before
        /// filtering, then restored, or moved to the nearest visible neighbour if the old node is
        /// now hidden. The flow-mode menu item appears only in favorites mode, the flow layout
        /// needs both toggles, and the favorites column is hidden while only favorites are shown.
        /// </summary>
        internal void ApplyFlowMode(bool favoritesOnly)
        {
            TreeListNode focusedNode = this.treeList.FocusedNode;
            this.treeList.FocusedNode = null;
            this.treeList.BeginUpdate();
            this.FilterNodes(favoritesOnly, this.treeList.Nodes);
            this.treeList.EndUpdate();
            this.treeList.BeginUpdate();
            this.FilterNodes(favoritesOnly, this.treeList.Nodes);
            this.treeList.EndUpdate();
            if (focusedNode != null)
            {
                if (focusedNode.Visible)
                {
                    this.treeList.FocusedNode = focusedNode;
                }
                else
                {
                    TreeListNode treeListNode = focusedNode.NextVisibleNode ?? focusedNode.PrevVisibleNode;
                    if (treeListNode != null)
                        this.treeList.FocusedNode = treeListNode;
                }
            }
            this.treeList.MakeNodeVisible(this.treeList.FocusedNode);
            this.barCheckItemFlowMode.Visibility = favoritesOnly ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.ShowFlowLayout(favoritesOnly && this.barCheckItemFlowMode.Checked);
            this.treeListColumnFavorites.Visible = !favoritesOnly;
        }

        /// <summary>
        /// Sets visibility recursively and returns true if any favorite lies in the subtree. For
        /// example, a group with one favorite leaf stays visible in favorites mode while its other
        /// leaves are hidden. With favoritesOnly false, every node is made visible.
        /// </summary>
        private bool FilterNodes(bool favoritesOnly, TreeListNodes nodes)
        {
            bool flag = false;
            foreach (TreeListNode node in nodes)
            {
                if (node.HasChildren)
                {
                    if (this.FilterNodes(favoritesOnly, node.Nodes))
                        node.Visible = flag = true;
                    else
                        node.Visible = !favoritesOnly;
                }
                else
                {
                    IndicatorTreeListNode recordByNode = (IndicatorTreeListNode) this.treeList.GetDataRecordByNode(node);
                    if (!string.IsNullOrWhiteSpace(recordByNode.name) && this.favorites.Contains(recordByNode.name))
                        node.Visible = flag = true;
                    else
                        node.Visible = !favoritesOnly;
                }
            }
            return flag;
        }

        /// <summary>
        /// Widens the dropdown to match the editor's own width before it opens.
        /// </summary>
        private void OnSourceQueryPopUp(object sender, CancelEventArgs e)
        {
            LookUpEdit edit = (LookUpEdit) sender;
            edit.Properties.PopupFormWidth = edit.Width;
        }

        private void OnSourceTypeQueryPopUp(object sender, CancelEventArgs e)
        {
            LookUpEdit edit = (LookUpEdit) sender;
            edit.Properties.PopupFormWidth = edit.Width;
        }

        /// <summary>
        /// A right-click on the flow layout opens the same context menu as the tree.
        /// </summary>
        private void OnLayoutMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            popupMenu.ShowPopup((sender as LayoutControl).PointToScreen(e.Location));
        }

        /// <summary>
        /// The tree and the flow layout fill the same area, so exactly one of them is shown.
        /// </summary>
        private void ShowFlowLayout(bool isVisible)
        {
            this.treeList.Visible = !isVisible;
            this.layoutControl.Visible = isVisible;
        }

        /// <summary>
        /// Starts a background stage load. If one is running, it is cancelled and marked for
        /// restart; OnLoadingCompleted then calls RunLoading.
        /// </summary>
        private void StartLoading(IZennoDor shell)
        {
            if (!this.backgroundWorker.IsBusy)
            {
                this.RunLoading(shell);
                return;
            }
            this.restartPending = true;
            this.backgroundWorker.CancelAsync();
        }

        /// <summary>
        /// Clears the restart mark and starts the worker with a new session. Nothing starts after
        /// CancelLoading or when no session can be made, and the cursor is then reset.
        /// </summary>
        private void RunLoading(IZennoDor shell)
        {
            this.restartPending = false;
            if (this.loadingCancelled)
                return;
            var session = this.CreateSession(shell);
            if (session != null)
                this.backgroundWorker.RunWorkerAsync(session);
            if (!this.backgroundWorker.IsBusy)
                this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Snapshots the trips-selector state for a load. It returns null when there is no group,
        /// no source info, or an empty selected time span.
        /// </summary>
        private ShellSession CreateSession(IZennoDor shell)
        {
            SourceInfo sourceInfo;
            var currentTsGroupOrDevice = shell.Viewer.GetCurrentTSGroupOrDevice(out sourceInfo);
            if (currentTsGroupOrDevice == Guid.Empty || sourceInfo == null)
                return null;
            var selectedUDT = shell.Viewer.GetSelectedUDT();
            return selectedUDT == ReportTimeSpan.Empty ? null : new ShellSession(shell, currentTsGroupOrDevice, sourceInfo, selectedUDT, this.aga2Object);
        }

        /// <summary>
        /// Worker thread. After a 200 ms pause, a load cancelled within that window skips
        /// GetParams. Otherwise it reports progress, which sets the busy cursor on the UI thread,
        /// and fetches stage values with the third argument true. Only a cancel from CancelLoading
        /// marks the run cancelled; a restart cancel still completes, so OnLoadingCompleted can see
        /// restartPending.
        /// </summary>
        private void OnLoadingDoWork(object sender, DoWorkEventArgs e)
        {
            ShellSession argument = (ShellSession) e.Argument;
            GarraTix.UI.BackgroundWorkerWithToken worker = (GarraTix.UI.BackgroundWorkerWithToken) sender;
            Thread.Sleep(200);
            var cancellationToken = worker.CancellationToken;
            if (!cancellationToken.IsCancellationRequested)
            {
                worker.ReportProgress(0);
                var tuple = argument.Shell.Viewer.GetParams(argument.ReportPeriod.startDateTime, argument.ReportPeriod.endDateTime, true,
                    argument.Subscription);
                if (tuple != null)
                {
                    argument.ExtraValues = tuple.Item1;
                    argument.DevSwitchStatuses = tuple.Item2;
                }
            }
            cancellationToken = worker.CancellationToken;
            if (cancellationToken.IsCancellationRequested && this.loadingCancelled)
                e.Cancel = true;
            e.Result = argument;
        }

        private void OnLoadingProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
        }

        /// <summary>
        /// UI thread. A restart request wins over the result. Otherwise a fresh session is built
        /// and the result is applied only if the session ID, report period and source position
        /// still match, so results for an older selection are dropped.
        /// </summary>
        private void OnLoadingCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;
            ShellSession result = (ShellSession) e.Result;
            IZennoDor shell = result.Shell;
            if (this.restartPending)
            {
                this.RunLoading(shell);
                return;
            }
            var session = this.CreateSession(shell);
            if (session != null && session.SessionId == result.SessionId &&
                session.ReportPeriod == result.ReportPeriod &&
                GarraTix.SourceInfo.CanRestorePosition(session.Source, result.Source))
            {
                this.stageParams = result.ExtraValues;
                this.stageStatuses = result.DevSwitchStatuses;
                this.ShowCurrentValues(shell);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Disposes the designer components container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the bar manager, combos, tree columns, background worker and flow layout, and
        /// wires every event handler above. The tree and layout control both dock Fill, and
        /// ShowFlowLayout switches between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barStatus = new DevExpress.XtraBars.Bar();
            this.barEditSource = new DevExpress.XtraBars.BarEditItem();
            this.rpilueSource = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.barEditSourceType = new DevExpress.XtraBars.BarEditItem();
            this.rpilueSourceType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.barCheckItemFavorites = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemShowEmpty = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItemFlowMode = new DevExpress.XtraBars.BarCheckItem();
            this.rpiPictureNull = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.rpicheditFavorites = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.bitmShowToolBar = new DevExpress.XtraBars.BarCheckItem();
            this.treeListColumnFavorites = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.backgroundWorker = new GarraTix.UI.BackgroundWorkerWithToken();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutGroupFlow = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.rpiPictureNull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpicheditFavorites)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpilueSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpilueSourceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupFlow)).BeginInit();
            this.SuspendLayout();
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bitmShowToolBar),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemShowEmpty),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemFlowMode)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "MainPopupMenu";
            this.popupMenu.Popup += new System.EventHandler(this.OnPopupMenuPopup);
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barStatus});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barEditSource,
            this.barEditSourceType,
            this.bitmShowToolBar,
            this.barCheckItemFavorites,
            this.barCheckItemShowEmpty,
            this.barCheckItemFlowMode});
            this.barManager.MaxItemId = 42;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpilueSource,
            this.rpilueSourceType});
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(491, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 150);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(491, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 126);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(491, 24);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 126);
            // 
            // barStatus
            // 
            this.barStatus.BarName = "Состояние";
            this.barStatus.DockCol = 0;
            this.barStatus.DockRow = 0;
            this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditSource),
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditSourceType),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemFavorites)});
            this.barStatus.OptionsBar.AllowQuickCustomization = false;
            this.barStatus.OptionsBar.DisableCustomization = true;
            this.barStatus.OptionsBar.DrawDragBorder = false;
            this.barStatus.OptionsBar.UseWholeRow = true;
            this.barStatus.Text = "Состояние";
            this.barStatus.Visible = false;
            // 
            // barEditSource
            // 
            this.barEditSource.Caption = "Источник:";
            this.barEditSource.Edit = this.rpilueSource;
            this.barEditSource.EditWidth = 200;
            this.barEditSource.Id = 15;
            this.barEditSource.Name = "Source";
            this.barEditSource.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barEditSource.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barEditSource.EditValueChanged += new System.EventHandler(this.OnSourceEditValueChanged);
            // 
            // rpilueSource
            // 
            this.rpilueSource.AutoHeight = false;
            this.rpilueSource.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rpilueSource.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value")});
            this.rpilueSource.DisplayMember = "Value";
            this.rpilueSource.Name = "rpilueSource";
            this.rpilueSource.NullText = "";
            this.rpilueSource.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.rpilueSource.ShowFooter = false;
            this.rpilueSource.ShowHeader = false;
            this.rpilueSource.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnSourceQueryPopUp);
            this.rpilueSource.ValueMember = "Key";
            // 
            // barEditSourceType
            // 
            this.barEditSourceType.Caption = "Тип:";
            this.barEditSourceType.Edit = this.rpilueSourceType;
            this.barEditSourceType.EditWidth = 64;
            this.barEditSourceType.Id = 18;
            this.barEditSourceType.Name = "SourceType";
            this.barEditSourceType.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barEditSourceType.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barEditSourceType.EditValueChanged += new System.EventHandler(this.OnSourceEditValueChanged);
            // 
            // rpilueSourceType
            // 
            this.rpilueSourceType.AutoHeight = false;
            this.rpilueSourceType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rpilueSourceType.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value")});
            this.rpilueSourceType.DisplayMember = "Value";
            this.rpilueSourceType.Name = "rpilueSourceType";
            this.rpilueSourceType.NullText = "";
            this.rpilueSourceType.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.rpilueSourceType.ShowFooter = false;
            this.rpilueSourceType.ShowHeader = false;
            this.rpilueSourceType.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnSourceTypeQueryPopUp);
            this.rpilueSourceType.ValueMember = "Key";
            // 
            // barCheckItemFavorites
            // 
            this.barCheckItemFavorites.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barCheckItemFavorites.ImageOptions.Image = global::ZennoDor.UI.Properties.Resources.xit;
            this.barCheckItemFavorites.Id = 37;
            this.barCheckItemFavorites.Name = "barCheckItemFavorites";
            this.barCheckItemFavorites.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFavoritesCheckedChanged);
            // 
            // barCheckItemShowEmpty
            // 
            this.barCheckItemShowEmpty.Caption = "ShowEmpty";
            this.barCheckItemShowEmpty.Id = 40;
            this.barCheckItemShowEmpty.Name = "barchkitmShowEmpty";
            this.barCheckItemShowEmpty.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFavoritesMenuCheckedChanged);
            // 
            // barCheckItemFlowMode
            // 
            this.barCheckItemFlowMode.Caption = "Режим потока";
            this.barCheckItemFlowMode.Id = 41;
            this.barCheckItemFlowMode.Name = "barCheckItemFlowMode";
            this.barCheckItemFlowMode.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPopupMenuPopup);
            // 
            // rpiPictureNull
            // 
            this.rpiPictureNull.NullText = "…";
            this.rpiPictureNull.Name = "pictureEditNull";
            // 
            // rpicheditFavorites
            // 
            this.rpicheditFavorites.AutoHeight = false;
            this.rpicheditFavorites.Caption = "";
            this.rpicheditFavorites.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.rpicheditFavorites.ImageOptions.ImageChecked = global::ZennoDor.UI.Properties.Resources.xit;
            this.rpicheditFavorites.ImageOptions.ImageGrayed = global::ZennoDor.UI.Properties.Resources.xjt;
            this.rpicheditFavorites.ImageOptions.ImageUnchecked = global::ZennoDor.UI.Properties.Resources.xiu;
            this.rpicheditFavorites.Name = "rpicheditFavorites";
            this.rpicheditFavorites.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.rpicheditFavorites.CheckedChanged += new System.EventHandler(this.OnFavoriteCheckedChanged);
            // 
            // treeListColumnName
            // 
            this.treeListColumnName.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumnName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.treeListColumnName.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumnName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListColumnName.Caption = "Имя тега";
            this.treeListColumnName.FieldName = "Name";
            this.treeListColumnName.Name = "treeListColumnName";
            this.treeListColumnName.OptionsColumn.AllowEdit = false;
            this.treeListColumnName.OptionsColumn.AllowMove = false;
            this.treeListColumnName.OptionsColumn.AllowSize = false;
            this.treeListColumnName.OptionsColumn.AllowSort = false;
            this.treeListColumnName.OptionsFilter.AllowAutoFilter = false;
            this.treeListColumnName.OptionsFilter.AllowFilter = false;
            this.treeListColumnName.Visible = true;
            this.treeListColumnName.VisibleIndex = 2;
            // 
            // treeListColumnDescription
            // 
            this.treeListColumnDescription.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumnDescription.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListColumnDescription.Caption = "Описание";
            this.treeListColumnDescription.FieldName = "Description";
            this.treeListColumnDescription.MinWidth = 32;
            this.treeListColumnDescription.Name = "treeListColumn1";
            this.treeListColumnDescription.OptionsColumn.AllowEdit = false;
            this.treeListColumnDescription.OptionsColumn.AllowMove = false;
            this.treeListColumnDescription.OptionsColumn.AllowSort = false;
            this.treeListColumnDescription.OptionsFilter.AllowAutoFilter = false;
            this.treeListColumnDescription.OptionsFilter.AllowFilter = false;
            this.treeListColumnDescription.Visible = true;
            this.treeListColumnDescription.VisibleIndex = 0;
            this.treeListColumnDescription.Width = 32;
            // 
            // treeListColumnValue
            // 
            this.treeListColumnValue.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumnValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListColumnValue.Caption = "Значение";
            this.treeListColumnValue.ColumnEdit = this.rpiPictureNull;
            this.treeListColumnValue.FieldName = "Value";
            this.treeListColumnValue.Name = "treeListColumnValue";
            this.treeListColumnValue.OptionsColumn.AllowEdit = false;
            this.treeListColumnValue.OptionsColumn.AllowMove = false;
            this.treeListColumnValue.OptionsColumn.AllowSort = false;
            this.treeListColumnValue.OptionsColumn.FixedWidth = true;
            this.treeListColumnValue.OptionsFilter.AllowAutoFilter = false;
            this.treeListColumnValue.OptionsFilter.AllowFilter = false;
            this.treeListColumnValue.Visible = true;
            this.treeListColumnValue.VisibleIndex = 1;
            this.treeListColumnValue.Width = 52;
            // 
            // bitmShowToolBar
            // 
            this.bitmShowToolBar.Caption = "Заголовок";
            this.bitmShowToolBar.Id = 36;
            this.bitmShowToolBar.Name = "bitmShowToolBar";
            this.bitmShowToolBar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowToolBarItemClick);
            // 
            // treeListColumnFavorites
            // 
            this.treeListColumnFavorites.FieldName = "ShowEmpty";
            this.treeListColumnFavorites.Name = "treeListColumnFavorites";
            this.treeListColumnFavorites.OptionsColumn.AllowMove = false;
            this.treeListColumnFavorites.OptionsColumn.AllowSize = false;
            this.treeListColumnFavorites.OptionsColumn.AllowSort = false;
            this.treeListColumnFavorites.OptionsColumn.FixedWidth = true;
            this.treeListColumnFavorites.OptionsFilter.AllowAutoFilter = false;
            this.treeListColumnFavorites.OptionsFilter.AllowFilter = false;
            this.treeListColumnFavorites.Visible = true;
            this.treeListColumnFavorites.VisibleIndex = 3;
            this.treeListColumnFavorites.Width = 20;
            // 
            // treeList
            // 
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 24);
            this.treeList.Name = "treeList";
            this.treeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnDescription,
            this.treeListColumnName,
            this.treeListColumnValue,
            this.treeListColumnFavorites});

            this.treeList.OptionsMenu.EnableColumnMenu = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsMenu.ShowExpandCollapseItems = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpicheditFavorites});
            this.treeList.Size = new System.Drawing.Size(491, 126);
            this.treeList.TabIndex = 1;
            this.treeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnCustomNodeCellEdit);
            this.treeList.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.OnNodeExpandedChanged);
            this.treeList.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.OnNodeExpandedChanged);
            this.treeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnCustomDrawNodeCell);
            this.treeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTreeListMouseUp);
            this.treeList.NodesReloaded += new System.EventHandler(this.OnNodesReloaded);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnLoadingDoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnLoadingProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnLoadingCompleted);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 24);
            this.layoutControl.Name = "layoutControl1";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(174, 316, 250, 350);
            this.layoutControl.Root = this.layoutRoot;
            this.layoutControl.Size = new System.Drawing.Size(491, 126);
            this.layoutControl.TabIndex = 6;
            this.layoutControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnLayoutMouseUp);
            // 
            // layoutRoot
            // 
            this.layoutRoot.AllowCustomizeChildren = false;
            this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutGroupFlow});
            this.layoutRoot.Name = "Root";
            this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutRoot.Size = new System.Drawing.Size(491, 126);
            this.layoutRoot.TextVisible = false;
            // 
            // layoutGroupFlow
            // 
            this.layoutGroupFlow.AllowCustomizeChildren = false;
            this.layoutGroupFlow.GroupBordersVisible = false;
            this.layoutGroupFlow.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Flow;
            this.layoutGroupFlow.Location = new System.Drawing.Point(0, 0);
            this.layoutGroupFlow.Name = "Group1";
            this.layoutGroupFlow.Size = new System.Drawing.Size(491, 126);
            this.layoutGroupFlow.Text = "";
            this.layoutGroupFlow.TextVisible = false;
            // 
            // ValuesIndicatorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.treeList);
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ValuesIndicatorPanel";
            this.Size = new System.Drawing.Size(491, 150);
            this.Text = "Индикатор значений";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.OnSetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.OnGetControlSettings);
            this.Load += new System.EventHandler(this.OnPanelLoad);
            ((System.ComponentModel.ISupportInitialize)(this.rpiPictureNull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpicheditFavorites)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpilueSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpilueSourceType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupFlow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Matches a source item against the current selection by type and guid.
        /// barEditSource.EditValue must be non-null, which RefreshSourceItems checks before
        /// calling.
        /// </summary>
        private bool IsCurrentSource(LookUpEditItem e)
        {
            return ((SourceModuleInfo) e.Value).type == ((SourceModuleInfo) this.barEditSource.EditValue).type
                && ((SourceModuleInfo) e.Value).guid == ((SourceModuleInfo) this.barEditSource.EditValue).guid;
        }

        /// <summary>
        /// Focus match on name for leaf nodes only, so a group sharing the name is not picked.
        /// </summary>
        private bool MatchesFocusedName(IndicatorTreeListNode e)
        {
            if (e.isGroup == false && e.name == this.focusedName)
                return true;
            return false;
        }

        /// <summary>
        /// Focus match on groupName for group nodes only.
        /// </summary>
        private bool MatchesFocusedGroupName(IndicatorTreeListNode e)
        {
            if (e.isGroup && e.groupName == this.focusedGroupName)
                return true;
            return false;
        }

        /// <summary>
        /// Last-resort focus match on the Description column text.
        /// </summary>
        private bool MatchesFocusedDescription(IndicatorTreeListNode e)
        {
            return e.Description == this.focusedDescription;
        }
    }
}
