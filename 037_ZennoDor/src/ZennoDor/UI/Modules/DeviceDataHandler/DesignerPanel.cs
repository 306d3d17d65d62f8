/*
 * Shows the synchronizer's designer parameter list in a tree, keeps it in step with the settings
 * being edited, and writes edits back. ApplySettingsChanged loads the synchronizer from the first
 * settings object it receives, refreshes captions, reorders the groups, maps the previous
 * selection onto the new list and then rebinds the tree. OnFocusedNodeChanged and OnSettingsSaving
 * pass the focused node to SaveParamSettings and merge the list into the synchronizer's
 * grpsAndPrms. Saving also stores expansion and selection and hands the settings to the
 * synchronizer. DesignerParams is the same list object as Synchronizer.designerParamsList, so
 * edits made through either one are seen by both.
 */
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.UI.Classes;
using GarraTix;
using GarraTix.Localization;
using GarraTix.UI;
using GarraTix.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Loader;
using System.Windows.Forms;
using ZennoDor.UI.Modules.OnlineDeviceProvider;
using DevExpress.XtraBars;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
	public partial class DesignerPanel : ModuleControl
	{
		/// <summary>
		/// Cast to GarraTix.IZennoDor when passed to mergeLists and when reading CorrByPrms
		/// settings.
		/// </summary>
		internal GarraTix.UI.IZennoDor Shell;

		internal AssemblyLoadContext loadContext;

		[TranslatableAttribute]
		public string str_FieldIsEmpty = Resources.FieldIsEmpty;

		/// <summary>
		/// Cell editor with its text box hidden; the constructor also removes its buttons.
		/// </summary>
		private readonly RepositoryItemButtonEdit defaultEditor = new RepositoryItemButtonEdit
		{
			TextEditStyle = TextEditStyles.HideTextEditor
		};

		/// <summary>
		/// Starts true; while it stays true, RefreshGlobalParamsList rebinds the tree but does not
		/// restore node expansion or focus.
		/// </summary>
		private bool isUpdating = true;

		private const string ExpressionTypeName = "DesignerParamExpression";

		/// <summary>
		/// Tree data source; after an apply or a refresh it refers to the synchronizer's own list
		/// instance.
		/// </summary>
		private List<DesignerParam> DesignerParams;

		internal DeviceDataHandlerSynchronizer Synchronizer;

		private AdditionalParamList additionalParams;

		/// <summary>
		/// Static, so one collection is shared by every panel instance; it is replaced by
		/// SetSmallImages.
		/// </summary>
		public static ImageCollection SmallImages;

		/// <summary>
		/// Guid of the node to focus again after the tree is rebound.
		/// </summary>
		private Guid selectedParamGuid;

		private int drivingQualityValue;

		private Guid excludedGuid;

		private IContainer components;

		private LayoutControl layoutControl;

		private PanelControl outerPanel;

		private LayoutControlGroup layoutGroup;

		private TreeList paramTree;

		private TreeListColumn ColorColumn;

		private TreeListColumn labelColumn;

		private TreeListColumn keyColumn;

		private TreeListColumn guidColumn;

		private TreeListColumn typeColumn;

		private RepositoryItemButtonEdit buttonEditRepository;

		private XtraScrollableControl scrollPanel;

		private LayoutControlItem treeItem;

		private PanelControl bottomPanel;

		private LayoutControlItem layoutItem;

		private LayoutControlItem panelItem;

		private SplitterItem splitterItem;

		private LabelControl nameLabel;

		private LabelControl descriptionLabel;

		private TextEdit NameEdit;

		public PanelControl panelMainSettings;

		private DXValidationProvider validationProvider;

		private ButtonEdit descriptionEdit;

		private RepositoryItemButtonEdit expressionEditor;

		private LabelControl pathLabel;

		private CheckedComboBoxEdit additionalTypesEdit;

		private BarManager barManager;

		private BarDockControl dockTop;

		private BarDockControl dockBottom;

		private BarDockControl dockLeft;

		private BarDockControl dockRight;

		private BarButtonItem CopyItem;

		private BarButtonItem PasteItem;

		private PopupMenu ContextMenu;

		private BarSubItem AddMenu;

		private BarButtonItem EditItem;

		private BarButtonItem DeleteItem;

		private BarButtonItem MoveUpItem;

		private BarButtonItem MoveDownItem;

		private BarButtonItem ExpandItem;

		private BarButtonItem AddGroupItem;

		private BarButtonItem AddParamItem;

		private ImageCollection toolImages;

		private LabelControl speedLabel;

		private SpinEdit thicknessEdit;

		private ButtonEdit ordinateCaptionEdit;

		private LabelControl colorLabel;

		private LabelControl captionLabel;

		private ButtonEdit unitsCaptionEdit;

		private LabelControl fontLabel;

		private ColorEdit colorEdit;

		private BarButtonItem PasteMenuItem;

		public PanelControl panelForUC;

		public DesignerPanel()
		{
			InitializeComponent();
			// A new RepositoryItemButtonEdit has a default button; clearing it leaves a cell
			// editor with no button and no text box.
			defaultEditor.Buttons.Clear();
		}

		private void ApplySettingsChanged(object sender, ControlSettingsEventArgs e)
		{
			excludedGuid = e.Guid;
			CalcPrmsSettings calcPrmsSettings = e.SettingsObject as CalcPrmsSettings;
			if (calcPrmsSettings == null)
			{
				return;
			}
			// The synchronizer is filled from a settings object only once; later applies keep its
			// in-memory list rather than reloading from the new object.
			if (!Synchronizer.initialized)
			{
				Synchronizer.fromSettingsObjectToSynchronizer(calcPrmsSettings);
				Synchronizer.initialized = true;
			}
			CommonFields commonFields = GlobalSettings.CommonFields;
			additionalParams = new AdditionalParamList(commonFields);
			// From here on, captions and reordering change the synchronizer's list directly,
			// because both names refer to the same instance.
			DesignerParams = Synchronizer.designerParamsList;
			// Every group caption is overwritten from the shared CommonFields strings on each
			// apply, so stored captions are never displayed.
			DesignerParamListExtenders.GetParamByType(DesignerParams, ParamGroupType.Common).ParamDescription = commonFields.str_Common;
			DesignerParamListExtenders.GetParamByType(DesignerParams, ParamGroupType.GeoFences).ParamDescription = commonFields.str_GeoFences;
			DesignerParamListExtenders.GetParamByType(DesignerParams, ParamGroupType.Sensors).ParamDescription = commonFields.str_Sensors;
			DesignerParamListExtenders.GetParamByType(DesignerParams, ParamGroupType.FuelLevels).ParamDescription = commonFields.str_FuelLevels;
			DesignerParamListExtenders.GetParamByType(DesignerParams, ParamGroupType.Tanks).ParamDescription = commonFields.str_Tanks;
			DesignerParamListExtenders.GetParamByType(DesignerParams, ParamGroupType.Rotations).ParamDescription = commonFields.str_Rotations;
			DesignerParamListExtenders.GetParamByType(DesignerParams, ParamGroupType.Consumptions).ParamDescription = commonFields.str_Consumptions;
			DesignerParamListExtenders.GetParamByType(DesignerParams, ParamGroupType.Engines).ParamDescription = commonFields.str_Engines;
			DesignerParamListExtenders.GetParamByType(DesignerParams, ParamGroupType.Temperatures).ParamDescription = commonFields.str_Temperatures;
			DesignerParamListExtenders.GetParamByType(DesignerParams, ParamGroupType.Pressures).ParamDescription = commonFields.str_Pressures;
			DesignerParamListExtenders.GetParamByType(DesignerParams, ParamGroupType.Distances).ParamDescription = commonFields.str_Distances;
			DesignerParamListExtenders.GetParamByType(DesignerParams, ParamGroupType.Levels).ParamDescription = commonFields.str_Levels;
			DesignerParamListExtenders.GetParamByType(DesignerParams, ParamGroupType.PelriMex).ParamDescription = commonFields.str_PelriMex;
			DesignerParamListExtenders.GetParamByType(DesignerParams, ParamGroupType.Drivers).ParamDescription = commonFields.str_Drivers;
			DesignerParamListExtenders.GetParamByType(DesignerParams, ParamGroupType.Implements).ParamDescription = commonFields.str_Implements;
			((DesignerParam)DesignerParamListExtenders.GetCommonExpressionByChildType(DesignerParams, CommonChildType.Speed)).ParamDescription = commonFields.str_Speed;
			((DesignerParam)DesignerParamListExtenders.GetCommonExpressionByChildType(DesignerParams, CommonChildType.AreaCalculation)).ParamDescription = commonFields.str_AreaCalculation;
			((DesignerParam)DesignerParamListExtenders.GetCommonExpressionByChildType(DesignerParams, CommonChildType.WorkingTimeControl)).ParamDescription = commonFields.str_WorkingTimeControl;
			((DesignerParam)DesignerParamListExtenders.GetCommonExpressionByChildType(DesignerParams, CommonChildType.Tachograph)).ParamDescription = commonFields.str_Tachograph;
			((DesignerParam)DesignerParamListExtenders.GetCommonExpressionByChildType(DesignerParams, CommonChildType.TableParams)).ParamDescription = commonFields.str_TableParams;
			((DesignerParam)DesignerParamListExtenders.GetCommonExpressionByChildType(DesignerParams, CommonChildType.FinalParams)).ParamDescription = commonFields.str_FinalParams;
			((DesignerParam)DesignerParamListExtenders.GetCommonExpressionByChildType(DesignerParams, CommonChildType.DrivingQuality)).ParamDescription = commonFields.str_DrivingQuality;
			((DesignerParam)DesignerParamListExtenders.GetCommonExpressionByChildType(DesignerParams, CommonChildType.TechControl)).ParamDescription = commonFields.str_TechControl;
			// Moves each group to the index equal to its enum value. Example: a group with value 2
			// found at index 5 is removed and reinserted at index 2. Groups whose value is at
			// least Count - 1 are not moved.
			foreach (ParamGroupType paramGroupType in Enum.GetValues(typeof(ParamGroupType)))
			{
				DesignerParam paramByType = DesignerParamListExtenders.GetParamByType(DesignerParams, paramGroupType);
				if (DesignerParams.IndexOf(paramByType) != (int)paramGroupType && (int)paramGroupType < Enumerable.Count<DesignerParam>(DesignerParams) - 1)
				{
					DesignerParams.Remove(paramByType);
					DesignerParams.Insert((int)paramGroupType, paramByType);
				}
			}
			// Default selection is the guid saved in the new settings; the block below may replace
			// it.
			selectedParamGuid = calcPrmsSettings.SelectedGuid;
			CalcPrmsSettings calcPrmsSettings2 = e.PrevEditedSettingsObject as CalcPrmsSettings;
			// When previous settings exist, the param with the selected guid is found in the old
			// list, and its counterpart in the new list supplies the guid to focus. This keeps
			// focus on the equivalent item even though the guids differ between the two lists.
			if (calcPrmsSettings2 != null && calcPrmsSettings2.designerParamsList != null && calcPrmsSettings.designerParamsList != null)
			{
				DesignerParam designerParam = Enumerable.FirstOrDefault<DesignerParam>(calcPrmsSettings2.designerParamsList, (DesignerParam param) => param.ParamGuid == selectedParamGuid);
				if (designerParam != null)
				{
					DesignerParam designerParam2 = null;
					// Non-group items of the Common group are matched by CommonChildType, because
					// each such child type occurs once under Common.
					if (designerParam.paramType != ParamType.Group && designerParam.ParamGroupType == ParamGroupType.Common)
					{
						DesignerParamExpression designerParamExpression = designerParam as DesignerParamExpression;
						if (designerParamExpression != null)
						{
							designerParam2 = DesignerParamListExtenders.GetCommonExpressionByChildType(calcPrmsSettings.designerParamsList, designerParamExpression.CommonChildType);
						}
					}
					else
					{
						// Other items are matched by LinkName, first among all params and then
						// among expressions. Failing that, and for groups, the match falls back to
						// the group of the same ParamGroupType.
						designerParam2 = ((designerParam.paramType != ParamType.Group) ? (Enumerable.FirstOrDefault<DesignerParam>(calcPrmsSettings.designerParamsList, (DesignerParam param) => param.LinkName == designerParam.LinkName) ?? Enumerable.FirstOrDefault<DesignerParamExpression>(Enumerable.OfType<DesignerParamExpression>((IEnumerable)calcPrmsSettings.designerParamsList), (DesignerParamExpression expression) => expression.LinkName == designerParam.LinkName) ?? DesignerParamListExtenders.GetParamByType(calcPrmsSettings.designerParamsList, designerParam.ParamGroupType)) : DesignerParamListExtenders.GetParamByType(calcPrmsSettings.designerParamsList, designerParam.ParamGroupType));
					}
					// With no counterpart, selectedParamGuid keeps the value taken from the new
					// settings.
					if (designerParam2 != null)
					{
						selectedParamGuid = designerParam2.ParamGuid;
					}
				}
			}
			RefreshGlobalParamsList();
		}

		private void OnSynchronizerRefreshed(object sender, EventArgs e)
		{
			// Picks up the synchronizer's current list before rebinding, in case the refresh
			// replaced the list instance.
			DesignerParams = Synchronizer.designerParamsList;
			RefreshGlobalParamsList();
		}

		private void OnSettingsSaving(object sender, ControlSettingsEventArgs e)
		{
			CalcPrmsSettings calcPrmsSettings = e.SettingsObject as CalcPrmsSettings;
			if (calcPrmsSettings == null)
			{
				return;
			}
			// Copies each node's expanded state into its param so that the saved list keeps it.
			foreach (DesignerParam designerParam in DesignerParams)
			{
				TreeListNode treeListNode = paramTree.FindNodeByKeyID(designerParam.ParamGuid);
				if (treeListNode != null)
				{
					designerParam.NodeExpanded = treeListNode.Expanded;
				}
			}
			if (paramTree.FocusedNode != null)
			{
				// Stored as SelectedGuid, which ApplySettingsChanged reads back to restore focus.
				calcPrmsSettings.SelectedGuid = (Guid)paramTree.FocusedNode.GetValue(guidColumn);
			}
			// Called even when no node is focused, so a null node can reach SaveParamSettings.
			SaveParamSettings(paramTree.FocusedNode);
			Synchronizer.designerParamsList = DesignerParams;
			DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (GarraTix.IZennoDor)Shell);
			// CorrByPrms settings for the same element, read with inheritance. The value is null
			// when none exist and is passed to setSettings in either case.
			CorrByPrmsSettings corrByPrmsSettings = Enumerable.FirstOrDefault<CorrByPrmsSettings>(Enumerable.OfType<CorrByPrmsSettings>((IEnumerable)((GarraTix.IZennoDor)Shell).GetMySettings(SettingsType.CorrByPrms, ElementType.Device, e.Guid, InheritType.Inherit)));
			Synchronizer.setSettings(calcPrmsSettings, corrByPrmsSettings);
		}

		private void OnFocusedNodeChanged(object sender, EventArgs e)
		{
			TreeListNode focusedNode = paramTree.FocusedNode;
			if (focusedNode != null)
			{
				// With no focused node, the previous selectedParamGuid is kept.
				selectedParamGuid = (Guid)paramTree.FocusedNode.GetValue(guidColumn);
			}
			// Writing back on every focus change keeps the synchronizer's merged data current
			// without waiting for a save.
			SaveParamSettings(paramTree.FocusedNode);
			Synchronizer.designerParamsList = DesignerParams;
			DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (GarraTix.IZennoDor)Shell);
		}

		internal void SetSmallImages(GarraTix.Extenders.ImageCollection images)
		{
			// Converts the GarraTix collection to a DevExpress one; since the field is static,
			// every panel sees the new images.
			SmallImages = images.ToDEImageCollection();
		}

		public void RefreshGlobalParamsList()
		{
			try
			{
				// Expansion state is captured before rebinding because resetting the data source
				// rebuilds the tree's nodes.
				foreach (DesignerParam designerParam in DesignerParams)
				{
					TreeListNode treeListNode = paramTree.FindNodeByKeyID(designerParam.ParamGuid);
					if (treeListNode != null)
					{
						designerParam.NodeExpanded = treeListNode.Expanded;
					}
				}
				paramTree.BeginUpdate();
				// Clearing the source first makes the next assignment a real change even when
				// DesignerParams is the same list object.
				paramTree.DataSource = null;
				paramTree.DataSource = DesignerParams;
			}
			finally
			{
				// In the finally block, so the tree is released from its update lock even if
				// binding throws.
				paramTree.EndUpdate();
				if (!isUpdating)
				{
					// Reapplies the expansion state saved in each param to its newly built node;
					// params without a node are skipped.
					foreach (DesignerParam designerParam2 in DesignerParams)
					{
						TreeListNode treeListNode2 = paramTree.FindNodeByKeyID(designerParam2.ParamGuid);
						if (treeListNode2 != null)
						{
							treeListNode2.Expanded = designerParam2.NodeExpanded;
						}
					}
					// Focuses the color column of the selected node and scrolls so that node is
					// the top visible row; if the guid is no longer in the tree, focus is left as
					// the rebind set it.
					TreeListNode treeListNode3 = paramTree.FindNodeByKeyID(selectedParamGuid);
					if (treeListNode3 != null)
					{
						paramTree.FocusedNode = treeListNode3;
						paramTree.FocusedColumn = ColorColumn;
						paramTree.MakeNodeVisible(treeListNode3);
						paramTree.TopVisibleNodeIndex = paramTree.GetVisibleIndexByNode(treeListNode3);
					}
				}
			}
		}
	}
}
