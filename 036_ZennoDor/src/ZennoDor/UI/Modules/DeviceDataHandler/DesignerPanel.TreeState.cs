/*
 * Handles the parameter tree of the designer panel: restoring expansion and selection after a
 * reload, mapping tree nodes to designer parameters, and writing editor values back into
 * expression parameters. The Plus and Delete buttons add or remove an expression parameter. Each
 * then records which node should be selected, rebuilds the global list and pushes designerParams
 * into the Synchronizer before merging. A later RestoreTreeState call uses selectedParamGuid to
 * refocus that node. UpdateAdditionalTypeChecks temporarily detaches its own change handler so its
 * check-state edits do not re-enter it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GarraTix;
using GarraTix.UI;
using BrariNo;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using DevExpress.XtraEditors;
using DryIoc;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl
    {
        /// <summary>
        /// Acts only once per load: clearing isLoading first means later calls return at once until
        /// something sets the flag again. Each parameter's saved NodeExpanded state is reapplied to
        /// its node, and parameters without a node are skipped.
        /// </summary>
        private void RestoreTreeState(object sender, EventArgs e)
        {
            if (!isLoading)
                return;
            isLoading = false;
            foreach (DesignerParam param in designerParams)
            {
                var node = paramTree.FindNodeByKeyID(param.ParamGuid);
                if (node != null)
                    node.Expanded = param.NodeExpanded;
            }
            var selectedNode = paramTree.FindNodeByKeyID(selectedParamGuid);
            if (selectedNode != null)
            {
                // Focuses the saved node on the Name column, brings it into view, then resets the
                // top visible row to index 0.
                paramTree.FocusedNode = selectedNode;
                paramTree.FocusedColumn = NameColumn;
                paramTree.MakeNodeVisible(selectedNode);
                paramTree.TopVisibleNodeIndex = 0;
            }
        }

        /// <summary>
        /// Returns null for a null node or one whose Type cell is not a ParamType. Expression rows
        /// are looked up among expressions by their Guid cell, and every other row among the base
        /// parameters.
        /// </summary>
        private DesignerParam GetParamForNode(TreeListNode node)
        {
            if (node == null)
                return null;
            if (!(node.GetValue(TypeColumn) is ParamType))
                return null;
            if ((ParamType)node.GetValue(TypeColumn) == ParamType.Expression)
                return designerParams.GetExpressionByGuid((Guid)node.GetValue(GuidColumn));
            return designerParams.GetParamByGuid((Guid)node.GetValue(GuidColumn));
        }

        /// <summary>
        /// Does nothing unless the node maps to a DesignerParamExpression. Group-level parameters
        /// therefore never receive editor values.
        /// </summary>
        private void SaveNodeSettings(TreeListNode node)
        {
            if (node == null)
                return;
            var param = GetParamForNode(node) as DesignerParamExpression;
            if (param == null)
                return;
            // Runs first so that linked additional types are checked before the checked items are
            // copied below.
            UpdateAdditionalTypeChecks();
            param.GraphColor = (int)ColorEdit.EditValue;
            // If panelForUC held several BasicUC controls, the last one's settings would win.
            foreach (Control control in panelForUC.Controls)
                if (control is BasicUC)
                    param.Settings = (control as BasicUC).GetSettings();
            if (panelMainSettings.Controls.Count > 0)
                param.MainSettings = (panelMainSettings.Controls[0] as DesignerWizards.DesignerMainSettings.BasicMainSettingsUC).GetSettings();
            // EditValue holds a boxed decimal, and unboxing it straight to int would throw
            // InvalidCastException. It is read only while the editor is shown, so a hidden editor
            // leaves Thickness unchanged.
            if (ThicknessEdit.Visible)
                param.Thickness = (int)(decimal)ThicknessEdit.EditValue;
            // The list is rebuilt from scratch, so any type unchecked in the editor is removed.
            param.AdditionalParamTypeList.Clear();
            foreach (CheckedListBoxItem item in AdditionalTypesEdit.Properties.Items)
                if (item.CheckState == CheckState.Checked)
                    param.AdditionalParamTypeList.Add((AdditionalParamType)item.Value);
            // For punch-list calculations, keeps the driving-quality control's last tab index in
            // SavedIndex.
            if (param.ParamGroupType == ParamGroupType.Calculation && param.CommonChildType == CommonChildType.PunchList && panelForUC.Controls.Count > 0)
            {
                var drivingQuality = panelForUC.Controls[0] as DrivingQualityUC;
                if (drivingQuality != null)
                    SavedIndex = drivingQuality.lastTabIndex;
            }
        }

        private void OnAdditionalTypesChanged(object sender, EventArgs e)
        {
            UpdateAdditionalTypeChecks();
        }

        /// <summary>
        /// For every checked item, also checks each linked type that is present in the list. Items
        /// visited in order, so a type checked here spreads its own links only if it comes later in
        /// the list than the item that checked it.
        /// </summary>
        private void UpdateAdditionalTypeChecks()
        {
            // Detached so that changing CheckState here does not call OnAdditionalTypesChanged
            // again.
            AdditionalTypesEdit.EditValueChanged -= OnAdditionalTypesChanged;
            foreach (CheckedListBoxItem item in AdditionalTypesEdit.Properties.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    foreach (AdditionalParamType linkedType in AdditionalParamList.GetLinkedAdditionalTypes((AdditionalParamType)item.Value))
                    {
                        if (AdditionalTypesEdit.Properties.Items.Contains(linkedType))
                        {
                            int index = AdditionalTypesEdit.Properties.Items.IndexOf(linkedType);
                            if (index > -1)
                                AdditionalTypesEdit.Properties.Items[index].CheckState = CheckState.Checked;
                        }
                    }
                }
            }
            AdditionalTypesEdit.EditValueChanged += OnAdditionalTypesChanged;
        }

        /// <summary>
        /// Fills NameEdit only when it is null or empty, so a user-typed name is never overwritten.
        /// </summary>
        private void SetDefaultName(string name)
        {
            if (string.IsNullOrEmpty((string)NameEdit.EditValue))
                NameEdit.EditValue = name;
        }

        private void SetPanelVisible(bool visible)
        {
            panelForUC.Visible = visible;
        }

        private void OnParamButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var kind = e.Button.Kind;
            switch (kind)
            {
                // Adds an expression under the focused parameter's group. FuelLevel allows at most
                // 4 expressions, and DrivingQuality and Identificators allow 1 each. Past those
                // limits the click is ignored.
                case ButtonPredefines.Plus:
                    var focusedParam = GetParamForNode(paramTree.FocusedNode);
                    if (focusedParam.ParamGroupType == ParamGroupType.FuelLevel && DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.FuelLevel).Count >= 4)
                        return;
                    if (focusedParam.ParamGroupType == ParamGroupType.DrivingQuality && DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.DrivingQuality).Count >= 1)
                        return;
                    if (focusedParam.ParamGroupType == ParamGroupType.Identificators && DesignerParamListExtenders.GetExpressionListByType(designerParams, ParamGroupType.Identificators).Count >= 1)
                        return;
                    var baseParam = DesignerParamListExtenders.GetParamByType(designerParams, focusedParam.ParamGroupType);
                    var prefix = DesignerParamListExtenders.GetNewNamePrefix(GlobalSettings.CommonFields, baseParam.ParamGroupType);
                    // An empty index yields names without a suffix. Otherwise "_" plus the index
                    // is appended; for example, index "2" turns prefix P into P_2.
                    var index = DesignerParam.FindNewIndex(designerParams, Synchronizer.grpsAndPrms, baseParam.ParamGroupType, prefix);

                    designerParams.Add(new DesignerParamExpression(
                        baseParam.ParamGuid,
                        baseParam.ParamGroupType,
                        GlobalSettings.Container.Resolve<ILocale>().Locale,
                        (string.IsNullOrEmpty(index) ? DesignerParamListExtenders.GetIndividualDefaultPrefix(baseParam.ParamGroupType) : DesignerParamListExtenders.GetIndividualDefaultPrefix(baseParam.ParamGroupType) + "_" + index),
                        (string.IsNullOrEmpty(index) ? prefix : prefix + "_" + index),
                        null,
                        null,
                        null,
                        baseParam.ParamGroupType + index)
                    {
                        // Picks a color from normalColorArray that differs from the colors already
                        // used in the same group. Ecg parameters also get localized millivolt
                        // units.
                        GraphColor = ColorProps.getUniqueColor(
                        designerParams.Where(item => item.ParamGroupType == baseParam.ParamGroupType).Select(item => item.GraphColor), ColorProps.normalColorArray),
                        Units = (focusedParam.ParamGroupType == ParamGroupType.Ecg) ? new MultiCaption("мВ", "mV", "mV", "mV", "mV", "mV").CreateStore() : null
                    });
                    // The new parameter is the last one added, so the rebuilt tree refocuses it.
                    selectedParamGuid = designerParams.Last().ParamGuid;
                    RefreshGlobalParamsList();
                    Synchronizer.designerParamsList = designerParams;
                    DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
                    break;
                case ButtonPredefines.Delete:
                    var param = GetParamForNode(paramTree.FocusedNode);
                    if (!(param is DesignerParamExpression))
                        break;
                    // A non-null result lists the places that use this expression. Those entries
                    // are concatenated into the warning and the deletion is cancelled.
                    var links = DesignerParamListExtenders.CheckIsParamUsed(designerParams, (DesignerParamExpression)param);
                    if (links != null)
                    {
                        var linkText = links.Aggregate(string.Empty, (text, link) => text + link);
                        DevExpress.XtraEditors.XtraMessageBox.Show(str_ParameterHasLinks + linkText, str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Selection moves to the next sibling, else to the previous one, else to the
                    // parent group. If the neighbour maps to no parameter, the old selection is
                    // kept.
                    var neighbourNode = paramTree.FocusedNode.NextNode ?? paramTree.FocusedNode.PrevNode;
                    if (neighbourNode == null)
                        selectedParamGuid = param.ParentGuid;
                    else
                    {
                        var neighbourParam = GetParamForNode(neighbourNode);
                        if (neighbourParam != null)
                            selectedParamGuid = neighbourParam.ParamGuid;
                    }
                    DesignerParamListExtenders.DeleteParam(designerParams, param as DesignerParamExpression);
                    RefreshGlobalParamsList();
                    Synchronizer.designerParamsList = designerParams;
                    DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
                    break;
                // Redo and Undo are repurposed as move-up and move-down buttons.
                case ButtonPredefines.Redo:
                    MoveSelectedParamUp();
                    break;
                case ButtonPredefines.Undo:
                    MoveSelectedParamDown();
                    break;
            }
        }
    }
}
