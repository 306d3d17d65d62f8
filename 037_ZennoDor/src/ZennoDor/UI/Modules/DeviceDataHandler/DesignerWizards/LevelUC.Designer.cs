using GarraTix;
using GarraTix.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class LevelUC : BasicItemUC
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private LabelControl lbType;
        private LabelControl lbOperator;
        private LabelControl lbNo;
        private LabelControl lbBase;
        private LabelControl lbParams;
        private LabelControl lbField;
        private SpinEdit spField;
        private PanelControl panelValOrV;
        private PanelControl panelType;
        private LabelControl lbActiveUnit;
        private ValueOrReestrPopupContainer containerValue;
        private ValueOrReestrPopupContainer containerOffsetV;


        public LevelUC()
        {
            InitializeComponent();
        }
        public LevelUC(GarraTix.UI.IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            panelType.Visible = lbActiveUnit.Visible = false;

        }

        void LevelUC_Load(object e, EventArgs g)
        {


            switch (UCType)
            {
                case ParamGroupType.pgLevel:
                    {
                        paramTreeList.DataSource = Extenders.GetLevelsDS(DesignerParams, baseShellProvider, CurrentParam);
                        break;
                    }
                case ParamGroupType.pgFuelLevel:
                    {
                        paramTreeList.DataSource = Extenders.GetFuelLevelsDS(DesignerParams, baseShellProvider, CurrentParam);
                        break;
                    }
                case ParamGroupType.pgPressure:
                    {
                        paramTreeList.DataSource = Extenders.GetPressureDS(DesignerParams, baseShellProvider, CurrentParam);
                        break;
                    }
                case ParamGroupType.pgRotation:
                    {
                        paramTreeList.DataSource = Extenders.GetRotationDS(DesignerParams, baseShellProvider, CurrentParam);
                        break;
                    }
                default:
                    break;
            }

            OnSelectBaseParam += new OnSelectBaseParamDelegate(LevelUC_Load);
        }

        public override void RestoreSettings(ZennoDor.Modules.DeviceDataHandler.BasicSettings settings)
        {
            containerOffsetV.setAGParams(baseShellProvider, CurrGuid, PropType.BaseParam, false);
            containerOffsetV.setDefaultValue(0);

            containerValue.setAGParams(baseShellProvider, CurrGuid, PropType.BaseParam, false);
            containerValue.setDefaultValue(1);

            var levelSettings = settings as LevelSettings;
            if (levelSettings == null) return;

            this.OperatorLookUp.EditValue = settings.Operator;

            UCType = levelSettings.paramGroupType;

            List<DesignerParam> pars = null;

            ParamGroupType pgt = UCType;

            switch (pgt)
            {
                case ParamGroupType.pgLevel:
                    {
                        pars = Extenders.GetLevelsDS(DesignerParams, baseShellProvider, CurrentParam);
                        break;
                    }
                case ParamGroupType.pgFuelLevel:
                    {
                        pars = Extenders.GetFuelLevelsDS(DesignerParams, baseShellProvider, CurrentParam);
                        break;
                    }
                case ParamGroupType.pgPressure:
                    {
                        pars = Extenders.GetPressureDS(DesignerParams, baseShellProvider, CurrentParam);
                        break;
                    }
                case ParamGroupType.pgRotation:
                    {
                        pars = Extenders.GetRotationDS(DesignerParams, baseShellProvider, CurrentParam);
                        break;
                    }
            }

            if (pars != null)
            {
                var baseprm = levelSettings.IsBaseParam == ParamType.ValueOrReestr ? pars.OfType<DesignerParamExpression>()
                    .FirstOrDefault(p => p.ParamField == levelSettings.BaseParamField) : pars.OfType<DesignerParamExpression>()
                    .FirstOrDefault(p => p.ParamGuid == levelSettings.ExpressionGuid);

                if (baseprm != null)
                {
                    CurrentParamExpression = baseprm;
                }
            }

            firstValueParam = levelSettings.ValueOrReestrParam1;
            secondValueParam = levelSettings.ValueOrReestrParam2;

            LevelUC_Load();

            this.containerOffsetV.EditValue = levelSettings.OffsetVoRP;
            containerOffsetV.Refresh();
            this.containerValue.EditValue = levelSettings.CoefficientVoRP;
            containerValue.Refresh();
            this.spField.EditValue = levelSettings.Divisor;

            if (CurrentParamExpression != null)
            {

                panelType.Visible = lbActiveUnit.Visible = ((DesignerParam)CurrentParamExpression).paramType == ParamType.ValueOrReestr;

            }

            UpdateEditorValue();
        }

        void LevelUC_Load()
        {
            if (CurrentParamExpression != null)
            {
                panelType.Visible = lbActiveUnit.Visible = ((DesignerParam)CurrentParamExpression).paramType == ParamType.ValueOrReestr;
            }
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbNo = new DevExpress.XtraEditors.LabelControl();
            this.lbOperator = new DevExpress.XtraEditors.LabelControl();
            this.lbType = new DevExpress.XtraEditors.LabelControl();
            this.lbActiveUnit = new DevExpress.XtraEditors.LabelControl();
            this.lbParams = new DevExpress.XtraEditors.LabelControl();
            this.lbField = new DevExpress.XtraEditors.LabelControl();
            this.spField = new DevExpress.XtraEditors.SpinEdit();
            this.panelType = new DevExpress.XtraEditors.PanelControl();
            this.containerValue = new ValueOrReestrPopupContainer();
            this.containerOffsetV = new ValueOrReestrPopupContainer();
            this.panelValOrV = new DevExpress.XtraEditors.PanelControl();
            this.lbBase = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelType)).BeginInit();
            this.panelType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.containerValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.containerOffsetV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelValOrV)).BeginInit();
            this.panelValOrV.SuspendLayout();
            this.SuspendLayout();
            // panelLeft
            this.panelLeft.Controls.Add(this.lbActiveUnit);
            this.panelLeft.Size = new System.Drawing.Size(17, 43);
            // panelBaseParam
            this.panelBaseParam.Location = new System.Drawing.Point(17, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(201, 43);
            // panelMain
            this.panelMain.Controls.Add(this.panelValOrV);
            this.panelMain.Controls.Add(this.panelType);
            this.panelMain.Location = new System.Drawing.Point(218, 0);
            this.panelMain.Size = new System.Drawing.Size(220, 43);
            // ContainerEditParam
            this.ContainerEditParam.Location = new System.Drawing.Point(2, 15);
            this.ContainerEditParam.Size = new System.Drawing.Size(196, 20);
            // lblDataSource
            this.lblDataSource.Location = new System.Drawing.Point(4, 1);
            // lbNo
            this.lbNo.Location = new System.Drawing.Point(14, 1);
            this.lbNo.Name = "lbNo";
            this.lbNo.Size = new System.Drawing.Size(35, 13);
            this.lbNo.TabIndex = 11;
            this.lbNo.Text = "Константа";
            // lbOperator
            this.lbOperator.Location = new System.Drawing.Point(92, 1);
            this.lbOperator.Name = "lbOperator";
            this.lbOperator.Size = new System.Drawing.Size(35, 13);
            this.lbOperator.TabIndex = 12;
            this.lbOperator.Text = "Оператор";
            // lbType
            this.lbType.Location = new System.Drawing.Point(3, 17);
            this.lbType.Name = "lbType";
            this.lbType.Size = new System.Drawing.Size(6, 13);
            this.lbType.TabIndex = 19;
            this.lbType.Text = "(";
            // lbActiveUnit
            this.lbActiveUnit.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lbActiveUnit.Appearance.Options.UseFont = true;
            this.lbActiveUnit.Location = new System.Drawing.Point(11, 15);
            this.lbActiveUnit.Name = "lbActiveUnit";
            this.lbActiveUnit.Size = new System.Drawing.Size(5, 16);
            this.lbActiveUnit.TabIndex = 20;
            this.lbActiveUnit.Text = " ";
            // lbParams
            this.lbParams.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbParams.Appearance.Options.UseFont = true;
            this.lbParams.Location = new System.Drawing.Point(73, 16);
            this.lbParams.Name = "lbParams";
            this.lbParams.Size = new System.Drawing.Size(16, 16);
            this.lbParams.TabIndex = 21;
            this.lbParams.Text = "Параметр";
            // lbField
            this.lbField.Location = new System.Drawing.Point(13, 1);
            this.lbField.Name = "lbField";
            this.lbField.Size = new System.Drawing.Size(36, 13);
            this.lbField.TabIndex = 24;
            this.lbField.Text = "Параметр";
            // spField
            this.spField.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spField.Location = new System.Drawing.Point(13, 15);
            this.spField.Name = "spField";
            this.spField.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.spField.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.spField.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spField.Properties.MaxValue = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.spField.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.spField.Size = new System.Drawing.Size(44, 20);
            this.spField.TabIndex = 23;
            // panelType
            this.panelType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelType.Controls.Add(this.containerValue);
            this.panelType.Controls.Add(this.containerOffsetV);
            this.panelType.Controls.Add(this.lbNo);
            this.panelType.Controls.Add(this.lbParams);
            this.panelType.Controls.Add(this.lbOperator);
            this.panelType.Controls.Add(this.lbType);
            this.panelType.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelType.Location = new System.Drawing.Point(0, 0);
            this.panelType.Name = "panelType";
            this.panelType.Size = new System.Drawing.Size(155, 43);
            this.panelType.TabIndex = 26;
            // containerValue
            this.containerValue.Location = new System.Drawing.Point(92, 15);
            this.containerValue.Name = ResourceStrings.Decrypt("", 61595);
            this.containerValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.containerValue.Properties.IsFloat = true;
            this.containerValue.Properties.MaxValue = null;
            this.containerValue.Properties.MinValue = null;
            this.containerValue.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
            this.containerValue.Properties.ShowPopupCloseButton = false;
            this.containerValue.Size = new System.Drawing.Size(56, 20);
            this.containerValue.TabIndex = 23;
            // containerOffsetV
            this.containerOffsetV.Location = new System.Drawing.Point(12, 15);
            this.containerOffsetV.Name = ResourceStrings.Decrypt("", 61010);
            this.containerOffsetV.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.containerOffsetV.Properties.IsFloat = true;
            this.containerOffsetV.Properties.MaxValue = null;
            this.containerOffsetV.Properties.MinValue = null;
            this.containerOffsetV.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
            this.containerOffsetV.Properties.ShowPopupCloseButton = false;
            this.containerOffsetV.Size = new System.Drawing.Size(56, 20);
            this.containerOffsetV.TabIndex = 22;
            // panelValOrV
            this.panelValOrV.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelValOrV.Controls.Add(this.lbBase);
            this.panelValOrV.Controls.Add(this.spField);
            this.panelValOrV.Controls.Add(this.lbField);
            this.panelValOrV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelValOrV.Location = new System.Drawing.Point(155, 0);
            this.panelValOrV.Name = "panelValOrV";
            this.panelValOrV.Size = new System.Drawing.Size(65, 43);
            this.panelValOrV.TabIndex = 27;
            // lbBase
            this.lbBase.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lbBase.Appearance.Options.UseFont = true;
            this.lbBase.Location = new System.Drawing.Point(3, 15);
            this.lbBase.Name = "lbBase";
            this.lbBase.Size = new System.Drawing.Size(5, 16);
            this.lbBase.TabIndex = 25;
            this.lbBase.Text = " ";
            // LevelUC
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "LevelUC";
            this.Size = new System.Drawing.Size(492, 64);
            this.Load += new System.EventHandler(this.LevelUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            this.panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelType)).EndInit();
            this.panelType.ResumeLayout(false);
            this.panelType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.containerValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.containerOffsetV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelValOrV)).EndInit();
            this.panelValOrV.ResumeLayout(false);
            this.panelValOrV.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
