using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZennoDor.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerGrpIndOptFiltrationSheet
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.lul_so_ckBox = new DevExpress.XtraEditors.CheckEdit();
            this.limlow_ckBox = new DevExpress.XtraEditors.CheckEdit();
            this.correction_grpBox = new DevExpress.XtraEditors.GroupControl();
            this.uppLimits_grpBox = new DevExpress.XtraEditors.GroupControl();
            this.llul = new DevExpress.XtraEditors.SpinEdit();
            this.lulimit_ckBox = new DevExpress.XtraEditors.CheckEdit();
            this.llup = new DevExpress.XtraEditors.SpinEdit();
            this.limup_ckBox = new DevExpress.XtraEditors.CheckEdit();
            this.seoption_ckBox = new DevExpress.XtraEditors.SpinEdit();
            this.limopt_ckBox = new DevExpress.XtraEditors.CheckEdit();
            this.sefilter = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.fltr_so_ckBox = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.fltr_corr_params_chkBox = new DevExpress.XtraEditors.CheckEdit();
            this.grpLimits_panelCtrl = new DevExpress.XtraEditors.PanelControl();
            this.trLowerLimitSettings = new DevExpress.XtraEditors.TrackBarControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lbllul = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lul_so_ckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.limlow_ckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.correction_grpBox)).BeginInit();
            this.correction_grpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uppLimits_grpBox)).BeginInit();
            this.uppLimits_grpBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.llul.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lulimit_ckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.llup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.limup_ckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seoption_ckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.limopt_ckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sefilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fltr_so_ckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fltr_corr_params_chkBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLimits_panelCtrl)).BeginInit();
            this.grpLimits_panelCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trLowerLimitSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trLowerLimitSettings.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lul_so_ckBox
            // 
            this.lul_so_ckBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.lul_so_ckBox.Location = new System.Drawing.Point(10, 53);
            this.lul_so_ckBox.Margin = new Padding(0, 0, 0, 5);
            this.lul_so_ckBox.Name = "lul_so_ckBox";
            this.lul_so_ckBox.Properties.Caption = "Корректировка по границе срабатывания";
            this.lul_so_ckBox.Size = new System.Drawing.Size(340, 19);
            this.lul_so_ckBox.TabIndex = 1;
            // 
            // limlow_ckBox
            // 
            this.limlow_ckBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.limlow_ckBox.Location = new System.Drawing.Point(10, 29);
            this.limlow_ckBox.Margin = new Padding(0, 0, 0, 5);
            this.limlow_ckBox.Name = "limlow_ckBox";
            this.limlow_ckBox.Properties.Caption = "Корректировка по верхней границе срабатывания";
            this.limlow_ckBox.Size = new System.Drawing.Size(340, 19);
            this.limlow_ckBox.TabIndex = 0;
            // 
            // correction_grpBox
            // 
            this.correction_grpBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.correction_grpBox.Controls.Add(this.limlow_ckBox);
            this.correction_grpBox.Controls.Add(this.lul_so_ckBox);
            this.correction_grpBox.Location = new System.Drawing.Point(0, 0);
            this.correction_grpBox.Margin = new Padding(0, 0, 0, 9);
            this.correction_grpBox.Name = "correction_grpBox";
            this.correction_grpBox.Padding = new Padding(8);
            this.correction_grpBox.Size = new System.Drawing.Size(360, 87);
            this.correction_grpBox.TabIndex = 0;
            this.correction_grpBox.Text = "Корректировки";
            // 
            // uppLimits_grpBox
            // 
            this.uppLimits_grpBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.uppLimits_grpBox.Controls.Add(this.llul);
            this.uppLimits_grpBox.Controls.Add(this.lulimit_ckBox);
            this.uppLimits_grpBox.Controls.Add(this.llup);
            this.uppLimits_grpBox.Controls.Add(this.limup_ckBox);
            this.uppLimits_grpBox.Controls.Add(this.seoption_ckBox);
            this.uppLimits_grpBox.Controls.Add(this.limopt_ckBox);
            this.uppLimits_grpBox.Controls.Add(this.sefilter);
            this.uppLimits_grpBox.Controls.Add(this.labelControl6);
            this.uppLimits_grpBox.Controls.Add(this.fltr_so_ckBox);
            this.uppLimits_grpBox.Controls.Add(this.labelControl5);
            this.uppLimits_grpBox.Controls.Add(this.fltr_corr_params_chkBox);
            this.uppLimits_grpBox.Controls.Add(this.grpLimits_panelCtrl);
            this.uppLimits_grpBox.Controls.Add(this.lbllul);
            this.uppLimits_grpBox.Location = new System.Drawing.Point(0, 96);
            this.uppLimits_grpBox.Margin = new Padding(0);
            this.uppLimits_grpBox.Name = "uppLimits_grpBox";
            this.uppLimits_grpBox.Padding = new Padding(8);
            this.uppLimits_grpBox.Size = new System.Drawing.Size(360, 216);
            this.uppLimits_grpBox.TabIndex = 1;
            this.uppLimits_grpBox.Text = "Границы уровня срабатывания и отключения";
            // 
            // llul
            // 
            this.llul.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.llul.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "LowerLimit", true));
            this.llul.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            -2147483648});
            this.llul.Enabled = false;
            this.llul.Location = new System.Drawing.Point(278, 186);
            this.llul.Margin = new Padding(0);
            this.llul.Name = "llul";
            this.llul.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.llul.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.llul.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.llul.Properties.Mask.EditMask = "N00";
            this.llul.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.llul.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            -2147418112});
            this.llul.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.llul.Size = new System.Drawing.Size(72, 20);
            this.llul.TabIndex = 12;
            // 
            // lulimit_ckBox
            // 
            this.lulimit_ckBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.lulimit_ckBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "LowerLimitEnabled", true));
            this.lulimit_ckBox.Location = new System.Drawing.Point(10, 186);
            this.lulimit_ckBox.Margin = new Padding(0, 0, 4, 1);
            this.lulimit_ckBox.Name = "lulimit_ckBox";
            this.lulimit_ckBox.Properties.Caption = "";
            this.lulimit_ckBox.Size = new System.Drawing.Size(264, 19);
            this.lulimit_ckBox.TabIndex = 11;
            this.lulimit_ckBox.CheckedChanged += new System.EventHandler(this.checkEnableFilterDelayTimeChckBox);
            // 
            // llup
            // 
            this.llup.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.llup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "UpperLimit", true));
            this.llup.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            this.llup.Enabled = false;
            this.llup.Location = new System.Drawing.Point(278, 162);
            this.llup.Margin = new Padding(0, 0, 0, 4);
            this.llup.Name = "llup";
            this.llup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.llup.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.llup.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.llup.Properties.Mask.EditMask = "N00";
            this.llup.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.llup.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.llup.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.llup.Size = new System.Drawing.Size(72, 20);
            this.llup.TabIndex = 10;
            // 
            // limup_ckBox
            // 
            this.limup_ckBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.limup_ckBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "UpperLimitEnabled", true));
            this.limup_ckBox.Location = new System.Drawing.Point(10, 162);
            this.limup_ckBox.Margin = new Padding(0, 0, 4, 5);
            this.limup_ckBox.Name = "limup_ckBox";
            this.limup_ckBox.Properties.Caption = "Верхняя граница срабатывания порога, В";
            this.limup_ckBox.Size = new System.Drawing.Size(264, 19);
            this.limup_ckBox.TabIndex = 9;
            this.limup_ckBox.CheckedChanged += new System.EventHandler(this.checkEnableLimitUpChckBox);
            // 
            // seoption_ckBox
            // 
            this.seoption_ckBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.seoption_ckBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "OptionLimit", true));
            this.seoption_ckBox.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.seoption_ckBox.Enabled = false;
            this.seoption_ckBox.Location = new System.Drawing.Point(278, 138);
            this.seoption_ckBox.Margin = new Padding(0, 0, 0, 4);
            this.seoption_ckBox.Name = "seoption_ckBox";
            this.seoption_ckBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seoption_ckBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seoption_ckBox.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.seoption_ckBox.Properties.Mask.EditMask = "N00";
            this.seoption_ckBox.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.seoption_ckBox.Properties.MaxValue = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.seoption_ckBox.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seoption_ckBox.Size = new System.Drawing.Size(72, 20);
            this.seoption_ckBox.TabIndex = 8;
            // 
            // limopt_ckBox
            // 
            this.limopt_ckBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.limopt_ckBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "OptionLimitEnabled", true));
            this.limopt_ckBox.Location = new System.Drawing.Point(10, 138);
            this.limopt_ckBox.Margin = new Padding(0, 0, 4, 5);
            this.limopt_ckBox.Name = "limopt_ckBox";
            this.limopt_ckBox.Properties.Caption = "";
            this.limopt_ckBox.Size = new System.Drawing.Size(264, 19);
            this.limopt_ckBox.TabIndex = 7;
            this.limopt_ckBox.CheckedChanged += new System.EventHandler(this.checkEnableLimitChckBox);
            // 
            // sefilter
            // 
            this.sefilter.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.sefilter.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "FilterTime", true));
            this.sefilter.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.sefilter.Enabled = false;
            this.sefilter.Location = new System.Drawing.Point(278, 109);
            this.sefilter.Margin = new Padding(0, 0, 0, 9);
            this.sefilter.Name = "sefilter";
            this.sefilter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sefilter.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.sefilter.Properties.Mask.EditMask = "N00";
            this.sefilter.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.sefilter.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.sefilter.Size = new System.Drawing.Size(72, 20);
            this.sefilter.TabIndex = 6;
            // 
            // labelControl6
            // 
            this.labelControl6.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl6.Enabled = false;
            this.labelControl6.Location = new System.Drawing.Point(22, 109);
            this.labelControl6.Margin = new Padding(12, 0, 4, 9);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(252, 20);
            this.labelControl6.TabIndex = 5;
            this.labelControl6.Text = "Длительность фильтрации, мс";
            // 
            // fltr_so_ckBox
            // 
            this.fltr_so_ckBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.fltr_so_ckBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "FilterDelay", true));
            this.fltr_so_ckBox.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.fltr_so_ckBox.Enabled = false;
            this.fltr_so_ckBox.Location = new System.Drawing.Point(278, 85);
            this.fltr_so_ckBox.Margin = new Padding(0, 0, 0, 4);
            this.fltr_so_ckBox.Name = "fltr_so_ckBox";
            this.fltr_so_ckBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fltr_so_ckBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.fltr_so_ckBox.Properties.Mask.EditMask = "N00";
            this.fltr_so_ckBox.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.fltr_so_ckBox.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.fltr_so_ckBox.Size = new System.Drawing.Size(72, 20);
            this.fltr_so_ckBox.TabIndex = 4;
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Enabled = false;
            this.labelControl5.Location = new System.Drawing.Point(22, 85);
            this.labelControl5.Margin = new Padding(12, 0, 4, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(252, 20);
            this.labelControl5.TabIndex = 3;
            this.labelControl5.Text = "";
            // 
            // fltr_corr_params_chkBox
            // 
            this.fltr_corr_params_chkBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.fltr_corr_params_chkBox.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "CorrectionParamsEnabled", true));
            this.fltr_corr_params_chkBox.Location = new System.Drawing.Point(10, 61);
            this.fltr_corr_params_chkBox.Margin = new Padding(0, 0, 0, 5);
            this.fltr_corr_params_chkBox.Name = "fltr_corr_params_chkBox";
            this.fltr_corr_params_chkBox.Properties.Caption = "Параметры корректировки";
            this.fltr_corr_params_chkBox.Size = new System.Drawing.Size(340, 19);
            this.fltr_corr_params_chkBox.TabIndex = 2;
            this.fltr_corr_params_chkBox.CheckedChanged += new System.EventHandler(this.checkCorrectionParams);
            // 
            // grpLimits_panelCtrl
            // 
            this.grpLimits_panelCtrl.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.grpLimits_panelCtrl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grpLimits_panelCtrl.Controls.Add(this.trLowerLimitSettings);
            this.grpLimits_panelCtrl.Controls.Add(this.labelControl8);
            this.grpLimits_panelCtrl.Controls.Add(this.labelControl3);
            this.grpLimits_panelCtrl.Location = new System.Drawing.Point(206, 29);
            this.grpLimits_panelCtrl.Margin = new Padding(0, 0, 0, 4);
            this.grpLimits_panelCtrl.Name = "grpLimits_panelCtrl";
            this.grpLimits_panelCtrl.Size = new System.Drawing.Size(144, 28);
            this.grpLimits_panelCtrl.TabIndex = 1;
            // 
            // trLowerLimitSettings
            // 
            this.trLowerLimitSettings.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "LimitLevel", true));
            this.trLowerLimitSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trLowerLimitSettings.EditValue = 1;
            this.trLowerLimitSettings.Location = new System.Drawing.Point(20, 0);
            this.trLowerLimitSettings.Margin = new Padding(0);
            this.trLowerLimitSettings.Name = "trLowerLimitSettings";
            this.trLowerLimitSettings.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trLowerLimitSettings.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trLowerLimitSettings.Properties.LargeChange = 2;
            this.trLowerLimitSettings.Properties.Maximum = 7;
            this.trLowerLimitSettings.Properties.Minimum = 1;
            this.trLowerLimitSettings.Size = new System.Drawing.Size(104, 28);
            this.trLowerLimitSettings.TabIndex = 1;
            this.trLowerLimitSettings.Value = 1;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseTextOptions = true;
            this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl8.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelControl8.Location = new System.Drawing.Point(124, 0);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(20, 28);
            this.labelControl8.TabIndex = 2;
            this.labelControl8.Text = "100%";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl3.Location = new System.Drawing.Point(0, 0);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(20, 28);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "80%";
            // 
            // lbllul
            // 
            this.lbllul.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.lbllul.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lbllul.Location = new System.Drawing.Point(13, 29);
            this.lbllul.Margin = new Padding(0, 0, 0, 4);
            this.lbllul.Name = "lbllul";
            this.lbllul.Size = new System.Drawing.Size(193, 28);
            this.lbllul.TabIndex = 0;
            this.lbllul.Text = "Верхняя граница урровня срабатывания Uк, %";
            // 
            // DeviceDataHandlerGrpIndOptFiltrationSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.correction_grpBox);
            this.Controls.Add(this.uppLimits_grpBox);
            this.Name = "DeviceDataHandlerGrpIndOptFiltrationSheet";
            this.Size = new System.Drawing.Size(360, 322);
            this.Text = "";
            this.ControlSave += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerGrpIndOptFiltrationSheet_ControlSave);
            this.ControlLoad += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerGrpIndOptFiltrationSheet_ControlLoad);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lul_so_ckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.limlow_ckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.correction_grpBox)).EndInit();
            this.correction_grpBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uppLimits_grpBox)).EndInit();
            this.uppLimits_grpBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.llul.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lulimit_ckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.llup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.limup_ckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seoption_ckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.limopt_ckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sefilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fltr_so_ckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fltr_corr_params_chkBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLimits_panelCtrl)).EndInit();
            this.grpLimits_panelCtrl.ResumeLayout(false);
            this.grpLimits_panelCtrl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trLowerLimitSettings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trLowerLimitSettings)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit limlow_ckBox;
        private DevExpress.XtraEditors.CheckEdit lul_so_ckBox;
        private DevExpress.XtraEditors.GroupControl correction_grpBox;
        private DevExpress.XtraEditors.GroupControl uppLimits_grpBox;
        private DevExpress.XtraEditors.LabelControl lbllul;
        private DevExpress.XtraEditors.SpinEdit llup;
        private DevExpress.XtraEditors.CheckEdit limup_ckBox;
        private DevExpress.XtraEditors.CheckEdit limopt_ckBox;
        private DevExpress.XtraEditors.SpinEdit sefilter;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SpinEdit fltr_so_ckBox;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.CheckEdit fltr_corr_params_chkBox;
        private DevExpress.XtraEditors.PanelControl grpLimits_panelCtrl;
        private DevExpress.XtraEditors.TrackBarControl trLowerLimitSettings;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit lulimit_ckBox;
        private DevExpress.XtraEditors.SpinEdit llul;
        private DevExpress.XtraEditors.SpinEdit seoption_ckBox;
    }
}
