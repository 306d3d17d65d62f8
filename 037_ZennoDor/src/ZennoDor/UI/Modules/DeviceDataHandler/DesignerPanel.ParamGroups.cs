/*
 * Handles the parameter tree on the designer panel. It moves the focused expression into a chosen
 * parameter group, expands or collapses group nodes by double-click or the '+' and '-' keys, and
 * sizes a layout item to fit an editor. After a group assignment, the panel rebuilds its parameter
 * list, hands it to the synchronizer and merges it with the stored groups.
 */
#region Using directives

using GarraTix;
using GarraTix.PrioritizedMessageQueue;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.StyleFormatConditions;
using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl
    {
        void AssignParamGroup(ParamGroupType e)
        {
            // Group nodes fail the cast and give null, so only expressions are reassigned, but the
            // list refresh and merge below still run.
            DesignerParamExpression f = GetParamByNode(paramTree.FocusedNode) as DesignerParamExpression;
            if (f != null)
            {
                // The new parent is the group parameter of the same type found in DesignerParams.
                f.ParentGuid = DesignerParamListExtenders.GetParamByType(DesignerParams, e).ParamGuid;
                f.ParamGroupType = e;
                // Nested settings get the same group type, so the whole subtree stays in one
                // group.
                SetIdentGroupTypeRecursive(f.Settings, e);
                selectedParamGuid = f.ParamGuid;
            }

            RefreshGlobalParamsList();

            // This must come before the merge, which reads Synchronizer.designerParamsList.
            Synchronizer.designerParamsList = DesignerParams;

            DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, (GarraTix.IZennoDor)Shell);

        }

        void OnGroupType3Click(object sender, ItemClickEventArgs e) { ChangeParamGroup(ParamGroupType.BlockSettings); }

        void OnGroupType5Click(object sender, ItemClickEventArgs e) { ChangeParamGroup(ParamGroupType.EnvironmentSettings); }

        void OnGroupType9Click(object sender, ItemClickEventArgs e) { ChangeParamGroup(ParamGroupType.thedelimiter1); }

        void OnGroupType11Click(object sender, ItemClickEventArgs e) { ChangeParamGroup(ParamGroupType.thedelimiter2); }

        void OnAssignType12Click(object sender, ItemClickEventArgs e) { AssignParamGroup(ParamGroupType.Include); }

        void OnAssignType13Click(object sender, ItemClickEventArgs e) { AssignParamGroup(ParamGroupType.Exclude); }

        void OnAssignType14Click(object sender, ItemClickEventArgs e) { AssignParamGroup(ParamGroupType.KeyParam); }

        void AdjustLayoutItemSize(object sender, EventArgs e)
        {
            // The height fits the editor's bottom edge plus 10 pixels. For example, Top 40 and
            // Height 20 give 70, and the width is left effectively free.
            layoutItem.MinSize = new Size(0, additionalTypesEdit.Top + additionalTypesEdit.Height + 10); layoutItem.MaxSize = new Size(999999, additionalTypesEdit.Top + additionalTypesEdit.Height + 10);
        }

        void ToggleFocusedNodeExpansion(object sender, EventArgs e)
        {
            // Expressions are leaves, so only group nodes toggle.
            if (GetParamByNode(paramTree.FocusedNode) is DesignerParamExpression) return;

            paramTree.FocusedNode.Expanded = !paramTree.FocusedNode.Expanded;
        }

        void HandleCollapseKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '+')
            {
                if (GetParamByNode(paramTree.FocusedNode) is DesignerParamExpression) return;

                paramTree.FocusedNode.Expanded = true;

                // Handled is set only when a group node changes, so keys on expression nodes still
                // reach the tree.
                e.Handled = true;
            }
            else if (e.KeyChar == '-')
            {
                if (GetParamByNode(paramTree.FocusedNode) is DesignerParamExpression) return;

                paramTree.FocusedNode.Expanded = false;

                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose, not during finalization.
            if (disposing && (components != null)) { components.Dispose(); }

            base.Dispose(disposing);
        }
    }
}
