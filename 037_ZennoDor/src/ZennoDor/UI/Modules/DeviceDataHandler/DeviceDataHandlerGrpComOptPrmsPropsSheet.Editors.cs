/*
 * Event handlers for a property sheet that edits a tree whose nodes carry device parameter groups
 * and parameters in their Tag. Several handlers enable or disable labels, editors and tab pages
 * according to whether a related text field is non-blank. Focus changes refresh the sheet and
 * record the focused group's name and a filter text picked from the parameter's list. The type and
 * list handlers cancel the change when the user declines or a name clash is found; otherwise they
 * write the new value to the model object and the tree cell, then refresh. Editor validation
 * writes the caption, name, alias or expression back to the focused object, checking the name and
 * alias through the synchronizer first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Modules.DeviceDataHandler;
using GarraTix;
using GarraTix.UI;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DryIoc;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
{
   private void UpdateDependentControls(object sender, EventArgs e)
   {
      // A blank source disables the enable checkbox, and the timeout and retry controls need both
      // a non-blank source and a checked box.
      bool flag = !string.IsNullOrWhiteSpace(enableSourceButtonEdit.Text);
      enableCheckEdit.Enabled = flag;
      timeoutSpinEdit.Enabled = flag && enableCheckEdit.Checked;
      retryCountSpinEdit.Enabled = flag && enableCheckEdit.Checked;
      retryCountLabel.Enabled = flag && enableCheckEdit.Checked;
      timeoutLabel.Enabled = flag && enableCheckEdit.Checked;
   }

   private void UpdatePrimaryTabState(object sender, EventArgs e)
   {
      primaryTab.PageEnabled = !string.IsNullOrWhiteSpace(primaryPathButtonEdit.Text);
   }

   private void UpdateFirstComboDependents(object sender, EventArgs e)
   {
      bool flag = !string.IsNullOrWhiteSpace(firstComboBox.Text);
      primaryOptionLabel.Enabled = flag;
      primaryOptionTextEdit.Enabled = flag;
      primaryOptionTextLabel.Enabled = flag;
      primaryOptionButtonEdit.Enabled = flag;
   }

   private void UpdateSecondComboDependents(object sender, EventArgs e)
   {
      bool flag = !string.IsNullOrWhiteSpace(secondComboBox.Text);
      secondaryOptionLabel.Enabled = flag;
      secondaryOptionTextLabel.Enabled = flag;
      secondaryOptionButtonEdit.Enabled = flag;
      secondaryOptionTextEdit.Enabled = flag;
   }

   private void UpdateSecondaryTabState(object sender, EventArgs e)
   {
      secondaryTab.PageEnabled = !string.IsNullOrWhiteSpace(secondaryPathButtonEdit.Text);
   }

   private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
   {
      // The sheet is refreshed before the checks, so it also runs when focus leaves every node; in
      // that case, or for a tag that is not a group, groupName and filterMode keep their earlier
      // values.
      RefreshPropertySheet();
      if (parametersTree.FocusedNode == null)
      {
         return;
      }
      if (!(parametersTree.FocusedNode.Tag is DeviceParametersGroup group))
      {
         return;
      }
      groupName = group.name;
      // Reset to null so that a plain group, or a parameter whose list matches none of the three
      // cases below, leaves no filter text.
      filterMode = null;
      if (!(group is DeviceParameter parameter))
      {
         return;
      }
      DevPrmsType list = parameter.list;
      DevPrmsType val = DevPrmsType.Measurement;
      if (!(list == val))
      {
         DevPrmsType list2 = parameter.list;
         val = DevPrmsType.Service;
         if (!(list2 == val))
         {
            DevPrmsType list3 = parameter.list;
            val = DevPrmsType.Commission;
            if (list3 == val)
            {
               filterMode = "Причина в граппе Комиссионные";
            }
         }
         else
         {
            filterMode = "Причина в группе Сервисные";
         }
      }
      else
      {
         filterMode = "Причина в группе Измерения";
      }
   }

   private void OnTypeChanging(object sender, ChangingEventArgs e)
   {
      DeviceParameter parameter = GetFocusedParameter();
      if (parameter == null)
      {
         return;
      }
      DeviceParameterType deviceParameterType = (DeviceParameterType)e.NewValue;
      if (parameter.type == deviceParameterType)
      {
         return;
      }
      // The question is asked only when checkSettings returns true for the old and new type; when
      // it returns false the type changes without asking. Cancelling keeps the old type in the
      // editor.
      if (DeviceParameter.checkSettings(parameter.type, (DeviceParameterType)e.NewValue) && XtraMessageBox.Show(str_ChangeTypeQuestion, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
      {
         e.Cancel = true;
         return;
      }
      parameter.type = deviceParameterType;
      parameter.validateSettings();
      // The model has already changed, so the type cell is set to match before the sheet is
      // redrawn.
      parametersTree.FocusedNode.SetValue(typeColumn, deviceParameterType);
      RefreshPropertySheet();
   }

   private void OnListChanging(object sender, ChangingEventArgs e)
   {
      DeviceParameter parameter = GetFocusedParameter();
      if (parameter == null)
      {
         return;
      }
      DevPrmsType devPrmsType = (DevPrmsType)e.NewValue;
      if (parameter.list == devPrmsType)
      {
         return;
      }
      // The name clash check runs only when the current list is Service or Commission.
      if (parameter.list == DevPrmsType.Service || parameter.list == DevPrmsType.Commission)
      {
         // Takes the tags of top-level nodes and their direct children that have child nodes; the
         // as cast yields null for tags that are not parameters.
         IEnumerable<DeviceParameter> enumerable = from node in parametersTree.Nodes.Concat(parametersTree.Nodes.SelectMany((TreeListNode groupNode) => groupNode.Nodes))
            where node.HasChildren
            select node.Tag as DeviceParameter;
         // For a new Service value the parameters currently in Commission are compared, and for
         // Commission those in Service.
         switch (devPrmsType)
         {
            case DevPrmsType.Service:
               enumerable = from item in enumerable
                  where item != null && item.list == DevPrmsType.Commission
                  select item;
               break;
            case DevPrmsType.Commission:
               enumerable = from item in enumerable
                  where item != null && item.list == DevPrmsType.Service
                  select item;
               break;
         }
         // A parameter with the same name stops the move, and the message asks the user to rename
         // it.
         if (enumerable.Any<DeviceParameter>((DeviceParameter other) => other.name == parameter.name))
         {
            XtraMessageBox.Show(str_RenameParameterInfo, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            e.Cancel = true;
            return;
         }
      }
      parameter.list = devPrmsType;
      parametersTree.FocusedNode.SetValue(listColumn, devPrmsType);
      RefreshPropertySheet();
   }

   private void OnValidateEditor(object sender, BaseContainerValidateEditorEventArgs e)
   {
      // Cleared on every validation; only a successful rename sets it, and then it holds the name
      // before the edit.
      editedGroupName = null;
      if (parametersTree.FocusedNode == null)
      {
         return;
      }
      DeviceParametersGroup deviceParametersGroup = (DeviceParametersGroup)parametersTree.FocusedNode.Tag;
      if (parametersTree.FocusedColumn == captionColumn)
      {
         // The caption is stored without any check, and ToString needs a non-null value.
         deviceParametersGroup.caption = e.Value.ToString();
         return;
      }
      if (parametersTree.FocusedColumn == nameColumn)
      {
         string newNameValue = ((e.Value != null) ? e.Value.ToString() : null);
         // The synchronizer is rebuilt from the tree first, so the name check sees the current
         // groups and parameters.
         synchronizer.RebuildGroupsAndParameters(parametersTree);
         string text = synchronizer.checkParameterName(deviceParametersGroup.name, newNameValue, ParamGroupType.Prms, ((DeviceParameter)deviceParametersGroup).list);
         // A null or empty result means the name is accepted; any other text becomes the editor's
         // error message.
         if (string.IsNullOrEmpty(text))
         {
            editedGroupName = deviceParametersGroup.name;
            deviceParametersGroup.name = newNameValue;
            // After the rename the caption cell is rewritten from the object, keeping it in step
            // with the model.
            parametersTree.FocusedNode.SetValue(captionColumn, deviceParametersGroup.caption);
            return;
         }
         e.Valid = false;
         e.ErrorText = text;
         return;
      }
      if (parametersTree.FocusedColumn == aliasColumn)
      {
         // Only parameters carry an alias; for a plain group the edit is accepted and nothing is
         // stored.
         if (!(deviceParametersGroup is DeviceParameter deviceParameter))
         {
            return;
         }
         string text2 = ((e.Value != null) ? e.Value.ToString() : null);
         string text3 = synchronizer.checkParameterAlias(deviceParameter.name, text2, deviceParameter.list);
         if (string.IsNullOrEmpty(text3))
         {
            deviceParameter.alias = text2;
            return;
         }
         e.Valid = false;
         e.ErrorText = text3;
         return;
      }
      // The expression is stored without validation, and a value that is not a string is stored as
      // null.
      if (parametersTree.FocusedColumn == expressionColumn)
      {
         ((DeviceParameter)deviceParametersGroup).expression = e.Value as string;
      }
   }
}
