/*
 * Restores the parameter tree's expansion and focus after a rebuild, maps a tree node back to its
 * designer parameter, and writes the editor controls' values into the selected expression.
 * RestoreNodeState acts once per update through the isUpdating flag. SaveParamSettings uses
 * GetParamByNode to find the expression, then reads the color, thickness, settings panels and
 * checked additional types.
 */
#region

using System;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Newtonsoft.Json;
using GarraTix;
using GarraTix.UI;
using AG = GarraTix;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

#endregion

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl
    {
        private void RestoreNodeState(object sender, EventArgs e)
        {
            // Clearing the flag right away makes further calls of this handler do nothing until an
            // update sets it again.
            if (!isUpdating)
                return;

            isUpdating = false;

            //HACK: расширяем узлы, которые были раньше, после добавления и фокусируемся на новом
            foreach (var param in DesignerParams)
            {
                // Parameters without a node in the rebuilt tree get null here and are skipped.
                var node = paramTree.FindNodeByKeyID(param.ParamGuid);
                if (node != null)
                    node.Expanded = param.NodeExpanded;
            }

            var selectedNode = paramTree.FindNodeByKeyID(selectedParamGuid);
            if (selectedNode != null)
            {
                paramTree.FocusedNode = selectedNode;
                paramTree.FocusedColumn = ColorColumn;
                paramTree.MakeNodeVisible(selectedNode);
                // After the node is brought into view, the tree is scrolled so its first row is at
                // the top.
                paramTree.TopVisibleNodeIndex = 0;
            }
        }

        private DesignerParam GetParamByNode(TreeListNode node)
        {
            // Every path through the body returns, so the loop runs at most once; a null node
            // gives null.
            while (node != null)
            {
                // A type cell holding no ParamType, such as an empty one, gives null instead of a
                // failed cast.
                if (!(node.GetValue(typeColumn) is ParamType))
                    return null;
                // Expression rows are looked up among expressions and all other rows among
                // parameters, both by the Guid in guidColumn.
                if ((ParamType)node.GetValue(typeColumn) == ParamType.Expression)
                    return DesignerParams.GetExpressionByGuid((Guid)node.GetValue(guidColumn));

                return DesignerParams.GetParamByGuid((Guid)node.GetValue(guidColumn));
            }

            return null;
        }

        private void SaveParamSettings(TreeListNode node)
        {
            if (node == null)
                return;

            // Only expressions take these settings, so plain parameters and unresolved nodes are
            // left untouched.
            var expr = GetParamByNode(node) as DesignerParamExpression;
            if (expr == null)
                return;

            SyncCheckedAdditionalTypes();

            expr.GraphColor = (int)colorEdit.EditValue;

            // If several BasicUC controls are present, the last one's settings are kept.
            foreach (var obj in panelForUC.Controls)
            {
                if (obj is BasicUC)
                {
                    expr.Settings = (obj as BasicUC).GetSettings();
                }
            }

            if (panelMainSettings.Controls.Count > 0)
            {
                expr.MainSettings = (panelMainSettings.Controls[0] as BasicMainSettingsUC).GetSettings();
            }

            if (thicknessEdit.Visible)
            {
                // EditValue holds a boxed decimal, so it is unboxed as decimal before the int
                // conversion; 2.0m becomes 2.
                expr.Thickness = (int)(decimal)thicknessEdit.EditValue;
            }


            // The list is rebuilt from the checked items, so types that were unchecked are
            // dropped.
            expr.AdditionalParamTypeList.Clear();

            foreach (CheckedListBoxItem item in additionalTypesEdit.Properties.Items)
                if (item.CheckState == System.Windows.Forms.CheckState.Checked)
                    expr.AdditionalParamTypeList.Add((AdditionalParamType)item.Value);

            // For two-parameter additionality groups, the noise limit is kept in the panel field
            // when the first control is a DrivingQualityUC.
            if (expr.ParamGroupType == ParamGroupType.Аdditionality &&
                expr.CommonChildType == AG.CommonChildType.TwoParams)
            {
                if (panelForUC.Controls.Count > 0)
                {
                    var drivingQualityUC = panelForUC.Controls[0] as DrivingQualityUC;
                    if (drivingQualityUC != null)
                        drivingQualityValue = drivingQualityUC.NoiseLimit;
                }
            }
        }
    }
}
