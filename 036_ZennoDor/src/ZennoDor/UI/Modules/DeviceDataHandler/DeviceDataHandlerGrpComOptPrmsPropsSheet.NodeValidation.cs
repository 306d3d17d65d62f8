/*
 * Event handlers for a tree of device parameter groups and parameters, where each node's Tag holds
 * the model object that edits are written back to. Toggle handlers enable or disable editors and a
 * tab page depending on whether certain text fields are blank. Focus, type and list changes update
 * the focused model, refresh the matching tree cell and call BindNodeSettings to rebind the
 * editors. Cell validation copies edited caption, name, alias or expression values into the model,
 * and checks names and aliases through Synchronizer before accepting them. The fields groupName,
 * infoText and lastText carry state set here for use elsewhere in the class.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// Предоставляет пользователю возможность манипулировать переменными
    /// измеряемых значений, констант и рассчитываемых по формулам значений для
    /// конфигурации измерительных устройств и системы
    /// </summary>
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        private void UpdateValueEditorsEnabled(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty, so these editors stay disabled until the combo
            // box holds visible text.
            System.Boolean hasValue = !String.IsNullOrWhiteSpace(this.comboBoxEdit4.Text);
            this.buttonEdit6.Enabled=hasValue;
            this.labelControl25.Enabled=hasValue;
            this.textEdit7.Enabled=hasValue;
            this.expressionLabel.Enabled=hasValue;
        }

        private void UpdatePageEnabled(object sender, EventArgs e)
        {
            // The properties page is reachable only while buttonEdit13 has non-blank text.
            this.propertiesPage.PageEnabled=!String.IsNullOrWhiteSpace(this.buttonEdit13.Text);
        }

        private void UpdateListEditorsEnabled(object sender, EventArgs e)
        {
            System.Boolean hasValue = !String.IsNullOrWhiteSpace(this.comboBoxEdit8.Text);
            this.buttonEdit12.Enabled=hasValue;
            this.labelControl44.Enabled=hasValue;
            this.listTextEdit.Enabled=hasValue;
            this.labelControl45.Enabled=hasValue;
        }

        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Rebinding happens before the null checks, so editors are refreshed even when no node
            // is focused or the Tag is not a group.
            this.BindNodeSettings();
            if (this.parametersTree.FocusedNode==null) {return;}

            DeviceParametersGroup group = this.parametersTree.FocusedNode.Tag as DeviceParametersGroup;
            if (group==null) {return;}

            this.groupName=group.name;
            // infoText is cleared first, so a plain group, or a parameter whose list is not one of
            // the three cases below, ends with null.
            this.infoText=null;

            DeviceParameter parameter = group as DeviceParameter;
            if (parameter==null) {return;}

            switch (parameter.list) {
            case DevPrmsType.Constant:
                this.infoText=global::ResourceStrings.DecryptString("", 59203);
                break;
            case DevPrmsType.Measured:
                this.infoText=global::ResourceStrings.DecryptString("", 61394);
                break;
            case DevPrmsType.Calculated:
                this.infoText=global::ResourceStrings.DecryptString("", 58741);
                break;
            }
        }

        private void OnTypeChanging(object sender, ChangingEventArgs e)
        {
            DeviceParameter parameter = this.GetFocusedParameter();
            if (parameter==null) {return;}

            DeviceParameterType newType = (DeviceParameterType)e.NewValue;
            if (parameter.type==newType) {return;}

            // The confirmation box appears only when checkSettings returns true for the old and
            // new type; choosing Cancel there rejects the change and keeps the old type.
            if (DeviceParameter.checkSettings(parameter.type, newType) && XtraMessageBox.Show(this.str_ChangeTypeQuestion, this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)!=DialogResult.OK) {
                e.Cancel=true;
                return;
            }

            // The type is set before validateSettings runs, so validation works against the new
            // type; the cell and editors are refreshed afterwards.
            parameter.type=newType;
            parameter.validateSettings();
            this.parametersTree.FocusedNode.SetValue(this.typeColumn, newType);
            this.BindNodeSettings();
        }

        private void OnListChanging(object sender, ChangingEventArgs e)
        {
            DeviceParameter parameter = this.GetFocusedParameter();
            if (parameter==null) {return;}

            DevPrmsType newList = (DevPrmsType)e.NewValue;
            if (parameter.list==newList) {return;}

            // Moving a parameter to Constant skips the name-conflict check.
            if (newList==DevPrmsType.Measured || newList==DevPrmsType.Calculated) {
                IEnumerable<DeviceParameter> parameters;

                // Collects parameters from root nodes and their direct children only; deeper nodes
                // are not searched.
                parameters=this.parametersTree.Nodes.Concat(this.parametersTree.Nodes.SelectMany((TreeListNode x) => x.Nodes))
                    .Where((TreeListNode x) => x.Tag is DeviceParameter)
                    .Select((TreeListNode x) => (DeviceParameter)x.Tag);
                switch (newList) {
                case DevPrmsType.Measured:
                    parameters=parameters.Where((DeviceParameter p) => p.list==DevPrmsType.Measured);
                    break;

                case DevPrmsType.Calculated:
                    parameters=parameters.Where((DeviceParameter p) => p.list==DevPrmsType.Calculated);
                    break;
                }
                // A parameter with a null name never conflicts. For example, moving "T1" to
                // Calculated is refused when a Calculated parameter "T1" already exists.
                if (parameters.Any((DeviceParameter p) => parameter.name!=null && p.name==parameter.name)) {
                    XtraMessageBox.Show(this.str_RenameParameterInfo, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Cancel=true;
                    return;
                }
            }

            parameter.list=newList;
            this.parametersTree.FocusedNode.SetValue(this.listColumn, newList);
            this.BindNodeSettings();
        }

        private void OnCellValidating(object sender, BaseContainerValidateEditorEventArgs e)
        {
            // lastText is reset on every validation and is set again only after a successful
            // rename.
            this.lastText=null;
            if (this.parametersTree.FocusedNode==null) {return;}

            DeviceParametersGroup group = (DeviceParametersGroup)this.parametersTree.FocusedNode.Tag;

            if (this.parametersTree.FocusedColumn==this.captionColumn) {
                group.caption=e.Value.ToString();
                return;
            }

            if (this.parametersTree.FocusedColumn==this.nameColumn) {
                string newName = e.Value!=null ? e.Value.ToString():null;
                // The groups are reloaded from the tree first, so the name check sees the tree's
                // current contents.
                this.Synchronizer.LoadGroupsFromTree(this.parametersTree);
                string nameError = this.Synchronizer.checkParameterName(group.name, newName, ParamGroupType.Regular, ((DeviceParameter)group).list);
                if (string.IsNullOrEmpty(nameError)) {
                    // The previous name is kept in lastText before being overwritten.
                    this.lastText=group.name;
                    group.name=newName;
                    // The caption cell is rewritten from the model after the rename.
                    this.parametersTree.FocusedNode.SetValue(this.captionColumn, group.caption);
                    return;
                }
                // Marking the value invalid rejects the edit and shows the Synchronizer's message
                // as the error text.
                e.Valid=false;
                e.ErrorText=nameError;
                return;
            }

            if (this.parametersTree.FocusedColumn==this.aliasColumn) {
                DeviceParameter parameter = group as DeviceParameter;
                if (parameter==null) {return;}

                string newAlias = e.Value!=null ? e.Value.ToString():null;
                // Aliases are checked against the parameter's current name and list; an empty
                // result means the alias is accepted.
                string aliasError = this.Synchronizer.checkParameterAlias(parameter.name, newAlias, parameter.list);
                if (String.IsNullOrEmpty(aliasError)) {
                    parameter.alias=newAlias;
                    return;
                }
                e.Valid=false;
                e.ErrorText=aliasError;
                return;
            }

            // A value that is not a string is stored as a null expression.
            if (this.parametersTree.FocusedColumn==this.expressionColumn) {
                ((DeviceParameter)group).expression=e.Value as string;
            }
        }
    }
}
