using GarraTix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    partial class EnginesUC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelLeftMain;
        private DevExpress.XtraEditors.PanelControl panelParamGroup;
        private DevExpress.XtraEditors.PanelControl panelConsumptionMoving;
        private DevExpress.XtraEditors.PanelControl panelConsumptionMotoHour;
        private DevExpress.XtraEditors.PanelControl panelConsumptionDist;
        private DevExpress.XtraEditors.PanelControl panelConsumptionInd;
        private DevExpress.XtraEditors.PanelControl panelParams;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditConsumptionParam;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditConsumptionType;
        private DevExpress.XtraEditors.LookUpEdit luParamGroup;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.CheckEdit checkEditAdditionalFuelConsumption;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedtlParams;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.CheckEdit checkEditAdditionalCalculations;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditIgnitionParam;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private ValueOrReestrPopupContainer valueOrReestrPopupContainer249;
        private ValueOrReestrPopupContainer valueOrReestrPopupContainer242;
        private ValueOrReestrPopupContainer valueOrReestrPopupContainer25;
        private ValueOrReestrPopupContainer valueOrReestrPopupContainer241;
        private ValueOrReestrPopupContainer valueOrReestrPopupContainer240;

        private readonly List<FuelConsumptionTypeItem> FuelConsumptionTypes = new List<FuelConsumptionTypeItem>();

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
            this.panelLeftMain = new DevExpress.XtraEditors.PanelControl();
            this.panelParamGroup = new DevExpress.XtraEditors.PanelControl();
            this.checkEditAdditionalCalculations = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.checkedtlParams = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.panelConsumptionMoving = new DevExpress.XtraEditors.PanelControl();
            this.valueOrReestrPopupContainer241 = new ValueOrReestrPopupContainer();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.panelConsumptionMotoHour = new DevExpress.XtraEditors.PanelControl();
            this.valueOrReestrPopupContainer240 = new ValueOrReestrPopupContainer();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.panelConsumptionDist = new DevExpress.XtraEditors.PanelControl();
            this.valueOrReestrPopupContainer249 = new ValueOrReestrPopupContainer();
            this.valueOrReestrPopupContainer242 = new ValueOrReestrPopupContainer();
            this.valueOrReestrPopupContainer25 = new ValueOrReestrPopupContainer();
            this.checkEditAdditionalFuelConsumption = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.panelConsumptionInd = new DevExpress.XtraEditors.PanelControl();
            this.luParamGroup = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.panelParams = new DevExpress.XtraEditors.PanelControl();
            this.lookUpEditIgnitionParam = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEditConsumptionType = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEditConsumptionParam = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeftMain)).BeginInit();
            this.panelLeftMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelParamGroup)).BeginInit();
            this.panelParamGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAdditionalCalculations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedtlParams.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConsumptionMoving)).BeginInit();
            this.panelConsumptionMoving.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueOrReestrPopupContainer241.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConsumptionMotoHour)).BeginInit();
            this.panelConsumptionMotoHour.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueOrReestrPopupContainer240.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConsumptionDist)).BeginInit();
            this.panelConsumptionDist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueOrReestrPopupContainer249.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueOrReestrPopupContainer242.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueOrReestrPopupContainer25.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAdditionalFuelConsumption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConsumptionInd)).BeginInit();
            this.panelConsumptionInd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luParamGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelParams)).BeginInit();
            this.panelParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditIgnitionParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditConsumptionType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditConsumptionParam.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(50, 438);
            this.panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Controls.Add(this.panelLeftMain);
            this.panelBaseParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBaseParam.Location = new System.Drawing.Point(50, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(378, 438);
            this.panelBaseParam.Controls.SetChildIndex(this.ContainerEditParam, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.panelLeftMain, 0);
            // 
            // panelMain
            // 
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelMain.Location = new System.Drawing.Point(428, 0);
            this.panelMain.Size = new System.Drawing.Size(0, 438);
            this.panelMain.Visible = false;
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Size = new System.Drawing.Size(0, 20);
            this.ContainerEditParam.Visible = false;
            // 
            // panelLeftMain
            // 
            this.panelLeftMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLeftMain.Controls.Add(this.panelParamGroup);
            this.panelLeftMain.Controls.Add(this.panelConsumptionMoving);
            this.panelLeftMain.Controls.Add(this.panelConsumptionMotoHour);
            this.panelLeftMain.Controls.Add(this.panelConsumptionDist);
            this.panelLeftMain.Controls.Add(this.panelConsumptionInd);
            this.panelLeftMain.Controls.Add(this.panelParams);
            this.panelLeftMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeftMain.Location = new System.Drawing.Point(0, 0);
            this.panelLeftMain.Name = "panelLeftMain";
            this.panelLeftMain.Size = new System.Drawing.Size(378, 438);
            this.panelLeftMain.TabIndex = 11;
            // 
            // panelParamGroup
            // 
            this.panelParamGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelParamGroup.Controls.Add(this.checkEditAdditionalCalculations);
            this.panelParamGroup.Controls.Add(this.labelControl25);
            this.panelParamGroup.Controls.Add(this.labelControl21);
            this.panelParamGroup.Controls.Add(this.checkedtlParams);
            this.panelParamGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelParamGroup.Location = new System.Drawing.Point(0, 244);
            this.panelParamGroup.Name = "panelParamGroup";
            this.panelParamGroup.Size = new System.Drawing.Size(378, 105);
            this.panelParamGroup.TabIndex = 5;
            this.panelParamGroup.Visible = false;
            // 
            // checkEditAdditionalCalculations
            // 
            this.checkEditAdditionalCalculations.Location = new System.Drawing.Point(6, 48);
            this.checkEditAdditionalCalculations.Name = "checkEditAdditionalCalculations";
            this.checkEditAdditionalCalculations.Properties.Caption = "";
            this.checkEditAdditionalCalculations.Size = new System.Drawing.Size(366, 19);
            this.checkEditAdditionalCalculations.TabIndex = 2;
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(6, 82);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(255, 13);
            this.labelControl25.TabIndex = 3;
            this.labelControl25.Text = "Учитывать блоки параметров";
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(6, 3);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(137, 13);
            this.labelControl21.TabIndex = 0;
            this.labelControl21.Text = "Использовать параметры:";
            // 
            // checkedtlParams
            // 
            this.checkedtlParams.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedtlParams.Location = new System.Drawing.Point(6, 22);
            this.checkedtlParams.Name = "checkedtlParams";
            this.checkedtlParams.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkedtlParams.Properties.DisplayMember = "Name";
            this.checkedtlParams.Properties.ValueMember = "Id";
            this.checkedtlParams.Size = new System.Drawing.Size(366, 20);
            this.checkedtlParams.TabIndex = 1;
            // 
            // panelConsumptionMoving
            // 
            this.panelConsumptionMoving.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelConsumptionMoving.Controls.Add(this.valueOrReestrPopupContainer241);
            this.panelConsumptionMoving.Controls.Add(this.labelControl16);
            this.panelConsumptionMoving.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelConsumptionMoving.Location = new System.Drawing.Point(0, 215);
            this.panelConsumptionMoving.Name = "panelConsumptionMoving";
            this.panelConsumptionMoving.Size = new System.Drawing.Size(378, 29);
            this.panelConsumptionMoving.TabIndex = 4;
            this.panelConsumptionMoving.Visible = false;
            // 
            // valueOrReestrPopupContainer241
            // 
            this.valueOrReestrPopupContainer241.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.valueOrReestrPopupContainer241.Location = new System.Drawing.Point(287, 0);
            this.valueOrReestrPopupContainer241.Name = "valueOrReestrPopupContainer241";
            this.valueOrReestrPopupContainer241.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.valueOrReestrPopupContainer241.Properties.AllowLimitedValues = true;
            this.valueOrReestrPopupContainer241.Properties.HighValue = 9999999D;
            this.valueOrReestrPopupContainer241.Properties.LowValue = 0D;
            this.valueOrReestrPopupContainer241.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.valueOrReestrPopupContainer241.Properties.ShowPopupCloseButton = false;
            this.valueOrReestrPopupContainer241.Size = new System.Drawing.Size(85, 20);
            this.valueOrReestrPopupContainer241.TabIndex = 1;
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(6, 3);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(133, 13);
            this.labelControl16.TabIndex = 0;
            this.labelControl16.Text = "Общее моточасов, мч/мин";
            // 
            // panelConsumptionMotoHour
            // 
            this.panelConsumptionMotoHour.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelConsumptionMotoHour.Controls.Add(this.valueOrReestrPopupContainer240);
            this.panelConsumptionMotoHour.Controls.Add(this.labelControl11);
            this.panelConsumptionMotoHour.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelConsumptionMotoHour.Location = new System.Drawing.Point(0, 187);
            this.panelConsumptionMotoHour.Name = "panelConsumptionMotoHour";
            this.panelConsumptionMotoHour.Size = new System.Drawing.Size(378, 28);
            this.panelConsumptionMotoHour.TabIndex = 3;
            this.panelConsumptionMotoHour.Visible = false;
            // 
            // valueOrReestrPopupContainer240
            // 
            this.valueOrReestrPopupContainer240.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.valueOrReestrPopupContainer240.Location = new System.Drawing.Point(287, 0);
            this.valueOrReestrPopupContainer240.Name = "valueOrReestrPopupContainer240";
            this.valueOrReestrPopupContainer240.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.valueOrReestrPopupContainer240.Properties.AllowLimitedValues = true;
            this.valueOrReestrPopupContainer240.Properties.HighValue = 9999999D;
            this.valueOrReestrPopupContainer240.Properties.LowValue = 0D;
            this.valueOrReestrPopupContainer240.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.valueOrReestrPopupContainer240.Properties.ShowPopupCloseButton = false;
            this.valueOrReestrPopupContainer240.Size = new System.Drawing.Size(85, 20);
            this.valueOrReestrPopupContainer240.TabIndex = 1;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(6, 3);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(133, 13);
            this.labelControl11.TabIndex = 0;
            this.labelControl11.Text = "Общее моточасов, мч/мин";
            // 
            // panelConsumptionDist
            // 
            this.panelConsumptionDist.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelConsumptionDist.Controls.Add(this.valueOrReestrPopupContainer249);
            this.panelConsumptionDist.Controls.Add(this.valueOrReestrPopupContainer242);
            this.panelConsumptionDist.Controls.Add(this.valueOrReestrPopupContainer25);
            this.panelConsumptionDist.Controls.Add(this.checkEditAdditionalFuelConsumption);
            this.panelConsumptionDist.Controls.Add(this.labelControl23);
            this.panelConsumptionDist.Controls.Add(this.labelControl17);
            this.panelConsumptionDist.Controls.Add(this.labelControl8);
            this.panelConsumptionDist.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelConsumptionDist.Location = new System.Drawing.Point(0, 115);
            this.panelConsumptionDist.Name = "panelConsumptionDist";
            this.panelConsumptionDist.Size = new System.Drawing.Size(378, 72);
            this.panelConsumptionDist.TabIndex = 0;
            this.panelConsumptionDist.Visible = false;
            // 
            // valueOrReestrPopupContainer249
            // 
            this.valueOrReestrPopupContainer249.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.valueOrReestrPopupContainer249.Enabled = false;
            this.valueOrReestrPopupContainer249.Location = new System.Drawing.Point(287, 48);
            this.valueOrReestrPopupContainer249.Name = "valueOrReestrPopupContainer249";
            this.valueOrReestrPopupContainer249.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.valueOrReestrPopupContainer249.Properties.AllowLimitedValues = true;
            this.valueOrReestrPopupContainer249.Properties.HighValue = 9999999D;
            this.valueOrReestrPopupContainer249.Properties.LowValue = 0D;
            this.valueOrReestrPopupContainer249.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.valueOrReestrPopupContainer249.Properties.ShowPopupCloseButton = false;
            this.valueOrReestrPopupContainer249.Size = new System.Drawing.Size(85, 20);
            this.valueOrReestrPopupContainer249.TabIndex = 8;
            // 
            // valueOrReestrPopupContainer242
            // 
            this.valueOrReestrPopupContainer242.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.valueOrReestrPopupContainer242.Location = new System.Drawing.Point(287, 24);
            this.valueOrReestrPopupContainer242.Name = "valueOrReestrPopupContainer242";
            this.valueOrReestrPopupContainer242.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.valueOrReestrPopupContainer242.Properties.AllowLimitedValues = true;
            this.valueOrReestrPopupContainer242.Properties.HighValue = 9999999D;
            this.valueOrReestrPopupContainer242.Properties.LowValue = 0D;
            this.valueOrReestrPopupContainer242.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.valueOrReestrPopupContainer242.Properties.ShowPopupCloseButton = false;
            this.valueOrReestrPopupContainer242.Size = new System.Drawing.Size(85, 20);
            this.valueOrReestrPopupContainer242.TabIndex = 7;
            // 
            // valueOrReestrPopupContainer25
            // 
            this.valueOrReestrPopupContainer25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.valueOrReestrPopupContainer25.Location = new System.Drawing.Point(287, 0);
            this.valueOrReestrPopupContainer25.Name = "valueOrReestrPopupContainer25";
            this.valueOrReestrPopupContainer25.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.valueOrReestrPopupContainer25.Properties.AllowLimitedValues = true;
            this.valueOrReestrPopupContainer25.Properties.HighValue = 9999999D;
            this.valueOrReestrPopupContainer25.Properties.LowValue = 0D;
            this.valueOrReestrPopupContainer25.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.valueOrReestrPopupContainer25.Properties.ShowPopupCloseButton = false;
            this.valueOrReestrPopupContainer25.Size = new System.Drawing.Size(85, 20);
            this.valueOrReestrPopupContainer25.TabIndex = 6;
            // 
            // checkEditAdditionalFuelConsumption
            // 
            this.checkEditAdditionalFuelConsumption.Enabled = false;
            this.checkEditAdditionalFuelConsumption.Location = new System.Drawing.Point(6, 48);
            this.checkEditAdditionalFuelConsumption.Name = "checkEditAdditionalFuelConsumption";
            this.checkEditAdditionalFuelConsumption.Properties.Caption = "";
            this.checkEditAdditionalFuelConsumption.Size = new System.Drawing.Size(275, 19);
            this.checkEditAdditionalFuelConsumption.TabIndex = 5;
            this.checkEditAdditionalFuelConsumption.CheckedChanged += new System.EventHandler(this.UpdateAdditionalConsumption);
            // 
            // labelControl23
            // 
            this.labelControl23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl23.Location = new System.Drawing.Point(239, 28);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(36, 13);
            this.labelControl23.TabIndex = 3;
            this.labelControl23.Text = "";
            // 
            // labelControl17
            // 
            this.labelControl17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl17.Location = new System.Drawing.Point(239, 3);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(42, 13);
            this.labelControl17.TabIndex = 1;
            this.labelControl17.Text = "";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(6, 3);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(170, 13);
            this.labelControl8.TabIndex = 0;
            this.labelControl8.Text = "Использовать доп. данные";
            // 
            // panelConsumptionInd
            // 
            this.panelConsumptionInd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelConsumptionInd.Controls.Add(this.luParamGroup);
            this.panelConsumptionInd.Controls.Add(this.labelControl7);
            this.panelConsumptionInd.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelConsumptionInd.Location = new System.Drawing.Point(0, 90);
            this.panelConsumptionInd.Name = "panelConsumptionInd";
            this.panelConsumptionInd.Size = new System.Drawing.Size(378, 25);
            this.panelConsumptionInd.TabIndex = 0;
            this.panelConsumptionInd.Visible = false;
            // 
            // luParamGroup
            // 
            this.luParamGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.luParamGroup.Location = new System.Drawing.Point(189, 0);
            this.luParamGroup.Name = "luParamGroup";
            this.luParamGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luParamGroup.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.luParamGroup.Properties.DisplayMember = "Name";
            this.luParamGroup.Properties.NullText = "";
            this.luParamGroup.Properties.ShowFooter = false;
            this.luParamGroup.Properties.ShowHeader = false;
            this.luParamGroup.Properties.ValueMember = "Id";
            this.luParamGroup.Size = new System.Drawing.Size(183, 20);
            this.luParamGroup.TabIndex = 5;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(6, 3);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(130, 13);
            this.labelControl7.TabIndex = 4;
            this.labelControl7.Text = "Объем бака, л за тарир.";
            // 
            // panelParams
            // 
            this.panelParams.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelParams.Controls.Add(this.lookUpEditIgnitionParam);
            this.panelParams.Controls.Add(this.labelControl18);
            this.panelParams.Controls.Add(this.lookUpEditConsumptionType);
            this.panelParams.Controls.Add(this.labelControl20);
            this.panelParams.Controls.Add(this.lookUpEditConsumptionParam);
            this.panelParams.Controls.Add(this.labelControl6);
            this.panelParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelParams.Location = new System.Drawing.Point(0, 0);
            this.panelParams.Name = "panelParams";
            this.panelParams.Size = new System.Drawing.Size(378, 90);
            this.panelParams.TabIndex = 0;
            // 
            // lookUpEditIgnitionParam
            // 
            this.lookUpEditIgnitionParam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpEditIgnitionParam.Location = new System.Drawing.Point(189, 36);
            this.lookUpEditIgnitionParam.Name = "lookUpEditIgnitionParam";
            this.lookUpEditIgnitionParam.Properties.ActionButtonIndex = 1;
            this.lookUpEditIgnitionParam.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEditIgnitionParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditIgnitionParam.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.lookUpEditIgnitionParam.Properties.DisplayMember = "Name";
            this.lookUpEditIgnitionParam.Properties.NullText = "";
            this.lookUpEditIgnitionParam.Properties.ShowFooter = false;
            this.lookUpEditIgnitionParam.Properties.ShowHeader = false;
            this.lookUpEditIgnitionParam.Properties.ValueMember = "Id";
            this.lookUpEditIgnitionParam.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.nereadButton_ButtonPressed);
            this.lookUpEditIgnitionParam.Size = new System.Drawing.Size(183, 20);
            this.lookUpEditIgnitionParam.TabIndex = 3;
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(6, 39);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(96, 13);
            this.labelControl18.TabIndex = 2;
            this.labelControl18.Text = "Параметр зажигания";
            // 
            // lookUpEditConsumptionType
            // 
            this.lookUpEditConsumptionType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpEditConsumptionType.Location = new System.Drawing.Point(189, 62);
            this.lookUpEditConsumptionType.Name = "lookUpEditConsumptionType";
            this.lookUpEditConsumptionType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditConsumptionType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Caption", "Caption")});
            this.lookUpEditConsumptionType.Properties.DisplayMember = "Caption";
            this.lookUpEditConsumptionType.Properties.DropDownRows = 5;
            this.lookUpEditConsumptionType.Properties.NullText = "";
            this.lookUpEditConsumptionType.Properties.ShowFooter = false;
            this.lookUpEditConsumptionType.Properties.ShowHeader = false;
            this.lookUpEditConsumptionType.Properties.ShowLines = false;
            this.lookUpEditConsumptionType.Properties.ValueMember = "Value";
            this.lookUpEditConsumptionType.Size = new System.Drawing.Size(183, 20);
            this.lookUpEditConsumptionType.TabIndex = 3;
            this.lookUpEditConsumptionType.EditValueChanged += new System.EventHandler(this.lookUpEditConsumptionType_EditValueChanged);
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(6, 65);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(153, 13);
            this.labelControl20.TabIndex = 2;
            this.labelControl20.Text = "Тип расчета расхода топлива";
            // 
            // lookUpEditConsumptionParam
            // 
            this.lookUpEditConsumptionParam.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpEditConsumptionParam.Location = new System.Drawing.Point(189, 10);
            this.lookUpEditConsumptionParam.Name = "lookUpEditConsumptionParam";
            this.lookUpEditConsumptionParam.Properties.ActionButtonIndex = 1;
            this.lookUpEditConsumptionParam.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEditConsumptionParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Right),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditConsumptionParam.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.lookUpEditConsumptionParam.Properties.DisplayMember = "Name";
            this.lookUpEditConsumptionParam.Properties.NullText = "";
            this.lookUpEditConsumptionParam.Properties.ShowFooter = false;
            this.lookUpEditConsumptionParam.Properties.ShowHeader = false;
            this.lookUpEditConsumptionParam.Properties.ValueMember = "Id";
            this.lookUpEditConsumptionParam.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.editParam_ButtonPressed);
            this.lookUpEditConsumptionParam.Size = new System.Drawing.Size(183, 20);
            this.lookUpEditConsumptionParam.TabIndex = 1;
            this.lookUpEditConsumptionParam.EditValueChanged += new System.EventHandler(this.UpdateAdditionalConsumption);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(6, 13);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(104, 13);
            this.labelControl6.TabIndex = 0;
            this.labelControl6.Text = "Параметр расхода топлива";
            // 
            // EnginesUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EnginesUC";
            this.Size = new System.Drawing.Size(482, 459);
            this.VisibleChanged += new System.EventHandler(this.VisibleChangedEx);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeftMain)).EndInit();
            this.panelLeftMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelParamGroup)).EndInit();
            this.panelParamGroup.ResumeLayout(false);
            this.panelParamGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAdditionalCalculations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedtlParams.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConsumptionMoving)).EndInit();
            this.panelConsumptionMoving.ResumeLayout(false);
            this.panelConsumptionMoving.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueOrReestrPopupContainer241.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConsumptionMotoHour)).EndInit();
            this.panelConsumptionMotoHour.ResumeLayout(false);
            this.panelConsumptionMotoHour.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueOrReestrPopupContainer240.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConsumptionDist)).EndInit();
            this.panelConsumptionDist.ResumeLayout(false);
            this.panelConsumptionDist.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueOrReestrPopupContainer249.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueOrReestrPopupContainer242.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueOrReestrPopupContainer25.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAdditionalFuelConsumption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelConsumptionInd)).EndInit();
            this.panelConsumptionInd.ResumeLayout(false);
            this.panelConsumptionInd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luParamGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelParams)).EndInit();
            this.panelParams.ResumeLayout(false);
            this.panelParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditIgnitionParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditConsumptionType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditConsumptionParam.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
