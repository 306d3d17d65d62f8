/*
 * Edits a unit's tree of designer parameter groups and expressions for the device data handler. A
 * TreeList is bound to a flat list whose BaseGuid links form the hierarchy, and beside it is an
 * editor area that is rebuilt for whichever node has focus. On activation the list is taken from
 * the synchronizer, group names are localized, groups are put in enum order and focus is restored.
 * Each focus change first writes the old node's editor values back, then builds a group-specific
 * canvas control and, for some groups, a main-settings control for the new node. Adds, deletes,
 * moves, renames and pastes end by writing the list to synchronizer.designerParams and saving it
 * through DeviceDataHandlerSynchronizer. Copy puts expressions with their device parameters on the
 * clipboard, and paste moves them into this unit and into other shown elements' settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl, IWebLookups
    {
        /// <summary>
        /// Application object handed to the ConstructorDriver control factories and to settings
        /// reads and writes. Several methods cast it to AG to reach PallEl and its CommonFields.
        /// </summary>
        internal IZennoDor adus;
        private const string designerParamExpressionTypeName = "DesignerParamExpression";

        /// <summary>
        /// Flat list bound to the tree, holding group entries and DesignerParamExpression entries
        /// side by side. The tree nests them through BaseGuid (ParentFieldName) under the entry
        /// whose guid matches (KeyFieldName). The list is taken from synchronizer.designerParams
        /// and written back there after each edit that changes it.
        /// </summary>
        private List<DesignerParam> grpsAndPrms;
        /// <summary>
        /// Holds designerParams, the unit's device parameter list (grpsAndPrms) and the lookup
        /// arrays read when copying. It is initialized only by the first activation that carries
        /// CalcPrmsSettings.
        /// </summary>
        internal DeviceDataHandlerSynchronizer synchronizer;
        /// <summary>
        /// Additional logger params available per group type. Rebuilt from CommonFields on each
        /// activation and used to fill cb_AdditionalParams.
        /// </summary>
        private AdditionalParamList currentAdditionalParamList;

        /// <summary>
        /// Assigned from ModComSettings once the module DLL has loaded. Being static, it is shared
        /// by all instances.
        /// </summary>
        public static ImageCollection SmallImages;

        /// <summary>
        /// Guid of the node to focus after the tree is rebound. Each operation that wants a
        /// particular node selected sets it before calling RefreshGlobalParamsList.
        /// </summary>
        private Guid currentParamGuid;
        /// <summary>
        /// Last DegreeOfDanger read from a DrivingQualityUC when its node is left. It is passed
        /// back into GetDrivingQualityUC when that control is built again.
        /// </summary>
        private int currentDegreeOfDanger;
        /// <summary>
        /// Element of the last activation. It is passed to the control factories and skipped when a
        /// paste is replayed into the other shown elements.
        /// </summary>
        private Guid elementGuid;

        private IContainer components;
        private LayoutControl layoutControl;
        private PanelControl pnl_tree;
        private LayoutControlGroup layoutControlGroupRoot;
        private TreeList tree;
        private TreeListColumn colName;
        private TreeListColumn colCode;
        private TreeListColumn colBaseGuid;
        private TreeListColumn colGuid;
        private TreeListColumn colParamType;
        private RepositoryItemButtonEdit repositoryGroupButtons;
        private XtraScrollableControl pnl_Canvas;
        private LayoutControlItem layoutItemCanvas;
        private PanelControl pnl_Params;
        private LayoutControlItem layoutItemParams;
        private LayoutControlItem layoutItemTree;
        private SplitterItem splitterItem;
        private LabelControl lbl_Code;
        private LabelControl lbl_Name;
        private TextEdit txt_Code;
        private PanelControl pnl_MainSettings;
        private DXValidationProvider validationProvider;
        private ButtonEdit txt_Name;
        private RepositoryItemButtonEdit repositoryParamButtons;
        private RepositoryItemButtonEdit repositoryItemButtonEdit;
        private LabelControl lbl_AdditionalParams;
        private CheckedComboBoxEdit cb_AdditionalParams;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem btn_Copy;
        private BarButtonItem btn_Paste;
        private PopupMenu popupMenu;
        private BarSubItem bsm_MoveTo;
        private BarButtonItem btn_MoveToFuelLevels;
        private BarButtonItem btn_MoveToRPM;
        private BarButtonItem btn_MoveToPressures;
        private BarButtonItem btn_MoveToLevels;
        private ImageCollection imageCollection;
        private LabelControl lbl_Dangerousness;
        private SpinEdit isp_dangerousness;
        private ButtonEdit txt_Description;
        private LabelControl lbl_Description;
        private LabelControl lbl_Units;
        private ButtonEdit txt_Units;
        private LabelControl lbl_Color;
        private ColorEdit clr_Color;
        internal LayoutControlItem layoutItemMainSettings;
        private BarButtonItem btn_FullPaste;

        /// <summary>
        /// Error text that Param_Validating puts on txt_Code when the code is empty.
        /// </summary>
        [Translatable]
        public String str_FieldIsEmpty = Program.GetStr(5293);

        /// <summary>
        /// Stays true until the first NodesReloaded after construction. While it is true,
        /// tree_NodesReloaded restores expansion and focus; after that, the finally block of
        /// RefreshGlobalParamsList does it.
        /// </summary>
        private bool needRefreshTree = true;

        /// <summary>
        /// The activate, save, deactivate, load and visibility handlers are attached inside
        /// InitializeComponent.
        /// </summary>
        public DesignerPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Heading of the warning shown when a param still has referencing params. The referencing
        /// names are appended after it, one per line.
        /// </summary>
        [Translatable]
        public static String str_ParameterHasLinks = Program.GetStr(5292);
        /// <summary>
        /// Caption of that warning box.
        /// </summary>
        [Translatable]
        public static string str_Warning = Program.GetStr(5294);

        /// <summary>
        /// Loads the panel for the element being activated. Without CalcPrmsSettings it stops right
        /// after recording the element guid. The synchronizer is initialized from the first such
        /// settings only, and PallEl is synced at that moment. The method then localizes group
        /// names, puts groups in enum order and works out which node to focus before rebinding the
        /// tree.
        /// </summary>
        private void OnControlActivate(object sender, ControlSettingsEventArgs e)
        {
            elementGuid = e.ElementGuid;

            CalcPrmsSettings calcPrmsSettings = e.Settings as CalcPrmsSettings;
            if (calcPrmsSettings == null)
            { return; }
            // The initialized flag is set here, so later activations reuse the synchronizer's
            // existing state instead of loading it again.
            if (!synchronizer.initialized)
            {
                synchronizer.InitializeSynchronizer(calcPrmsSettings);
                synchronizer.initialized = true;
                ((AG)this.adus).PallEl.SyncByElementSettings(adus);
            }

            // CommonFields supplies the localized strings for the group names and is the source of
            // the additional-param list used by the editor.
            CommonFields commonFields = ((AG)this.adus).PallEl.CommonFields;
            currentAdditionalParamList = ConstructorDriver.GetAdditionalParams(commonFields);
            grpsAndPrms = synchronizer.designerParams;

            // Group names are overwritten on every activation from CommonFields, so these built-in
            // entries show the current language's names whatever was stored.
            grpsAndPrms.GetParamByGroupType(ParamGroupType.CalculableParams).Name = commonFields.str_Common;
            grpsAndPrms.GetParamByGroupType(ParamGroupType.GeoFences).Name = commonFields.str_GeoFences;
            grpsAndPrms.GetParamByGroupType(ParamGroupType.Sensors).Name = commonFields.str_Sensors;
            grpsAndPrms.GetParamByGroupType(ParamGroupType.FuelLevels).Name = commonFields.str_FuelLevels;
            grpsAndPrms.GetParamByGroupType(ParamGroupType.Tanks).Name = commonFields.str_Tanks;
            grpsAndPrms.GetParamByGroupType(ParamGroupType.RPM).Name = commonFields.str_Rotations;
            grpsAndPrms.GetParamByGroupType(ParamGroupType.Consumptions).Name = commonFields.str_Consumptions;
            grpsAndPrms.GetParamByGroupType(ParamGroupType.Engine).Name = commonFields.str_Engines;
            grpsAndPrms.GetParamByGroupType(ParamGroupType.Temperatures).Name = commonFields.str_Temperatures;
            grpsAndPrms.GetParamByGroupType(ParamGroupType.Pressures).Name = commonFields.str_Pressures;
            grpsAndPrms.GetParamByGroupType(ParamGroupType.Distances).Name = commonFields.str_Distances;
            grpsAndPrms.GetParamByGroupType(ParamGroupType.Levels).Name = commonFields.str_Levels;
            grpsAndPrms.GetParamByGroupType(ParamGroupType.PelriMex).Name = commonFields.str_PelriMex;

            // Common children are the fixed entries under CalculableParams. Each is found by its
            // CommonChildType and renamed in the same way.
            grpsAndPrms.GetParamByCommonChildType(CommonChildType.Speed).Name = commonFields.str_Speed;
            grpsAndPrms.GetParamByCommonChildType(CommonChildType.Area).Name = commonFields.str_AreaCalculation;
            grpsAndPrms.GetParamByCommonChildType(CommonChildType.WorkingTimeControl).Name = commonFields.str_WorkingTimeControl;
            grpsAndPrms.GetParamByCommonChildType(CommonChildType.Tachograph).Name = commonFields.str_Tachograph;
            grpsAndPrms.GetParamByCommonChildType(CommonChildType.TableParams).Name = commonFields.str_TableParams;
            grpsAndPrms.GetParamByCommonChildType(CommonChildType.FinalParams).Name = commonFields.str_FinalParams;
            grpsAndPrms.GetParamByCommonChildType(CommonChildType.DrivingQualityControl).Name = commonFields.str_DrivingQuality;
            grpsAndPrms.GetParamByCommonChildType(CommonChildType.TechControl).Name = commonFields.str_TechControl;

            // Moves each group to the list position equal to its enum value. For example, a group
            // whose value is 2 but sits at index 5 is removed and reinserted at 2, which shifts
            // the entries at 2 to 4 down by one. A group whose value is not below Count - 1 is
            // left where it is.
            foreach (ParamGroupType grp in typeof(ParamGroupType).GetEnumValues())
            {
                DesignerParam thisGroup = grpsAndPrms.GetParamByGroupType(grp);
                if (grpsAndPrms.IndexOf(thisGroup) != (int)grp && (int)grp < grpsAndPrms.Count() - 1)
                {
                    bool res = grpsAndPrms.Remove(thisGroup);
                    grpsAndPrms.Insert((int)grp, thisGroup);
                }
            }

            // By default the focus target is the one saved in the new settings. The block below
            // may replace it with the counterpart of the node that was focused for the previous
            // element.
            currentParamGuid = calcPrmsSettings.CurrentParamGuid;

            // When switching from another element, the previously focused param is mapped into the
            // new settings. A calculable expression is matched by its CommonChildType. Another
            // expression is matched by guid, then by Name, then by its group. A group is matched
            // by its group type. With no match, the saved focus stays.
            CalcPrmsSettings previousSettings = e.PreviousSettings as CalcPrmsSettings;
            if (previousSettings != null)
            {
                if (previousSettings.DesignerPallParams != null)
                {
                    if (calcPrmsSettings.DesignerPallParams != null)
                    {
                        DesignerParam previousParam = previousSettings.DesignerPallParams.FirstOrDefault(dp => dp.guid == previousSettings.CurrentParamGuid);
                        if (previousParam != null)
                        {
                            DesignerParam parameter2 = null;
                            // A CalculableParams entry that is not a DesignerParamExpression
                            // leaves parameter2 null, so the saved focus stays.
                            if (previousParam.ParamType != ParamType.Group && previousParam.ParamGroupType == ParamGroupType.CalculableParams)
                            {
                                DesignerParamExpression parameterEx = previousParam as DesignerParamExpression;
                                if (parameterEx != null)
                                {
                                    parameter2 = calcPrmsSettings.DesignerPallParams.GetParamByCommonChildType(parameterEx.commonChildType);
                                }
                            }
                            else if (previousParam.ParamType != ParamType.Group)
                            {
                                // Fallback chain: the same guid first, then an expression with the
                                // same Name, then the group of the same type.
                                DesignerParam commandParam = calcPrmsSettings.DesignerPallParams.FirstOrDefault(dp => dp.guid == previousParam.guid)
                                                           ?? calcPrmsSettings.DesignerPallParams.OfType<DesignerParamExpression>().FirstOrDefault(dp => dp.Name == previousParam.Name)
                                                           ?? calcPrmsSettings.DesignerPallParams.GetParamByGroupType(previousParam.ParamGroupType);
                                parameter2 = commandParam;
                            }
                            else
                            {
                                parameter2 = calcPrmsSettings.DesignerPallParams.GetParamByGroupType(previousParam.ParamGroupType);
                            }

                            if (parameter2 != null)
                            {
                                currentParamGuid = parameter2.guid;
                            }
                        }
                    }
                }
            }

            // Rebinds the tree; the focus moves to currentParamGuid only from the second reload
            // on, because the first reload is handled by tree_NodesReloaded.
            RefreshGlobalParamsList();
        }

        /// <summary>
        /// VisibleChanged handler. It rereads the synchronizer's list before rebinding, so the tree
        /// shows whatever list the synchronizer holds at that moment.
        /// </summary>
        private void RefreshGlobalParamsList(object sender, EventArgs e)
        {
            grpsAndPrms = synchronizer.designerParams;

            RefreshGlobalParamsList();
        }

        /// <summary>
        /// Runs while settings are being saved. It records expansion and focus, flushes the focused
        /// node's editors into its expression and saves the list. It then syncs calc params into
        /// the correction settings that are resolved with InheritType.AllParents for the element.
        /// </summary>
        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            CalcPrmsSettings settings = e.Settings as CalcPrmsSettings;
            if (settings == null)
            {
                return;
            }
            CorrByPrmsSettings settings2;
            // Expansion state is copied from the nodes into the params so that it is stored with
            // them.
            foreach (DesignerParam param2 in this.grpsAndPrms)
            {
                TreeListNode nodeByParamGuid = tree.FindNodeByKeyID(param2.guid);
                if (nodeByParamGuid != null)
                {
                    param2.Expanded = nodeByParamGuid.Expanded;
                }
            }
            if (tree.FocusedNode != null)
            {
                // The focused node's guid is stored in the settings, which is what
                // OnControlActivate reads back as CurrentParamGuid.
                settings.CurrentParamGuid = (Guid)tree.FocusedNode.GetValue(colGuid);
            }
            // This has to come after the focus is read and before the save, so the saved list
            // includes editor values that were not yet written back.
            SaveNodeChanges(tree.FocusedNode);
            synchronizer.designerParams = this.grpsAndPrms;
            DeviceDataHandlerSynchronizer.SaveGrpsAndPrmsInCalcPrmsByUnitGuid(synchronizer.designerParams, synchronizer.grpsAndPrms, adus);
            // Correction settings are resolved through all parents. The CalcPrmsSettings just
            // saved are pushed into them by CalcPrmsToCorrPrmsSynchronization.
            settings2 = adus.GetSettings(SettingsType.DeviceDataHandler, ElementType.Unit, e.ElementGuid, InheritType.AllParents).OfType<CorrByPrmsSettings>().FirstOrDefault();
            synchronizer.CalcPrmsToCorrPrmsSynchronization(settings, settings2);
        }

        /// <summary>
        /// Does the same flush and save as OnSetControlSettings, but the focused guid goes into
        /// currentParamGuid instead of the settings, and no correction sync is done.
        /// </summary>
        private void OnControlDeactivate(object sender, EventArgs e)
        {
            if (tree.FocusedNode != null)
            {
                currentParamGuid = (Guid)tree.FocusedNode.GetValue(colGuid);
            }
            SaveNodeChanges(tree.FocusedNode);
            synchronizer.designerParams = grpsAndPrms;
            DeviceDataHandlerSynchronizer.SaveGrpsAndPrmsInCalcPrmsByUnitGuid(synchronizer.designerParams, synchronizer.grpsAndPrms, adus);
        }

        /// <summary>
        /// Called when the module DLL finishes loading. It keeps the DLL's small status images in
        /// the static SmallImages.
        /// </summary>
        internal void ModuleCOM_DLLLoadingFinished(ModComSettings a)
        {
            SmallImages = a.smallStatusImages;
        }

        /// <summary>
        /// Rebinds the tree to grpsAndPrms. Rebinding rebuilds the nodes, so expansion is first
        /// copied from the old nodes into the params and, in the finally block, copied back onto
        /// the new nodes. Focus then moves to currentParamGuid, and that node is scrolled to the
        /// top row. On the first reload needRefreshTree is still true, the finally block skips this
        /// step, and tree_NodesReloaded does it instead.
        /// </summary>
        public void RefreshGlobalParamsList()
        {
            try
            {
                foreach (var p in this.grpsAndPrms)
                {
                    var node = tree.FindNodeByKeyID(p.guid);
                    if (node != null)
                    {
                        p.Expanded = node.Expanded;
                    }
                }

                // Clearing DataSource before assigning it means the same list instance is bound
                // afresh rather than assigned to itself.
                tree.BeginUpdate();
                tree.DataSource = null;
                tree.DataSource = this.grpsAndPrms;
            }
            finally
            {
                // EndUpdate sits in finally, so the tree is not left in update mode if rebinding
                // throws.
                tree.EndUpdate();
                if (!needRefreshTree)
                {
                    foreach (var p in this.grpsAndPrms)
                    {
                        var node = tree.FindNodeByKeyID(p.guid);
                        if (node != null)
                            node.Expanded = p.Expanded;
                    }
                    var currentNode = tree.FindNodeByKeyID(currentParamGuid);
                    if (currentNode != null)
                    {
                        tree.FocusedNode = currentNode;
                        tree.FocusedColumn = colName;
                        // Scrolls so that the focused node is the first visible row.
                        tree.TopVisibleNodeIndex = tree.GetVisibleIndexByNode(currentNode);
                    }
                }
            }
        }

        /// <summary>
        /// Handles only the first reload after construction. It restores expansion and focus as
        /// RefreshGlobalParamsList does, but scrolls to the top row instead of to the focused node.
        /// It then clears needRefreshTree, which leaves later reloads to RefreshGlobalParamsList.
        /// </summary>
        private void tree_NodesReloaded(object sender, EventArgs e)
        {
            if (!needRefreshTree) return;

            needRefreshTree = false;
            foreach (var p in this.grpsAndPrms)
            {
                var node = tree.FindNodeByKeyID(p.guid);
                if (node != null)
                    node.Expanded = p.Expanded;
            }
            var currentNode = tree.FindNodeByKeyID(currentParamGuid);
            if (currentNode != null)
            {
                tree.FocusedNode = currentNode;
                tree.FocusedColumn = colName;
                tree.TopVisibleNodeIndex = 0;
            }
        }

        /// <summary>
        /// Maps a tree node to its entry in grpsAndPrms through the hidden colGuid and colParamType
        /// columns. It returns null for a null node or for a node whose ParamType cell holds no
        /// ParamType. Expression nodes are resolved with GetExpressionByGuid; every other type is
        /// resolved with GetParamByGuid.
        /// </summary>
        private DesignerParam get_selectedParam(TreeListNode node)
        {
            if (node == null)
            {
                return null;
            }
            if (!(node.GetValue(colParamType) is ParamType))
            {
                return null;
            }
            if ((ParamType)node.GetValue(colParamType) == ParamType.Expression)
            {
                return grpsAndPrms.GetExpressionByGuid((Guid)node.GetValue(colGuid));
            }
            return grpsAndPrms.GetParamByGuid((Guid)node.GetValue(colGuid));
        }

        /// <summary>
        /// Writes the editor values back into the expression behind node; groups and null nodes are
        /// ignored. It is called before anything reads or replaces the editors: on focus change,
        /// save, deactivate and copy.
        /// </summary>
        private void SaveNodeChanges(TreeListNode node)
        {
            if (node == null)
            {
                return;
            }
            DesignerParamExpression paramEx = get_selectedParam(node) as DesignerParamExpression;
            if (paramEx == null)
            {
                return;
            }
            // Required additional params are checked first, so the collection further down
            // includes them.
            ResetAdditionalParamList();
            // clr_Color stores colors as integers (StoreColorAsInteger), so EditValue unboxes to
            // int.
            paramEx.Color = (int)clr_Color.EditValue;
            // The canvas holds at most the one control added in tree_FocusedNodeChanged, and its
            // settings become the expression's Settings.
            foreach (Control c in pnl_Canvas.Controls)
            {
                if (c is BasicUC)
                {
                    paramEx.Settings = (c as BasicUC).GetSettings();
                }
            }
            if (pnl_MainSettings.Controls.Count > 0)
            {
                // pnl_MainSettings also holds at most one control added in
                // tree_FocusedNodeChanged, so index 0 is that control.
                paramEx.MainSettings = (pnl_MainSettings.Controls[0] as BasicMainSettingsUC).GetMainSettings();
            }
            // DegreeOfDanger is overwritten only when the spin editor reports IsModified. The
            // designer gives that editor a maximum of 10 and whole values only.
            if (isp_dangerousness.IsModified)
            {
                paramEx.DegreeOfDanger = Convert.ToInt32((decimal)isp_dangerousness.EditValue);
            }
            // AdditionalParams is rebuilt from scratch from the checked items, so unchecking an
            // item removes its entry.
            paramEx.AdditionalParams.Clear();
            foreach (CheckedListBoxItem item in cb_AdditionalParams.Properties.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    paramEx.AdditionalParams.Add((AdditionalParamType)item.Value);
                }
            }
            // The driving-quality control's degree is kept in currentDegreeOfDanger so it can be
            // passed back in when the control is built again.
            if (paramEx.ParamGroupType == ParamGroupType.CalculableParams)
            {
                if (paramEx.commonChildType == CommonChildType.DrivingQualityControl)
                {
                    if (pnl_Canvas.Controls.Count > 0)
                    {
                        DrivingQualityUC drivingQualityUC = pnl_Canvas.Controls[0] as DrivingQualityUC;
                        if (drivingQualityUC != null)
                        {
                            currentDegreeOfDanger = drivingQualityUC.DegreeOfDanger;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Core of the editor. It flushes the old node, disposes the old canvas and main-settings
        /// controls, hides the optional parts and then rebuilds the editor for the new node. An
        /// expression gets the params panel (CalculableParams children excepted), a group-specific
        /// canvas control and, for some groups, a main-settings control. A group only hides the
        /// params panel and turns double-click expansion back on. Layout changes are batched
        /// between BeginUpdate and EndUpdate.
        /// </summary>
        private void tree_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Clears any validation error left over from the previous node's code.
            txt_Code.ErrorText = null;
            layoutControlGroupRoot.BeginUpdate();
            // The save has to happen before the controls are disposed below, because it reads
            // their settings.
            SaveNodeChanges(e.OldNode);
            tree.RefreshNode(e.OldNode);
            layoutItemCanvas.Visibility = LayoutVisibility.Always;

            // Controls are disposed as well as removed, since every focus change builds new ones.
            foreach (Control c in pnl_Canvas.Controls)
            {
                c.Dispose();
            }
            pnl_Canvas.Controls.Clear();
            // The new node is resolved only after the old editors are gone; a null result leaves
            // the editor area empty.
            DesignerParam selectedParam = get_selectedParam(tree.FocusedNode);
            foreach (Control c in pnl_MainSettings.Controls)
            {
                c.Dispose();
            }
            pnl_MainSettings.Controls.Clear();

            // Main settings and units start hidden, and only the group branches below show them
            // again.
            pnl_MainSettings.Visible = false;
            lbl_Units.Visible = false;
            txt_Units.Visible = false;

            if (selectedParam != null)
            {
                clr_Color.EditValue = selectedParam.Color;
                LayoutVisibility paramsVisibility;
                // Expression nodes get the full editor; group nodes fall through to the else
                // branch.
                if (selectedParam is DesignerParamExpression)
                {
                    DesignerParamExpression paramEx = selectedParam as DesignerParamExpression;
                    paramsVisibility = LayoutVisibility.Always;

                    BasicUC activeControl = null;
                    BasicMainSettingsUC mainSettingsControl = null;

                    // Param_Validating is unhooked while the texts are loaded and hooked again
                    // afterwards, which keeps it out of these programmatic assignments.
                    txt_Name.Validating -= new CancelEventHandler(this.Param_Validating);
                    txt_Code.Validating -= new CancelEventHandler(this.Param_Validating);
                    txt_Name.Text = paramEx.Name;
                    txt_Code.Text = paramEx.Code;
                    txt_Name.Validating += new CancelEventHandler(this.Param_Validating);
                    txt_Code.Validating += new CancelEventHandler(this.Param_Validating);
                    cb_AdditionalParams.Text = string.Empty;

                    // The additional-params combo is disabled for groups that have no logger
                    // params. Otherwise DropDownRows is the item count plus one, capped at 15: 4
                    // items give 5 rows, 20 items give 15.
                    List<AdditionalParamItem> loggerPrmsByGroupType = currentAdditionalParamList.GetLoggerPrmsByGroupType(paramEx.ParamGroupType);
                    if (loggerPrmsByGroupType.Count == 0)
                    {
                        cb_AdditionalParams.Properties.DataSource = null;
                        cb_AdditionalParams.Enabled = false;
                    }
                    else
                    {
                        if (loggerPrmsByGroupType.Count + 1 > 15)
                            cb_AdditionalParams.Properties.DropDownRows = 15;
                        else
                            cb_AdditionalParams.Properties.DropDownRows = loggerPrmsByGroupType.Count + 1;
                        cb_AdditionalParams.Properties.DataSource = loggerPrmsByGroupType;
                        cb_AdditionalParams.Enabled = true;
                        // The checked state is shown through the text: each of the param's
                        // AdditionalParams as its enum name followed by ", ". Two entries A and B
                        // give "A, B, ".
                        string additionalParams = "";
                        foreach (AdditionalParamType additionalParamType in paramEx.AdditionalParams)
                        {
                            additionalParams = additionalParams + additionalParamType + ", ";
                        }
                        cb_AdditionalParams.Text = additionalParams;
                    }
                    // Picks the canvas control by group. Each CalculableParams child has its own
                    // Fill-docked control and hides the params panel; a child type with no case
                    // here, such as Tachograph, gets no canvas control. Sensors, the LevelUC
                    // groups (Levels, FuelLevels, Pressures, RPM), Temperatures and Consumptions
                    // use a Top-docked BasicContainer of a row control type together with a
                    // main-settings control. Tanks, Engine, GeoFences, Distances and PelriMex get
                    // a single Fill-docked control.
                    switch (paramEx.ParamGroupType)
                    {
                        case ParamGroupType.CalculableParams:
                            switch (paramEx.commonChildType)
                            {
                                case CommonChildType.Speed:
                                    SpeedUC speedUC = ConstructorDriver.GetSpeedUC(adus, elementGuid, grpsAndPrms, paramEx);
                                    speedUC.Dock = DockStyle.Fill;
                                    activeControl = speedUC;
                                    break;
                                case CommonChildType.Area:
                                    AreasUC zones = ConstructorDriver.GetZones(adus, elementGuid, grpsAndPrms, paramEx);
                                    zones.Dock = DockStyle.Fill;
                                    activeControl = zones;
                                    break;
                                case CommonChildType.WorkingTimeControl:
                                    WorkingTimeControlUC workingTimeControlUC = ConstructorDriver.GetWorkingTimeControl(adus, elementGuid, grpsAndPrms, paramEx);
                                    workingTimeControlUC.Dock = DockStyle.Fill;
                                    activeControl = workingTimeControlUC;
                                    break;
                                case CommonChildType.TableParams:
                                    TableParamsUC tableParamsUC = ConstructorDriver.GetTableParams(adus, elementGuid, grpsAndPrms, paramEx);
                                    tableParamsUC.Dock = DockStyle.Fill;
                                    activeControl = tableParamsUC;
                                    break;
                                case CommonChildType.FinalParams:
                                    FinalParamsUC finalParamsUC = ConstructorDriver.GetFinalParams(adus, elementGuid, grpsAndPrms, paramEx);
                                    finalParamsUC.Dock = DockStyle.Fill;
                                    activeControl = finalParamsUC;
                                    break;
                                case CommonChildType.DrivingQualityControl:
                                    DrivingQualityUC drivingQualityUC = ConstructorDriver.GetDrivingQualityUC(adus, elementGuid, grpsAndPrms, paramEx, synchronizer, currentDegreeOfDanger);
                                    drivingQualityUC.Dock = DockStyle.Fill;
                                    activeControl = drivingQualityUC;
                                    break;
                                case CommonChildType.TechControl:
                                    TechControlUC techControlUC = ConstructorDriver.GetTechControlUC(adus, elementGuid, grpsAndPrms, paramEx, synchronizer);
                                    techControlUC.Dock = DockStyle.Fill;
                                    activeControl = techControlUC;
                                    break;
                            }
                            paramsVisibility = LayoutVisibility.Never;
                            break;
                        case ParamGroupType.Sensors:
                            // Sensors rows use OperatorType.Logical; the other BasicContainer
                            // groups use OperatorType.Math.
                            BasicContainer sensorsContainer = ConstructorDriver.GetBasicContainer(typeof(SensorUC), OperatorType.Logical, adus, elementGuid, grpsAndPrms, paramEx);
                            sensorsContainer.Dock = DockStyle.Top;
                            activeControl = sensorsContainer;

                            SensorMainSettingsUC sensorMainSettingsUC = ConstructorDriver.GetSensorMainSettingsUC(adus, elementGuid, grpsAndPrms, paramEx);
                            sensorMainSettingsUC.Dock = DockStyle.Top;
                            mainSettingsControl = sensorMainSettingsUC;
                            break;
                        case ParamGroupType.Levels:
                            BasicContainer levelUC = ConstructorDriver.GetBasicContainer(typeof(LevelUC), OperatorType.Math, adus, elementGuid, grpsAndPrms, paramEx);
                            levelUC.Dock = DockStyle.Top;
                            // UCType is set to the group for each of the LevelUC groups, because
                            // they all share the LevelUC row type.
                            levelUC.UCType = ParamGroupType.Levels;
                            activeControl = levelUC;

                            // The level main-settings factory takes two decimal arguments that
                            // differ by group: null and null for Levels, 0 and 4095 for
                            // FuelLevels, and 0 and null for Pressures and RPM.
                            LevelMainSettingsUC levelMainSettingsUC = ConstructorDriver.GetBasicLevelMainSettingsUC(adus, elementGuid, grpsAndPrms, null, null);
                            levelMainSettingsUC.Dock = DockStyle.Top;
                            mainSettingsControl = levelMainSettingsUC;
                            break;
                        case ParamGroupType.FuelLevels:
                            BasicContainer fuelLevelUC = ConstructorDriver.GetBasicContainer(typeof(LevelUC), OperatorType.Math, adus, elementGuid, grpsAndPrms, paramEx);
                            fuelLevelUC.Dock = DockStyle.Top;
                            fuelLevelUC.UCType = ParamGroupType.FuelLevels;
                            activeControl = fuelLevelUC;

                            LevelMainSettingsUC fuelLevelMainSettingsUC = ConstructorDriver.GetBasicLevelMainSettingsUC(adus, elementGuid, grpsAndPrms, 0m, 4095m);
                            fuelLevelMainSettingsUC.Dock = DockStyle.Top;
                            mainSettingsControl = fuelLevelMainSettingsUC;
                            break;
                        case ParamGroupType.Pressures:
                            BasicContainer pressureUC = ConstructorDriver.GetBasicContainer(typeof(LevelUC), OperatorType.Math, adus, elementGuid, grpsAndPrms, paramEx);
                            pressureUC.Dock = DockStyle.Top;
                            pressureUC.UCType = ParamGroupType.Pressures;
                            activeControl = pressureUC;

                            LevelMainSettingsUC pressureMainSettingsUC = ConstructorDriver.GetBasicLevelMainSettingsUC(adus, elementGuid, grpsAndPrms, 0m, null);
                            pressureMainSettingsUC.Dock = DockStyle.Top;
                            mainSettingsControl = pressureMainSettingsUC;
                            break;
                        case ParamGroupType.RPM:
                            BasicContainer rotationsUC = ConstructorDriver.GetBasicContainer(typeof(LevelUC), OperatorType.Math, adus, elementGuid, grpsAndPrms, paramEx);
                            rotationsUC.Dock = DockStyle.Top;
                            rotationsUC.UCType = ParamGroupType.RPM;
                            activeControl = rotationsUC;

                            LevelMainSettingsUC rotationsMainSettingsUC = ConstructorDriver.GetBasicLevelMainSettingsUC(adus, elementGuid, grpsAndPrms, 0m, null);
                            rotationsMainSettingsUC.Dock = DockStyle.Top;
                            mainSettingsControl = rotationsMainSettingsUC;
                            break;
                        case ParamGroupType.Temperatures:
                            BasicContainer temperatureUC = ConstructorDriver.GetBasicContainer(typeof(TemperatureUC), OperatorType.Math, adus, elementGuid, grpsAndPrms, paramEx);
                            temperatureUC.Dock = DockStyle.Top;
                            activeControl = temperatureUC;

                            TemperatureMainSettingsUC temperatureMainSettingsUC = ConstructorDriver.GetBasicTemperatureMainSettingsUC(adus, elementGuid, grpsAndPrms);
                            temperatureMainSettingsUC.Dock = DockStyle.Top;
                            mainSettingsControl = temperatureMainSettingsUC;
                            break;
                        case ParamGroupType.Tanks:
                            TankUC tankUC = ConstructorDriver.GetBasicTanks(adus, elementGuid, grpsAndPrms, paramEx);
                            tankUC.Dock = DockStyle.Fill;
                            activeControl = tankUC;
                            break;
                        case ParamGroupType.Engine:
                            EnginesUC enginesUC = ConstructorDriver.GetEnginesUC(adus, elementGuid, grpsAndPrms, paramEx);
                            enginesUC.Dock = DockStyle.Fill;
                            activeControl = enginesUC;
                            break;
                        case ParamGroupType.Consumptions:
                            BasicContainer consumptionUC = ConstructorDriver.GetBasicContainer(typeof(ConsumptionUC), OperatorType.Math, adus, elementGuid, grpsAndPrms, paramEx);
                            consumptionUC.Dock = DockStyle.Top;
                            activeControl = consumptionUC;

                            ConsumptionMainSettingsUC consumptionMainSettingsUC = ConstructorDriver.GetBasicConsumptionMainSettingsUC(adus, elementGuid, grpsAndPrms);
                            consumptionMainSettingsUC.Dock = DockStyle.Top;
                            // The consumption main settings can hide or show the canvas through
                            // OnChangeConsumptionType.
                            mainSettingsControl = consumptionMainSettingsUC;
                            ((ConsumptionMainSettingsUC)mainSettingsControl).OnChangeConsumptionType += new OnChangeConsumptionTypeDelegate(this.OnChangeConsumptionType);
                            break;
                        case ParamGroupType.GeoFences:
                            GeoFencesUC geoFence = ConstructorDriver.GetGeoFence(adus, elementGuid, grpsAndPrms, paramEx);
                            geoFence.Dock = DockStyle.Fill;
                            activeControl = geoFence;
                            break;
                        case ParamGroupType.Distances:
                            DistanceUC distance = ConstructorDriver.GetDistance(adus, elementGuid, grpsAndPrms, paramEx);
                            distance.Dock = DockStyle.Fill;
                            activeControl = distance;
                            break;
                        case ParamGroupType.PelriMex:
                            IdentificatorsUC identifier = ConstructorDriver.GetIdentifier(adus, elementGuid, grpsAndPrms, paramEx);
                            identifier.Dock = DockStyle.Fill;
                            activeControl = identifier;
                            break;
                    }

                    // Every group other than CalculableParams shows the params panel.
                    if (paramEx.ParamGroupType != ParamGroupType.CalculableParams)
                        paramsVisibility = LayoutVisibility.Always;

                    // Units editors appear only for the LevelUC groups and Consumptions; they were
                    // hidden at the start of this handler.
                    if (paramEx.ParamGroupType == ParamGroupType.Levels || paramEx.ParamGroupType == ParamGroupType.FuelLevels
                        || paramEx.ParamGroupType == ParamGroupType.Pressures || paramEx.ParamGroupType == ParamGroupType.RPM
                        || paramEx.ParamGroupType == ParamGroupType.Consumptions)
                    {
                        lbl_Units.Visible = true;
                        txt_Units.Visible = true;
                    }
                    // Units, description and danger are loaded for every expression, even when
                    // their editors stay hidden.
                    txt_Units.EditValue = paramEx.Units;
                    txt_Description.EditValue = paramEx.Description;
                    isp_dangerousness.EditValue = paramEx.DegreeOfDanger;
                    // OnChangeUnits lets the control fill in units while txt_Units is empty.
                    // Translation and the stored settings are applied before the control is placed
                    // on the canvas.
                    if (activeControl != null)
                    {
                        activeControl.OnChangeUnits += new OnChangeUnitsDelegate(this.OnChangeUnits);
                        adus.TranslateControl(activeControl);
                        activeControl.SetSettings(paramEx.Settings);
                        pnl_Canvas.Controls.Add(activeControl);
                    }
                    if (mainSettingsControl != null)
                    {
                        adus.TranslateControl(mainSettingsControl);
                        layoutItemMainSettings.Visibility = LayoutVisibility.Always;
                        BasicMainSettings mainSettings = paramEx.MainSettings;
                        mainSettingsControl.SetMainSettings(mainSettings);
                        pnl_MainSettings.Controls.Add(mainSettingsControl);
                        // Min and max height are both set to the control's height plus 3, which
                        // pins the main-settings row to the control's size. For example, a
                        // 42-pixel control gives a 45-pixel row.
                        layoutItemMainSettings.MinSize = new Size(layoutItemMainSettings.MinSize.Width, mainSettingsControl.Height + 3);
                        layoutItemMainSettings.MaxSize = new Size(layoutItemMainSettings.MaxSize.Width, mainSettingsControl.Height + 3);
                    }
                    else
                        layoutItemMainSettings.Visibility = LayoutVisibility.Never;
                    // Double-click expansion is off for expressions and on for groups. Group cells
                    // also toggle expansion through repositoryGroupButtons_DoubleClick.
                    tree.OptionsBehavior.AllowExpandOnDblClick = false;
                }
                else
                {
                    // Group nodes hide the params panel and keep the canvas row empty.
                    paramsVisibility = LayoutVisibility.Never;
                    tree.OptionsBehavior.AllowExpandOnDblClick = true;
                }
                layoutItemParams.Visibility = paramsVisibility;
            }
            // Both nodes are redrawn because tree_CustomNodeCellEdit gives the Up/Down/Delete
            // buttons only to the focused expression node.
            tree.RefreshNode(e.OldNode);
            tree.RefreshNode(e.Node);
            layoutControlGroupRoot.EndUpdate();
        }

        /// <summary>
        /// Each check change pulls in the types that the newly checked params require.
        /// </summary>
        private void cb_AdditionalParams_EditValueChanged(object sender, EventArgs e)
        {
            ResetAdditionalParamList();
        }

        /// <summary>
        /// For every checked additional param, this also checks each type that
        /// AdditionalParamList.GetRequiredTypes lists for it, when that type is among the combo's
        /// items. The EditValueChanged handler is detached meanwhile, because that handler calls
        /// this method itself.
        /// </summary>
        private void ResetAdditionalParamList()
        {
            cb_AdditionalParams.EditValueChanged -= new EventHandler(cb_AdditionalParams_EditValueChanged);

            foreach (CheckedListBoxItem checkedListBoxItem in cb_AdditionalParams.Properties.Items)
            {
                if (checkedListBoxItem.CheckState == CheckState.Checked)
                {
                    foreach (AdditionalParamType type in AdditionalParamList.GetRequiredTypes((AdditionalParamType)checkedListBoxItem.Value))
                    {
                        if (cb_AdditionalParams.Properties.Items.Contains(type))
                        {
                            int idx = cb_AdditionalParams.Properties.Items.IndexOf(type);
                            if (idx > -1)
                            {
                                cb_AdditionalParams.Properties.Items[idx].CheckState = CheckState.Checked;
                            }
                        }
                    }
                }
            }
            cb_AdditionalParams.EditValueChanged += new EventHandler(cb_AdditionalParams_EditValueChanged);
        }

        /// <summary>
        /// Raised by the canvas control. It fills txt_Units only when the box is empty, so units
        /// already entered are kept.
        /// </summary>
        private void OnChangeUnits(string units)
        {
            if (string.IsNullOrEmpty((string)txt_Units.EditValue))
            {
                txt_Units.EditValue = units;
            }
        }

        /// <summary>
        /// Shows or hides the canvas row when the consumption main settings switch type.
        /// </summary>
        private void OnChangeConsumptionType(bool showCanvas)
        {
            layoutItemCanvas.Visibility = showCanvas ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        /// <summary>
        /// Handles the buttons drawn in the name cell. Plus adds an expression to the focused row's
        /// group. Delete removes the focused expression when nothing references it. Up and Down
        /// reorder it within its group.
        /// </summary>
        private void repositoryButtons_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Plus:
                    {
                        DesignerParam selectedParam = get_selectedParam(tree.FocusedNode);
                        // GeoFences take at most four expressions: with three present a fourth is
                        // added, and with four present the press is ignored.
                        if (selectedParam.ParamGroupType == ParamGroupType.GeoFences && grpsAndPrms.GetExpressionsByGroupType(ParamGroupType.GeoFences).Count() > 3)
                        {
                            return;
                        }
                        // The focused row may be the group itself or one of its expressions; both
                        // lead to the same group entry, whose guid becomes the new entry's
                        // BaseGuid.
                        DesignerParam group = grpsAndPrms.GetParamByGroupType(selectedParam.ParamGroupType);
                        string prefix = ConstructorDriver.GetPrefix(((AG)this.adus).PallEl.CommonFields, group.ParamGroupType);
                        // The number is one that GetNotTakenNumber reports as free for the group
                        // prefix in this list and the synchronizer. With number 3 in Sensors, the
                        // last constructor argument becomes "Sensors3", the same
                        // group-name-plus-number form that transferParameter gives Code.
                        int number = DesignerParam.GetNotTakenNumber(grpsAndPrms, synchronizer, group.ParamGroupType, prefix);
                        DesignerParamExpression newParam = new DesignerParamExpression(group.guid, group.ParamGroupType, Program.currentLanguage.lang,
                            ConstructorDriver.GetDefaultName(group.ParamGroupType) + " " + number, prefix + " " + number, null, group.ParamGroupType.ToString() + number);
                        // The color is taken from the palette while avoiding colors already used
                        // in the same group. Fuel levels also get a default two-language units
                        // caption; other groups get none.
                        newParam.Color = ColorProps.GetUnusedColor(grpsAndPrms.Where(p => p.ParamGroupType == group.ParamGroupType).Select(p => p.Color), ColorProps.normalClorArray);
                        newParam.UnitsMulti = selectedParam.ParamGroupType == ParamGroupType.FuelLevels ? DeviceMultiCaption.Serialize(DeviceMultiCaption.Create("ru", "en", "л", "l")) : null;
                        grpsAndPrms.Add(newParam);
                        // Add appends, so Last() is the new entry, and it becomes the focus after
                        // rebinding.
                        currentParamGuid = grpsAndPrms.Last().guid;
                        RefreshGlobalParamsList();
                        synchronizer.designerParams = grpsAndPrms;
                        DeviceDataHandlerSynchronizer.SaveGrpsAndPrmsInCalcPrmsByUnitGuid(synchronizer.designerParams, synchronizer.grpsAndPrms, adus);
                        return;
                    }
                case ButtonPredefines.Delete:
                    {
                        // Groups cannot be deleted. A non-null list of referencing params blocks
                        // the deletion and is shown, one name per line, under
                        // str_ParameterHasLinks.
                        DesignerParam param = get_selectedParam(tree.FocusedNode);
                        if (!(param is DesignerParamExpression))
                        {
                            return;
                        }
                        List<string> links = grpsAndPrms.GetReferencingParams((DesignerParamExpression)param);
                        if (links != null)
                        {
                            string linksText = links.Aggregate(string.Empty, (current, link) => current + Environment.NewLine + link);
                            XtraMessageBox.Show(str_ParameterHasLinks + linksText, str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // Focus target after the deletion: the previous sibling, else the next
                        // one, else the parent group through BaseGuid. It is chosen before
                        // DeleteParam, while the nodes still exist.
                        TreeListNode nextFocusedNode = tree.FocusedNode.PrevNode ?? tree.FocusedNode.NextNode;
                        if (nextFocusedNode == null)
                        {
                            currentParamGuid = param.BaseGuid;
                        }
                        else
                        {
                            DesignerParam nextParam = get_selectedParam(nextFocusedNode);
                            if (nextParam != null)
                            {
                                currentParamGuid = nextParam.guid;
                            }
                        }
                        // The list and the synchronizer are updated together, so the tree and the
                        // stored settings stay in step.
                        grpsAndPrms.DeleteParam(param as DesignerParamExpression);
                        RefreshGlobalParamsList();
                        synchronizer.designerParams = grpsAndPrms;
                        DeviceDataHandlerSynchronizer.SaveGrpsAndPrmsInCalcPrmsByUnitGuid(synchronizer.designerParams, synchronizer.grpsAndPrms, adus);
                        return;
                    }
                case ButtonPredefines.Down:
                    MoveDown();
                    return;
                case ButtonPredefines.Up:
                    MoveUp();
                    return;
            }
        }

        /// <summary>
        /// Swaps the focused expression with the nearest earlier expression of the same group;
        /// CalculableParams children and groups do not move. FindLastIndex searches backward from
        /// index - 1, so entries of other groups in between are skipped. Example: the param at 7
        /// and a match at 5. Removing 7 and then 5, then inserting the param at 5 and the match at
        /// 7, leaves the entry at 6 in place.
        /// </summary>
        private void MoveUp()
        {
            DesignerParam param = get_selectedParam(tree.FocusedNode);
            if (param.ParamGroupType == ParamGroupType.CalculableParams || !(param is DesignerParamExpression))
            {
                return;
            }
            int index = grpsAndPrms.IndexOf(param);
            int previousIndex = grpsAndPrms.FindLastIndex(grpsAndPrms.IndexOf(param) - 1, p => p.ParamGroupType == param.ParamGroupType);
            if (previousIndex != -1)
            {
                DesignerParam previousParam = grpsAndPrms[previousIndex];
                if (previousParam is DesignerParamExpression)
                {
                    // The focus handler is detached so that setting FocusedNode below does not
                    // flush and rebuild the editor in the middle of the swap. It is reattached
                    // after saving.
                    tree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.tree_FocusedNodeChanged);
                    grpsAndPrms.Remove(param);
                    grpsAndPrms.Remove(previousParam);
                    grpsAndPrms.Insert(previousIndex, param);
                    grpsAndPrms.Insert(index, previousParam);
                    currentParamGuid = param.guid;
                    TreeListNode node = tree.FindNodeByKeyID(currentParamGuid);
                    tree.SetNodeIndex(node, tree.GetNodeIndex(node));
                    tree.FocusedNode = node;
                    synchronizer.designerParams = grpsAndPrms;
                    DeviceDataHandlerSynchronizer.SaveGrpsAndPrmsInCalcPrmsByUnitGuid(synchronizer.designerParams, synchronizer.grpsAndPrms, adus);
                    tree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.tree_FocusedNodeChanged);
                }
            }
        }

        /// <summary>
        /// Mirror of MoveUp, using FindIndex forward from index + 1. Example: the param at 2 and a
        /// match at 4. After both removals, inserting the match at 2 and then the param at 4 gives
        /// match, old entry 3, param in positions 2 to 4.
        /// </summary>
        private void MoveDown()
        {
            DesignerParam param = get_selectedParam(tree.FocusedNode);
            if (param.ParamGroupType == ParamGroupType.CalculableParams || !(param is DesignerParamExpression))
            {
                return;
            }
            int index = grpsAndPrms.IndexOf(param);
            int nextIndex = grpsAndPrms.FindIndex(grpsAndPrms.IndexOf(param) + 1, p => p.ParamGroupType == param.ParamGroupType);
            if (nextIndex != -1)
            {
                DesignerParam nextParam = grpsAndPrms[nextIndex];
                if (nextParam is DesignerParamExpression)
                {
                    tree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.tree_FocusedNodeChanged);
                    grpsAndPrms.Remove(param);
                    grpsAndPrms.Remove(nextParam);
                    grpsAndPrms.Insert(index, nextParam);
                    grpsAndPrms.Insert(nextIndex, param);
                    currentParamGuid = param.guid;
                    TreeListNode node = tree.FindNodeByKeyID(currentParamGuid);
                    tree.SetNodeIndex(node, tree.GetNodeIndex(node));
                    tree.FocusedNode = node;
                    synchronizer.designerParams = grpsAndPrms;
                    DeviceDataHandlerSynchronizer.SaveGrpsAndPrmsInCalcPrmsByUnitGuid(synchronizer.designerParams, synchronizer.grpsAndPrms, adus);
                    tree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.tree_FocusedNodeChanged);
                }
            }
        }

        /// <summary>
        /// Tints the name cell with the param's color at alpha 50 and black text; a stored color of
        /// 0 keeps the default look. The int is read as ARGB, so a value such as 0x00FF0000 still
        /// tints, with its alpha replaced by 50.
        /// </summary>
        private void tree_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if (e.Column != colName || e.Node == null) return;
            Color paramColor = Color.FromArgb(get_selectedParam(e.Node).Color);
            if (paramColor.ToArgb() != 0)
            {
                e.Appearance.BackColor = Color.FromArgb(50, paramColor);
                e.Appearance.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Checks txt_Code for both editors and writes the edited field back. An empty code, or one
        /// that CheckParamNameCollision reports as clashing, cancels with an error on txt_Code. On
        /// success, a name edit sets Name. A code edit first renames the old code in the
        /// driving-quality settings and in the device parameters, then sets Code, so those renames
        /// still see the old value. Every accepted edit refreshes the node and saves.
        /// </summary>
        private void Param_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(txt_Code.Text))
            {
                txt_Code.ErrorText = str_FieldIsEmpty;
                e.Cancel = true;
                return;
            }
            DesignerParamExpression paramEx = get_selectedParam(tree.FocusedNode) as DesignerParamExpression;
            if (paramEx != null)
            {
                string errorText = synchronizer.CheckParamNameCollision(paramEx.Code, txt_Code.Text, paramEx.ParamGroupType, DevPrmsType.Calculated);
                if (!string.IsNullOrEmpty(errorText))
                {
                    txt_Code.ErrorText = errorText;
                    e.Cancel = true;
                    return;
                }
            }
            DesignerParam paramExpression = get_selectedParam(tree.FocusedNode);
            if (!(paramExpression is DesignerParamExpression))
            {
                return;
            }
            if (sender == txt_Name)
            {
                paramExpression.Name = txt_Name.Text;
            }
            else if (sender == txt_Code)
            {
                DesignerParamExpression drivingQualityParam = grpsAndPrms.GetParamByCommonChildType(CommonChildType.DrivingQualityControl);
                if (drivingQualityParam != null)
                {
                    DrivingQualitySettings drivingQualitySettings = drivingQualityParam.Settings as DrivingQualitySettings;
                    if (drivingQualitySettings != null)
                    {
                        drivingQualitySettings.RenameParam(paramExpression.Code, txt_Code.Text);
                    }
                }
                DeviceDataHandlerSynchronizer.RenameParam(paramExpression.Code, txt_Code.Text, synchronizer.grpsAndPrms, paramExpression.ParamGroupType);
                paramExpression.Code = txt_Code.Text;
            }
            tree.RefreshNode(tree.FocusedNode);
            synchronizer.designerParams = grpsAndPrms;
            DeviceDataHandlerSynchronizer.SaveGrpsAndPrmsInCalcPrmsByUnitGuid(synchronizer.designerParams, synchronizer.grpsAndPrms, adus);
        }

        /// <summary>
        /// Opens the multi-language caption editor for units. On accept, UnitsMulti is stored
        /// serialized and the current language's text is shown. txt_Units_EditValueChanged is
        /// detached during that display, so the text is not copied into Units.
        /// </summary>
        private void txt_Units_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            DesignerParamExpression paramEx = get_selectedParam(tree.FocusedNode) as DesignerParamExpression;
            if (paramEx == null)
            {
                return;
            }
            DeviceMultiCaption caption = new DeviceMultiCaption(string.Empty);
            caption.Load(paramEx.UnitsMulti, Program.currentLanguage);
            ConstructorEditCaptionForm form = new ConstructorEditCaptionForm();
            form.Font = this.Font;
            Translator.Translate(form);
            form.Caption = caption;
            form.ShowDialog(this);
            if (form.Accepted)
            {
                paramEx.UnitsMulti = DeviceMultiCaption.Serialize(caption);
                txt_Units.EditValueChanged -= new EventHandler(txt_Units_EditValueChanged);
                txt_Units.EditValue = DeviceMultiCaption.GetCaption(paramEx.UnitsMulti, string.Empty, Program.currentLanguage.lang);
                txt_Units.EditValueChanged += new EventHandler(txt_Units_EditValueChanged);
            }
        }

        /// <summary>
        /// Typed units go into Units rather than UnitsMulti; a null EditValue leaves Units
        /// unchanged.
        /// </summary>
        private void txt_Units_EditValueChanged(object sender, EventArgs e)
        {
            DesignerParamExpression paramEx = get_selectedParam(tree.FocusedNode) as DesignerParamExpression;
            if (paramEx == null)
            {
                return;
            }
            if (txt_Units.EditValue != null)
            {
                paramEx.Units = txt_Units.EditValue.ToString();
            }
        }

        /// <summary>
        /// Stores the danger value only when the editor reports IsModified.
        /// </summary>
        private void isp_dangerousness_EditValueChanged(object sender, EventArgs e)
        {
            DesignerParamExpression paramEx = get_selectedParam(tree.FocusedNode) as DesignerParamExpression;
            if (paramEx == null)
            {
                return;
            }
            if (isp_dangerousness.IsModified)
            {
                paramEx.DegreeOfDanger = Convert.ToInt32(isp_dangerousness.Value);
            }
        }

        /// <summary>
        /// Same caption-dialog pattern as txt_Units_ButtonClick, applied to DescriptionMulti, with
        /// an empty string as GetCaption's second argument.
        /// </summary>
        private void txt_Description_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            DesignerParamExpression paramEx = get_selectedParam(tree.FocusedNode) as DesignerParamExpression;
            if (paramEx == null)
            {
                return;
            }
            DeviceMultiCaption caption = new DeviceMultiCaption(string.Empty);
            caption.Load(paramEx.DescriptionMulti, Program.currentLanguage);
            ConstructorEditCaptionForm form = new ConstructorEditCaptionForm();
            form.Font = this.Font;
            Translator.Translate(form);
            form.Caption = caption;
            form.ShowDialog(this);
            if (form.Accepted)
            {
                paramEx.DescriptionMulti = DeviceMultiCaption.Serialize(caption);
                txt_Description.EditValueChanged -= new EventHandler(txt_Description_EditValueChanged);
                txt_Description.EditValue = DeviceMultiCaption.GetCaption(paramEx.DescriptionMulti, string.Empty, Program.currentLanguage.lang);
                txt_Description.EditValueChanged += new EventHandler(txt_Description_EditValueChanged);
            }
        }

        /// <summary>
        /// Typed text goes into Description; null leaves it unchanged.
        /// </summary>
        private void txt_Description_EditValueChanged(object sender, EventArgs e)
        {
            DesignerParamExpression paramEx = get_selectedParam(tree.FocusedNode) as DesignerParamExpression;
            if (paramEx == null)
            {
                return;
            }
            if (txt_Description.EditValue != null)
            {
                paramEx.Description = txt_Description.EditValue.ToString();
            }
        }

        /// <summary>
        /// Caption dialog for NameMulti. Code is passed as the caption's base text and as
        /// GetCaption's second argument.
        /// </summary>
        private void txt_Name_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            DesignerParamExpression paramEx = get_selectedParam(tree.FocusedNode) as DesignerParamExpression;
            if (paramEx == null)
            {
                return;
            }
            DeviceMultiCaption caption = new DeviceMultiCaption(paramEx.Code);
            caption.Load(paramEx.NameMulti, Program.currentLanguage);
            ConstructorEditCaptionForm form = new ConstructorEditCaptionForm();
            form.Font = this.Font;
            Translator.Translate(form);
            form.Caption = caption;
            form.ShowDialog(this);
            if (form.Accepted)
            {
                paramEx.NameMulti = DeviceMultiCaption.Serialize(caption);
                txt_Name.EditValueChanged -= new EventHandler(txt_Name_EditValueChanged);
                txt_Name.EditValue = DeviceMultiCaption.GetCaption(paramEx.NameMulti, paramEx.Code, Program.currentLanguage.lang);
                txt_Name.EditValueChanged += new EventHandler(txt_Name_EditValueChanged);
            }
        }

        /// <summary>
        /// The typed name goes into Name; null leaves it unchanged.
        /// </summary>
        private void txt_Name_EditValueChanged(object sender, EventArgs e)
        {
            DesignerParamExpression paramEx = get_selectedParam(tree.FocusedNode) as DesignerParamExpression;
            if (paramEx == null)
            {
                return;
            }
            if (txt_Name.EditValue != null)
            {
                paramEx.Name = txt_Name.EditValue.ToString();
            }
        }

        /// <summary>
        /// Allowed code characters are letters, digits and underscore. Control characters also
        /// pass, so Backspace still works in KeyPress. "Speed_2" passes and "a-b" does not.
        /// </summary>
        private static bool IsCodeChar(char c)
        {
            return char.IsLetterOrDigit(c) || char.IsControl(c) || c == '_';
        }

        /// <summary>
        /// Blocks typed characters that fail IsCodeChar.
        /// </summary>
        private void txt_Code_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !IsCodeChar(e.KeyChar);
        }

        /// <summary>
        /// Catches values that do not pass through KeyPress, such as pasted text. The whole change
        /// is cancelled if any character fails IsCodeChar, and any non-string value, null included,
        /// is refused.
        /// </summary>
        private void txt_Code_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (e.NewValue is string)
            {
                e.Cancel = !((string)e.NewValue).All(IsCodeChar);
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Chooses the in-cell editor for the name column. A focused expression outside
        /// CalculableParams gets the Up/Down/Delete buttons; when unfocused it gets the default
        /// editor (null). Calculable children, the CalculableParams group and unresolved nodes get
        /// a new button editor with no buttons and a hidden text box. Other groups get the Plus
        /// button.
        /// </summary>
        private void tree_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column != colName)
            {
                return;
            }
            DesignerParam param = get_selectedParam(e.Node);
            if (param is DesignerParamExpression)
            {
                if (param.ParamGroupType != ParamGroupType.CalculableParams)
                {
                    e.RepositoryItem = e.Node == tree.FocusedNode ? repositoryParamButtons : null;
                    return;
                }
                RepositoryItemButtonEdit emptyParamEdit = new RepositoryItemButtonEdit();
                emptyParamEdit.TextEditStyle = TextEditStyles.HideTextEditor;
                emptyParamEdit.Buttons.Clear();
                e.RepositoryItem = emptyParamEdit;
                return;
            }
            if (param != null)
            {
                if (param.ParamGroupType != ParamGroupType.CalculableParams)
                {
                    e.RepositoryItem = repositoryGroupButtons;
                    return;
                }
            }
            RepositoryItemButtonEdit emptyGroupEdit = new RepositoryItemButtonEdit();
            emptyGroupEdit.TextEditStyle = TextEditStyles.HideTextEditor;
            emptyGroupEdit.Buttons.Clear();
            e.RepositoryItem = emptyGroupEdit;
        }

        /// <summary>
        /// Keyboard shortcuts: Alt+Up and Alt+Down move, Ctrl+C copies, Ctrl+Shift+V pastes with
        /// replace, and Ctrl+V pastes. HasFlag only checks that the modifier is present, so extra
        /// modifiers do not block a shortcut.
        /// </summary>
        private void tree_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    if (e.Modifiers.HasFlag(Keys.Alt))
                    {
                        MoveUp();
                        e.Handled = true;
                    }
                    break;
                case Keys.Down:
                    if (e.Modifiers.HasFlag(Keys.Alt))
                    {
                        MoveDown();
                        e.Handled = true;
                    }
                    break;
                case Keys.C:
                    if (e.Modifiers.HasFlag(Keys.Control))
                    {
                        btn_Copy_ItemClick(null, null);
                        e.Handled = true;
                    }
                    break;
                case Keys.V:
                    if (e.Modifiers.HasFlag(Keys.Control))
                    {
                        if (e.Modifiers.HasFlag(Keys.Shift))
                        {
                            btn_FullPaste_ItemClick(null, null);
                        }
                        else
                        {
                            btn_Paste_ItemClick(null, null);
                        }
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Prepares and shows the context menu on a right click. Every item starts disabled and the
        /// Move to submenu starts hidden. A click on a cell focuses that node and enables Copy for
        /// expressions.
        /// </summary>
        private void treeList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);
            btn_Copy.Enabled = false;
            btn_Paste.Enabled = false;
            btn_FullPaste.Enabled = false;
            bsm_MoveTo.Visibility = BarItemVisibility.Never;
            if (hitInfo.HitInfoType == HitInfoType.Cell)
            {
                btn_Copy.Enabled = true;
                tree.FocusedNode = hitInfo.Node;
                DesignerParamExpression param = get_selectedParam(hitInfo.Node) as DesignerParamExpression;
                btn_Copy.Enabled = param != null;
                // For the four LevelUC groups the submenu is shown, with the entry for the param's
                // own group hidden.
                if (param != null)
                {
                    switch (param.ParamGroupType)
                    {
                        case ParamGroupType.FuelLevels:
                            btn_MoveToFuelLevels.Visibility = BarItemVisibility.Never;
                            btn_MoveToRPM.Visibility = BarItemVisibility.Always;
                            btn_MoveToPressures.Visibility = BarItemVisibility.Always;
                            btn_MoveToLevels.Visibility = BarItemVisibility.Always;
                            bsm_MoveTo.Visibility = BarItemVisibility.Always;
                            break;
                        case ParamGroupType.RPM:
                            btn_MoveToFuelLevels.Visibility = BarItemVisibility.Always;
                            btn_MoveToRPM.Visibility = BarItemVisibility.Never;
                            btn_MoveToPressures.Visibility = BarItemVisibility.Always;
                            btn_MoveToLevels.Visibility = BarItemVisibility.Always;
                            bsm_MoveTo.Visibility = BarItemVisibility.Always;
                            break;
                        case ParamGroupType.Pressures:
                            btn_MoveToFuelLevels.Visibility = BarItemVisibility.Always;
                            btn_MoveToRPM.Visibility = BarItemVisibility.Always;
                            btn_MoveToPressures.Visibility = BarItemVisibility.Never;
                            btn_MoveToLevels.Visibility = BarItemVisibility.Always;
                            bsm_MoveTo.Visibility = BarItemVisibility.Always;
                            break;
                        case ParamGroupType.Levels:
                            btn_MoveToFuelLevels.Visibility = BarItemVisibility.Always;
                            btn_MoveToRPM.Visibility = BarItemVisibility.Always;
                            btn_MoveToPressures.Visibility = BarItemVisibility.Always;
                            btn_MoveToLevels.Visibility = BarItemVisibility.Never;
                            bsm_MoveTo.Visibility = BarItemVisibility.Always;
                            break;
                    }
                }
            }
            // The paste items depend only on the clipboard holding the DesignerPanel.CopyItem
            // format, whatever was clicked.
            btn_Paste.Enabled = Clipboard.ContainsData("DesignerPanel.CopyItem");
            btn_FullPaste.Enabled = Clipboard.ContainsData("DesignerPanel.CopyItem");
            popupMenu.ShowPopup(tree.PointToScreen(e.Location));
        }

        /// <summary>
        /// Copies the selected expressions (the tree allows multi-select) together with their
        /// device parameters. The focused node is flushed first, so the copy carries the current
        /// editor values. Nothing is put on the clipboard when no expression is selected.
        /// </summary>
        private void btn_Copy_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveNodeChanges(tree.FocusedNode);
            List<CopyDesignerItem> itemsToCopy = new List<CopyDesignerItem>();
            foreach (TreeListNode node in tree.Selection)
            {
                DesignerParamExpression param = grpsAndPrms.GetParamByGuid((Guid)node.GetValue(colGuid)) as DesignerParamExpression;
                if (param != null)
                {
                    List<DeviceParameter> deviceParameters = GetDeviceParametersByDesignerParam(param, synchronizer);
                    itemsToCopy.Add(new CopyDesignerItem(param, deviceParameters));
                }
            }
            if (itemsToCopy.Count == 0)
            {
                return;
            }
            // Items are ordered by full name, and the whole current expression list is sent as
            // ParamsList so paste can remap links against it.
            itemsToCopy = itemsToCopy.OrderBy(GetCopyItemSortKey).ToList();
            ClipboardHelper.SetData(new CopyItem(grpsAndPrms.OfType<DesignerParamExpression>().ToList(), itemsToCopy), "DesignerPanel.CopyItem");
        }

        /// <summary>
        /// Collects the device parameters that travel with a copied expression. It takes the one
        /// whose guid equals param.taggetGuid, then every non-empty entry of the group's lookup
        /// array resolved through GetDeviceParameter, dropping entries that resolve to null.
        /// CalculableParams, Consumptions, Distances and PelriMex have no case here and contribute
        /// only the taggetGuid match.
        /// </summary>
        public static List<DeviceParameter> GetDeviceParametersByDesignerParam(DesignerParamExpression param, DeviceDataHandlerSynchronizer synchronizer)
        {
            List<DeviceParameter> result = new List<DeviceParameter>();
            LookUpEditItem[] currentLookupArray = null;
            switch (param.ParamGroupType)
            {
                case ParamGroupType.GeoFences:
                    currentLookupArray = synchronizer.zonesEditArray;
                    break;
                case ParamGroupType.Sensors:
                    currentLookupArray = synchronizer.SensorsEditArray;
                    break;
                case ParamGroupType.FuelLevels:
                case ParamGroupType.RPM:
                case ParamGroupType.Temperatures:
                case ParamGroupType.Pressures:
                case ParamGroupType.Levels:
                    currentLookupArray = synchronizer.CommonEditArray;
                    break;
                case ParamGroupType.Tanks:
                    currentLookupArray = synchronizer.TankEditArray;
                    break;
                case ParamGroupType.Engine:
                    currentLookupArray = synchronizer.engineEditArray;
                    break;
            }
            DeviceParameter cause = synchronizer.grpsAndPrms.OfType<DeviceParameter>().FirstOrDefault(X => X.guid == param.taggetGuid);
            if (cause != null)
            {
                result.Add(cause);
            }
            if (currentLookupArray != null)
            {
                result.AddRange(currentLookupArray
                    .Where(item => !string.IsNullOrEmpty(Convert.ToString(item.Value)))
                    .Select(item => synchronizer.GetDeviceParameter(item))
                    .Where(deviceParameter => deviceParameter != null));
            }
            return result;
        }

        /// <summary>
        /// Plain paste: an item whose code already exists gets a new code.
        /// </summary>
        private void btn_Paste_ItemClick(object sender, ItemClickEventArgs e)
        {
            PasteParams(false);
        }

        /// <summary>
        /// Paste with replace: an existing expression with the same code is overwritten.
        /// </summary>
        private void btn_FullPaste_ItemClick(object sender, ItemClickEventArgs e)
        {
            PasteParams(true);
        }

        /// <summary>
        /// Pastes the clipboard payload into this unit, then into every other element shown in
        /// ElementsForm. Each item, with its device parameters, is deep-cloned for each target.
        /// Links are updated only after all items are in place, so links between pasted items point
        /// to the new copies.
        /// </summary>
        private void PasteParams(bool replaceExisting)
        {
            CopyItem copyItem = ClipboardHelper.GetData<CopyItem>("DesignerPanel.CopyItem");
            if (copyItem == null)
            {
                return;
            }
            List<DesignerParamExpression> sourceParams = copyItem.ParamsList;
            List<CopyDesignerItem> itemsToTransfer = copyItem.CopyDesignerItemsList;
            if (itemsToTransfer == null)
            {
                return;
            }
            try
            {
                List<DesignerParamExpression> pastedParams = new List<DesignerParamExpression>();
                foreach (CopyDesignerItem item in itemsToTransfer)
                {
                    DesignerParamExpression newParam = ObjectCloner.DeepClone<DesignerParamExpression>(item.DesignerParam);
                    transferParameter(adus, synchronizer.grpsAndPrms, grpsAndPrms, ref newParam, ObjectCloner.DeepClone<List<DeviceParameter>>(item.DeviceParameters), replaceExisting);
                    // transferParameter may give the param a new guid; the last pasted one becomes
                    // the focus.
                    currentParamGuid = newParam.guid;
                    pastedParams.Add(newParam);
                }
                foreach (DesignerParamExpression pastedParam in pastedParams)
                {
                    pastedParam.UpdateLinks(sourceParams, grpsAndPrms.OfType<DesignerParamExpression>().ToList());
                }
                RefreshGlobalParamsList();
                // The selection is replaced by the pasted nodes.
                tree.Selection.Clear();
                foreach (DesignerParamExpression pastedParam in pastedParams)
                {
                    TreeListNode node = tree.FindNodeByKeyID(pastedParam.guid);
                    if (node != null)
                    {
                        tree.Selection.Add(node);
                    }
                }
                synchronizer.designerParams = grpsAndPrms;
                DeviceDataHandlerSynchronizer.SaveGrpsAndPrmsInCalcPrmsByUnitGuid(synchronizer.designerParams, synchronizer.grpsAndPrms, adus);

                // Replays the paste into the other elements the form has shown, skipping this one.
                // For each element, the current-only settings are cloned. When both
                // CalcPrmsSettings and an inherited CorrByPrmsSettings exist, the items are
                // transferred into that element's lists, links are updated, and the result is
                // saved, merged into the heir and written back with SetSettings.
                if (Program.mdiform is ElementsForm)
                {
                    List<Guid> elementsList = (Program.mdiform as ElementsForm).ListOfElementSettingIndicesBeenShown;
                    elementsList.Remove(elementGuid);
                    foreach (Guid element in elementsList)
                    {
                        IAutoGRAPHSettings[] settingArray = adus.GetSettings(SettingsType.DeviceDataHandler, ElementType.Unit, element, InheritType.CurrentOnly);
                        if (settingArray != null)
                        {
                            // The cloned array is the one edited below and handed to SetSettings.
                            settingArray = ObjectCloner.DeepClone<IAutoGRAPHSettings[]>(settingArray);
                            CalcPrmsSettings calcPrmsSettings = settingArray.OfType<CalcPrmsSettings>().FirstOrDefault();
                            if (calcPrmsSettings != null)
                            {
                                CorrByPrmsSettings settingsCorrection = adus.GetSettings(SettingsType.DeviceDataHandler, ElementType.Unit, element, InheritType.AllParents).OfType<CorrByPrmsSettings>().FirstOrDefault();
                                if (settingsCorrection != null)
                                {
                                    // The element's device groups are copied into a List so that
                                    // transferParameter can replace and append, then stored back
                                    // as an array.
                                    List<DeviceParametersGroup> deviceGrpsAndPrms = calcPrmsSettings.DeviceGrpsAndPrms.ToList();
                                    List<DesignerParamExpression> prmsExpressions = new List<DesignerParamExpression>();
                                    foreach (CopyDesignerItem item in itemsToTransfer)
                                    {
                                        DesignerParamExpression newParam = ObjectCloner.DeepClone<DesignerParamExpression>(item.DesignerParam);
                                        transferParameter(adus, deviceGrpsAndPrms, calcPrmsSettings.DesignerPallParams, ref newParam, ObjectCloner.DeepClone<List<DeviceParameter>>(item.DeviceParameters), replaceExisting);
                                        prmsExpressions.Add(newParam);
                                    }
                                    foreach (DesignerParamExpression param in prmsExpressions)
                                    {
                                        param.UpdateLinks(sourceParams, calcPrmsSettings.DesignerPallParams.OfType<DesignerParamExpression>().ToList());
                                    }

                                    DeviceDataHandlerSynchronizer.SaveGrpsAndPrmsInCalcPrmsByUnitGuid(calcPrmsSettings.DesignerPallParams, deviceGrpsAndPrms, adus);
                                    calcPrmsSettings.DeviceGrpsAndPrms = deviceGrpsAndPrms.ToArray();

                                    calcPrmsSettings.MergeSettingsInHeir(null, settingsCorrection, false, null, true, false);
                                    adus.SetSettings(settingArray, SettingsType.DeviceDataHandler, ElementType.Unit, element);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Places one pasted expression into a target's designer list and device parameter list,
        /// rebasing it onto the target's group of the same type. A CalculableParams child replaces
        /// the target's child of the same CommonChildType in place. Otherwise, when replaceExisting
        /// is set and an expression with the same code exists, it takes that entry's guid and slot.
        /// If not, a clashing code is renamed and the guid made unique before the param is
        /// appended. The caller reads the final guid from newParam.
        /// </summary>
        static void transferParameter(IZennoDor adus, List<DeviceParametersGroup> deviceGrpsAndPrms, List<DesignerParam> currentParamsList, ref DesignerParamExpression newParam, List<DeviceParameter> deviceParameters, bool replaceExisting)
        {
            if (newParam == null)
            {
                return;
            }
            // Lambdas cannot capture a ref parameter, so the lambdas below use this copy.
            DesignerParamExpression param = newParam;
            DesignerParam sourceGroup = currentParamsList.GetParamByGroupType(newParam.ParamGroupType);
            newParam.BaseGuid = sourceGroup.guid;
            newParam.ParamGroupType = sourceGroup.ParamGroupType;
            if (newParam.ParamGroupType == ParamGroupType.CalculableParams)
            {
                DesignerParamExpression sourceChildParam = currentParamsList.GetParamByCommonChildType(newParam.commonChildType);
                int sourceChildParamIndex = currentParamsList.IndexOf(sourceChildParam);
                // The slot keeps its position; only the object in it is replaced.
                currentParamsList[sourceChildParamIndex] = newParam;
                return;
            }

            DesignerParamExpression sameCodeParam = currentParamsList.OfType<DesignerParamExpression>().FirstOrDefault(p => p.Code == param.Code);
            if (replaceExisting && sameCodeParam != null)
            {
                newParam.guid = sameCodeParam.guid;
                int index = currentParamsList.IndexOf(sameCodeParam);
                currentParamsList[index] = newParam;
                // Device parameters replace same-named entries in the target, or are appended when
                // no name matches.
                foreach (DeviceParameter deviceParameter in deviceParameters)
                {
                    if (deviceParameter != null)
                    {
                        DeviceParameter existing = deviceGrpsAndPrms.OfType<DeviceParameter>().FirstOrDefault(p => p.Name == deviceParameter.Name);
                        if (existing != null)
                        {
                            int existingIndex = deviceGrpsAndPrms.IndexOf(existing);
                            deviceGrpsAndPrms[existingIndex] = deviceParameter;
                        }
                        else
                        {
                            deviceGrpsAndPrms.Add(deviceParameter);
                        }
                    }
                }
            }
            else
            {
                string oldCode = newParam.Code;
                // A clash with an expression code or a device group name produces a new code of
                // the form group name plus number, and a new guid. If GetNotTakenNumber returns 4
                // for Levels, the code becomes "Levels4". A GeoFences target that already holds
                // more than three expressions gets nothing added.
                if (sameCodeParam != null || deviceGrpsAndPrms.Any(g => g.Name == param.Code))
                {
                    if (newParam.ParamGroupType == ParamGroupType.GeoFences)
                    {
                        if (currentParamsList.GetExpressionsByGroupType(ParamGroupType.GeoFences).Count() > 3)
                        {
                            return;
                        }
                    }
                    string prefix = ConstructorDriver.GetPrefix(((AG)adus).PallEl.CommonFields, sourceGroup.ParamGroupType);
                    int number = DesignerParam.GetNotTakenNumber(currentParamsList, deviceGrpsAndPrms, sourceGroup.ParamGroupType, prefix);
                    newParam.Code = sourceGroup.ParamGroupType.ToString() + number;
                    newParam.guid = Guid.NewGuid();
                }
                // Even without a code clash, the guid must not already exist among the target's
                // expressions.
                if (currentParamsList.OfType<DesignerParamExpression>().Any(p => p.guid == param.guid))
                {
                    newParam.guid = Guid.NewGuid();
                }
                foreach (DeviceParameter deviceParameter in deviceParameters)
                {
                    if (deviceParameter != null)
                    {
                        // After a rename, device parameter names that start with the old code get
                        // the new code in its place. With old "Levels1" and new "Levels4",
                        // "Levels1_raw" becomes "Levels4_raw".
                        if (oldCode != newParam.Code)
                        {
                            if (deviceParameter.Name.StartsWith(oldCode))
                            {
                                deviceParameter.Name = newParam.Code + deviceParameter.Name.Remove(0, oldCode.Length);
                            }
                        }
                        DeviceParameter existing = deviceGrpsAndPrms.OfType<DeviceParameter>().FirstOrDefault(p => p.Name == deviceParameter.Name);
                        if (existing != null)
                        {
                            int existingIndex = deviceGrpsAndPrms.IndexOf(existing);
                            deviceGrpsAndPrms[existingIndex] = deviceParameter;
                        }
                        else
                        {
                            deviceGrpsAndPrms.Add(deviceParameter);
                        }
                    }
                }
                currentParamsList.Add(newParam);
            }
        }

        /// <summary>
        /// Walks a settings tree depth first and calls ChangeGroupType on every LevelSettings node;
        /// a null settings object ends that branch.
        /// </summary>
        private void SetSettingsGroupType(BasicSettings settings, ParamGroupType groupType)
        {
            if (settings is LevelSettings)
            {
                (settings as LevelSettings).ChangeGroupType(groupType);
            }
            if (settings != null)
            {
                if (settings.Children != null)
                {
                    foreach (BasicSettings child in settings.Children)
                    {
                        SetSettingsGroupType(child, groupType);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the focused expression under another group by changing its BaseGuid and
        /// ParamGroupType and retyping its settings tree. The context menu offers this only for the
        /// four LevelUC groups. The tree is rebound and the list saved even when no expression was
        /// focused.
        /// </summary>
        private void MoveSelectedParamToGroup(ParamGroupType groupType)
        {
            DesignerParamExpression paramEx = get_selectedParam(tree.FocusedNode) as DesignerParamExpression;
            if (paramEx != null)
            {
                paramEx.BaseGuid = grpsAndPrms.GetParamByGroupType(groupType).guid;
                paramEx.ParamGroupType = groupType;
                SetSettingsGroupType(paramEx.Settings, groupType);
                currentParamGuid = paramEx.guid;
            }
            RefreshGlobalParamsList();
            synchronizer.designerParams = grpsAndPrms;
            DeviceDataHandlerSynchronizer.SaveGrpsAndPrmsInCalcPrmsByUnitGuid(synchronizer.designerParams, synchronizer.grpsAndPrms, adus);
        }

        private void btn_MoveToFuelLevels_ItemClick(object sender, ItemClickEventArgs e)
        {
            MoveSelectedParamToGroup(ParamGroupType.FuelLevels);
        }

        private void btn_MoveToRPM_ItemClick(object sender, ItemClickEventArgs e)
        {
            MoveSelectedParamToGroup(ParamGroupType.RPM);
        }

        private void btn_MoveToPressures_ItemClick(object sender, ItemClickEventArgs e)
        {
            MoveSelectedParamToGroup(ParamGroupType.Pressures);
        }

        private void btn_MoveToLevels_ItemClick(object sender, ItemClickEventArgs e)
        {
            MoveSelectedParamToGroup(ParamGroupType.Levels);
        }

        /// <summary>
        /// Pins the params row height to the bottom of the additional-params combo plus 10. With
        /// the designer values (Top 86, Height 20) that is 116.
        /// </summary>
        private void DesignerPanel_Load(object sender, EventArgs e)
        {
            layoutItemParams.MinSize = new Size(0, cb_AdditionalParams.Top + cb_AdditionalParams.Height + 10);
            layoutItemParams.MaxSize = new Size(999999, cb_AdditionalParams.Top + cb_AdditionalParams.Height + 10);
        }

        /// <summary>
        /// Double-clicking a group's name cell toggles its expansion; expressions are ignored.
        /// </summary>
        private void repositoryGroupButtons_DoubleClick(object sender, EventArgs e)
        {
            if (get_selectedParam(tree.FocusedNode) is DesignerParamExpression)
            {
                return;
            }
            tree.FocusedNode.Expanded = !tree.FocusedNode.Expanded;
        }

        /// <summary>
        /// "+" expands and "-" collapses the focused group from inside its name cell; expressions
        /// are ignored.
        /// </summary>
        private void repositoryGroupButtons_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '+')
            {
                if (get_selectedParam(tree.FocusedNode) is DesignerParamExpression)
                {
                    return;
                }
                tree.FocusedNode.Expanded = true;
                e.Handled = true;
            }
            if (e.KeyChar == '-')
            {
                if (get_selectedParam(tree.FocusedNode) is DesignerParamExpression)
                {
                    return;
                }
                tree.FocusedNode.Expanded = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The components container owns the validation provider, the bar manager, the image
        /// collection and the popup menu, so disposing it disposes them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls: a layout with the tree on the left, a splitter, and on the right
        /// the params panel, the main-settings row and the scrollable canvas. The tree uses guid as
        /// KeyFieldName and BaseGuid as ParentFieldName, which turns the flat list into a
        /// hierarchy; it allows multi-select and always shows edit buttons. The context menu holds
        /// Copy, Paste, Paste with replace and the Move to submenu. ControlActivate,
        /// ControlSettingsSaving, ControlDeactivate, Load and VisibleChanged are wired to their
        /// handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DesignerPanel));
            this.layoutControl = new LayoutControl();
            this.pnl_MainSettings = new PanelControl();
            this.pnl_Params = new PanelControl();
            this.lbl_Dangerousness = new LabelControl();
            this.isp_dangerousness = new SpinEdit();
            this.txt_Description = new ButtonEdit();
            this.lbl_Description = new LabelControl();
            this.lbl_Units = new LabelControl();
            this.txt_Units = new ButtonEdit();
            this.lbl_Color = new LabelControl();
            this.clr_Color = new ColorEdit();
            this.lbl_AdditionalParams = new LabelControl();
            this.cb_AdditionalParams = new CheckedComboBoxEdit();
            this.txt_Name = new ButtonEdit();
            this.txt_Code = new TextEdit();
            this.lbl_Code = new LabelControl();
            this.lbl_Name = new LabelControl();
            this.pnl_Canvas = new XtraScrollableControl();
            this.pnl_tree = new PanelControl();
            this.tree = new TreeList();
            this.colName = new TreeListColumn();
            this.colCode = new TreeListColumn();
            this.colBaseGuid = new TreeListColumn();
            this.colGuid = new TreeListColumn();
            this.colParamType = new TreeListColumn();
            this.repositoryGroupButtons = new RepositoryItemButtonEdit();
            this.repositoryParamButtons = new RepositoryItemButtonEdit();
            this.layoutControlGroupRoot = new LayoutControlGroup();
            this.layoutItemCanvas = new LayoutControlItem();
            this.layoutItemParams = new LayoutControlItem();
            this.layoutItemTree = new LayoutControlItem();
            this.splitterItem = new SplitterItem();
            this.layoutItemMainSettings = new LayoutControlItem();
            this.validationProvider = new DXValidationProvider(this.components);
            this.repositoryItemButtonEdit = new RepositoryItemButtonEdit();
            this.barManager = new BarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.imageCollection = new ImageCollection(this.components);
            this.btn_Copy = new BarButtonItem();
            this.btn_Paste = new BarButtonItem();
            this.bsm_MoveTo = new BarSubItem();
            this.btn_MoveToFuelLevels = new BarButtonItem();
            this.btn_MoveToRPM = new BarButtonItem();
            this.btn_MoveToPressures = new BarButtonItem();
            this.btn_MoveToLevels = new BarButtonItem();
            this.btn_FullPaste = new BarButtonItem();
            this.popupMenu = new PopupMenu(this.components);
            ((ISupportInitialize)(this.bs)).BeginInit();
            ((ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((ISupportInitialize)(this.pnl_MainSettings)).BeginInit();
            ((ISupportInitialize)(this.pnl_Params)).BeginInit();
            this.pnl_Params.SuspendLayout();
            ((ISupportInitialize)(this.isp_dangerousness.Properties)).BeginInit();
            ((ISupportInitialize)(this.txt_Description.Properties)).BeginInit();
            ((ISupportInitialize)(this.txt_Units.Properties)).BeginInit();
            ((ISupportInitialize)(this.clr_Color.Properties)).BeginInit();
            ((ISupportInitialize)(this.cb_AdditionalParams.Properties)).BeginInit();
            ((ISupportInitialize)(this.txt_Name.Properties)).BeginInit();
            ((ISupportInitialize)(this.txt_Code.Properties)).BeginInit();
            ((ISupportInitialize)(this.pnl_tree)).BeginInit();
            this.pnl_tree.SuspendLayout();
            ((ISupportInitialize)(this.tree)).BeginInit();
            ((ISupportInitialize)(this.repositoryGroupButtons)).BeginInit();
            ((ISupportInitialize)(this.repositoryParamButtons)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
            ((ISupportInitialize)(this.layoutItemCanvas)).BeginInit();
            ((ISupportInitialize)(this.layoutItemParams)).BeginInit();
            ((ISupportInitialize)(this.layoutItemTree)).BeginInit();
            ((ISupportInitialize)(this.splitterItem)).BeginInit();
            ((ISupportInitialize)(this.layoutItemMainSettings)).BeginInit();
            ((ISupportInitialize)(this.validationProvider)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemButtonEdit)).BeginInit();
            ((ISupportInitialize)(this.barManager)).BeginInit();
            ((ISupportInitialize)(this.imageCollection)).BeginInit();
            ((ISupportInitialize)(this.popupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.pnl_MainSettings);
            this.layoutControl.Controls.Add(this.pnl_Params);
            this.layoutControl.Controls.Add(this.pnl_Canvas);
            this.layoutControl.Controls.Add(this.pnl_tree);
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1033, 179, 250, 350);
            this.layoutControl.Root = this.layoutControlGroupRoot;
            this.layoutControl.Size = new Size(910, 410);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl";
            // 
            // pnl_MainSettings
            // 
            this.pnl_MainSettings.BorderStyle = BorderStyles.NoBorder;
            this.pnl_MainSettings.Location = new Point(236, 111);
            this.pnl_MainSettings.Name = "pnl_MainSettings";
            this.pnl_MainSettings.Size = new Size(674, 45);
            this.pnl_MainSettings.TabIndex = 0;
            this.pnl_MainSettings.Visible = false;
            // 
            // pnl_Params
            // 
            this.pnl_Params.Controls.Add(this.lbl_Dangerousness);
            this.pnl_Params.Controls.Add(this.isp_dangerousness);
            this.pnl_Params.Controls.Add(this.txt_Description);
            this.pnl_Params.Controls.Add(this.lbl_Description);
            this.pnl_Params.Controls.Add(this.lbl_Units);
            this.pnl_Params.Controls.Add(this.txt_Units);
            this.pnl_Params.Controls.Add(this.lbl_Color);
            this.pnl_Params.Controls.Add(this.clr_Color);
            this.pnl_Params.Controls.Add(this.lbl_AdditionalParams);
            this.pnl_Params.Controls.Add(this.cb_AdditionalParams);
            this.pnl_Params.Controls.Add(this.txt_Name);
            this.pnl_Params.Controls.Add(this.txt_Code);
            this.pnl_Params.Controls.Add(this.lbl_Code);
            this.pnl_Params.Controls.Add(this.lbl_Name);
            this.pnl_Params.Location = new Point(236, 0);
            this.pnl_Params.Name = "pnl_Params";
            this.pnl_Params.Size = new Size(674, 111);
            this.pnl_Params.TabIndex = 0;
            // 
            // lbl_Dangerousness
            // 
            this.lbl_Dangerousness.Location = new Point(441, 62);
            this.lbl_Dangerousness.Name = "lbl_Dangerousness";
            this.lbl_Dangerousness.Size = new Size(28, 13);
            this.lbl_Dangerousness.TabIndex = 37;
            this.lbl_Dangerousness.Text = "Danger:";
            // 
            // isp_dangerousness
            // 
            this.isp_dangerousness.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.isp_dangerousness.Location = new Point(502, 59);
            this.isp_dangerousness.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.isp_dangerousness.Name = "isp_dangerousness";
            this.isp_dangerousness.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.isp_dangerousness.Properties.IsFloatValue = false;
            this.isp_dangerousness.Properties.Mask.EditMask = "N00";
            this.isp_dangerousness.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.isp_dangerousness.Properties.MaxValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.isp_dangerousness.Size = new Size(43, 20);
            this.isp_dangerousness.TabIndex = 36;
            this.isp_dangerousness.EditValueChanged += new EventHandler(this.isp_dangerousness_EditValueChanged);
            // 
            // txt_Description
            // 
            this.txt_Description.Location = new Point(285, 59);
            this.txt_Description.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txt_Description.Name = "txt_Description";
            this.txt_Description.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.txt_Description.Size = new Size(153, 20);
            this.txt_Description.TabIndex = 35;
            this.txt_Description.ButtonPressed += new ButtonPressedEventHandler(this.txt_Description_ButtonPressed);
            this.txt_Description.EditValueChanged += new EventHandler(this.txt_Description_EditValueChanged);
            // 
            // lbl_Description
            // 
            this.lbl_Description.Location = new Point(232, 62);
            this.lbl_Description.Name = "lbl_Description";
            this.lbl_Description.Size = new Size(46, 13);
            this.lbl_Description.TabIndex = 34;
            this.lbl_Description.Text = "Description:";
            // 
            // lbl_Units
            // 
            this.lbl_Units.Location = new Point(551, 62);
            this.lbl_Units.Name = "lbl_Units";
            this.lbl_Units.Size = new Size(28, 13);
            this.lbl_Units.TabIndex = 33;
            this.lbl_Units.Text = "Units:";
            // 
            // txt_Units
            // 
            this.txt_Units.Location = new Point(599, 59);
            this.txt_Units.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txt_Units.Name = "txt_Units";
            this.txt_Units.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.txt_Units.Size = new Size(67, 20);
            this.txt_Units.TabIndex = 32;
            this.txt_Units.ButtonClick += new ButtonPressedEventHandler(this.txt_Units_ButtonClick);
            this.txt_Units.EditValueChanged += new EventHandler(this.txt_Units_EditValueChanged);
            // 
            // lbl_Color
            // 
            this.lbl_Color.Location = new Point(12, 62);
            this.lbl_Color.Name = "lbl_Color";
            this.lbl_Color.Size = new Size(63, 13);
            this.lbl_Color.TabIndex = 31;
            this.lbl_Color.Text = "Color:";
            // 
            // clr_Color
            // 
            this.clr_Color.EditValue = Color.Empty;
            this.clr_Color.Location = new Point(103, 59);
            this.clr_Color.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.clr_Color.Name = "clr_Color";
            this.clr_Color.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.clr_Color.Properties.StoreColorAsInteger = true;
            this.clr_Color.Size = new Size(122, 20);
            this.clr_Color.TabIndex = 30;
            // 
            // lbl_AdditionalParams
            // 
            this.lbl_AdditionalParams.Location = new Point(12, 89);
            this.lbl_AdditionalParams.Name = "lbl_AdditionalParams";
            this.lbl_AdditionalParams.Size = new Size(65, 13);
            this.lbl_AdditionalParams.TabIndex = 16;
            this.lbl_AdditionalParams.Text = "Additional:";
            // 
            // cb_AdditionalParams
            // 
            this.cb_AdditionalParams.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.cb_AdditionalParams.Location = new Point(103, 86);
            this.cb_AdditionalParams.Name = "cb_AdditionalParams";
            this.cb_AdditionalParams.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.cb_AdditionalParams.Properties.DisplayMember = "Name";
            this.cb_AdditionalParams.Properties.ValueMember = "Value";
            this.cb_AdditionalParams.Size = new Size(563, 20);
            this.cb_AdditionalParams.TabIndex = 15;
            this.cb_AdditionalParams.EditValueChanged += new EventHandler(this.cb_AdditionalParams_EditValueChanged);
            // 
            // txt_Name
            // 
            this.txt_Name.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txt_Name.Location = new Point(103, 8);
            this.txt_Name.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.txt_Name.Size = new Size(563, 20);
            this.txt_Name.TabIndex = 14;
            this.txt_Name.ButtonClick += new ButtonPressedEventHandler(this.txt_Name_ButtonClick);
            this.txt_Name.EditValueChanged += new EventHandler(this.txt_Name_EditValueChanged);
            // 
            // txt_Code
            // 
            this.txt_Code.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txt_Code.Location = new Point(103, 34);
            this.txt_Code.Name = "txt_Code";
            this.txt_Code.Size = new Size(563, 20);
            this.txt_Code.TabIndex = 4;
            this.txt_Code.EditValueChanging += new ChangingEventHandler(this.txt_Code_EditValueChanging);
            this.txt_Code.KeyPress += new KeyPressEventHandler(this.txt_Code_KeyPress);
            this.txt_Code.Validating += new CancelEventHandler(this.Param_Validating);
            // 
            // lbl_Code
            // 
            this.lbl_Code.Location = new Point(12, 37);
            this.lbl_Code.Name = "lbl_Code";
            this.lbl_Code.Size = new Size(31, 13);
            this.lbl_Code.TabIndex = 3;
            this.lbl_Code.Text = "Code:";
            // 
            // lbl_Name
            // 
            this.lbl_Name.Location = new Point(12, 11);
            this.lbl_Name.Name = "lbl_Name";
            this.lbl_Name.Size = new Size(57, 13);
            this.lbl_Name.TabIndex = 2;
            this.lbl_Name.Text = "Name:";
            // 
            // pnl_Canvas
            // 
            this.pnl_Canvas.Location = new Point(238, 158);
            this.pnl_Canvas.Name = "pnl_Canvas";
            this.pnl_Canvas.Size = new Size(670, 250);
            this.pnl_Canvas.TabIndex = 0;
            // 
            // pnl_tree
            // 
            this.pnl_tree.BorderStyle = BorderStyles.NoBorder;
            this.pnl_tree.Controls.Add(this.tree);
            this.pnl_tree.Location = new Point(0, 0);
            this.pnl_tree.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_tree.Name = "pnl_tree";
            this.pnl_tree.Size = new Size(231, 410);
            this.pnl_tree.TabIndex = 4;
            // 
            // tree
            // 
            this.tree.Columns.AddRange(new TreeListColumn[] {
            this.colName,
            this.colCode,
            this.colBaseGuid,
            this.colGuid,
            this.colParamType});
            this.tree.Cursor = Cursors.Default;
            this.tree.DataSource = null;
            this.tree.Dock = DockStyle.Fill;
            this.tree.KeyFieldName = "guid";
            this.tree.Location = new Point(0, 0);
            this.tree.Margin = new System.Windows.Forms.Padding(0);
            this.tree.Name = "tree";
            this.tree.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.MouseDownFocused;
            this.tree.OptionsCustomization.AllowFilter = false;
            this.tree.OptionsMenu.EnableColumnMenu = false;
            this.tree.OptionsMenu.EnableFooterMenu = false;
            this.tree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tree.OptionsSelection.MultiSelect = true;
            this.tree.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            this.tree.OptionsView.ShowColumns = false;
            this.tree.OptionsView.ShowHorzLines = false;
            this.tree.OptionsView.ShowIndicator = false;
            this.tree.ParentFieldName = "BaseGuid";
            this.tree.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryGroupButtons,
            this.repositoryParamButtons});
            this.tree.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            this.tree.Size = new Size(231, 410);
            this.tree.TabIndex = 1;
            this.tree.CustomNodeCellEdit += new GetCustomNodeCellEditEventHandler(this.tree_CustomNodeCellEdit);
            this.tree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.tree_FocusedNodeChanged);
            this.tree.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.tree_CustomDrawNodeCell);
            this.tree.NodesReloaded += new EventHandler(this.tree_NodesReloaded);
            this.tree.KeyDown += new KeyEventHandler(this.tree_KeyDown);
            this.tree.MouseDown += new MouseEventHandler(this.treeList_MouseDown);
            // 
            // colName
            // 
            this.colName.AppearanceHeader.Options.UseTextOptions = true;
            this.colName.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowMove = false;
            this.colName.OptionsColumn.AllowSort = false;
            this.colName.OptionsColumn.FixedWidth = true;
            this.colName.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 149;
            // 
            // colCode
            // 
            this.colCode.AppearanceHeader.Options.UseTextOptions = true;
            this.colCode.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colCode.Caption = "Code";
            this.colCode.FieldName = "Code";
            this.colCode.Name = "colCode";
            this.colCode.OptionsColumn.AllowEdit = false;
            this.colCode.OptionsColumn.AllowFocus = false;
            this.colCode.OptionsColumn.AllowMove = false;
            this.colCode.OptionsColumn.AllowSort = false;
            this.colCode.OptionsColumn.FixedWidth = true;
            this.colCode.Visible = true;
            this.colCode.VisibleIndex = 1;
            this.colCode.Width = 80;
            // 
            // colBaseGuid
            // 
            this.colBaseGuid.FieldName = "BaseGuid";
            this.colBaseGuid.Name = "colBaseGuid";
            // 
            // colGuid
            // 
            this.colGuid.FieldName = "guid";
            this.colGuid.Name = "colGuid";
            // 
            // colParamType
            // 
            this.colParamType.FieldName = "ParamType";
            this.colParamType.Name = "colParamType";
            // 
            // repositoryGroupButtons
            // 
            this.repositoryGroupButtons.AutoHeight = false;
            this.repositoryGroupButtons.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Plus) });
            this.repositoryGroupButtons.Name = "repositoryGroupButtons";
            this.repositoryGroupButtons.ButtonClick += new ButtonPressedEventHandler(this.repositoryButtons_ButtonPressed);
            this.repositoryGroupButtons.DoubleClick += new EventHandler(this.repositoryGroupButtons_DoubleClick);
            this.repositoryGroupButtons.KeyPress += new KeyPressEventHandler(this.repositoryGroupButtons_KeyPress);
            // 
            // repositoryParamButtons
            // 
            this.repositoryParamButtons.AutoHeight = false;
            this.repositoryParamButtons.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Up),
            new EditorButton(ButtonPredefines.Down),
            new EditorButton(ButtonPredefines.Delete)});
            this.repositoryParamButtons.Name = "repositoryParamButtons";
            this.repositoryParamButtons.ButtonPressed += new ButtonPressedEventHandler(this.repositoryButtons_ButtonPressed);
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.CustomizationFormText = "layoutControlGroupRoot";
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[] {
            this.layoutItemCanvas,
            this.layoutItemParams,
            this.layoutItemTree,
            this.splitterItem,
            this.layoutItemMainSettings});
            this.layoutControlGroupRoot.Name = "layoutControlGroupRoot";
            this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupRoot.Size = new Size(910, 410);
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // layoutItemCanvas
            // 
            this.layoutItemCanvas.Control = this.pnl_Canvas;
            this.layoutItemCanvas.CustomizationFormText = "layoutItemCanvas";
            this.layoutItemCanvas.Location = new Point(236, 156);
            this.layoutItemCanvas.Name = "layoutItemCanvas";
            this.layoutItemCanvas.Size = new Size(674, 254);
            this.layoutItemCanvas.TextSize = new Size(0, 0);
            this.layoutItemCanvas.TextVisible = false;
            // 
            // layoutItemParams
            // 
            this.layoutItemParams.Control = this.pnl_Params;
            this.layoutItemParams.CustomizationFormText = "layoutItemParams";
            this.layoutItemParams.Location = new Point(236, 0);
            this.layoutItemParams.MinSize = new Size(104, 24);
            this.layoutItemParams.Name = "layoutItemParams";
            this.layoutItemParams.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItemParams.Size = new Size(674, 111);
            this.layoutItemParams.SizeConstraintsType = SizeConstraintsType.Custom;
            this.layoutItemParams.TextSize = new Size(0, 0);
            this.layoutItemParams.TextVisible = false;
            this.layoutItemParams.Visibility = LayoutVisibility.Never;
            // 
            // layoutItemTree
            // 
            this.layoutItemTree.Control = this.pnl_tree;
            this.layoutItemTree.CustomizationFormText = "layoutItemTree";
            this.layoutItemTree.Location = new Point(0, 0);
            this.layoutItemTree.Name = "layoutItemTree";
            this.layoutItemTree.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItemTree.Size = new Size(231, 410);
            this.layoutItemTree.TextSize = new Size(0, 0);
            this.layoutItemTree.TextVisible = false;
            // 
            // splitterItem
            // 
            this.splitterItem.AllowHotTrack = true;
            this.splitterItem.CustomizationFormText = "splitterItem";
            this.splitterItem.Location = new Point(231, 0);
            this.splitterItem.Name = "splitterItem";
            this.splitterItem.Size = new Size(5, 410);
            // 
            // layoutItemMainSettings
            // 
            this.layoutItemMainSettings.Control = this.pnl_MainSettings;
            this.layoutItemMainSettings.CustomizationFormText = "layoutItemMainSettings";
            this.layoutItemMainSettings.Location = new Point(236, 111);
            this.layoutItemMainSettings.MaxSize = new Size(0, 45);
            this.layoutItemMainSettings.MinSize = new Size(110, 45);
            this.layoutItemMainSettings.Name = "layoutItemMainSettings";
            this.layoutItemMainSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItemMainSettings.Size = new Size(674, 45);
            this.layoutItemMainSettings.SizeConstraintsType = SizeConstraintsType.Custom;
            this.layoutItemMainSettings.TextSize = new Size(0, 0);
            this.layoutItemMainSettings.TextVisible = false;
            // 
            // validationProvider
            // 
            this.validationProvider.ValidationMode = ValidationMode.Manual;
            // 
            // repositoryItemButtonEdit
            // 
            this.repositoryItemButtonEdit.AutoHeight = false;
            this.repositoryItemButtonEdit.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Up),
            new EditorButton(ButtonPredefines.Down),
            new EditorButton(ButtonPredefines.Plus)});
            this.repositoryItemButtonEdit.Name = "repositoryItemButtonEdit";
            this.repositoryItemButtonEdit.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new BarItem[] {
            this.btn_Copy,
            this.btn_Paste,
            this.bsm_MoveTo,
            this.btn_MoveToFuelLevels,
            this.btn_MoveToRPM,
            this.btn_MoveToPressures,
            this.btn_MoveToLevels,
            this.btn_FullPaste});
            this.barManager.MaxItemId = 8;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = DockStyle.Top;
            this.barDockControlTop.Location = new Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new Size(910, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = DockStyle.Bottom;
            this.barDockControlBottom.Location = new Point(0, 410);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new Size(910, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = DockStyle.Left;
            this.barDockControlLeft.Location = new Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new Size(0, 410);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = DockStyle.Right;
            this.barDockControlRight.Location = new Point(910, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new Size(0, 410);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.InsertGalleryImage("copy_16x16.png", "images/edit/copy_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/copy_16x16.png"), 0);
            this.imageCollection.Images.SetKeyName(0, "copy_16x16.png");
            this.imageCollection.InsertGalleryImage("paste_16x16.png", "images/edit/paste_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/paste_16x16.png"), 1);
            this.imageCollection.Images.SetKeyName(1, "paste_16x16.png");
            this.imageCollection.InsertGalleryImage("next_16x16.png", "images/navigation/next_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/navigation/next_16x16.png"), 2);
            this.imageCollection.Images.SetKeyName(2, "next_16x16.png");
            // 
            // btn_Copy
            // 
            this.btn_Copy.Caption = "Copy";
            this.btn_Copy.Id = 0;
            this.btn_Copy.ImageOptions.ImageIndex = 0;
            this.btn_Copy.Name = "btn_Copy";
            this.btn_Copy.ShortcutKeyDisplayString = "Ctrl+C";
            this.btn_Copy.ItemClick += new ItemClickEventHandler(this.btn_Copy_ItemClick);
            // 
            // btn_Paste
            // 
            this.btn_Paste.Caption = "Paste";
            this.btn_Paste.Id = 1;
            this.btn_Paste.ImageOptions.ImageIndex = 1;
            this.btn_Paste.Name = "btn_Paste";
            this.btn_Paste.ShortcutKeyDisplayString = "Ctrl+V";
            this.btn_Paste.ItemClick += new ItemClickEventHandler(this.btn_Paste_ItemClick);
            // 
            // bsm_MoveTo
            // 
            this.bsm_MoveTo.Caption = "Move to";
            this.bsm_MoveTo.Id = 2;
            this.bsm_MoveTo.ImageOptions.ImageIndex = 2;
            this.bsm_MoveTo.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.btn_MoveToFuelLevels),
            new LinkPersistInfo(this.btn_MoveToRPM),
            new LinkPersistInfo(this.btn_MoveToPressures),
            new LinkPersistInfo(this.btn_MoveToLevels)});
            this.bsm_MoveTo.Name = "bsm_MoveTo";
            // 
            // btn_MoveToFuelLevels
            // 
            this.btn_MoveToFuelLevels.Caption = "Fuel levels";
            this.btn_MoveToFuelLevels.Id = 3;
            this.btn_MoveToFuelLevels.Name = "btn_MoveToFuelLevels";
            this.btn_MoveToFuelLevels.ItemClick += new ItemClickEventHandler(this.btn_MoveToFuelLevels_ItemClick);
            // 
            // btn_MoveToRPM
            // 
            this.btn_MoveToRPM.Caption = "Rotations";
            this.btn_MoveToRPM.Id = 4;
            this.btn_MoveToRPM.Name = "btn_MoveToRPM";
            this.btn_MoveToRPM.ItemClick += new ItemClickEventHandler(this.btn_MoveToRPM_ItemClick);
            // 
            // btn_MoveToPressures
            // 
            this.btn_MoveToPressures.Caption = "Pressures";
            this.btn_MoveToPressures.Id = 5;
            this.btn_MoveToPressures.Name = "btn_MoveToPressures";
            this.btn_MoveToPressures.ItemClick += new ItemClickEventHandler(this.btn_MoveToPressures_ItemClick);
            // 
            // btn_MoveToLevels
            // 
            this.btn_MoveToLevels.Caption = "Levels";
            this.btn_MoveToLevels.Id = 6;
            this.btn_MoveToLevels.Name = "btn_MoveToLevels";
            this.btn_MoveToLevels.ItemClick += new ItemClickEventHandler(this.btn_MoveToLevels_ItemClick);
            // 
            // btn_FullPaste
            // 
            this.btn_FullPaste.Caption = "Paste with replace";
            this.btn_FullPaste.Id = 7;
            this.btn_FullPaste.ImageOptions.ImageIndex = 1;
            this.btn_FullPaste.Name = "btn_FullPaste";
            this.btn_FullPaste.ShortcutKeyDisplayString = "Ctrl+Shift+V";
            this.btn_FullPaste.ItemClick += new ItemClickEventHandler(this.btn_FullPaste_ItemClick);
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.btn_Copy),
            new LinkPersistInfo(this.btn_Paste),
            new LinkPersistInfo(this.btn_FullPaste),
            new LinkPersistInfo(this.bsm_MoveTo)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            // 
            // DesignerPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DesignerPanel";
            this.Size = new Size(910, 410);
            this.Text = "Designer";
            this.ControlSettingsSaving += new ControlSettingsEventHandler(this.OnSetControlSettings);
            this.ControlActivate += new ControlSettingsEventHandler(this.OnControlActivate);
            this.ControlDeactivate += new OnControlDeactivateEventHandler(this.OnControlDeactivate);
            this.Load += new EventHandler(this.DesignerPanel_Load);
            this.VisibleChanged += new EventHandler(this.RefreshGlobalParamsList);
            ((ISupportInitialize)(this.bs)).EndInit();
            ((ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((ISupportInitialize)(this.pnl_MainSettings)).EndInit();
            ((ISupportInitialize)(this.pnl_Params)).EndInit();
            this.pnl_Params.ResumeLayout(false);
            this.pnl_Params.PerformLayout();
            ((ISupportInitialize)(this.isp_dangerousness.Properties)).EndInit();
            ((ISupportInitialize)(this.txt_Description.Properties)).EndInit();
            ((ISupportInitialize)(this.txt_Units.Properties)).EndInit();
            ((ISupportInitialize)(this.clr_Color.Properties)).EndInit();
            ((ISupportInitialize)(this.cb_AdditionalParams.Properties)).EndInit();
            ((ISupportInitialize)(this.txt_Name.Properties)).EndInit();
            ((ISupportInitialize)(this.txt_Code.Properties)).EndInit();
            ((ISupportInitialize)(this.pnl_tree)).EndInit();
            this.pnl_tree.ResumeLayout(false);
            ((ISupportInitialize)(this.tree)).EndInit();
            ((ISupportInitialize)(this.repositoryGroupButtons)).EndInit();
            ((ISupportInitialize)(this.repositoryParamButtons)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
            ((ISupportInitialize)(this.layoutItemCanvas)).EndInit();
            ((ISupportInitialize)(this.layoutItemParams)).EndInit();
            ((ISupportInitialize)(this.layoutItemTree)).EndInit();
            ((ISupportInitialize)(this.splitterItem)).EndInit();
            ((ISupportInitialize)(this.layoutItemMainSettings)).EndInit();
            ((ISupportInitialize)(this.validationProvider)).EndInit();
            ((ISupportInitialize)(this.repositoryItemButtonEdit)).EndInit();
            ((ISupportInitialize)(this.barManager)).EndInit();
            ((ISupportInitialize)(this.imageCollection)).EndInit();
            ((ISupportInitialize)(this.popupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sort key for copied items: the param's full name resolved against the current list.
        /// </summary>
        private string GetCopyItemSortKey(CopyDesignerItem item)
        {
            return item.DesignerParam.GetFullName(grpsAndPrms);
        }

        /// <summary>
        /// Clipboard payload stored under the DesignerPanel.CopyItem format. It holds the copied
        /// items and every expression of the source list, which PasteParams passes to UpdateLinks
        /// as the source side. It has a parameterless constructor and public settable properties.
        /// </summary>
        public class CopyItem
        {
            public CopyItem() { }
            public CopyItem(List<DesignerParamExpression> paramsList, List<CopyDesignerItem> copyDesignerItemsList)
            {
                this.ParamsList = paramsList;
                this.CopyDesignerItemsList = copyDesignerItemsList;
            }
            private List<DesignerParamExpression> paramsList;
            private List<CopyDesignerItem> copyDesignerItemsList;
            public List<DesignerParamExpression> ParamsList
            {
                get { return paramsList; }
                set { paramsList = value; }
            }
            public List<CopyDesignerItem> CopyDesignerItemsList
            {
                get { return copyDesignerItemsList; }
                set { copyDesignerItemsList = value; }
            }
        }

        /// <summary>
        /// One copied expression together with the device parameters that
        /// GetDeviceParametersByDesignerParam collected for it.
        /// </summary>
        public class CopyDesignerItem
        {
            /// <summary>
            /// The parameterless form starts with an empty device list rather than null.
            /// </summary>
            public CopyDesignerItem()
            {
                this.DeviceParameters = new List<DeviceParameter>();
            }

            public CopyDesignerItem(DesignerParamExpression param, List<DeviceParameter> deviceParams)
            {
                this.DesignerParam = param;
                this.DeviceParameters = deviceParams;
            }

            private DesignerParamExpression designerParam;
            private List<DeviceParameter> deviceParameters;

            public DesignerParamExpression DesignerParam
            {
                get { return designerParam; }
                set { designerParam = value; }
            }

            public List<DeviceParameter> DeviceParameters
            {
                get { return deviceParameters; }
                set { deviceParameters = value; }
            }
        }
    }
}
