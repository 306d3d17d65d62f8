using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class LevelUC : BasicItemUC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        
        private LabelControl label1;
        private LabelControl labelControl5;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private LabelControl labelControl7;
        private LabelControl labelControl6;
        private SpinEdit spinEdit1;
        private PanelControl panel3;
        private PanelControl panel2;
        private LabelControl labelControl8;
        private ValueOrReestrPopupContainer valueOrReestrParam1;
        private ValueOrReestrPopupContainer valueOrReestrParam2;

        public LevelUC()
        {
            InitializeComponent();
        }
        public LevelUC(GarraTix.UI.IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            panel2.Visible = labelControl4.Visible = false;
        }

        /// <summary> 
        /// Restore UI settings
        /// </summary>
        /// <param name="settings">Saved UI settings</param>
        public override void RestoreSettings(BasicSettings settings)
        {
            valueOrReestrParam2.setAGParams(baseShellProvider, CurrGuid, GarraTix.PropType.paramGroupItem, false);
            valueOrReestrParam2.setDefaultValue(0);
            valueOrReestrParam1.setAGParams(baseShellProvider, CurrGuid, GarraTix.PropType.paramGroupItem, false);
            valueOrReestrParam1.setDefaultValue(1);
            LevelSettings s = settings as LevelSettings;
            if (s == null)
                return;

            LookUpEditor.EditValue = settings.Operator;
            // data source 
            UCType = s.paramGroupType;
            List<DesignerParam> listParam = SourceList();

            if (listParam != null)
            {
                DesignerParamExpression d = s.IsBaseParam == ParamType.Simple ? listParam.OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == s.BaseParamField) :
                    listParam.OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == s.ExpressionGuid);
                if (d != null)
                    CurrentParam = d;
            }
            firstValueParam = s.ValueOrReestrParam1;
            secondValueParam = s.ValueOrReestrParam2;
            DS_Load(this, EventArgs.Empty);
            valueOrReestrParam2.EditValue = ((LevelSettings)s).OffsetVoRP;
            valueOrReestrParam2.Refresh();
            valueOrReestrParam1.EditValue = ((LevelSettings)s).CoefficientVoRP;
            valueOrReestrParam1.Refresh();
            spinEdit1.EditValue = s.Divisor;

            if (CurrentParam != null)
                panel2.Visible = labelControl4.Visible = CurrentParam.paramType == ParamType.Simple;
            UpdateParamDisplay();
        }
        /// <summary>The parameters a level of its kind may take its value from.</summary>
        private List<DesignerParam> SourceList()
        {
            List<DesignerParam> listParam = null;
            GarraTix.ParamGroupType pt = UCType;
            if (pt == GarraTix.ParamGroupType.Fuel)
                listParam = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetFuelLevelsDS(ParamsList, (GarraTix.IZennoDor)baseShellProvider, CurrParam?.ParamGuid);
            else if (pt == GarraTix.ParamGroupType.Rotate)
                listParam = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetRotationDS(ParamsList, (GarraTix.IZennoDor)baseShellProvider, CurrParam?.ParamGuid);
            else if (pt == GarraTix.ParamGroupType.Pressure)
                listParam = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetPressureDS(ParamsList, (GarraTix.IZennoDor)baseShellProvider, CurrParam?.ParamGuid);
            else if (pt == GarraTix.ParamGroupType.Level)
                listParam = global::ZennoDor.Modules.DeviceDataHandler.Extenders.GetLevelsDS(ParamsList, (GarraTix.IZennoDor)baseShellProvider, CurrParam?.ParamGuid);
            return listParam;
        }

        /// <summary>
        /// Shows the coefficient controls only for a simple parameter
        /// </summary>
        private void DS_Load(object sender, EventArgs e)
        {
            // the source tree lists the parameters of the level's kind (as 037's twin gives it them at its load)
            paramTreeList.DataSource ??= SourceList();
            if (CurrentParam != null)
                panel2.Visible = labelControl4.Visible = CurrentParam.paramType == ParamType.Simple;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new LabelControl();
            labelControl5 = new LabelControl();
            labelControl3 = new LabelControl();
            labelControl4 = new LabelControl();
            labelControl7 = new LabelControl();
            labelControl6 = new LabelControl();
            spinEdit1 = new SpinEdit();
            panel2 = new PanelControl();
            valueOrReestrParam1 = new ValueOrReestrPopupContainer();
            valueOrReestrParam2 = new ValueOrReestrPopupContainer();
            panel3 = new PanelControl();
            labelControl8 = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)panelLeft).BeginInit();
            panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelBaseParam).BeginInit();
            panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelMain).BeginInit();
            panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ContainerEditParam.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panel2).BeginInit();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)valueOrReestrParam1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)valueOrReestrParam2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panel3).BeginInit();
            panel3.SuspendLayout();
            SuspendLayout();
            panelLeft.Controls.Add(labelControl4);
            panelLeft.Size = new Size(17, 43);
            panelBaseParam.Location = new Point(17, 0);
            panelBaseParam.Size = new Size(201, 43);
            panelMain.Controls.Add(panel3);
            panelMain.Controls.Add(panel2);
            panelMain.Location = new Point(218, 0);
            panelMain.Size = new Size(220, 43);
            ContainerEditParam.Location = new Point(2, 15);
            ContainerEditParam.Size = new Size(196, 20);
            lblDataSource.Location = new Point(4, 1);
            label1.Location = new Point(14, 1);
            label1.Name = "label1";
            label1.Size = new Size(35, 13);
            label1.TabIndex = 11;
            label1.Text = "Источник данных:";
            labelControl5.Location = new Point(92, 1);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new Size(35, 13);
            labelControl5.TabIndex = 12;
            labelControl5.Text = "Коэфф.";
            labelControl3.Location = new Point(3, 17);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(6, 13);
            labelControl3.TabIndex = 19;
            labelControl3.Text = ".";
            labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            labelControl4.Appearance.Options.UseFont = true;
            labelControl4.Location = new System.Drawing.Point(11, 15);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(5, 16);
            labelControl4.TabIndex = 20;
            labelControl4.Text = "*";
            labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            labelControl7.Appearance.Options.UseFont = true;
            labelControl7.Location = new System.Drawing.Point(73, 16);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new System.Drawing.Size(16, 16);
            labelControl7.TabIndex = 21;
            labelControl7.Text = "+";
            labelControl6.Location = new System.Drawing.Point(13, 1);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new System.Drawing.Size(36, 13);
            labelControl6.TabIndex = 24;
            labelControl6.Text = "Делитель:";
            spinEdit1.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            spinEdit1.Location = new Point(13, 15);
            spinEdit1.Name = "spinEdit1";
            spinEdit1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            spinEdit1.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            spinEdit1.Properties.Mask.UseMaskAsDisplayFormat = true;
            spinEdit1.Properties.MaxValue = new decimal(new int[] { 10000000, 0, 0, 0 });
            spinEdit1.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 262144 });
            spinEdit1.Size = new Size(44, 20);
            spinEdit1.TabIndex = 23;
            panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panel2.Controls.Add(valueOrReestrParam1);
            panel2.Controls.Add(valueOrReestrParam2);
            panel2.Controls.Add(label1);
            panel2.Controls.Add(labelControl7);
            panel2.Controls.Add(labelControl5);
            panel2.Controls.Add(labelControl3);
            panel2.Dock = DockStyle.Left;
            panel2.Location = new Point(0, 0);
            panel2.Name = "panel2";
            panel2.Size = new Size(155, 43);
            panel2.TabIndex = 26;
            valueOrReestrParam1.Location = new Point(92, 15);
            valueOrReestrParam1.Name = "valueOrReestrParam1";
            valueOrReestrParam1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            valueOrReestrParam1.Properties.IsFloat = true;
            valueOrReestrParam1.Properties.MaxValue = null;
            valueOrReestrParam1.Properties.MinValue = null;
            valueOrReestrParam1.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
            valueOrReestrParam1.Properties.ShowPopupCloseButton = false;
            valueOrReestrParam1.Size = new Size(56, 20);
            valueOrReestrParam1.TabIndex = 23;
            valueOrReestrParam2.Location = new Point(12, 15);
            valueOrReestrParam2.Name = "valueOrReestrParam2";
            valueOrReestrParam2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            valueOrReestrParam2.Properties.IsFloat = true;
            valueOrReestrParam2.Properties.MaxValue = null;
            valueOrReestrParam2.Properties.MinValue = null;
            valueOrReestrParam2.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
            valueOrReestrParam2.Properties.ShowPopupCloseButton = false;
            valueOrReestrParam2.Size = new Size(56, 20);
            valueOrReestrParam2.TabIndex = 22;
            panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panel3.Controls.Add(labelControl8);
            panel3.Controls.Add(spinEdit1);
            panel3.Controls.Add(labelControl6);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(155, 0);
            panel3.Name = "panel3";
            panel3.Size = new Size(65, 43);
            panel3.TabIndex = 27;
            labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            labelControl8.Appearance.Options.UseFont = true;
            labelControl8.Location = new System.Drawing.Point(3, 15);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new System.Drawing.Size(5, 16);
            labelControl8.TabIndex = 25;
            labelControl8.Text = "*";
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Name = "LevelUC";
            Size = new Size(492, 64);
            Load += new EventHandler(DS_Load);
            ((System.ComponentModel.ISupportInitialize)panelLeft).EndInit();
            panelLeft.ResumeLayout(false);
            panelLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelBaseParam).EndInit();
            panelBaseParam.ResumeLayout(false);
            panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelMain).EndInit();
            panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ContainerEditParam.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panel2).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)valueOrReestrParam1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)valueOrReestrParam2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panel3).EndInit();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ResumeLayout(false);

        }
        #endregion
    }
}
