/*
 * Handles the parameter tree's editing actions in the designer panel: adding and deleting
 * expression parameters from the button editor, moving an expression up or down within the flat
 * DesignerParams list, showing the parameter kinds an expression resolves to, tinting the colour
 * column and checking name and description edits. Every change is made first in DesignerParams and
 * then pushed to the Synchronizer, whose designerParamsList is replaced and merged with
 * grpsAndPrms through mergeLists. selectedParamGuid is set before each refresh so the tree can
 * refocus the affected parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Classes;
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DryIoc;

using ParamsPack = System.Collections.Generic.SortedSet<GarraTix.DeviceParameterKind>;

namespace ZennoDor.UI.Modules.DeviceDataHandler {
    public partial class DesignerPanel : ModuleControl {

        #region Components

        /// <summary>
        /// Dispatches on the numeric kind of the pressed editor button: 4 adds an expression to the
        /// focused group, 2 deletes the focused expression, -1 moves it down and -2 moves it up;
        /// any other kind does nothing.
        /// </summary>
        private void OnButtonPressed(object sender, ButtonPressedEventArgs args) {
            switch ((int)args.Button.Kind) {
                case 4: {
                    ExpressionState state = new ExpressionState();
                    DesignerParam focusedParam = GetParamByNode(paramTree.FocusedNode);
                    // Group caps are checked against expressions already in the list, so with four
                    // Input expressions a fifth add is refused silently, while Flag and Output
                    // allow only one each; other group types have no cap here.
                    if (focusedParam.ParamGroupType == ParamGroupType.Input && DesignerParamListExtenders.GetExpressionListByType(DesignerParams, ParamGroupType.Input).Count >= 4) {
                        return;
                    }
                    if (focusedParam.ParamGroupType == ParamGroupType.Flag && DesignerParamListExtenders.GetExpressionListByType(DesignerParams, ParamGroupType.Flag).Count >= 1) {
                        return;
                    }
                    if (focusedParam.ParamGroupType == ParamGroupType.Output && DesignerParamListExtenders.GetExpressionListByType(DesignerParams, ParamGroupType.Output).Count >= 1) {
                        return;
                    }
                    // The new expression hangs under the group parameter of the focused node's
                    // type, whether the focused node is the group itself or one of its members.
                    state.GroupParam = DesignerParamListExtenders.GetParamByType(DesignerParams, focusedParam.ParamGroupType);
                    string prefix = DesignerParamListExtenders.GetNewNamePrefix(GlobalSettings.CommonFields, state.GroupParam.ParamGroupType);
                    // An empty index yields the bare prefix as the field name; otherwise prefix, a
                    // resource separator and the index are joined, and the individual name follows
                    // the same rule with its own default prefix.
                    string index = DesignerParam.FindNewIndex(DesignerParams, (ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer)Synchronizer, state.GroupParam.ParamGroupType, prefix);
                    string locale = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>(IfUnresolved.Throw).Locale;
                    string individualName = string.IsNullOrEmpty(index) ? DesignerParamListExtenders.GetIndividualDefaultPrefix(state.GroupParam.ParamGroupType) : string.Concat(DesignerParamListExtenders.GetIndividualDefaultPrefix(state.GroupParam.ParamGroupType), ResourceStrings.Decrypt("", 59685), index);
                    string fieldName = string.IsNullOrEmpty(index) ? prefix : string.Concat(prefix, ResourceStrings.Decrypt("", 59685), index);
                    DesignerParamExpression expression = new DesignerParamExpression(state.GroupParam.ParamGuid, state.GroupParam.ParamGroupType, locale, individualName, fieldName, null, null, null, string.Concat(state.GroupParam.ParamGroupType.ToString(), index));
                    // The graph colour is chosen from the normal palette so that it differs from
                    // the colours already used by members of the same group.
                    expression.GraphColor = ColorProps.getUniqueColor(DesignerParams.Where(state.IsGroupMember).Select(FilterCache.PredicateHolder.SelectGraphColor), ColorProps.normalColorArray);
                    // Only Range expressions get a unit store; every other group type starts with
                    // null units.
                    expression.Units = focusedParam.ParamGroupType == ParamGroupType.Range ? new MultiCaption(ResourceStrings.Decrypt("", 59358), ResourceStrings.Decrypt("", 61494), ResourceStrings.Decrypt("", 59048), ResourceStrings.Decrypt("", 61928), ResourceStrings.Decrypt("", 61494), ResourceStrings.Decrypt("", 61494)).CreateStore() : null;
                    DesignerParams.Add(expression);
                    // The new expression is the last item after Add, so its Guid becomes the
                    // selection for the refreshed tree.
                    selectedParamGuid = DesignerParams.Last().ParamGuid;
                    RefreshGlobalParamsList();
                    Synchronizer.designerParamsList = DesignerParams;
                    ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
                    return;
                }
                case 2: {
                    DesignerParam param = GetParamByNode(paramTree.FocusedNode);
                    // Group nodes and other non-expression parameters cannot be deleted.
                    if (!(param is DesignerParamExpression)) {
                        return;
                    }
                    List<string> links = DesignerParamListExtenders.CheckIsParamUsed(DesignerParams, (DesignerParamExpression)param);
                    // A non-null list means other parameters still refer to this one; their names
                    // are joined into the warning and nothing is deleted.
                    if (links != null) {
                        string linkList = links.Aggregate(string.Empty, FilterCache.PredicateHolder.JoinNames);
                        XtraMessageBox.Show(str_ParameterHasLinks + linkList, str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // Selection passes to the next sibling, else the previous one, and falls back
                    // to the parent group when the deleted node was its only child.
                    DevExpress.XtraTreeList.Nodes.TreeListNode neighbourNode = paramTree.FocusedNode.NextNode ?? paramTree.FocusedNode.PrevNode;
                    if (neighbourNode == null) {
                        selectedParamGuid = param.ParentGuid;
                    } else {
                        DesignerParam neighbourParam = GetParamByNode(neighbourNode);
                        if (neighbourParam != null) {
                            selectedParamGuid = neighbourParam.ParamGuid;
                        }
                    }
                    DesignerParamListExtenders.DeleteParam(DesignerParams, param as DesignerParamExpression);
                    RefreshGlobalParamsList();
                    Synchronizer.designerParamsList = DesignerParams;
                    ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
                    return;
                }
                case -1:
                    MoveParamDown();
                    return;
                case -2:
                    MoveParamUp();
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Swaps the focused expression with the nearest earlier list entry accepted by the
        /// context's IsCandidate, so entries between them stay in place; Local parameters and group
        /// nodes are not moved.
        /// </summary>
        private void MoveParamUp() {
            MoveUpContext context = new MoveUpContext();
            context.Param = GetParamByNode(paramTree.FocusedNode);
            if (context.Param.ParamGroupType == ParamGroupType.Local || !(context.Param is DesignerParamExpression)) {
                return;
            }
            int currentIndex = DesignerParams.IndexOf(context.Param);
            int targetIndex = DesignerParams.FindLastIndex(DesignerParams.IndexOf(context.Param) - 1, context.IsCandidate);
            if (targetIndex == -1) {
                return;
            }
            DesignerParam neighbour = DesignerParams[targetIndex];
            if (!(neighbour is DesignerParamExpression)) {
                return;
            }
            // Detached so that the focus change below does not run OnFocusedNodeChanged while the
            // list is being rebuilt; it is reattached after the merge.
            paramTree.FocusedNodeChanged -= OnFocusedNodeChanged;
            DesignerParams.Remove(context.Param);
            DesignerParams.Remove(neighbour);
            // Inserting at the lower index first keeps both positions right: with [A,B,C] and C
            // moving above B, removal leaves [A], then C at 1 gives [A,C] and B at 2 gives
            // [A,C,B].
            DesignerParams.Insert(targetIndex, context.Param);
            DesignerParams.Insert(currentIndex, neighbour);
            selectedParamGuid = context.Param.ParamGuid;
            DevExpress.XtraTreeList.Nodes.TreeListNode node = paramTree.FindNodeByKeyID(selectedParamGuid);
            paramTree.SetNodeIndex(node, paramTree.GetNodeIndex(node));
            paramTree.FocusedNode = node;
            Synchronizer.designerParamsList = DesignerParams;
            ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
            paramTree.FocusedNodeChanged += OnFocusedNodeChanged;
        }

        /// <summary>
        /// Mirror of MoveParamUp, searching forward from the entry after the focused one; FindIndex
        /// returns -1 when the focused entry is last, and nothing moves.
        /// </summary>
        private void MoveParamDown() {
            MoveDownContext context = new MoveDownContext();
            context.Param = GetParamByNode(paramTree.FocusedNode);
            if (context.Param.ParamGroupType == ParamGroupType.Local || !(context.Param is DesignerParamExpression)) {
                return;
            }
            int currentIndex = DesignerParams.IndexOf(context.Param);
            int targetIndex = DesignerParams.FindIndex(DesignerParams.IndexOf(context.Param) + 1, context.IsCandidate);
            if (targetIndex == -1) {
                return;
            }
            DesignerParam neighbour = DesignerParams[targetIndex];
            if (!(neighbour is DesignerParamExpression)) {
                return;
            }
            paramTree.FocusedNodeChanged -= OnFocusedNodeChanged;
            DesignerParams.Remove(context.Param);
            DesignerParams.Remove(neighbour);
            // The neighbour has the lower index here, so it goes back first: with [A,B,C] and B
            // moving below C, removal leaves [A], then C at 1 and B at 2 give [A,C,B].
            DesignerParams.Insert(currentIndex, neighbour);
            DesignerParams.Insert(targetIndex, context.Param);
            selectedParamGuid = context.Param.ParamGuid;
            DevExpress.XtraTreeList.Nodes.TreeListNode node = paramTree.FindNodeByKeyID(selectedParamGuid);
            paramTree.SetNodeIndex(node, paramTree.GetNodeIndex(node));
            paramTree.FocusedNode = node;
            Synchronizer.designerParamsList = DesignerParams;
            ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
            paramTree.FocusedNodeChanged += OnFocusedNodeChanged;
        }

        private void ShowParameterKinds(object sender, EventArgs args) {
            // Pending edits on the focused node are saved first so the kinds reflect what is on
            // screen.
            SaveParamSettings(paramTree.FocusedNode);
            ParamsPack kinds = (GetParamByNode(paramTree.FocusedNode) as DesignerParamExpression).GetParameterKind(DesignerParams, Shell, new List<BasicSettings>());
            // The kinds come from a SortedSet, so they are listed once each, in sorted order.
            XtraMessageBox.Show(kinds.Aggregate(string.Empty, FilterCache.PredicateHolder.JoinKinds));
        }

        /// <summary>
        /// Only cells of the colour column are drawn here; all other cells keep the default
        /// painting.
        /// </summary>
        private void CustomDrawCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs args) {
            if (args.Column != ColorColumn || args.Node == null) {
                return;
            }
            // GraphColor holds a packed ARGB value; an alpha of zero leaves the cell unpainted,
            // any other colour is shown at alpha 50 of 255 so the text stays readable.
            System.Drawing.Color color = System.Drawing.Color.FromArgb(GetParamByNode(args.Node).GraphColor);
            if (color.A != 0) {
                args.Appearance.BackColor = System.Drawing.Color.FromArgb(50, color);
                args.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            }
        }

        /// <summary>
        /// Runs for both the name and description editors, so an empty NameEdit cancels validation
        /// even when only the description was edited.
        /// </summary>
        private void ValidateParamEdit(object sender, CancelEventArgs args) {
            if (string.IsNullOrEmpty(NameEdit.Text)) {
                NameEdit.ErrorText = str_FieldIsEmpty;
                args.Cancel = true;
                return;
            }
            DesignerParamExpression expression = GetParamByNode(paramTree.FocusedNode) as DesignerParamExpression;
            if (expression != null) {
                // The proposed name is checked against the expression's current field name and
                // group type under the global parameter scope; any returned message blocks the
                // edit.
                string error = Synchronizer.checkParameterName(expression.ParamField, NameEdit.Text, expression.ParamGroupType, DevPrmsType.Global);
                if (!string.IsNullOrEmpty(error)) {
                    NameEdit.ErrorText = error;
                    args.Cancel = true;
                    return;
                }
            }
            DesignerParam param = GetParamByNode(paramTree.FocusedNode);
            // Edits on group nodes and other non-expression parameters are accepted but not
            // stored.
            if (!(param is DesignerParamExpression)) {
                return;
            }
            if (sender == descriptionEdit) {
                param.ParamDescription = descriptionEdit.Text;
            } else if (sender == NameEdit) {
                // A rename is also carried into the driving quality settings of the common
                // condition expression, when one exists, so those settings keep pointing at the
                // parameter.
                DesignerParamExpression conditionExpression = DesignerParamListExtenders.GetCommonExpressionByChildType(DesignerParams, CommonChildType.Condition);
                if (conditionExpression != null) {
                    DrivingQualitySettings settings = conditionExpression.Settings as DrivingQualitySettings;
                    if (settings != null) {
                        settings.UpdateSettingsAfterParameterRename(param.ParamField, NameEdit.Text);
                    }
                }
                // The old name is still in ParamField at this point, so the rename in grpsAndPrms
                // and in the condition settings must run before ParamField is overwritten.
                ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.RenameParameters(param.ParamField, NameEdit.Text, Synchronizer.grpsAndPrms, param.ParamGroupType);
                param.ParamField = NameEdit.Text;
            }
            // The tree node is redrawn and the list is handed back to the Synchronizer after every
            // accepted edit, description or name.
            paramTree.RefreshNode(paramTree.FocusedNode);
            Synchronizer.designerParamsList = DesignerParams;
            ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
        }

        #endregion
    }
}
