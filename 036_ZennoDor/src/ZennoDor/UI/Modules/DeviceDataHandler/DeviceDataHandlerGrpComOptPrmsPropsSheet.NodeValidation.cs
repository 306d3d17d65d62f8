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
            System.Boolean g = !String.IsNullOrWhiteSpace(this.comboBoxEdit4.Text);
            this.buttonEdit6.Enabled=g;
            this.labelControl25.Enabled=g;
            this.textEdit7.Enabled=g;
            this.expressionLabel.Enabled=g;
        }

        private void UpdatePageEnabled(object sender, EventArgs e)
        {
            this.propertiesPage.PageEnabled=!String.IsNullOrWhiteSpace(this.buttonEdit13.Text);
        }

        private void UpdateListEditorsEnabled(object sender, EventArgs e)
        {
            System.Boolean g = !String.IsNullOrWhiteSpace(this.comboBoxEdit8.Text);
            this.buttonEdit12.Enabled=g;
            this.labelControl44.Enabled=g;
            this.listTextEdit.Enabled=g;
            this.labelControl45.Enabled=g;
        }

        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            this.BindNodeSettings();
            if (this.parametersTree.FocusedNode==null) {return;}

            DeviceParametersGroup g = this.parametersTree.FocusedNode.Tag as DeviceParametersGroup;
            if (g==null) {return;}

            this.groupName=g.name;
            this.infoText=null;

            DeviceParameter i = g as DeviceParameter;
            if (i==null) {return;}

            switch (i.list) {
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
            DeviceParameter g = this.GetFocusedParameter();
            if (g==null) {return;}

            DeviceParameterType i = (DeviceParameterType)e.NewValue;
            if (g.type==i) {return;}

            if (DeviceParameter.checkSettings(g.type, i) && XtraMessageBox.Show(this.str_ChangeTypeQuestion, this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)!=DialogResult.OK) {
                e.Cancel=true;
                return;
            }

            g.type=i;
            g.validateSettings();
            this.parametersTree.FocusedNode.SetValue(this.typeColumn, i);
            this.BindNodeSettings();
        }

        private void OnListChanging(object sender, ChangingEventArgs e)
        {
            DeviceParameter y = this.GetFocusedParameter();
            if (y==null) {return;}

            DevPrmsType i = (DevPrmsType)e.NewValue;
            if (y.list==i) {return;}

            if (i==DevPrmsType.Measured || i==DevPrmsType.Calculated) {
                IEnumerable<DeviceParameter> n;

                n=this.parametersTree.Nodes.Concat(this.parametersTree.Nodes.SelectMany((TreeListNode x) => x.Nodes))
                    .Where((TreeListNode x) => x.Tag is DeviceParameter)
                    .Select((TreeListNode x) => (DeviceParameter)x.Tag);
                switch (i) {
                case DevPrmsType.Measured:
                    n=n.Where((DeviceParameter p) => p.list==DevPrmsType.Measured);
                    break;

                case DevPrmsType.Calculated:
                    n=n.Where((DeviceParameter p) => p.list==DevPrmsType.Calculated);
                    break;
                }
                if (n.Any((DeviceParameter p) => y.name!=null && p.name==y.name)) {
                    XtraMessageBox.Show(this.str_RenameParameterInfo, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    e.Cancel=true;
                    return;
                }
            }

            y.list=i;
            this.parametersTree.FocusedNode.SetValue(this.listColumn, i);
            this.BindNodeSettings();
        }

        private void OnCellValidating(object sender, BaseContainerValidateEditorEventArgs e)
        {
            this.lastText=null;
            if (this.parametersTree.FocusedNode==null) {return;}

            DeviceParametersGroup g = (DeviceParametersGroup)this.parametersTree.FocusedNode.Tag;

            if (this.parametersTree.FocusedColumn==this.captionColumn) {
                g.caption=((Object)e.Value).ToString();
                return;
            }

            if (this.parametersTree.FocusedColumn==this.nameColumn) {
                string i = e.Value!=null ? ((Object)e.Value).ToString():(String)null;
                this.Synchronizer.LoadGroupsFromTree(this.parametersTree);
                string x = this.Synchronizer.checkParameterName(g.name, i, ParamGroupType.Regular, ((DeviceParameter)g).list);
                if (string.IsNullOrEmpty(x)) {
                    this.lastText=g.name;
                    g.name=i;
                    this.parametersTree.FocusedNode.SetValue(this.captionColumn, g.caption);
                    return;
                }
                e.Valid=false;
                e.ErrorText=x;
                return;
            }

            if (this.parametersTree.FocusedColumn==this.aliasColumn) {
                DeviceParameter p = g as DeviceParameter;
                if (p==null) {return;}

                string r = e.Value!=null ? ((Object)e.Value).ToString():(String)null;
                string s = this.Synchronizer.checkParameterAlias(((DeviceParametersGroup)p).name, r, p.list);
                if (String.IsNullOrEmpty(s)) {
                    p.alias=r;
                    return;
                }
                e.Valid=false;
                e.ErrorText=s;
                return;
            }

            if (this.parametersTree.FocusedColumn==this.expressionColumn) {
                ((DeviceParameter)g).expression=e.Value as string;
            }
        }
    }
}
