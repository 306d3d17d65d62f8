/*
 * Shows the device data handler's parameters in a tree and keeps that tree in step with the shared
 * synchronizer and the settings objects. ApplySettings fills the synchronizer from the settings
 * object once. It then sets localized descriptions, reorders the group parameters and works out
 * which node to reselect before rebinding the tree. SaveSettings and focus changes write
 * expansion, focus and node edits back into the same list and merge it with the synchronizer's
 * groups-and-params list. SaveSettings also pushes the result into the settings object together
 * with any correction settings. RefreshGlobalParamsList rebinds the tree and restores each node's
 * expansion and the selection between rebinds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Loader;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;

using GarraTix;
using GarraTix.Localization;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using ColorEdit = DevExpress.XtraEditors.ColorEdit;
using TextEdit = DevExpress.XtraEditors.TextEdit;
using ChildItem = ZennoDor.Modules.DeviceDataHandler.DesignerParamExpression;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl
    {

        #region internal fields

        /// <summary>
        /// Host passed to mergeLists and used by SaveSettings to read the element's data-processing
        /// settings, so it must be set before settings are saved or focus moves.
        /// </summary>
        internal GarraTix.UI.IZennoDor Shell;

        internal AssemblyLoadContext LoadContext;

        #endregion



        #region private consts

        private const string ExpressionParamTypeName = "DesignerParamExpression";

        #endregion



        #region private fields

        /// <summary>
        /// Tree data source; after ApplySettings or ReloadParamsFromSynchronizer it is the same
        /// list instance as Synchronizer.designerParamsList, so changes made here are seen by the
        /// synchronizer without copying.
        /// </summary>
        private List<DesignerParam> designerParams;

        /// <summary>
        /// Holds the parameter list and the groups-and-params list between this panel and the
        /// settings objects; its initialized flag makes ApplySettings load from a settings object
        /// only the first time.
        /// </summary>
        internal DeviceDataHandlerSynchronizer Synchronizer;

        /// <summary>
        /// Rebuilt from the common localized fields on every ApplySettings call.
        /// </summary>
        private AdditionalParamList additionalParamList;

        /// <summary>
        /// Button editor whose text cannot be typed into; the constructor empties its button
        /// collection.
        /// </summary>
        private readonly RepositoryItemButtonEdit buttonRepository = new RepositoryItemButtonEdit
        {
            TextEditStyle = TextEditStyles.DisableTextEditor
        };

        /// <summary>
        /// While true, RefreshGlobalParamsList rebinds the tree but does not restore expanded nodes
        /// or move focus.
        /// </summary>
        private bool isLoading = true;

        /// <summary>
        /// Key of the node to focus after the next refresh; taken from the settings, possibly
        /// remapped in ApplySettings, and updated whenever focus moves.
        /// </summary>
        private Guid selectedParamGuid;

        private int SavedIndex;

        /// <summary>
        /// Guid of the element whose settings were last passed to ApplySettings, recorded even when
        /// those settings are of another type.
        /// </summary>
        private Guid CurrentElementGuid;

        #endregion



        #region public fields

        [Translatable]
        public string str_FieldIsEmpty = ResourceStrings.DecryptString("", 60368);

        /// <summary>
        /// Static, so every panel instance shares it and the last SetSmallImages call wins.
        /// </summary>
        public static DevExpress.Utils.ImageCollection SmallImages;

        public PanelControl panelMainSettings;

        public PanelControl panelForUC;

        #endregion



        #region designer fields

        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControl;
        private PanelControl layoutPanel;
        private LayoutControlGroup rootLayoutGroup;
        private TreeList paramTree;
        private TreeListColumn NameColumn;
        private TreeListColumn valueColumn;
        private TreeListColumn unitColumn;
        private TreeListColumn GuidColumn;
        private TreeListColumn TypeColumn;
        private RepositoryItemButtonEdit actionButtonEdit;
        private XtraScrollableControl scrollPanel;
        private LayoutControlItem treeLayoutItem;
        private PanelControl buttonPanel;
        private LayoutControlItem buttonsLayoutItem;
        private LayoutControlItem mainSettingsLayoutItem;
        private SplitterItem splitterLayoutItem;
        private LabelControl nameLabel;
        private LabelControl descriptionLabel;
        private TextEdit nameEdit;
        private DXValidationProvider validationProvider;
        private ButtonEdit descriptionEdit;
        private RepositoryItemButtonEdit focusedNodeButtonEdit;
        private LabelControl paramLabel;
        private CheckedComboBoxEdit AdditionalTypesEdit;
        private BarManager barManager;
        private BarDockControl topDock;
        private BarDockControl bottomDock;
        private BarDockControl leftDock;
        private BarDockControl rightDock;
        private BarButtonItem editItem;
        private BarButtonItem editParamItem;
        private PopupMenu contextMenu;
        private BarSubItem addMenu;
        private BarButtonItem calcWizardItem;
        private BarButtonItem cutItem;
        private BarButtonItem duplicateItem;
        private BarButtonItem moveDownItem;
        private BarButtonItem copyItem;
        private BarButtonItem insertItem;
        private BarButtonItem refreshItem;
        private DevExpress.Utils.ImageCollection localImages;
        private LabelControl unitLabel;
        private SpinEdit ThicknessEdit;
        private ButtonEdit ordinateCaptionEdit;
        private LabelControl pathLabel;
        private LabelControl colorLabel;
        private ButtonEdit NameEdit;
        private LabelControl iconLabel;
        private ColorEdit ColorEdit;
        private BarButtonItem pasteMenuItem;

        #endregion

        public DesignerPanel()
        {
            InitializeComponent();
            // Removes the default button a new RepositoryItemButtonEdit carries, leaving the item
            // with no buttons.
            buttonRepository.Buttons.Clear();
        }

        private void ApplySettings(object sender, ControlSettingsEventArgs args)
        {
            CurrentElementGuid = args.Guid;
            // Only CalcPrmsSettings are handled; anything else leaves the tree untouched.
            if (!(args.SettingsObject is CalcPrmsSettings settings)) return;
            // The settings object is copied into the synchronizer once; later calls reuse the
            // synchronizer's list, which may already hold unsaved edits.
            if (Synchronizer.initialized == false)
            {
                Synchronizer.fromSettingsObjectToSynchronizer(settings);
                Synchronizer.initialized = true;
            }
            var commonFields = GlobalSettings.CommonFields;
            additionalParamList = new AdditionalParamList(commonFields);
            designerParams = Synchronizer.designerParamsList;
            // Group descriptions are rewritten from CommonFields on every call, so the captions
            // shown come from the current common strings and not from the stored values.
            DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Common).ParamDescription = commonFields.str_Common;
            DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.GeoFences).ParamDescription = commonFields.str_GeoFences;
            DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Sensors).ParamDescription = commonFields.str_Sensors;
            DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.FuelLevels).ParamDescription =
                commonFields.str_FuelLevels;
            DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Tanks).ParamDescription = commonFields.str_Tanks;
            DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Rotations).ParamDescription = commonFields.str_Rotations;
            DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Consumptions).ParamDescription =
                commonFields.str_Consumptions;
            DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Engines).ParamDescription = commonFields.str_Engines;
            DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Temperatures).ParamDescription =
                commonFields.str_Temperatures;
            DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Pressures).ParamDescription =
                commonFields.str_Pressures;
            DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Distances).ParamDescription = commonFields.str_Distances;
            DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Levels).ParamDescription = commonFields.str_Levels;
            DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.PelriMex).ParamDescription = commonFields.str_PelriMex;
            DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Drivers).ParamDescription = commonFields.str_Drivers;
            DesignerParamListExtenders.GetParamByType(designerParams, ParamGroupType.Implement).ParamDescription =
                commonFields.str_Implements;
            // Same for the child expressions under the Common group, looked up by their
            // CommonChildType.
            DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, CommonChildType.Speed).ParamDescription =
                commonFields.str_Speed;
            DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, CommonChildType.AreaCalculation).ParamDescription =
                commonFields.str_AreaCalculation;
            DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, CommonChildType.TimeCalculation).ParamDescription =
                commonFields.str_WorkingTimeControl;
            DesignerParamListExtenders
                    .GetCommonExpressionByChildType(designerParams, CommonChildType.Tachograph).ParamDescription =
                commonFields.str_Tachograph;
            DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, CommonChildType.TableParams).ParamDescription =
                commonFields.str_TableParams;
            DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, CommonChildType.FinalParam).ParamDescription =
                commonFields.str_FinalParams;
            DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, CommonChildType.DrivingQuality).
                ParamDescription = commonFields.str_DrivingQuality;
            DesignerParamListExtenders.GetCommonExpressionByChildType(designerParams, CommonChildType.TechControl).ParamDescription =
                commonFields.str_TechControl;

            // Moves each group parameter to the index equal to its enum value, working in
            // ascending enum order. Example: with 12 items, if the group whose value is 3 sits at
            // index 7, it is removed and reinserted at index 3. A group whose value is not below
            // Count - 1 is left where it is.
            foreach (ParamGroupType paramGroupType in Enum.GetValues(typeof (ParamGroupType)))
            {
                var prm = DesignerParamListExtenders.GetParamByType(designerParams, paramGroupType);
                if (designerParams.IndexOf(prm) != (int) paramGroupType &&
                    (int) paramGroupType < designerParams.Count() - 1)
                {
                    designerParams.Remove(prm);
                    designerParams.Insert((int) paramGroupType, prm);
                }
            }


            // Default selection is the one stored in the settings; the block below may replace it.
            selectedParamGuid = settings.SelectedGuid;
            // When switching from previously edited settings, the node that was edited there is
            // found by args.Guid and mapped to its counterpart in the new list, so the selection
            // follows the same kind of item.
            if (args.PrevEditedSettingsObject is CalcPrmsSettings prevSettings && prevSettings.designerParamsList != null &&
                settings.designerParamsList != null)
            {
                var currParam = prevSettings.designerParamsList.FirstOrDefault(z => z.ParamGuid == args.Guid);
                if (currParam != null)
                {
                    DesignerParam prev = null;
                    // A non-expression item in the Common group maps to the new list's common
                    // expression with the same CommonChildType; if it is not a ChildItem, prev
                    // stays null and the stored selection is kept.
                    if (currParam.paramType != ParamType.CommonExpression &&
                        currParam.ParamGroupType == ParamGroupType.Common)
                    {
                        if (currParam is ChildItem currItem)
                            prev = DesignerParamListExtenders.GetCommonExpressionByChildType(
                                settings.designerParamsList, currItem.CommonChildType);
                    }
                    else
                    {
                        DesignerParam next;
                        // Other items are matched by the same ParamGuid, falling back to their
                        // group parameter when no match exists.
                        if (currParam.paramType != ParamType.CommonExpression)
                        {
                            next = settings.designerParamsList.FirstOrDefault(z => z.ParamGuid == currParam.ParamGuid);
                            if (next == null)
                            {
                                next = settings.designerParamsList.OfType<ChildItem>()
                                                           .FirstOrDefault(z => z.ParamGuid == currParam.ParamGuid);
                                if (next == null)
                                    next = DesignerParamListExtenders.GetParamByType(settings.designerParamsList,
                                                                                    currParam.ParamGroupType);
                            }
                        }
                        else
                            next = DesignerParamListExtenders.GetParamByType(settings.designerParamsList,
                                                                            currParam.ParamGroupType);

                        prev = next;
                    }

                    if (prev != null)
                        selectedParamGuid = prev.ParamGuid;
                }
            }

            RefreshGlobalParamsList();
        }

        /// <summary>
        /// Rebinds to whatever list the synchronizer currently holds, keeping expansion and
        /// selection through RefreshGlobalParamsList.
        /// </summary>
        private void ReloadParamsFromSynchronizer(object sender, EventArgs args)
        {
            designerParams = Synchronizer.designerParamsList;
            RefreshGlobalParamsList();
        }

        private void SaveSettings(object sender, ControlSettingsEventArgs args)
        {
            CorrByPrmsSettings corrSettings = default;
            var settings = args.SettingsObject as CalcPrmsSettings;
            if (settings == null)
                return;

            // Expansion is read from live nodes before saving, because NodeExpanded on the items
            // is what survives a rebind.
            foreach (var item in designerParams)
            {
                var node = paramTree.FindNodeByKeyID(item.ParamGuid);
                if (node != null)
                    item.NodeExpanded = node.Expanded;
            }

            // With no focused node, SelectedGuid keeps its previous value.
            if (paramTree.FocusedNode != null)
                settings.SelectedGuid = (Guid) paramTree.FocusedNode.GetValue(GuidColumn);

            SaveNodeSettings(paramTree.FocusedNode);

            // The list is handed back and merged with the groups-and-params list before
            // setSettings, so the settings receive the merged state.
            Synchronizer.designerParamsList = designerParams;
            DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms,
                                                     Shell);
            // Takes the first CorrByPrmsSettings among the element's data-processing settings,
            // with global inheritance applied; corrSettings stays null when there are none.
            corrSettings = Shell
                .GetMySettings(SettingsType.DataProcessingSettings, ElementType.DataProcessing, args.Guid,
                               InheritType.GetGlobal)
                .OfType<CorrByPrmsSettings>().FirstOrDefault();
            Synchronizer.setSettings(settings, corrSettings);
        }

        /// <summary>
        /// Runs after focus has already moved, so the guid recorded and the node passed to
        /// SaveNodeSettings are those of the newly focused node; the list is merged right away, as
        /// in SaveSettings.
        /// </summary>
        private void OnFocusedNodeChanged(object sender, EventArgs args)
        {
            var focusedNode = paramTree.FocusedNode;
            if (focusedNode != null)
                selectedParamGuid = (Guid) paramTree.FocusedNode.GetValue(GuidColumn);

            SaveNodeSettings(paramTree.FocusedNode);
            Synchronizer.designerParamsList = designerParams;
            DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms,
                                                     Shell);
        }

        /// <summary>
        /// Converts the images to a DevExpress collection and stores them in the shared static
        /// field.
        /// </summary>
        internal void SetSmallImages(GarraTix.Extenders.ImageCollection images)
        {
            SmallImages = images.ToDEImageCollection();
        }

        public void RefreshGlobalParamsList()
        {
            try
            {
                // Setting DataSource to null and back rebuilds the nodes, so each node's expansion
                // is copied to its item first and written back afterwards.
                foreach (var item in designerParams)
                {
                    var node = paramTree.FindNodeByKeyID(item.ParamGuid);
                    if (node != null)
                        item.NodeExpanded = node.Expanded;
                }

                // EndUpdate sits in finally so drawing resumes even if binding throws.
                paramTree.BeginUpdate();
                paramTree.DataSource = null;
                paramTree.DataSource = designerParams;
            }
            finally
            {
                paramTree.EndUpdate();
                // Expansion and focus are restored only once loading has finished.
                if (!isLoading)
                {
                    foreach (var item in designerParams)
                    {
                        var node = paramTree.FindNodeByKeyID(item.ParamGuid);
                        if (node != null)
                            node.Expanded = item.NodeExpanded;
                    }

                    // The node keyed by selectedParamGuid is focused on the name column and
                    // scrolled to the top of the view; if it is not in the tree, focus is left as
                    // the rebind set it.
                    var focusedNode = paramTree.FindNodeByKeyID(selectedParamGuid);
                    if (focusedNode != null)
                    {
                        paramTree.FocusedNode = focusedNode;
                        paramTree.FocusedColumn = NameColumn;
                        paramTree.MakeNodeVisible(focusedNode);
                        paramTree.TopVisibleNodeIndex = paramTree.GetVisibleIndexByNode(focusedNode);
                    }
                }
            }
        }
    }
}
