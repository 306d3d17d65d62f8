namespace ZennoDor.UI.Modules.DeviceDataHandler {
    partial class DeviceDataHandlerGrpIndOptCorrectionSheet {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent() {
            this.chkCorrectDistance = new DevExpress.XtraEditors.CheckEdit();
            this.cbDistanceCalcMode = new DevExpress.XtraEditors.LookUpEdit();
            this.lbDistanceCalcMode = new DevExpress.XtraEditors.LabelControl();
            this.spStandTime = new DevExpress.XtraEditors.SpinEdit();
            this.lbStandTime = new DevExpress.XtraEditors.LabelControl();
            this.spSpeedTreshold = new DevExpress.XtraEditors.SpinEdit();
            this.lbStandSpeedTreshold = new DevExpress.XtraEditors.LabelControl();
            this.cbParkSearchMode = new DevExpress.XtraEditors.LookUpEdit();
            this.lbParkSearchMode = new DevExpress.XtraEditors.LabelControl();
            this.tlpHighControls = new System.Windows.Forms.TableLayoutPanel();
            this.gcBaseSettings = new DevExpress.XtraEditors.GroupControl();
            this.pcRuleVariants = new DevExpress.XtraEditors.PanelControl();
            this.spSpeedTransmit = new DevExpress.XtraEditors.SpinEdit();
            this.lbTransmitSpeed = new DevExpress.XtraEditors.LabelControl();
            this.spMaxSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.lbMaxSpeed = new DevExpress.XtraEditors.LabelControl();
            this.chkCorrectValues = new DevExpress.XtraEditors.CheckEdit();
            this.gcPeriodSetting = new DevExpress.XtraEditors.GroupControl();
            this.stPeriodTo = new DevExpress.XtraEditors.DateEdit();
            this.lbPeriodTo = new DevExpress.XtraEditors.LabelControl();
            this.stPeriodFrom = new DevExpress.XtraEditors.DateEdit();
            this.lbPeriodFrom = new DevExpress.XtraEditors.LabelControl();
            this.gcCutRange = new DevExpress.XtraEditors.GroupControl();
            this.chkParkOption = new DevExpress.XtraEditors.CheckEdit();
            this.ceUseCutMaxSpeed = new DevExpress.XtraEditors.CheckEdit();
            this.spCutMaxSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.lbCutMaxSpeed = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCorrectDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDistanceCalcMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spStandTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSpeedTreshold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbParkSearchMode.Properties)).BeginInit();
            this.tlpHighControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcBaseSettings)).BeginInit();
            this.gcBaseSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcRuleVariants)).BeginInit();
            this.pcRuleVariants.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spSpeedTransmit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spMaxSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCorrectValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcPeriodSetting)).BeginInit();
            this.gcPeriodSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stPeriodTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stPeriodTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stPeriodFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stPeriodFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcCutRange)).BeginInit();
            this.gcCutRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkParkOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceUseCutMaxSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCutMaxSpeed.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkCorrectDistance
            // 
            this.chkCorrectDistance.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tlpHighControls.SetColumnSpan(this.chkCorrectDistance, 3);
            this.chkCorrectDistance.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ApplyPointCorrectionFormula", true));
            this.chkCorrectDistance.Location = new System.Drawing.Point(12, 211);
            this.chkCorrectDistance.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.chkCorrectDistance.Name = "chkCorrectDistance";
            this.chkCorrectDistance.Properties.Caption = "Корректировка координат с учетом скорости";
            this.chkCorrectDistance.Size = new System.Drawing.Size(348, 20);
            this.chkCorrectDistance.TabIndex = 10;
            // 
            // cbDistanceCalcMode
            // 
            this.cbDistanceCalcMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cbDistanceCalcMode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "UseGeoOffsets", true));
            this.cbDistanceCalcMode.Location = new System.Drawing.Point(288, 187);
            this.cbDistanceCalcMode.Margin = new System.Windows.Forms.Padding(0);
            this.cbDistanceCalcMode.Name = "cbDistanceCalcMode";
            this.cbDistanceCalcMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDistanceCalcMode.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayValue", "DisplayValue")});
            this.cbDistanceCalcMode.Properties.DisplayMember = "DisplayValue";
            this.cbDistanceCalcMode.Properties.NullText = "";
            this.cbDistanceCalcMode.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.cbDistanceCalcMode.Properties.ShowFooter = false;
            this.cbDistanceCalcMode.Properties.ShowHeader = false;
            this.cbDistanceCalcMode.Properties.ValueMember = "Name";
            this.cbDistanceCalcMode.Size = new System.Drawing.Size(72, 20);
            this.cbDistanceCalcMode.TabIndex = 9;
            // 
            // lbDistanceCalcMode
            // 
            this.lbDistanceCalcMode.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tlpHighControls.SetColumnSpan(this.lbDistanceCalcMode, 2);
            this.lbDistanceCalcMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbDistanceCalcMode.Location = new System.Drawing.Point(0, 187);
            this.lbDistanceCalcMode.Margin = new System.Windows.Forms.Padding(0);
            this.lbDistanceCalcMode.Name = global::ResourceStrings.DecryptString("", 61274);
            this.lbDistanceCalcMode.Size = new System.Drawing.Size(288, 20);
            this.lbDistanceCalcMode.TabIndex = 8;
            this.lbDistanceCalcMode.Text = global::ResourceStrings.DecryptString("", 62640);
            // 
            // spStandTime
            // 
            this.spStandTime.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.spStandTime.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, global::ResourceStrings.DecryptString("", 59371), true));
            this.spStandTime.EditValue = new decimal(new int[] { 60, 0, 0, 0 });
            this.spStandTime.Location = new System.Drawing.Point(278, 53);
            this.spStandTime.Margin = new System.Windows.Forms.Padding(0);
            this.spStandTime.Name = global::ResourceStrings.DecryptString("", 59930);
            this.spStandTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spStandTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spStandTime.Properties.Mask.EditMask = global::ResourceStrings.DecryptString("", 57489);
            this.spStandTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spStandTime.Properties.MaxValue = new decimal(new int[] { 600, 0, 0, 0 });
            this.spStandTime.Properties.MinValue = new decimal(new int[] { 5, 0, 0, 0 });
            this.spStandTime.Size = new System.Drawing.Size(72, 20);
            this.spStandTime.TabIndex = 3;
            // 
            // lbStandTime
            // 
            this.lbStandTime.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbStandTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbStandTime.Location = new System.Drawing.Point(10, 53);
            this.lbStandTime.Margin = new System.Windows.Forms.Padding(0);
            this.lbStandTime.Name = global::ResourceStrings.DecryptString("", 59236);
            this.lbStandTime.Size = new System.Drawing.Size(268, 20);
            this.lbStandTime.TabIndex = 2;
            this.lbStandTime.Text = global::ResourceStrings.DecryptString("", 57803);
            // 
            // spSpeedTreshold
            // 
            this.spSpeedTreshold.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.spSpeedTreshold.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, global::ResourceStrings.DecryptString("", 61278), true));
            this.spSpeedTreshold.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.spSpeedTreshold.Location = new System.Drawing.Point(278, 29);
            this.spSpeedTreshold.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.spSpeedTreshold.Name = global::ResourceStrings.DecryptString("", 63181);
            this.spSpeedTreshold.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spSpeedTreshold.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spSpeedTreshold.Properties.Mask.EditMask = global::ResourceStrings.DecryptString("", 57489);
            this.spSpeedTreshold.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spSpeedTreshold.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.spSpeedTreshold.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spSpeedTreshold.Size = new System.Drawing.Size(72, 20);
            this.spSpeedTreshold.TabIndex = 1;
            // 
            // lbStandSpeedTreshold
            // 
            this.lbStandSpeedTreshold.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbStandSpeedTreshold.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbStandSpeedTreshold.Location = new System.Drawing.Point(10, 29);
            this.lbStandSpeedTreshold.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lbStandSpeedTreshold.Name = global::ResourceStrings.DecryptString("", 61863);
            this.lbStandSpeedTreshold.Size = new System.Drawing.Size(268, 20);
            this.lbStandSpeedTreshold.TabIndex = 0;
            this.lbStandSpeedTreshold.Text = global::ResourceStrings.DecryptString("", 59494);
            // 
            // cbParkSearchMode
            // 
            this.cbParkSearchMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cbParkSearchMode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, global::ResourceStrings.DecryptString("", 58907), true));
            this.cbParkSearchMode.Location = new System.Drawing.Point(288, 48);
            this.cbParkSearchMode.Margin = new System.Windows.Forms.Padding(0);
            this.cbParkSearchMode.Name = global::ResourceStrings.DecryptString("", 58544);
            this.cbParkSearchMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbParkSearchMode.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayValue", "DisplayValue")});
            this.cbParkSearchMode.Properties.DisplayMember = "DisplayValue";
            this.cbParkSearchMode.Properties.NullText = "";
            this.cbParkSearchMode.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.cbParkSearchMode.Properties.ShowFooter = false;
            this.cbParkSearchMode.Properties.ShowHeader = false;
            this.cbParkSearchMode.Properties.ValueMember = "Name";
            this.cbParkSearchMode.Size = new System.Drawing.Size(72, 20);
            this.cbParkSearchMode.TabIndex = 6;
            this.cbParkSearchMode.EditValueChanged += new System.EventHandler(this.cbParkSearchMode_EditValueChanged);
            // 
            // lbParkSearchMode
            // 
            this.lbParkSearchMode.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tlpHighControls.SetColumnSpan(this.lbParkSearchMode, 2);
            this.lbParkSearchMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbParkSearchMode.Location = new System.Drawing.Point(0, 48);
            this.lbParkSearchMode.Margin = new System.Windows.Forms.Padding(0);
            this.lbParkSearchMode.Name = global::ResourceStrings.DecryptString("", 62458);
            this.lbParkSearchMode.Size = new System.Drawing.Size(288, 20);
            this.lbParkSearchMode.TabIndex = 5;
            this.lbParkSearchMode.Text = global::ResourceStrings.DecryptString("", 57525);
            // 
            // tlpHighControls
            // 
            this.tlpHighControls.ColumnCount = 3;
            this.tlpHighControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tlpHighControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpHighControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tlpHighControls.Controls.Add(this.gcBaseSettings, 0, 7);
            this.tlpHighControls.Controls.Add(this.gcPeriodSetting, 0, 6);
            this.tlpHighControls.Controls.Add(this.chkCorrectDistance, 0, 5);
            this.tlpHighControls.Controls.Add(this.cbDistanceCalcMode, 2, 4);
            this.tlpHighControls.Controls.Add(this.lbDistanceCalcMode, 0, 4);
            this.tlpHighControls.Controls.Add(this.gcCutRange, 0, 3);
            this.tlpHighControls.Controls.Add(this.cbParkSearchMode, 2, 2);
            this.tlpHighControls.Controls.Add(this.lbParkSearchMode, 0, 2);
            this.tlpHighControls.Controls.Add(this.ceUseCutMaxSpeed, 0, 1);
            this.tlpHighControls.Controls.Add(this.spCutMaxSpeed, 2, 0);
            this.tlpHighControls.Controls.Add(this.lbCutMaxSpeed, 0, 0);
            this.tlpHighControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpHighControls.Location = new System.Drawing.Point(0, 0);
            this.tlpHighControls.Name = global::ResourceStrings.DecryptString("", 58215);
            this.tlpHighControls.RowCount = 8;
            this.tlpHighControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpHighControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpHighControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpHighControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tlpHighControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpHighControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpHighControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tlpHighControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpHighControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpHighControls.Size = new System.Drawing.Size(360, 420);
            this.tlpHighControls.TabIndex = 0;
            // 
            // gcBaseSettings
            // 
            this.tlpHighControls.SetColumnSpan(this.gcBaseSettings, 3);
            this.gcBaseSettings.Controls.Add(this.pcRuleVariants);
            this.gcBaseSettings.Controls.Add(this.chkCorrectValues);
            this.gcBaseSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcBaseSettings.Location = new System.Drawing.Point(0, 330);
            this.gcBaseSettings.Margin = new System.Windows.Forms.Padding(0);
            this.gcBaseSettings.Name = global::ResourceStrings.DecryptString("", 57487);
            this.gcBaseSettings.Padding = new System.Windows.Forms.Padding(8);
            this.gcBaseSettings.Size = new System.Drawing.Size(360, 83);
            this.gcBaseSettings.TabIndex = 12;
            // 
            // pcRuleVariants
            // 
            this.pcRuleVariants.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pcRuleVariants.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pcRuleVariants.Controls.Add(this.spSpeedTransmit);
            this.pcRuleVariants.Controls.Add(this.lbTransmitSpeed);
            this.pcRuleVariants.Controls.Add(this.spMaxSpeed);
            this.pcRuleVariants.Controls.Add(this.lbMaxSpeed);
            this.pcRuleVariants.Location = new System.Drawing.Point(10, 29);
            this.pcRuleVariants.Margin = new System.Windows.Forms.Padding(0);
            this.pcRuleVariants.Name = global::ResourceStrings.DecryptString("", 59298);
            this.pcRuleVariants.Size = new System.Drawing.Size(340, 44);
            this.pcRuleVariants.TabIndex = 1;
            // 
            // spSpeedTransmit
            // 
            this.spSpeedTransmit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.spSpeedTransmit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, global::ResourceStrings.DecryptString("", 62769), true));
            this.spSpeedTransmit.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.spSpeedTransmit.Location = new System.Drawing.Point(268, 24);
            this.spSpeedTransmit.Margin = new System.Windows.Forms.Padding(0);
            this.spSpeedTransmit.Name = global::ResourceStrings.DecryptString("", 57821);
            this.spSpeedTransmit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spSpeedTransmit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spSpeedTransmit.Properties.Mask.EditMask = global::ResourceStrings.DecryptString("", 57489);
            this.spSpeedTransmit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spSpeedTransmit.Properties.MaxValue = new decimal(new int[] { 50, 0, 0, 0 });
            this.spSpeedTransmit.Properties.MinValue = new decimal(new int[] { 5, 0, 0, 0 });
            this.spSpeedTransmit.Size = new System.Drawing.Size(72, 20);
            this.spSpeedTransmit.TabIndex = 3;
            // 
            // lbTransmitSpeed
            // 
            this.lbTransmitSpeed.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbTransmitSpeed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbTransmitSpeed.Location = new System.Drawing.Point(0, 24);
            this.lbTransmitSpeed.Margin = new System.Windows.Forms.Padding(0);
            this.lbTransmitSpeed.Name = global::ResourceStrings.DecryptString("", 58003);
            this.lbTransmitSpeed.Size = new System.Drawing.Size(268, 20);
            this.lbTransmitSpeed.TabIndex = 2;
            this.lbTransmitSpeed.Text = global::ResourceStrings.DecryptString("", 57597);
            // 
            // spMaxSpeed
            // 
            this.spMaxSpeed.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.spMaxSpeed.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, global::ResourceStrings.DecryptString("", 62366), true));
            this.spMaxSpeed.EditValue = new decimal(new int[] { 120, 0, 0, 0 });
            this.spMaxSpeed.Location = new System.Drawing.Point(268, 0);
            this.spMaxSpeed.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.spMaxSpeed.Name = global::ResourceStrings.DecryptString("", 62352);
            this.spMaxSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spMaxSpeed.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spMaxSpeed.Properties.Mask.EditMask = global::ResourceStrings.DecryptString("", 57489);
            this.spMaxSpeed.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spMaxSpeed.Properties.MaxValue = new decimal(new int[] { 200, 0, 0, 0 });
            this.spMaxSpeed.Properties.MinValue = new decimal(new int[] { 50, 0, 0, 0 });
            this.spMaxSpeed.Size = new System.Drawing.Size(72, 20);
            this.spMaxSpeed.TabIndex = 1;
            // 
            // lbMaxSpeed
            // 
            this.lbMaxSpeed.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbMaxSpeed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbMaxSpeed.Location = new System.Drawing.Point(0, 0);
            this.lbMaxSpeed.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lbMaxSpeed.Name = global::ResourceStrings.DecryptString("", 57488);
            this.lbMaxSpeed.Size = new System.Drawing.Size(268, 20);
            this.lbMaxSpeed.TabIndex = 0;
            this.lbMaxSpeed.Text = global::ResourceStrings.DecryptString("", 63407);
            // 
            // chkCorrectValues
            // 
            this.chkCorrectValues.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chkCorrectValues.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, global::ResourceStrings.DecryptString("", 60343), true));
            this.chkCorrectValues.EditValue = true;
            this.chkCorrectValues.Location = new System.Drawing.Point(0, 0);
            this.chkCorrectValues.Margin = new System.Windows.Forms.Padding(0);
            this.chkCorrectValues.Name = global::ResourceStrings.DecryptString("", 59543);
            this.chkCorrectValues.Properties.Caption = global::ResourceStrings.DecryptString("", 61798);
            this.chkCorrectValues.Size = new System.Drawing.Size(360, 20);
            this.chkCorrectValues.TabIndex = 0;
            this.chkCorrectValues.CheckedChanged += new System.EventHandler(this.chkCorrectValues_CheckedChanged);
            // 
            // gcPeriodSetting
            // 
            this.tlpHighControls.SetColumnSpan(this.gcPeriodSetting, 3);
            this.gcPeriodSetting.Controls.Add(this.stPeriodTo);
            this.gcPeriodSetting.Controls.Add(this.lbPeriodTo);
            this.gcPeriodSetting.Controls.Add(this.stPeriodFrom);
            this.gcPeriodSetting.Controls.Add(this.lbPeriodFrom);
            this.gcPeriodSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcPeriodSetting.Location = new System.Drawing.Point(0, 239);
            this.gcPeriodSetting.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.gcPeriodSetting.Name = global::ResourceStrings.DecryptString("", 59401);
            this.gcPeriodSetting.Padding = new System.Windows.Forms.Padding(8);
            this.gcPeriodSetting.Size = new System.Drawing.Size(360, 83);
            this.gcPeriodSetting.TabIndex = 11;
            this.gcPeriodSetting.Text = global::ResourceStrings.DecryptString("", 60246);
            // 
            // stPeriodTo
            // 
            this.stPeriodTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.stPeriodTo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, global::ResourceStrings.DecryptString("", 57878), true));
            this.stPeriodTo.EditValue = new System.DateTime(2014, 10, 15, 0, 0, 0, 0);
            this.stPeriodTo.Location = new System.Drawing.Point(230, 53);
            this.stPeriodTo.Margin = new System.Windows.Forms.Padding(0);
            this.stPeriodTo.Name = global::ResourceStrings.DecryptString("", 60927);
            this.stPeriodTo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.stPeriodTo.Properties.Appearance.Options.UseTextOptions = true;
            this.stPeriodTo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.stPeriodTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.stPeriodTo.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.stPeriodTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.stPeriodTo.Properties.CalendarTimeProperties.Mask.EditMask = global::ResourceStrings.DecryptString("", 58215);
            this.stPeriodTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this.stPeriodTo.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.stPeriodTo.Properties.Mask.EditMask = global::ResourceStrings.DecryptString("", 63420);
            this.stPeriodTo.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.stPeriodTo.Properties.ShowToday = false;
            this.stPeriodTo.Size = new System.Drawing.Size(120, 20);
            this.stPeriodTo.TabIndex = 3;
            // 
            // lbPeriodTo
            // 
            this.lbPeriodTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbPeriodTo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbPeriodTo.Location = new System.Drawing.Point(10, 53);
            this.lbPeriodTo.Margin = new System.Windows.Forms.Padding(0);
            this.lbPeriodTo.Name = global::ResourceStrings.DecryptString("", 63475);
            this.lbPeriodTo.Size = new System.Drawing.Size(220, 20);
            this.lbPeriodTo.TabIndex = 2;
            this.lbPeriodTo.Text = global::ResourceStrings.DecryptString("", 60432);
            // 
            // stPeriodFrom
            // 
            this.stPeriodFrom.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.stPeriodFrom.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, global::ResourceStrings.DecryptString("", 58787), true));
            this.stPeriodFrom.EditValue = new System.DateTime(2014, 4, 15, 0, 0, 0, 0);
            this.stPeriodFrom.Location = new System.Drawing.Point(230, 29);
            this.stPeriodFrom.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.stPeriodFrom.Name = global::ResourceStrings.DecryptString("", 63064);
            this.stPeriodFrom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.stPeriodFrom.Properties.Appearance.Options.UseTextOptions = true;
            this.stPeriodFrom.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.stPeriodFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.stPeriodFrom.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.stPeriodFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.stPeriodFrom.Properties.CalendarTimeProperties.Mask.EditMask = global::ResourceStrings.DecryptString("", 58215);
            this.stPeriodFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this.stPeriodFrom.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.stPeriodFrom.Properties.Mask.EditMask = global::ResourceStrings.DecryptString("", 63420);
            this.stPeriodFrom.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.stPeriodFrom.Properties.ShowToday = false;
            this.stPeriodFrom.Size = new System.Drawing.Size(120, 20);
            this.stPeriodFrom.TabIndex = 1;
            // 
            // lbPeriodFrom
            // 
            this.lbPeriodFrom.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbPeriodFrom.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lbPeriodFrom.Location = new System.Drawing.Point(10, 29);
            this.lbPeriodFrom.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lbPeriodFrom.Name = global::ResourceStrings.DecryptString("", 63158);
            this.lbPeriodFrom.Size = new System.Drawing.Size(220, 20);
            this.lbPeriodFrom.TabIndex = 0;
            this.lbPeriodFrom.Text = global::ResourceStrings.DecryptString("", 59259);
            // 
            // gcCutRange
            // 
            this.tlpHighControls.SetColumnSpan(this.gcCutRange, 3);
            this.gcCutRange.Controls.Add(this.chkParkOption);
            this.gcCutRange.Controls.Add(this.spStandTime);
            this.gcCutRange.Controls.Add(this.lbStandTime);
            this.gcCutRange.Controls.Add(this.spSpeedTreshold);
            this.gcCutRange.Controls.Add(this.lbStandSpeedTreshold);
            this.gcCutRange.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcCutRange.Location = new System.Drawing.Point(0, 72);
            this.gcCutRange.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.gcCutRange.Name = global::ResourceStrings.DecryptString("", 58991);
            this.gcCutRange.Padding = new System.Windows.Forms.Padding(8);
            this.gcCutRange.Size = new System.Drawing.Size(360, 107);
            this.gcCutRange.TabIndex = 7;
            this.gcCutRange.Text = global::ResourceStrings.DecryptString("", 62006);
            // 
            // chkParkOption
            // 
            this.chkParkOption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chkParkOption.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, global::ResourceStrings.DecryptString("", 62378), true));
            this.chkParkOption.Location = new System.Drawing.Point(10, 77);
            this.chkParkOption.Margin = new System.Windows.Forms.Padding(0);
            this.chkParkOption.Name = global::ResourceStrings.DecryptString("", 61324);
            this.chkParkOption.Properties.Caption = global::ResourceStrings.DecryptString("", 61736);
            this.chkParkOption.Size = new System.Drawing.Size(340, 20);
            this.chkParkOption.TabIndex = 4;
            // 
            // ceUseCutMaxSpeed
            // 
            this.tlpHighControls.SetColumnSpan(this.ceUseCutMaxSpeed, 3);
            this.ceUseCutMaxSpeed.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, global::ResourceStrings.DecryptString("", 59361), true));
            this.ceUseCutMaxSpeed.Dock = System.Windows.Forms.DockStyle.Top;
            this.ceUseCutMaxSpeed.Location = new System.Drawing.Point(0, 24);
            this.ceUseCutMaxSpeed.Margin = new System.Windows.Forms.Padding(0);
            this.ceUseCutMaxSpeed.Name = global::ResourceStrings.DecryptString("", 57748);
            this.ceUseCutMaxSpeed.Properties.Caption = global::ResourceStrings.DecryptString("", 62553);
            this.ceUseCutMaxSpeed.Size = new System.Drawing.Size(360, 20);
            this.ceUseCutMaxSpeed.TabIndex = 2;
            // 
            // spCutMaxSpeed
            // 
            this.spCutMaxSpeed.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.spCutMaxSpeed.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, global::ResourceStrings.DecryptString("", 58996), true));
            this.spCutMaxSpeed.EditValue = new decimal(new int[] { 50, 0, 0, 0 });
            this.spCutMaxSpeed.Location = new System.Drawing.Point(288, 0);
            this.spCutMaxSpeed.Margin = new System.Windows.Forms.Padding(0);
            this.spCutMaxSpeed.Name = global::ResourceStrings.DecryptString("", 63623);
            this.spCutMaxSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spCutMaxSpeed.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spCutMaxSpeed.Properties.Mask.EditMask = global::ResourceStrings.DecryptString("", 57489);
            this.spCutMaxSpeed.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spCutMaxSpeed.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.spCutMaxSpeed.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spCutMaxSpeed.Size = new System.Drawing.Size(72, 20);
            this.spCutMaxSpeed.TabIndex = 1;
            // 
            // lbCutMaxSpeed
            // 
            this.lbCutMaxSpeed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tlpHighControls.SetColumnSpan(this.lbCutMaxSpeed, 2);
            this.lbCutMaxSpeed.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbCutMaxSpeed.Location = new System.Drawing.Point(0, 0);
            this.lbCutMaxSpeed.Margin = new System.Windows.Forms.Padding(0);
            this.lbCutMaxSpeed.Name = global::ResourceStrings.DecryptString("", 61338);
            this.lbCutMaxSpeed.Size = new System.Drawing.Size(288, 20);
            this.lbCutMaxSpeed.TabIndex = 0;
            this.lbCutMaxSpeed.Text = global::ResourceStrings.DecryptString("", 59906);
            // 
            // DeviceDataHandlerGrpIndOptCorrectionSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlpHighControls);
            this.Name = "DeviceDataHandlerGrpIndOptCorrectionSheet";
            this.Size = new System.Drawing.Size(360, 420);
            this.Text = "Коррекция данных";
            this.Load += new System.EventHandler(this.DeviceDataHandlerGrpIndOptCorrectionSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCorrectDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDistanceCalcMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spStandTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spSpeedTreshold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbParkSearchMode.Properties)).EndInit();
            this.tlpHighControls.ResumeLayout(false);
            this.tlpHighControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcBaseSettings)).EndInit();
            this.gcBaseSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcRuleVariants)).EndInit();
            this.pcRuleVariants.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spSpeedTransmit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spMaxSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCorrectValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcPeriodSetting)).EndInit();
            this.gcPeriodSetting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stPeriodTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stPeriodTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stPeriodFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stPeriodFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcCutRange)).EndInit();
            this.gcCutRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkParkOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceUseCutMaxSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spCutMaxSpeed.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.RowStyle _cutRangeRowStyle;
        private float _cutRangeRowHeight;
        private int _insidePaddingsHeight;
        private int _spareGroupHeight;
        private DevExpress.XtraEditors.LabelControl lbParkSearchMode;
        private DevExpress.XtraEditors.LabelControl lbStandSpeedTreshold;
        private DevExpress.XtraEditors.SpinEdit spSpeedTreshold;
        private DevExpress.XtraEditors.LabelControl lbStandTime;
        private DevExpress.XtraEditors.LookUpEdit cbDistanceCalcMode;
        private DevExpress.XtraEditors.CheckEdit chkCorrectDistance;
        private System.Windows.Forms.TableLayoutPanel tlpHighControls;
        private DevExpress.XtraEditors.GroupControl gcCutRange;
        private DevExpress.XtraEditors.GroupControl gcBaseSettings;
        private DevExpress.XtraEditors.SpinEdit spStandTime;
        private DevExpress.XtraEditors.SpinEdit spSpeedTransmit;
        private DevExpress.XtraEditors.LabelControl lbTransmitSpeed;
        private DevExpress.XtraEditors.CheckEdit chkCorrectValues;
        private DevExpress.XtraEditors.PanelControl pcRuleVariants;
        private DevExpress.XtraEditors.GroupControl gcPeriodSetting;
        private DevExpress.XtraEditors.DateEdit stPeriodFrom;
        private DevExpress.XtraEditors.DateEdit stPeriodTo;
        private DevExpress.XtraEditors.LabelControl lbPeriodFrom;
        private DevExpress.XtraEditors.LabelControl lbPeriodTo;
        private DevExpress.XtraEditors.CheckEdit ceUseCutMaxSpeed;
        private DevExpress.XtraEditors.LookUpEdit cbParkSearchMode;
        private DevExpress.XtraEditors.LabelControl lbDistanceCalcMode;
        private DevExpress.XtraEditors.SpinEdit spMaxSpeed;
        private DevExpress.XtraEditors.LabelControl lbMaxSpeed;
        private DevExpress.XtraEditors.CheckEdit chkParkOption;
        private DevExpress.XtraEditors.SpinEdit spCutMaxSpeed;
        private DevExpress.XtraEditors.LabelControl lbCutMaxSpeed;
        [GarraTix.Translatable]
        public GarraTix.LookUpEditItem[] parkSearchLookUpEditItems = new GarraTix.LookUpEditItem[] {
            new GarraTix.LookUpEditItem(ZennoDor.Modules.DeviceDataHandler.ParksSearch.Default, "По умолчанию"),
            new GarraTix.LookUpEditItem(ZennoDor.Modules.DeviceDataHandler.ParksSearch.FirstMatch, "Выбор первой сработки"),
            new GarraTix.LookUpEditItem(ZennoDor.Modules.DeviceDataHandler.ParksSearch.LastMatch, "Выбор последней сработки")
        };

        [GarraTix.Translatable]
        public GarraTix.LookUpEditItem[] distanceCalculationLookUpEditItems = new GarraTix.LookUpEditItem[] {
            new GarraTix.LookUpEditItem(ZennoDor.Modules.DeviceDataHandler.DistanceCalculation.Haversine, "Выбор первой сработки"),
            new GarraTix.LookUpEditItem(ZennoDor.Modules.DeviceDataHandler.DistanceCalculation.PointsInPrecise, "Выбор последней сработки")
        };
    }
}
