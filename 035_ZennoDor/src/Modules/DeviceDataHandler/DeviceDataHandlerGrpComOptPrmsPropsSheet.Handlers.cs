/*
 * Handles the editor events of a property sheet that edits device parameters and parameter groups
 * shown in the tree adjz. Most handlers read the DeviceParameter tagged on the focused node
 * through GetFocusedDeviceParameter and copy one editor's value into it, doing nothing when a
 * group or no node is focused. Renaming takes two steps: TreeList_ValidatingEditor checks the new
 * name and keeps the old one in adcb, then TreeList_CellValueChanged uses adcb to rewrite
 * expressions and driving-quality settings and clears it. Type changes are refused when the name
 * would clash with another parameter of the target type, and RefreshGraphicProperties moves focus
 * to the first selectable parameter of the type tied to the current tab.
 */
using GarraTix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Text.RegularExpressions;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        #region CLASS EVENT HANDLERS
        private void parameterTypeImageComboBoxEdit_EditValueChanging(object a, ChangingEventArgs e)
        {
            // Nothing to check or store when no parameter is focused or the chosen type equals the
            // current one.
            DeviceParameter deviceParameter = GetFocusedDeviceParameter();
            if (deviceParameter == null)
            {
                return;
            }
            DevPrmsType newType = (DevPrmsType)e.NewValue;
            if (deviceParameter.ParamType == newType)
            {
                return;
            }
            // The check runs only when the new type is Limit or Deter. Moving to any other
            // type passes without a name check.
            if (newType == DevPrmsType.Limit || newType == DevPrmsType.Deter)
            {
                // Gathers parameters from the root nodes and their direct children only, so the
                // name check covers two tree levels.
                IEnumerable<DeviceParameter> parameters = adjz.Nodes.Cast<TreeListNode>()
                    .Concat(adjz.Nodes.Cast<TreeListNode>().SelectMany(node => node.Nodes.Cast<TreeListNode>()))
                    .Where(node => node.Tag is DeviceParameter)
                    .Select(node => (DeviceParameter)node.Tag);
                // Keeps only parameters that already have the target type, so names need to be
                // unique only within a type: moving "X" to Limit clashes with an existing Limit
                // "X" but not with a Calc "X".
                switch (newType)
                {
                    case DevPrmsType.Limit:
                        parameters = parameters.Where(parameter => parameter.ParamType == DevPrmsType.Limit);
                        break;
                    case DevPrmsType.Deter:
                        parameters = parameters.Where(parameter => parameter.ParamType == DevPrmsType.Deter);
                        break;
                }
                // The focused parameter is excluded by reference so it does not clash with itself.
                if (parameters.Any(parameter => parameter != deviceParameter && parameter.Name == deviceParameter.Name))
                {
                    DialogResult result = XtraMessageBox.Show(str_RenameParameterInfo, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Cancelling the change keeps the editor at its old value, and the parameter's
                    // ParamType is left untouched.
                    e.Cancel = true;
                    return;
                }
            }
            // The model is updated before the tree cell, and ResetGridLookUpAPN0Stuff runs only
            // after both hold the new type.
            deviceParameter.ParamType = newType;
            adjz.FocusedNode.SetValue(adke, newType);
            ResetGridLookUpAPN0Stuff();
        }
        private void TreeList_ValidatingEditor(object a, BaseContainerValidateEditorEventArgs e)
        {
            // Cleared on every validation so an old name left over from an earlier edit cannot
            // trigger the rewrite in TreeList_CellValueChanged when this edit is not an accepted
            // rename.
            adcb = null;
            if (adjz.FocusedNode == null)
            {
                return;
            }
            // Every node's Tag is read as a DeviceParametersGroup, which covers both groups and
            // parameters.
            DeviceParametersGroup deviceParametersGroup = (DeviceParametersGroup)adjz.FocusedNode.Tag;
            if (adjz.FocusedColumn == adka)
            {
                // Captions are stored as typed, without any name validation.
                deviceParametersGroup.Caption = e.Value.ToString();
                return;
            }
            if (adjz.FocusedColumn == adkb)
            {
                string newName = e.Value != null ? e.Value.ToString() : null;
                // Parameter names are refreshed from the tree first so the validation sees the
                // current names of all nodes.
                adbj.RefreshParameterNames(adjz);
                // The cast to DeviceParameter means this branch expects the focused node to hold a
                // parameter; its ParamType is passed so the name is checked against parameters of
                // that type.
                string error = adbj.ValidateParameterName(deviceParametersGroup.Name, newName, ParamGroupType.Parameter, ((DeviceParameter)deviceParametersGroup).ParamType);
                if (string.IsNullOrEmpty(error))
                {
                    // The old name is saved before it is overwritten; TreeList_CellValueChanged
                    // needs it to find references to the old name.
                    adcb = deviceParametersGroup.Name;
                    deviceParametersGroup.Name = newName;
                    // The adka cell is refilled from DisplayName after the name changes.
                    adjz.FocusedNode.SetValue(adka, deviceParametersGroup.DisplayName);
                    return;
                }
                // An invalid name keeps the editor open with the returned error text, and adcb
                // stays null so no rewrite follows.
                e.Valid = false;
                e.ErrorText = error;
                return;
            }
            if (adjz.FocusedColumn == adkc)
            {
                ((DeviceParameter)deviceParametersGroup).Expression = e.Value as string;
            }
        }
        private void TreeList_CellValueChanged(object a, CellValueChangedEventArgs e)
        {
            // The rewrite runs only after TreeList_ValidatingEditor accepted a rename, which is
            // when adcb is set, and only for the adkb column.
            if (adcb != null && e.Node != null && adjz.FocusedColumn == adkb)
            {
                DeviceParameter renamedParameter = e.Node.Tag as DeviceParameter;
                if (renamedParameter != null)
                {
                    IEnumerable<TreeListNode> nodes = adjz.Nodes.Cast<TreeListNode>()
                        .Concat(adjz.Nodes.Cast<TreeListNode>().SelectMany(node => node.Nodes.Cast<TreeListNode>()))
                        .Where(node => node.Tag is DeviceParameter);
                    // Limit and Deter renames rewrite only parameters of the same type; for any
                    // other type no filter is applied, so every collected parameter is rewritten.
                    switch (renamedParameter.ParamType)
                    {
                        case DevPrmsType.Limit:
                            nodes = nodes.Where(node => ((DeviceParameter)node.Tag).ParamType == DevPrmsType.Limit);
                            break;
                        case DevPrmsType.Deter:
                            nodes = nodes.Where(node => ((DeviceParameter)node.Tag).ParamType == DevPrmsType.Deter);
                            break;
                    }
                    // BeginUpdate and EndUpdate wrap the loops so the tree repaints once rather
                    // than once per changed cell.
                    adjz.BeginUpdate();
                    foreach (string pattern in ParameterNamePatterns.CommonPatterns)
                    {
                        // Each regex is built from a pattern and the old name, and matches are
                        // replaced by the same pattern with PARAM_NAME set to the new name;
                        // renaming "Speed" to "Rate" turns a match of a pattern built for "Speed"
                        // into that pattern with "Rate" in place of PARAM_NAME.
                        Regex regex = ParameterNamePatterns.CreateRegex(pattern, adcb);
                        foreach (TreeListNode node in nodes)
                        {
                            DeviceParameter parameter = (DeviceParameter)node.Tag;
                            parameter.ReplaceInExpression(regex, pattern.Replace("PARAM_NAME", renamedParameter.Name));
                            // The expression cell is rewritten so the tree shows the updated text.
                            node.SetValue(adkc, parameter.Expression);
                        }
                    }
                    foreach (string pattern in ParameterNamePatterns.DerivedPatterns)
                    {
                        Regex regex = ParameterNamePatterns.CreateRegex(pattern, adcb);
                        foreach (TreeListNode node in nodes)
                        {
                            DeviceParameter parameter = (DeviceParameter)node.Tag;
                            // Derived patterns are never applied to Source parameters; common
                            // patterns above apply to every collected parameter.
                            if (parameter.ParamType != DevPrmsType.Source)
                            {
                                parameter.ReplaceInExpression(regex, pattern.Replace("PARAM_NAME", renamedParameter.Name));
                                node.SetValue(adkc, parameter.Expression);
                            }
                        }
                    }
                    adjz.EndUpdate();
                    // Only numeric Calc or Source parameters are renamed inside the
                    // driving-quality settings, and only when that common child exists and its
                    // settings are DrivingQualitySettings.
                    if (renamedParameter.ReturnType == ReturnType.Int || renamedParameter.ReturnType == ReturnType.Float)
                    {
                        if (renamedParameter.ParamType == DevPrmsType.Calc || renamedParameter.ParamType == DevPrmsType.Source)
                        {
                            DesignerParamExpression drivingQualityExpression = adbj.DesignerDevice.GetCommonChild(CommonChildType.DrivingQuality);
                            if (drivingQualityExpression != null)
                            {
                                DrivingQualitySettings drivingQualitySettings = drivingQualityExpression.Settings as DrivingQualitySettings;
                                if (drivingQualitySettings != null)
                                {
                                    drivingQualitySettings.RenameParameter(adcb, renamedParameter.Name);
                                }
                            }
                        }
                    }
                    // ResetBindings(false) makes controls bound to these sources read the renamed
                    // values again.
                    adek.ResetBindings(false);
                    adfr.ResetBindings(false);
                    addt.ResetBindings(false);
                    addg.ResetBindings(false);
                }
            }
            // Cleared on every call so later cell changes do not repeat the rewrite with a stale
            // old name.
            adcb = null;
        }
        private void paramDevexpressionGridLookUpEdit_EditValueChanged(object a, EventArgs e)
        {
            DeviceParameter deviceParameter = GetFocusedDeviceParameter();
            if (deviceParameter == null)
            {
                return;
            }
            deviceParameter.ValueRow = (ValueRow)adfu.EditValue;
        }
        private void percentileDevexpressionGridLookUpEdit_EditValueChanged(object a, EventArgs e)
        {
            DeviceParameter deviceParameter = GetFocusedDeviceParameter();
            if (deviceParameter == null)
            {
                return;
            }
            deviceParameter.TotalValueType = (TotalValueType)adfv.EditValue;
        }
        private void valueExpressionButtonEdit_ButtonClick(object a, EventArgs e)
        {
            DeviceParameter deviceParameter = GetFocusedDeviceParameter();
            if (deviceParameter == null)
            {
                return;
            }
            // An empty expression is created on demand so the editor has an object to work on.
            if (deviceParameter.ValueExpression == null)
            {
                deviceParameter.ValueExpression = new ParamExpression();
            }
            deviceParameter.ValueExpression.Edit(string.Empty, ((ButtonEdit)a).Text, Program.Settings.lang);
            // An expression left empty after editing is set back to null, so the parameter holds
            // either a non-empty expression or none.
            if (deviceParameter.ValueExpression.IsEmpty)
            {
                deviceParameter.ValueExpression = null;
            }
            // The change handlers of adeo and ader are run directly, as if their values had
            // changed, after the expression edit.
            firstExpressionTextEdit_EditValueChanged(adeo, EventArgs.Empty);
            secondExpressionTextEdit_EditValueChanged(ader, EventArgs.Empty);
        }
        private void returnTypeGridLookUpEdit_EditValueChanged(object a, EventArgs e)
        {
            DeviceParameter deviceParameter = GetFocusedDeviceParameter();
            if (deviceParameter == null)
            {
                return;
            }
            deviceParameter.ReturnType = (ReturnType)addx.EditValue;
            // The kind list is rebuilt whenever the return type changes.
            FillKindComboBoxItems(deviceParameter.ReturnType);
        }
        private void FillKindComboBoxItems(ReturnType returnType)
        {
            // The list is always cleared first, so a return type with no entry in adbh leaves it
            // empty.
            ClearKindComboBoxItems();
            string[] kinds;
            if (adbh.TryGetValue(returnType, out kinds))
            {
                // Array covariance lets the string array be passed where AddRange expects
                // object[].
                object[] items = kinds;
                adjx.Properties.Items.AddRange(items);
            }
        }
        private void ClearKindComboBoxItems()
        {
            adjx.Properties.Items.Clear();
        }
        private void kindComboBoxEditAPN0_EditValueChanged(object a, EventArgs e)
        {
            DeviceParameter deviceParameter = GetFocusedDeviceParameter();
            if (deviceParameter == null)
            {
                return;
            }
            deviceParameter.KindExpression = adjx.EditValue.ToString();
        }
        private void indexSpinEditAPN0_EditValueChanged(object a, EventArgs e)
        {
            DeviceParameter deviceParameter = GetFocusedDeviceParameter();
            if (deviceParameter == null)
            {
                return;
            }
            // Convert.ToInt32 on the spin edit's decimal value rounds to the nearest integer, with
            // halves going to the even one: 2.5 becomes 2 and 3.5 becomes 4.
            deviceParameter.Index = Convert.ToInt32(addy.Value);
        }
        private void rowHeightFactorSpinEditAPN0_EditValueChanged(object a, EventArgs e)
        {
            DeviceParameter deviceParameter = GetFocusedDeviceParameter();
            if (deviceParameter == null)
            {
                return;
            }
            // Uses the same decimal-to-int rounding as the index spin edit.
            deviceParameter.RowHeightFactor = Convert.ToInt32(adiv.Value);
        }
        private void fontColorEditAPN0_EditValueChanged(object a, EventArgs e)
        {
            // Unlike the parameter handlers, this works for groups as well, because it uses the
            // focused node's Tag directly.
            if (adjz.FocusedNode == null)
            {
                return;
            }
            ((DeviceParametersGroup)adjz.FocusedNode.Tag).FontColor = (int)adft.EditValue;
            // The caption cell is refreshed so it is drawn again after the color change.
            adjz.RefreshCell(adjz.FocusedNode, adka);
        }
        private void conditionExpressionButtonEdit_ButtonClick(object a, EventArgs e)
        {
            DeviceParameter deviceParameter = GetFocusedDeviceParameter();
            if (deviceParameter == null)
            {
                return;
            }
            // Follows the same create, edit and null-if-empty steps as the value expression, but
            // runs no follow-up handlers.
            if (deviceParameter.ConditionExpression == null)
            {
                deviceParameter.ConditionExpression = new ParamExpression();
            }
            deviceParameter.ConditionExpression.Edit(string.Empty, ((ButtonEdit)a).Text, Program.Settings.lang);
            if (deviceParameter.ConditionExpression.IsEmpty)
            {
                deviceParameter.ConditionExpression = null;
            }
        }
        private void errMessageTextEditAPN0_EditValueChanged(object a, EventArgs e)
        {
            DeviceParameter deviceParameter = GetFocusedDeviceParameter();
            if (deviceParameter == null)
            {
                return;
            }
            deviceParameter.ErrorMessage = adnb.EditValue.ToString();
        }
        private void deviceParametersGroupNameTextEdit_Validating(object a, System.ComponentModel.CancelEventArgs e)
        {
            if (adjz.FocusedNode == null)
            {
                return;
            }
            DeviceParametersGroup deviceParametersGroup = (DeviceParametersGroup)adjz.FocusedNode.Tag;
            // Parameter nodes are skipped; this validation applies only to groups.
            if (deviceParametersGroup is DeviceParameter)
            {
                return;
            }
            string name = ((TextEdit)a).Text;
            // A failing check cancels validation and shows an error on adly, leaving the group's
            // name unchanged.
            if (!DeviceParametersGroup.IsValidName(name))
            {
                e.Cancel = true;
                adly.ErrorText = str_InvalidGroupNameError;
                return;
            }
            // Group names must be unique among the root nodes only, ignoring parameters and the
            // group being edited.
            if (adjz.Nodes.Cast<TreeListNode>()
                .Select(node => (DeviceParametersGroup)node.Tag)
                .Where(group => !(group is DeviceParameter))
                .Any(group => group != deviceParametersGroup && group.Name == name))
            {
                e.Cancel = true;
                adly.ErrorText = str_SameGroupNameError;
                return;
            }
            // The name is stored only after both checks pass, and the adka cell is updated from
            // DisplayName.
            deviceParametersGroup.Name = ((TextEdit)a).Text;
            adjz.FocusedNode.SetValue(adka, deviceParametersGroup.DisplayName);
        }
        private void aggregationTypeGridLookUpEditAPN0_EditValueChanged(object a, EventArgs e)
        {
            DeviceParameter deviceParameter = GetFocusedDeviceParameter();
            if (deviceParameter == null)
            {
                return;
            }
            // The value of adfs is written into the parameter's Alignment property.
            deviceParameter.Alignment = (HAlignment)adfs.EditValue;
        }
        private void parameterSourceTypeGridLookUpEditAPN0_EditValueChanged(object a, EventArgs e)
        {
            DeviceParameter deviceParameter = GetFocusedDeviceParameter();
            if (deviceParameter == null)
            {
                return;
            }
            // A null editor value is skipped, so clearing the editor leaves the parameter's
            // current kind in place.
            if (adgf.EditValue != null)
            {
                deviceParameter.ParameterKind = (DeviceParameterKind)adgf.EditValue;
            }
        }
        private void packetMask_ValueChanged(object a, EventArgs e)
        {
            DeviceParameter deviceParameter = GetFocusedDeviceParameter();
            if (deviceParameter == null)
            {
                return;
            }
            deviceParameter.PackageUpdate = (PackageUpdate)adpj.EditValue;
        }
        #endregion

        #region CLASS METHODS
        /// <summary>
        /// Returns null when no node is focused or when the focused node holds a group rather than
        /// a DeviceParameter.
        /// </summary>
        private DeviceParameter GetFocusedDeviceParameter()
        {
            if (adjz.FocusedNode == null)
            {
                return null;
            }
            return adjz.FocusedNode.Tag as DeviceParameter;
        }
        private void RefreshGraphicProperties()
        {
            // Nothing is done once the tree is disposed or being disposed.
            if (adjz.IsDisposed || adjz.Disposing)
            {
                return;
            }
            UpdateUIControlsAPN0();
            // Focus is moved only when adbq is non-empty; in every other case the method just
            // updates the controls and resets the lookups.
            if (!string.IsNullOrEmpty(adbq))
            {
                IEnumerable<TreeListNode> ien = adjz.Nodes.Cast<TreeListNode>().Concat(adjz.Nodes.Cast<TreeListNode>().SelectMany(node => node.Nodes.Cast<TreeListNode>()));
                TreeListNode tln;
                // The tab name picks the parameter type: TabPage1 is Calc, TabPage2 is Limit,
                // TabPage3 is Deter, and any other value is Source.
                switch (adbr)
                {
                    case "TabPage1":
                        ien = ien.Where(node => node.Tag is DeviceParameter && ((DeviceParameter)node.Tag).ParamType == DevPrmsType.Calc);
                        break;
                    case "TabPage2":
                        ien = ien.Where(node => node.Tag is DeviceParameter && ((DeviceParameter)node.Tag).ParamType == DevPrmsType.Limit);
                        break;
                    case "TabPage3":
                        ien = ien.Where(node => node.Tag is DeviceParameter && ((DeviceParameter)node.Tag).ParamType == DevPrmsType.Deter);
                        break;
                    default:
                        ien = ien.Where(node => node.Tag is DeviceParameter && ((DeviceParameter)node.Tag).ParamType == DevPrmsType.Source);
                        break;
                }
                // Among root nodes and their direct children, the first one that passes
                // IsSelectableNode is used; if none passes, focus stays where it is.
                tln = ien.FirstOrDefault(IsSelectableNode);
                if (tln != null)
                {
                    // The focus handler is detached while focus is set in code, so
                    // TreeList_FocusedNodeChanged does not run for this change, and it is attached
                    // again afterwards.
                    adjz.FocusedNodeChanged -= TreeList_FocusedNodeChanged;
                    adjz.Selection.Clear();
                    adjz.FocusedNode = tln;
                    adjz.GetVisibleIndexByNode(adjz.FocusedNode);
                    adjz.FocusedNodeChanged += TreeList_FocusedNodeChanged;
                }
            }
            ResetGridLookUpAPN0Stuff();
        }
        private void TabControl_SelectedPageChanged(object a, TabPageChangedEventArgs e)
        {
            // The selected tab page is stored in adbz on every page change.
            adbz = adkt.SelectedTabPage;
        }
        #endregion
    }
}
