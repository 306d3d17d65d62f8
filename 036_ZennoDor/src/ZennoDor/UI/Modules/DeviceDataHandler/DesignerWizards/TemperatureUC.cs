/*
 * Designer editor for a temperature condition: it extends the base item layout with a divisor spin
 * box shown after a "/" label. On Load it fills the parameter tree with the temperature parameter
 * list. GetSettings reads the editor state into a TemperatureSettings, and RestoreSettings writes
 * one back and refreshes the display.
 */
namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    using ZennoDor.Modules.DeviceDataHandler;
    using GarraTix.UI;
    using DevExpress.XtraEditors;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class TemperatureUC : BasicItemUC
    {
        private System.ComponentModel.IContainer components = null;
        private LabelControl labelControl3;
        private SpinEdit spinPrecision;
        private PanelControl panelPrecision;
        private LabelControl labelControl4;

        public TemperatureUC()
        {
            this.InitializeComponent();
        }

        public TemperatureUC(IZennoDor _baseShellProvider, Guid _CurrGuid, 
            List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            this.InitializeComponent();
        }

        private void BasicItemUC_Load(object sender, EventArgs e)
        {
            // The data source is rebuilt from ParamsList, the shell provider and CurrGuid each
            // time the control loads.
            paramTreeList.DataSource = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetTemperatureDS(this.ParamsList, base.baseShellProvider, this.CurrGuid);
        }

        public override BasicSettings GetSettings()
        {
            TemperatureSettings tmp = new TemperatureSettings();

            tmp.Operator = (Operators)LookUpEditor.EditValue;

            if (CurrentParam != null)
            {
                // INNER parameters are stored by field name and all other types by ParamGuid;
                // RestoreSettings uses the same split when looking the parameter up again.
                tmp.IsBaseParam = CurrentParam.paramType;
                if (CurrentParam.paramType != ParamType.INNER)
                    tmp.ExpressionGuid = CurrentParam.ParamGuid;
                else
                    tmp.BaseParamField = CurrentParam.ParamField; 
            }

            tmp.ValueOrReestrParam1 = firstValueParam;
            tmp.ValueOrReestrParam2 = secondValueParam;
            // Falls back to 1 when the spin box holds null.
            tmp.Divisor = (decimal)(spinPrecision.EditValue ?? decimal.One);

            return tmp;
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            TemperatureSettings tmp = settings as TemperatureSettings;
            // Settings of any other type are ignored, and the editor keeps its current state.
            if (tmp == null) return;

            LookUpEditor.EditValue = settings.Operator;

            DesignerParamExpression prm;
            // The temperature list is built again here instead of read from the tree, so the
            // lookup does not depend on Load having filled the tree.
            prm = tmp.IsBaseParam == ParamType.INNER ?
                global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetTemperatureDS(this.ParamsList, base.baseShellProvider, this.CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == tmp.BaseParamField) :
                global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetTemperatureDS(this.ParamsList, base.baseShellProvider, this.CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == tmp.ExpressionGuid);


            // If no entry matches, CurrentParam keeps its previous value.
            if (prm != null) CurrentParam = prm;

            firstValueParam = tmp.ValueOrReestrParam1;
            secondValueParam = tmp.ValueOrReestrParam2;
            spinPrecision.EditValue = tmp.Divisor;
            // Runs after every field is assigned, so the display shows the restored values.
            this.UpdateParamDisplay();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, and only when it
            // exists.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.spinPrecision = new DevExpress.XtraEditors.SpinEdit();
            this.panelPrecision = new DevExpress.XtraEditors.PanelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPrecision.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPrecision)).BeginInit();
            this.panelPrecision.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(17, 43);
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Location = new System.Drawing.Point(17, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(231, 43);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelPrecision);
            this.panelMain.Location = new System.Drawing.Point(248, 0);
            this.panelMain.Size = new System.Drawing.Size(190, 43);
            // 
            // lblDataSource
            // 
            this.lblDataSource.Location = new System.Drawing.Point(4, 1);
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Location = new System.Drawing.Point(2, 15);
            this.ContainerEditParam.Size = new System.Drawing.Size(226, 20);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(13, 1);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(36, 13);
            this.labelControl3.TabIndex = 24;
            this.labelControl3.Text = "Точн.:";
            // 
            // spinPrecision
            // 
            this.spinPrecision.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinPrecision.Location = new System.Drawing.Point(13, 15);
            this.spinPrecision.Name = "spinPrecision";
            this.spinPrecision.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.spinPrecision.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinPrecision.Properties.MaxValue = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.spinPrecision.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.spinPrecision.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinPrecision.Size = new System.Drawing.Size(44, 20);
            this.spinPrecision.TabIndex = 23;
            // 
            // panelPrecision
            // 
            this.panelPrecision.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelPrecision.Controls.Add(this.labelControl4);
            this.panelPrecision.Controls.Add(this.spinPrecision);
            this.panelPrecision.Controls.Add(this.labelControl3);
            this.panelPrecision.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPrecision.Location = new System.Drawing.Point(0, 0);
            this.panelPrecision.Name = "panelPrecision";
            this.panelPrecision.Size = new System.Drawing.Size(190, 43);
            this.panelPrecision.TabIndex = 27;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("FONT_NAME", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(3, 15);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(5, 16);
            this.labelControl4.TabIndex = 25;
            this.labelControl4.Text = "/";
            // 
            // TemperatureUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "TemperatureUC";
            this.Size = new System.Drawing.Size(492, 64);
            this.Load += new System.EventHandler(this.BasicItemUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            this.panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPrecision.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPrecision)).EndInit();
            this.panelPrecision.ResumeLayout(false);
            this.panelPrecision.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
