/*
 * Handles edits to the parameter list shown in paramTree. Expression parameters can be moved up or
 * down by swapping them with a neighbour, renamed after validation, tinted by graph colour, and
 * given multi-language unit and ordinate captions through a dialog. After a reorder or a rename,
 * designerParams is pushed to Synchronizer and merged with Synchronizer.grpsAndPrms. Event
 * handlers are detached around programmatic changes so that those changes don't re-enter the
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DryIoc;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
  public partial class DesignerPanel : ModuleControl
  {
    /// <summary>
    /// Swaps the focused expression with the nearest earlier entry that passes
    /// IsPrecedingMoveTarget, provided that entry is also an expression; InData parameters are
    /// never moved.
    /// </summary>
    private void MoveSelectedParamUp() {
      DesignerParam selected = GetParamForNode(paramTree.FocusedNode);
      if (selected.ParamGroupType == ParamGroupType.InData) return;
      if (!(selected is DesignerParamExpression)) return;
      int selectedIndex = designerParams.IndexOf(selected);
      // FindLastIndex rejects a start index of -1 on a non-empty list, so the first entry has to
      // stop here.
      if (selectedIndex == 0) return;
      int targetIndex = designerParams.FindLastIndex(designerParams.IndexOf(selected) - 1, IsPrecedingMoveTarget);
      if (targetIndex == -1) return;
      DesignerParam target = designerParams[targetIndex];
      if (!(target is DesignerParamExpression)) return;

      // Keeps the focus handler from running while nodes are reordered and refocused below.
      paramTree.FocusedNodeChanged -= OnParamTreeFocusedNodeChanged;
      // Removing selected first leaves targetIndex valid because it is smaller. For [A,B,C] with C
      // selected and A as target: [A,B], then [B], then [C,B], then [C,B,A].
      designerParams.Remove(selected);
      designerParams.Remove(target);
      designerParams.Insert(targetIndex, selected);
      designerParams.Insert(selectedIndex, target);
      selectedParamGuid = selected.ParamGuid;
      TreeListNode node = paramTree.FindNodeByKeyID(selectedParamGuid);
      // Moves the selected tree node to the index the target node currently holds.
      paramTree.SetNodeIndex(node, paramTree.GetNodeIndex(paramTree.FindNodeByKeyID(target.ParamGuid)));
      paramTree.FocusedNode = node;
      Synchronizer.designerParamsList = designerParams;
      // Publishes the new order and merges it into the combined group and parameter list.
      ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
      paramTree.FocusedNodeChanged += OnParamTreeFocusedNodeChanged;
    }
    /// <summary>
    /// Mirror of MoveSelectedParamUp that searches forward with IsFollowingMoveTarget.
    /// </summary>
    private void MoveSelectedParamDown() {
      DesignerParam selected = GetParamForNode(paramTree.FocusedNode);
      if (selected.ParamGroupType == ParamGroupType.InData) return;
      if (!(selected is DesignerParamExpression)) return;
      int selectedIndex = designerParams.IndexOf(selected);
      int targetIndex = designerParams.FindIndex(designerParams.IndexOf(selected) + 1, IsFollowingMoveTarget);
      if (targetIndex == -1) return;
      DesignerParam target = designerParams[targetIndex];
      if (!(target is DesignerParamExpression)) return;

      paramTree.FocusedNodeChanged -= OnParamTreeFocusedNodeChanged;
      // Here targetIndex is larger, so target goes in first at selectedIndex. For [A,B,C] with A
      // selected and C as target: [B,C], then [B], then [C,B], then [C,B,A].
      designerParams.Remove(selected);
      designerParams.Remove(target);
      designerParams.Insert(selectedIndex, target);
      designerParams.Insert(targetIndex, selected);
      selectedParamGuid = selected.ParamGuid;
      TreeListNode node = paramTree.FindNodeByKeyID(selectedParamGuid);
      paramTree.SetNodeIndex(node, paramTree.GetNodeIndex(paramTree.FindNodeByKeyID(target.ParamGuid)));
      paramTree.FocusedNode = node;
      Synchronizer.designerParamsList = designerParams;
      ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
      paramTree.FocusedNodeChanged += OnParamTreeFocusedNodeChanged;
    }
    private void ShowParameterKinds(object sender, EventArgs e) {
      // Saves the editor values into the node first, so the kinds are computed from what is on
      // screen.
      SaveNodeSettings(paramTree.FocusedNode);
      SortedSet<DeviceParameterKind> kinds = (GetParamForNode(paramTree.FocusedNode) as DesignerParamExpression).GetParameterKind(designerParams, Shell, new List<BasicSettings>());
      string text = string.Empty;
      // Folds the sorted kinds into one string, starting from empty, through AppendParameterKind.
      XtraMessageBox.Show(kinds.Aggregate(text, AppendParameterKind));
    }
    private void CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e) {
      if (e.Column != NameColumn) return;
      if (e.Node == null) return;
      // GraphColor holds a packed ARGB int. An alpha of 0 leaves the default background. Otherwise
      // the colour is redrawn at alpha 50, so opaque red becomes a faint red wash.
      Color color = Color.FromArgb(GetParamForNode(e.Node).GraphColor);
      if (color.A != 0) {
        e.Appearance.BackColor = Color.FromArgb(50, color);
        e.Appearance.BackColor2 = Color.Transparent;
      }
    }
    /// <summary>
    /// Shared validator; the sender decides whether the description or the name is applied.
    /// </summary>
    private void ValidateParamName(object sender, System.ComponentModel.CancelEventArgs e) {

      // An empty name cancels validation, which keeps focus in the editor until the error is
      // fixed.
      if (string.IsNullOrEmpty(nameEdit.Text)) {
        nameEdit.ErrorText = str_FieldIsEmpty;
        e.Cancel = true;
        return;
      }

      DesignerParamExpression expression = GetParamForNode(paramTree.FocusedNode) as DesignerParamExpression;
      if (expression != null) {
        // A non-empty return from checkParameterName is the error text, and it rejects the name.
        string error = Synchronizer.checkParameterName(expression.ParamField, nameEdit.Text, expression.ParamGroupType, DevPrmsType.Designer);
        if (!string.IsNullOrEmpty(error)) {
          nameEdit.ErrorText = error;
          e.Cancel = true;
          return;
        }
      }

      DesignerParam param = GetParamForNode(paramTree.FocusedNode);
      if (!(param is DesignerParamExpression)) return;
      if (sender == descriptionEdit) param.ParamDescription = descriptionEdit.Text;
      else if (sender == nameEdit) {
        // The Stage common expression's DrivingQualitySettings is told about the rename while
        // param.ParamField still holds the old name.
        DesignerParamExpression stage = designerParams.GetCommonExpressionByChildType(CommonChildType.Stage);
        if (stage != null) {
          if (stage.Settings is DrivingQualitySettings settings) settings.UpdateSettingsAfterParameterRename(param.ParamField, nameEdit.Text);
        }

        ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.RenameParameters(param.ParamField, nameEdit.Text, Synchronizer.grpsAndPrms, param.ParamGroupType);
        param.ParamField = nameEdit.Text;
      }
      paramTree.RefreshNode(paramTree.FocusedNode);
      // Republishes the list so the merged groups see the new name or description.
      Synchronizer.designerParamsList = designerParams;
      ZennoDor.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer.mergeLists(Synchronizer.designerParamsList, Synchronizer.grpsAndPrms, Shell);
    }
    /// <summary>
    /// Loads the stored units into a DeviceMultiCaption, lets the dialog edit it, and writes it
    /// back only if the dialog reports a change.
    /// </summary>
    private void EditUnitsCaption(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
      DesignerParamExpression focused = GetParamForNode(paramTree.FocusedNode) as DesignerParamExpression;
      DesignerParamExpression expression = focused;
      if (expression == null) return;
      DeviceMultiCaption caption = new DeviceMultiCaption(string.Empty);
      caption.LoadMultiCaption(expression.Units);
      ConstructorEditCaptionForm form = new ConstructorEditCaptionForm();
      form.RightToLeft = RightToLeft;
      TranslateExtendersUi.TranslateForm(form);
      form.multiCaption = caption;
      form.ShowDialog(this);
      if (!form.modified) return;
      expression.Units = caption.CreateStore();
      // While detached, UnitsCaptionChanged doesn't copy the localized display text into
      // UnitsCaption.
      NameEdit.EditValueChanged -= UnitsCaptionChanged;
      // Resolves ILocale from the current container scope and shows the caption text for that
      // locale, passing string.Empty as the second argument.
      NameEdit.EditValue = MultiCaptionExtenders.@get(expression.Units, string.Empty, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
      NameEdit.EditValueChanged += UnitsCaptionChanged;
    }

    private void UnitsCaptionChanged(object sender, EventArgs e) {
      DesignerParamExpression expression = GetParamForNode(paramTree.FocusedNode) as DesignerParamExpression;
      if (expression == null) return;
      // A null EditValue leaves the previous UnitsCaption in place.
      if (NameEdit.EditValue != null) expression.UnitsCaption = NameEdit.EditValue.ToString();
    }

    private void ThicknessChanged(object sender, EventArgs e) {
      DesignerParamExpression expression = GetParamForNode(paramTree.FocusedNode) as DesignerParamExpression;
      if (expression == null) return;
      // Only a visible editor is applied; the cast drops any fractional part of Value.
      if (ThicknessEdit.Visible) expression.Thickness = (int)ThicknessEdit.Value;
    }
    /// <summary>
    /// Same dialog flow as EditUnitsCaption, applied to Ordinate and ordinateCaptionEdit.
    /// </summary>
    private void EditOrdinateCaption(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      DesignerParamExpression focused = GetParamForNode(paramTree.FocusedNode) as DesignerParamExpression;
      DesignerParamExpression expression = focused;
      if (expression == null) return;
      DeviceMultiCaption caption = new DeviceMultiCaption(string.Empty);
      caption.LoadMultiCaption(expression.Ordinate);
      ConstructorEditCaptionForm form = new ConstructorEditCaptionForm();
      form.RightToLeft = RightToLeft;
      TranslateExtendersUi.TranslateForm(form);
      form.multiCaption = caption;
      form.ShowDialog(this);
      if (!form.modified) return;
      expression.Ordinate = caption.CreateStore();
      // Detached so the programmatic refresh below doesn't write back into OrdinateCaption.
      ordinateCaptionEdit.EditValueChanged -= OrdinateCaptionChanged;
      ordinateCaptionEdit.EditValue = MultiCaptionExtenders.@get(expression.Ordinate, string.Empty, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
      ordinateCaptionEdit.EditValueChanged += OrdinateCaptionChanged;
    }

    private void OrdinateCaptionChanged(object sender, EventArgs e)
    {
      DesignerParamExpression expression = GetParamForNode(paramTree.FocusedNode) as DesignerParamExpression;
      if (expression == null) return;

      // Like UnitsCaptionChanged, a null value keeps the previous caption.
      if (ordinateCaptionEdit.EditValue != null)
      {
        expression.OrdinateCaption = ordinateCaptionEdit.EditValue.ToString();
      }
    }

  }
}
