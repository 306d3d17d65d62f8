namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerGrpIndOptCorrectionSheet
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
            this.SearchLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.lblDistance = new DevExpress.XtraEditors.LabelControl();
            this.spinDistance = new DevExpress.XtraEditors.SpinEdit();
            this.lblPeriod = new DevExpress.XtraEditors.LabelControl();
            this.spinPeriod = new DevExpress.XtraEditors.SpinEdit();
            this.lblWorkingParkCount = new DevExpress.XtraEditors.LabelControl();
            this.lblSearchCondition = new DevExpress.XtraEditors.LabelControl();
            this.DistanceCalculationMethodLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.CalculateDistanceParksOnly = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupControlParks = new DevExpress.XtraEditors.GroupControl();
            this.pnlFilterGroupCondition = new DevExpress.XtraEditors.PanelControl();
            this.spinParkSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.lblParkSpeed = new DevExpress.XtraEditors.LabelControl();
            this.spinMaxParkDuration = new DevExpress.XtraEditors.SpinEdit();
            this.lblMaxParkDuration = new DevExpress.XtraEditors.LabelControl();
            this.FilterByEngineHoursCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.engineHoursGroupEdit = new DevExpress.XtraEditors.GroupControl();
            this.calendarEndDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.lblStartDate = new DevExpress.XtraEditors.LabelControl();
            this.calendarStartDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.parksSearchGroupEdit = new DevExpress.XtraEditors.GroupControl();
            this.checkBoxEnableEngineFilter = new DevExpress.XtraEditors.CheckEdit();
            this.spinEngineMoveTime = new DevExpress.XtraEditors.SpinEdit();
            this.validateEngineCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.lblDistanceSearchType = new DevExpress.XtraEditors.LabelControl();
            this.lblEngineMoveTime = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalculateDistanceParksOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DistanceCalculationMethodLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchLookUpEdit.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlParks)).BeginInit();
            this.groupControlParks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilterGroupCondition)).BeginInit();
            this.pnlFilterGroupCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinParkSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxParkDuration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilterByEngineHoursCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.engineHoursGroupEdit)).BeginInit();
            this.engineHoursGroupEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calendarEndDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarEndDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarStartDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarStartDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parksSearchGroupEdit)).BeginInit();
            this.parksSearchGroupEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.validateEngineCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxEnableEngineFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEngineMoveTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // SearchLookUpEdit
            // 
            this.SearchLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ParksSearchCondition", true));
            this.SearchLookUpEdit.Location = new System.Drawing.Point(288, 48);
            this.SearchLookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.SearchLookUpEdit.Name = "SearchLookUpEdit";
            this.SearchLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SearchLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Text")});
            this.SearchLookUpEdit.Properties.DisplayMember = "Text";
            this.SearchLookUpEdit.Properties.NullText = "";
            this.SearchLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.SearchLookUpEdit.Properties.ShowFooter = false;
            this.SearchLookUpEdit.Properties.ShowHeader = false;
            this.SearchLookUpEdit.Properties.ValueMember = "Value";
            this.SearchLookUpEdit.Size = new System.Drawing.Size(72, 20);
            this.SearchLookUpEdit.TabIndex = 6;
            this.SearchLookUpEdit.EditValueChanged += new System.EventHandler(this.PropertySearchLookUpEdit_EditValueChanged);
            // 
            // lblDistance
            // 
            this.lblDistance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDistance.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDistance.Location = new System.Drawing.Point(10, 53);
            this.lblDistance.Margin = new System.Windows.Forms.Padding(0);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(268, 20);
            this.lblDistance.TabIndex = 2;
            this.lblDistance.Text = "Park count for engine count recalculation: ";
            // 
            // spinDistance
            // 
            this.spinDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinDistance.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "EngineCountFromParksMaxCount", true));
            this.spinDistance.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinDistance.Location = new System.Drawing.Point(278, 53);
            this.spinDistance.Margin = new System.Windows.Forms.Padding(0);
            this.spinDistance.Name = "spinDistance";
            this.spinDistance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinDistance.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinDistance.Properties.Mask.EditMask = "n0";
            this.spinDistance.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinDistance.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.spinDistance.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinDistance.Size = new System.Drawing.Size(72, 20);
            this.spinDistance.TabIndex = 3;
            // 
            // lblPeriod
            // 
            this.lblPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPeriod.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblPeriod.Location = new System.Drawing.Point(10, 53);
            this.lblPeriod.Margin = new System.Windows.Forms.Padding(0);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(220, 20);
            this.lblPeriod.TabIndex = 2;
            this.lblPeriod.Text = "Minimum loading period, sec.";
            // 
            // spinPeriod
            // 
            this.spinPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinPeriod.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "LoadingPeriod", true));
            this.spinPeriod.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinPeriod.Location = new System.Drawing.Point(278, 29);
            this.spinPeriod.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.spinPeriod.Name = "spinPeriod";
            this.spinPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinPeriod.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinPeriod.Properties.Mask.EditMask = "n0";
            this.spinPeriod.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinPeriod.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinPeriod.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinPeriod.Size = new System.Drawing.Size(72, 20);
            this.spinPeriod.TabIndex = 1;
            // 
            // lblWorkingParkCount
            // 
            this.lblWorkingParkCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWorkingParkCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblWorkingParkCount.Location = new System.Drawing.Point(10, 29);
            this.lblWorkingParkCount.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblWorkingParkCount.Name = "lblWorkingParkCount";
            this.lblWorkingParkCount.Size = new System.Drawing.Size(268, 20);
            this.lblWorkingParkCount.TabIndex = 0;
            this.lblWorkingParkCount.Text = "Maximum number of working parks: ";
            // 
            // lblSearchCondition
            // 
            this.lblSearchCondition.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblSearchCondition, 2);
            this.lblSearchCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSearchCondition.Location = new System.Drawing.Point(0, 48);
            this.lblSearchCondition.Margin = new System.Windows.Forms.Padding(0);
            this.lblSearchCondition.Name = "lblSearchCondition";
            this.lblSearchCondition.Size = new System.Drawing.Size(288, 20);
            this.lblSearchCondition.TabIndex = 5;
            this.lblSearchCondition.Text = "Park search condition:";
            // 
            // DistanceCalculationMethodLookUpEdit
            // 
            this.DistanceCalculationMethodLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DistanceCalculationMethodLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DistanceCalculationMethod", true));
            this.DistanceCalculationMethodLookUpEdit.Location = new System.Drawing.Point(288, 187);
            this.DistanceCalculationMethodLookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.DistanceCalculationMethodLookUpEdit.Name = "DistanceCalculationMethodLookUpEdit";
            this.DistanceCalculationMethodLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DistanceCalculationMethodLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Text")});
            this.DistanceCalculationMethodLookUpEdit.Properties.DisplayMember = "Text";
            this.DistanceCalculationMethodLookUpEdit.Properties.NullText = "";
            this.DistanceCalculationMethodLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.DistanceCalculationMethodLookUpEdit.Properties.ShowFooter = false;
            this.DistanceCalculationMethodLookUpEdit.Properties.ShowHeader = false;
            this.DistanceCalculationMethodLookUpEdit.Properties.ValueMember = "Value";
            this.DistanceCalculationMethodLookUpEdit.Size = new System.Drawing.Size(72, 20);
            this.DistanceCalculationMethodLookUpEdit.TabIndex = 9;
            // 
            // CalculateDistanceParksOnly
            // 
            this.CalculateDistanceParksOnly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.CalculateDistanceParksOnly, 3);
            this.CalculateDistanceParksOnly.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "CalculateDistanceParksOnly", true));
            this.CalculateDistanceParksOnly.Location = new System.Drawing.Point(12, 211);
            this.CalculateDistanceParksOnly.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.CalculateDistanceParksOnly.Name = "CalculateDistanceParksOnly";
            this.CalculateDistanceParksOnly.Properties.Caption = "Calculate distance for parks only.";
            this.CalculateDistanceParksOnly.Size = new System.Drawing.Size(348, 20);
            this.CalculateDistanceParksOnly.TabIndex = 10;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel1.Controls.Add(this.groupControlParks, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.engineHoursGroupEdit, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.CalculateDistanceParksOnly, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.DistanceCalculationMethodLookUpEdit, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblDistanceSearchType, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.parksSearchGroupEdit, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.SearchLookUpEdit, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblSearchCondition, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxEnableEngineFilter, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.spinEngineMoveTime, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblEngineMoveTime, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(360, 420);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupControlParks
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupControlParks, 3);
            this.groupControlParks.Controls.Add(this.pnlFilterGroupCondition);
            this.groupControlParks.Controls.Add(this.FilterByEngineHoursCheckEdit);
            this.groupControlParks.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControlParks.Location = new System.Drawing.Point(0, 330);
            this.groupControlParks.Margin = new System.Windows.Forms.Padding(0);
            this.groupControlParks.Name = "groupControlParks";
            this.groupControlParks.Padding = new System.Windows.Forms.Padding(8);
            this.groupControlParks.Size = new System.Drawing.Size(360, 83);
            this.groupControlParks.TabIndex = 12;
            // 
            // pnlFilterGroupCondition
            // 
            this.pnlFilterGroupCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFilterGroupCondition.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlFilterGroupCondition.Controls.Add(this.spinParkSpeed);
            this.pnlFilterGroupCondition.Controls.Add(this.lblParkSpeed);
            this.pnlFilterGroupCondition.Controls.Add(this.spinMaxParkDuration);
            this.pnlFilterGroupCondition.Controls.Add(this.lblMaxParkDuration);
            this.pnlFilterGroupCondition.Location = new System.Drawing.Point(10, 29);
            this.pnlFilterGroupCondition.Margin = new System.Windows.Forms.Padding(0);
            this.pnlFilterGroupCondition.Name = "pnlFilterGroupCondition";
            this.pnlFilterGroupCondition.Size = new System.Drawing.Size(340, 44);
            this.pnlFilterGroupCondition.TabIndex = 1;
            // 
            // spinParkSpeed
            // 
            this.spinParkSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinParkSpeed.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "MaxParkSpeed", true));
            this.spinParkSpeed.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinParkSpeed.Location = new System.Drawing.Point(268, 24);
            this.spinParkSpeed.Margin = new System.Windows.Forms.Padding(0);
            this.spinParkSpeed.Name = "spinParkSpeed";
            this.spinParkSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinParkSpeed.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinParkSpeed.Properties.Mask.EditMask = "n0";
            this.spinParkSpeed.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinParkSpeed.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinParkSpeed.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinParkSpeed.Size = new System.Drawing.Size(72, 20);
            this.spinParkSpeed.TabIndex = 3;
            // 
            // lblParkSpeed
            // 
            this.lblParkSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblParkSpeed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblParkSpeed.Location = new System.Drawing.Point(0, 24);
            this.lblParkSpeed.Margin = new System.Windows.Forms.Padding(0);
            this.lblParkSpeed.Name = "lblParkSpeed";
            this.lblParkSpeed.Size = new System.Drawing.Size(268, 20);
            this.lblParkSpeed.TabIndex = 2;
            this.lblParkSpeed.Text = "Maximum park speed threshold, km/h:";
            // 
            // spinMaxParkDuration
            // 
            this.spinMaxParkDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinMaxParkDuration.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "MaxParkDuration", true));
            this.spinMaxParkDuration.EditValue = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.spinMaxParkDuration.Location = new System.Drawing.Point(268, 0);
            this.spinMaxParkDuration.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.spinMaxParkDuration.Name = "spinMaxParkDuration";
            this.spinMaxParkDuration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMaxParkDuration.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinMaxParkDuration.Properties.Mask.EditMask = "n0";
            this.spinMaxParkDuration.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinMaxParkDuration.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.spinMaxParkDuration.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinMaxParkDuration.Size = new System.Drawing.Size(72, 20);
            this.spinMaxParkDuration.TabIndex = 1;
            // 
            // lblMaxParkDuration
            // 
            this.lblMaxParkDuration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMaxParkDuration.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblMaxParkDuration.Location = new System.Drawing.Point(0, 0);
            this.lblMaxParkDuration.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblMaxParkDuration.Name = "lblMaxParkDuration";
            this.lblMaxParkDuration.Size = new System.Drawing.Size(268, 20);
            this.lblMaxParkDuration.TabIndex = 0;
            this.lblMaxParkDuration.Text = "Maximum park duration, min:";
            // 
            // FilterByEngineHoursCheckEdit
            // 
            this.FilterByEngineHoursCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FilterByEngineHoursCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "FilterByEngineHoursJourneyThreshold", true));
            this.FilterByEngineHoursCheckEdit.EditValue = true;
            this.FilterByEngineHoursCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.FilterByEngineHoursCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.FilterByEngineHoursCheckEdit.Name = "FilterByEngineHoursCheckEdit";
            this.FilterByEngineHoursCheckEdit.Properties.Caption = "Cut counted engine hours by conditions";
            this.FilterByEngineHoursCheckEdit.Size = new System.Drawing.Size(360, 20);
            this.FilterByEngineHoursCheckEdit.TabIndex = 0;
            this.FilterByEngineHoursCheckEdit.CheckedChanged += new System.EventHandler(this.ParksGroupEditVisibleCheckEdit_CheckedChanged);
            // 
            // engineHoursGroupEdit
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.engineHoursGroupEdit, 3);
            this.engineHoursGroupEdit.Controls.Add(this.calendarEndDateEdit);
            this.engineHoursGroupEdit.Controls.Add(this.lblPeriod);
            this.engineHoursGroupEdit.Controls.Add(this.calendarStartDateEdit);
            this.engineHoursGroupEdit.Controls.Add(this.lblStartDate);
            this.engineHoursGroupEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.engineHoursGroupEdit.Location = new System.Drawing.Point(0, 239);
            this.engineHoursGroupEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.engineHoursGroupEdit.Name = "engineHoursGroupEdit";
            this.engineHoursGroupEdit.Padding = new System.Windows.Forms.Padding(8);
            this.engineHoursGroupEdit.Size = new System.Drawing.Size(360, 83);
            this.engineHoursGroupEdit.TabIndex = 11;
            this.engineHoursGroupEdit.Text = "Engine hours";
            // 
            // calendarEndDateEdit
            // 
            this.calendarEndDateEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.calendarEndDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Period.End", true));
            this.calendarEndDateEdit.EditValue = new System.DateTime(2014, 10, 15, 0, 0, 0, 0);
            this.calendarEndDateEdit.Location = new System.Drawing.Point(230, 53);
            this.calendarEndDateEdit.Margin = new System.Windows.Forms.Padding(0);
            this.calendarEndDateEdit.Name = "calendarEndDateEdit";
            this.calendarEndDateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.calendarEndDateEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.calendarEndDateEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.calendarEndDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calendarEndDateEdit.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.calendarEndDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.calendarEndDateEdit.Properties.CalendarTimeProperties.Mask.EditMask = "t";
            this.calendarEndDateEdit.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this.calendarEndDateEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.calendarEndDateEdit.Properties.Mask.EditMask = "g";
            this.calendarEndDateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.calendarEndDateEdit.Properties.ShowToday = false;
            this.calendarEndDateEdit.Size = new System.Drawing.Size(120, 20);
            this.calendarEndDateEdit.TabIndex = 3;
            // 
            // lblStartDate
            // 
            this.lblStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStartDate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblStartDate.Location = new System.Drawing.Point(10, 29);
            this.lblStartDate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(220, 20);
            this.lblStartDate.TabIndex = 0;
            this.lblStartDate.Text = "Period start date";
            // 
            // calendarStartDateEdit
            // 
            this.calendarStartDateEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.calendarStartDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Period.Begin", true));
            this.calendarStartDateEdit.EditValue = new System.DateTime(2014, 4, 15, 0, 0, 0, 0);
            this.calendarStartDateEdit.Location = new System.Drawing.Point(230, 29);
            this.calendarStartDateEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.calendarStartDateEdit.Name = "calendarStartDateEdit";
            this.calendarStartDateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.calendarStartDateEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.calendarStartDateEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.calendarStartDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calendarStartDateEdit.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.calendarStartDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.calendarStartDateEdit.Properties.CalendarTimeProperties.Mask.EditMask = "t";
            this.calendarStartDateEdit.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this.calendarStartDateEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.calendarStartDateEdit.Properties.Mask.EditMask = "g";
            this.calendarStartDateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.calendarStartDateEdit.Properties.ShowToday = false;
            this.calendarStartDateEdit.Size = new System.Drawing.Size(120, 20);
            this.calendarStartDateEdit.TabIndex = 1;
            // 
            // parksSearchGroupEdit
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.parksSearchGroupEdit, 3);
            this.parksSearchGroupEdit.Controls.Add(this.validateEngineCheckEdit);
            this.parksSearchGroupEdit.Controls.Add(this.spinDistance);
            this.parksSearchGroupEdit.Controls.Add(this.lblDistance);
            this.parksSearchGroupEdit.Controls.Add(this.spinPeriod);
            this.parksSearchGroupEdit.Controls.Add(this.lblWorkingParkCount);
            this.parksSearchGroupEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.parksSearchGroupEdit.Location = new System.Drawing.Point(0, 72);
            this.parksSearchGroupEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.parksSearchGroupEdit.Name = "parksSearchGroupEdit";
            this.parksSearchGroupEdit.Padding = new System.Windows.Forms.Padding(8);
            this.parksSearchGroupEdit.Size = new System.Drawing.Size(360, 107);
            this.parksSearchGroupEdit.TabIndex = 7;
            this.parksSearchGroupEdit.Text = "Parks search";
            // 
            // checkBoxEnableEngineFilter
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.checkBoxEnableEngineFilter, 3);
            this.checkBoxEnableEngineFilter.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "EnableEngineFilter", true));
            this.checkBoxEnableEngineFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxEnableEngineFilter.Location = new System.Drawing.Point(0, 24);
            this.checkBoxEnableEngineFilter.Margin = new System.Windows.Forms.Padding(0);
            this.checkBoxEnableEngineFilter.Name = "checkBoxEnableEngineFilter";
            this.checkBoxEnableEngineFilter.Properties.Caption = "Filter by engine hours";
            this.checkBoxEnableEngineFilter.Size = new System.Drawing.Size(360, 20);
            this.checkBoxEnableEngineFilter.TabIndex = 2;
            // 
            // spinEngineMoveTime
            // 
            this.spinEngineMoveTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEngineMoveTime.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ThelMinimumValue", true));
            this.spinEngineMoveTime.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinEngineMoveTime.Location = new System.Drawing.Point(288, 0);
            this.spinEngineMoveTime.Margin = new System.Windows.Forms.Padding(0);
            this.spinEngineMoveTime.Name = "spinEngineMoveTime";
            this.spinEngineMoveTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEngineMoveTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEngineMoveTime.Properties.Mask.EditMask = "n0";
            this.spinEngineMoveTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEngineMoveTime.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spinEngineMoveTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEngineMoveTime.Size = new System.Drawing.Size(72, 20);
            this.spinEngineMoveTime.TabIndex = 1;
            // 
            // validateEngineCheckEdit
            // 
            this.validateEngineCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.validateEngineCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "EnableDiscardShortEngineHours", true));
            this.validateEngineCheckEdit.Location = new System.Drawing.Point(10, 77);
            this.validateEngineCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.validateEngineCheckEdit.Name = "validateEngineCheckEdit";
            this.validateEngineCheckEdit.Properties.Caption = "Discard short engine hours";
            this.validateEngineCheckEdit.Size = new System.Drawing.Size(340, 20);
            this.validateEngineCheckEdit.TabIndex = 4;
            // 
            // lblDistanceSearchType
            // 
            this.lblDistanceSearchType.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblDistanceSearchType, 2);
            this.lblDistanceSearchType.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDistanceSearchType.Location = new System.Drawing.Point(0, 187);
            this.lblDistanceSearchType.Margin = new System.Windows.Forms.Padding(0);
            this.lblDistanceSearchType.Name = "lblDistanceSearchType";
            this.lblDistanceSearchType.Size = new System.Drawing.Size(288, 20);
            this.lblDistanceSearchType.TabIndex = 8;
            this.lblDistanceSearchType.Text = "Distance calculate method:";
            // 
            // lblEngineMoveTime
            // 
            this.lblEngineMoveTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblEngineMoveTime, 2);
            this.lblEngineMoveTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblEngineMoveTime.Location = new System.Drawing.Point(0, 0);
            this.lblEngineMoveTime.Margin = new System.Windows.Forms.Padding(0);
            this.lblEngineMoveTime.Name = "lblEngineMoveTime";
            this.lblEngineMoveTime.Size = new System.Drawing.Size(288, 20);
            this.lblEngineMoveTime.TabIndex = 0;
            this.lblEngineMoveTime.Text = "Threshold, min:";
            // 
            // DeviceDataHandlerGroupingOptionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DeviceDataHandlerGroupingOptionControl";
            this.Size = new System.Drawing.Size(360, 420);
            this.Text = "Group control options";
            this.Load += new System.EventHandler(this.RegulationEventDetectorModuleGroupingOptionControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CalculateDistanceParksOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DistanceCalculationMethodLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchLookUpEdit.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlParks)).EndInit();
            this.groupControlParks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilterGroupCondition)).EndInit();
            this.pnlFilterGroupCondition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinParkSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxParkDuration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilterByEngineHoursCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.engineHoursGroupEdit)).EndInit();
            this.engineHoursGroupEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.calendarEndDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarEndDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarStartDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calendarStartDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parksSearchGroupEdit)).EndInit();
            this.parksSearchGroupEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.validateEngineCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxEnableEngineFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEngineMoveTime.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LookUpEdit SearchLookUpEdit;
        private DevExpress.XtraEditors.LabelControl lblDistance;
        private DevExpress.XtraEditors.SpinEdit spinDistance;
        private DevExpress.XtraEditors.LabelControl lblPeriod;
        private DevExpress.XtraEditors.SpinEdit spinPeriod;
        private DevExpress.XtraEditors.LabelControl lblWorkingParkCount;
        private DevExpress.XtraEditors.LabelControl lblSearchCondition;
        private DevExpress.XtraEditors.LookUpEdit DistanceCalculationMethodLookUpEdit;
        private DevExpress.XtraEditors.CheckEdit CalculateDistanceParksOnly;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.GroupControl groupControlParks;
        private DevExpress.XtraEditors.PanelControl pnlFilterGroupCondition;
        private DevExpress.XtraEditors.SpinEdit spinParkSpeed;
        private DevExpress.XtraEditors.LabelControl lblParkSpeed;
        private DevExpress.XtraEditors.SpinEdit spinMaxParkDuration;
        private DevExpress.XtraEditors.LabelControl lblMaxParkDuration;
        private DevExpress.XtraEditors.CheckEdit FilterByEngineHoursCheckEdit;
        private DevExpress.XtraEditors.GroupControl engineHoursGroupEdit;
        private DevExpress.XtraEditors.DateEdit calendarEndDateEdit;
        private DevExpress.XtraEditors.LabelControl lblStartDate;
        private DevExpress.XtraEditors.DateEdit calendarStartDateEdit;
        private DevExpress.XtraEditors.GroupControl parksSearchGroupEdit;
        private DevExpress.XtraEditors.CheckEdit checkBoxEnableEngineFilter;
        private DevExpress.XtraEditors.SpinEdit spinEngineMoveTime;
        private DevExpress.XtraEditors.CheckEdit validateEngineCheckEdit;
        private DevExpress.XtraEditors.LabelControl lblDistanceSearchType;
        private DevExpress.XtraEditors.LabelControl lblEngineMoveTime;
    }
}
