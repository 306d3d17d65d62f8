using System;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    public class IdentificatorsUC : BasicItemUC
    {
        private System.ComponentModel.IContainer components = null;

        public IdentificatorsUC()
            : base()
        {
            InitializeComponent();
        }

        public IdentificatorsUC(GarraTix.IZennoDor _baseShellProvider, System.Guid _CurrGuid, System.Collections.Generic.List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();

            LeftPanelVisible = false;
            MainPanelVisible = false;
            IdenificatorsList.DataSource = ParamConvertExtensionsClass.ToIdentificatorsList(ParamsList, baseShellProvider, IdentificatorsContext);
        }

        private void IdentificatorsUC_Load(object sender, EventArgs e)
        {

        }

        public override BasicSettings GetSettings()
        {
            IdentificatorsSettings result = new IdentificatorsSettings();
            DesignerParamExpression curr_param = CurrentParam;

            if (curr_param != null)
            {
                result.ParamType = curr_param.ParamType;

                if (curr_param.ParamType == ParamType.BaseParam)
                    result.ParamGUID = curr_param.BaseParamGUID;
                else
                    result.ParamSetting = curr_param.ParamSetting;
            }
            result.isPrintable = isPrintable;
            result.isSelectable = isSelectable;
            return result;
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            IdentificatorsSettings lsettings = settings as IdentificatorsSettings;
            if (lsettings == null)
                return;
            
            DesignerParamExpression curr_param = ParamConvertExtensionsClass.ToIdentificatorsList(ParamsReadOnlyList, baseShellProvider, IdentificatorsContext).FirstOrDefault(item =>
                ((lsettings.ParamType == ParamType.BaseParam) && (item.ParamType == ParamType.BaseParam) && (item.BaseParamGUID == lsettings.ParamGUID)) ||
                ((lsettings.ParamType == ParamType.ExpressionParam) && (item.ParamType == ParamType.ExpressionParam) && (item.ParamSetting.Equals(lsettings.ParamSetting))));

            if (curr_param != null)
                CurrentParam = curr_param;

            isPrintable = lsettings.isPrintable;
            isSelectable = lsettings.isSelectable;
            CheckColumnsState();
        }

        /// <summary>
        /// Удаление используемых ресурсов.
        /// </summary>
        /// <param name="disposing">истина, если управляемый ресурс должен быть удален; иначе ложь.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(21, 222);
            this.panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Location = new System.Drawing.Point(21, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(381, 222);
            // 
            // panelMain
            // 
            this.panelMain.Location = new System.Drawing.Point(402, 0);
            this.panelMain.Size = new System.Drawing.Size(6, 222);
            this.panelMain.Visible = false;
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Size = new System.Drawing.Size(369, 20);
            // 
            // IdentificatorsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "IdentificatorsUC";
            this.Size = new System.Drawing.Size(462, 243);
            this.Load += new System.EventHandler(this.IdentificatorsUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
