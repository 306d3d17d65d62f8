/*
 * Moves the focused parameter of paramTree under a group chosen from menu items, and lets
 * non-expression nodes be folded by event or key. Each menu handler passes a fixed ParamGroupType
 * to AddParamToGroup or AddParamToSubGroup. Both of these re-parent the focused expression to the
 * group parameter of that type and remember its guid as selectedParamGuid. They then rebuild the
 * list, publish designerParams to Synchronizer and merge it with Synchronizer.grpsAndPrms. The
 * sub-group path also pushes the type down the expression's whole settings tree.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl
    {
        #region Методы редактирования-список параметров

        /// <summary>
        /// Добавление корневого узла
        /// </summary>
        private void AddParamToGroup(ParamGroupType e)
        {
            // Only an expression node is moved; for any other focused node the refresh, publish
            // and merge below still run unchanged.
            if (GetParamForNode(paramTree.FocusedNode) is DesignerParamExpression f)
            {
                f.ParentGuid = designerParams.GetParamByType(e).ParamGuid;
                f.ParamGroupType = e;
                // Unlike the sub-group path, the type is set through SetParamGroupType rather than
                // the recursive walk over child settings.
                SetParamGroupType(f.Settings, e);
                selectedParamGuid = f.ParamGuid;
            }
            RefreshGlobalParamsList();
            // Published before the merge because mergeLists is handed
            // Synchronizer.designerParamsList, so the merge works on the list just refreshed.
            Synchronizer.designerParamsList = designerParams;
            DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
        }

        /// <summary>
        /// Depth-first walk that sets paramGroupType on every IdentificatorsSettings node and
        /// descends through the children of any settings type; a null settings or null child list
        /// ends that branch.
        /// </summary>
        private void ApplyGroupTypeRecursive(BasicSettings settings, ParamGroupType groupType)
        {
            if (settings is IdentificatorsSettings ide)
            {
                ide.paramGroupType = groupType;
            }
            if (settings != null && settings.childList != null)
            {
                foreach (var child in settings.childList)
                {
                    ApplyGroupTypeRecursive(child, groupType);
                }
            }

        }

        /// <summary>
        /// Добавление узла в качестве дочернего
        /// </summary>
        private void AddParamToSubGroup(ParamGroupType e)
        {
            if (GetParamForNode(paramTree.FocusedNode) is DesignerParamExpression f)
            {
                f.ParentGuid = designerParams.GetParamByType(e).ParamGuid;
                f.ParamGroupType = e;
                // The whole settings subtree takes the sub-group type, so nested identificators
                // end up matching their new parent.
                ApplyGroupTypeRecursive(f.Settings, e);
                selectedParamGuid = f.ParamGuid;
            }
            RefreshGlobalParamsList();
            Synchronizer.designerParamsList = designerParams;
            DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
        }
        #endregion

        /// <summary>
        /// Выбор параметра-метода для анализа
        /// </summary>
        private void OnAddGroup3Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddParamToGroup(ParamGroupType.Function);
        }

        /// <summary>
        ///  Выбор параметра-логического типа для анализа
        /// </summary>
        private void OnAddGroup5Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddParamToGroup(ParamGroupType.Logical);
        }

        /// <summary>
        /// Выбор параметра с заданной положительной величиной
        /// </summary>
        private void OnAddGroup9Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddParamToGroup(ParamGroupType.Constant);
        }

        /// <summary>
        /// Выбор параметра-группы параметров
        /// </summary>
        private void OnAddGroup11Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddParamToGroup(ParamGroupType.Group);
        }

        private void OnAddSubGroup12Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddParamToSubGroup(ParamGroupType.SubFunction);
        }

        private void OnAddSubGroup13Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddParamToSubGroup(ParamGroupType.SubLogical);
        }

        private void OnAddSubGroup14Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddParamToSubGroup(ParamGroupType.SubConstant);
        }

        private void UpdateLayoutItemSize(object sender, EventArgs e)
        {
            // Height tracks the bottom edge of AdditionalTypesEdit plus a 10-pixel margin, e.g.
            // Top 40 and Height 20 give 70; min and max share it, so height is fixed while width
            // may range from 0 to 999999.
            buttonsLayoutItem.MinSize = new Size(0, AdditionalTypesEdit.Top + AdditionalTypesEdit.Height + 10);
            buttonsLayoutItem.MaxSize = new Size(999999, AdditionalTypesEdit.Top + AdditionalTypesEdit.Height + 10);
        }

        //Функция для того чтобы можно было сворачивать корневые узлы
        private void ToggleFocusedNodeExpanded(object sender, EventArgs e)
        {
            // Expression nodes are left as they are, so only other nodes, such as group roots,
            // toggle.
            if (GetParamForNode(paramTree.FocusedNode) is DesignerParamExpression i) return;

            paramTree.FocusedNode.Expanded = !paramTree.FocusedNode.Expanded;
        }

        private void OnKeyPressExpandCollapse(object sender, KeyPressEventArgs e)
        {

            var i = e.KeyChar;
            switch (i)
            {
                case '+':
                    {
                        // Returning here leaves e.Handled unset for expression nodes.
                        if (GetParamForNode(paramTree.FocusedNode) is DesignerParamExpression p) return;

                        paramTree.FocusedNode.Expanded = true;
                        e.Handled = true;
                        break;
                    }
                case '-':
                    {
                        // Same rule as for '+', ending in break instead of return; keys other than
                        // '+' and '-' are not touched.
                        if ((GetParamForNode(paramTree.FocusedNode) is DesignerParamExpression k)) break;

                        paramTree.FocusedNode.Expanded = false;
                        e.Handled = true;
                        break;
                    }
            }
        }
        /// <summary>
        /// Releases the components container only on explicit disposal, then lets the base class
        /// finish its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
