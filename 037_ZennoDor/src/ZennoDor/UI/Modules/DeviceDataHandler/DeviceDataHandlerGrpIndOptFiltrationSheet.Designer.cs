namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerGrpIndOptFiltrationSheet
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit timeFiltrationEnabled;
        private DevExpress.XtraEditors.CheckEdit skipTimeUntilCD;
        private DevExpress.XtraEditors.GroupControl timeFiltrationGCBox;
        private DevExpress.XtraEditors.GroupControl filtOutlyGCBox;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit WhenDeviationEstimated;
        private DevExpress.XtraEditors.CheckEdit WhenDeviationEstimatedCheckEdit;
        private DevExpress.XtraEditors.CheckEdit sdFiltOutlyEnabled;
        private DevExpress.XtraEditors.SpinEdit SDValueEdit;
        private DevExpress.XtraEditors.LabelControl SDValueEditLabel;
        private DevExpress.XtraEditors.SpinEdit ValuesCountEdit;
        private DevExpress.XtraEditors.LabelControl ValuesCountEditLabel;
        private DevExpress.XtraEditors.CheckEdit sdFiltrationEnabled;
        private DevExpress.XtraEditors.PanelControl timeFiltrationSettingsTabNav1;
        private DevExpress.XtraEditors.TrackBarControl timeFiltrationSW;
        private DevExpress.XtraEditors.LabelControl timeFiltrationSWLabel1;
        private DevExpress.XtraEditors.LabelControl timeFiltrationSWLabel2;
        private DevExpress.XtraEditors.CheckEdit ErrorNotIncreaseCheckEdit;
        private DevExpress.XtraEditors.SpinEdit ErrorNotIncrease;
        private DevExpress.XtraEditors.SpinEdit SDValueMaxValueEdit;
        private DevExpress.XtraEditors.CheckEdit outlyFiltrationEnabled;
        private DevExpress.XtraEditors.CheckEdit experimentalFiltration;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.skipTimeUntilCD = new DevExpress.XtraEditors.CheckEdit();
            this.timeFiltrationEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.timeFiltrationGCBox = new DevExpress.XtraEditors.GroupControl();
            this.experimentalFiltration = new DevExpress.XtraEditors.CheckEdit();
            this.filtOutlyGCBox = new DevExpress.XtraEditors.GroupControl();
            this.ErrorNotIncrease = new DevExpress.XtraEditors.SpinEdit();
            this.ErrorNotIncreaseCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.WhenDeviationEstimated = new DevExpress.XtraEditors.SpinEdit();
            this.WhenDeviationEstimatedCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.SDValueMaxValueEdit = new DevExpress.XtraEditors.SpinEdit();
            this.sdFiltOutlyEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.SDValueEdit = new DevExpress.XtraEditors.SpinEdit();
            this.SDValueEditLabel = new DevExpress.XtraEditors.LabelControl();
            this.ValuesCountEdit = new DevExpress.XtraEditors.SpinEdit();
            this.ValuesCountEditLabel = new DevExpress.XtraEditors.LabelControl();
            this.sdFiltrationEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.outlyFiltrationEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.timeFiltrationSettingsTabNav1 = new DevExpress.XtraEditors.PanelControl();
            this.timeFiltrationSW = new DevExpress.XtraEditors.TrackBarControl();
            this.timeFiltrationSWLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.timeFiltrationSWLabel2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skipTimeUntilCD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeFiltrationEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeFiltrationGCBox)).BeginInit();
            this.timeFiltrationGCBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.experimentalFiltration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtOutlyGCBox)).BeginInit();
            this.filtOutlyGCBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorNotIncrease.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorNotIncreaseCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WhenDeviationEstimated.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WhenDeviationEstimatedCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SDValueMaxValueEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFiltOutlyEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SDValueEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValuesCountEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFiltrationEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outlyFiltrationEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeFiltrationSettingsTabNav1)).BeginInit();
            this.timeFiltrationSettingsTabNav1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeFiltrationSW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeFiltrationSW.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // skipTimeUntilCD
            // 
            this.skipTimeUntilCD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skipTimeUntilCD.Location = new System.Drawing.Point(10, 51);
            this.skipTimeUntilCD.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.skipTimeUntilCD.Name = "skipTimeUntilCD";
            this.skipTimeUntilCD.Properties.Caption = "Пропустить попадание в заданное состояние детектора";
            this.skipTimeUntilCD.Size = new System.Drawing.Size(340, 23);
            this.skipTimeUntilCD.TabIndex = 1;
            // 
            // timeFiltrationEnabled
            // 
            this.timeFiltrationEnabled.Dock = System.Windows.Forms.DockStyle.Top;
            this.timeFiltrationEnabled.Location = new System.Drawing.Point(10, 31);
            this.timeFiltrationEnabled.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.timeFiltrationEnabled.Name = "timeFiltrationEnabled";
            this.timeFiltrationEnabled.Properties.Caption = "Пропустить попадание в заданную температуру блока детектирования";
            this.timeFiltrationEnabled.Size = new System.Drawing.Size(340, 20);
            this.timeFiltrationEnabled.TabIndex = 0;
            // 
            // timeFiltrationGCBox
            // 
            this.timeFiltrationGCBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timeFiltrationGCBox.Controls.Add(this.skipTimeUntilCD);
            this.timeFiltrationGCBox.Controls.Add(this.timeFiltrationEnabled);
            this.timeFiltrationGCBox.Controls.Add(this.experimentalFiltration);
            this.timeFiltrationGCBox.Location = new System.Drawing.Point(0, 0);
            this.timeFiltrationGCBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.timeFiltrationGCBox.Name = "timeFiltrationGCBox";
            this.timeFiltrationGCBox.Padding = new System.Windows.Forms.Padding(8);
            this.timeFiltrationGCBox.Size = new System.Drawing.Size(360, 104);
            this.timeFiltrationGCBox.TabIndex = 0;
            this.timeFiltrationGCBox.Text = "Временная фильтрация";
            // 
            // experimentalFiltration
            // 
            this.experimentalFiltration.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.experimentalFiltration.Location = new System.Drawing.Point(10, 74);
            this.experimentalFiltration.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.experimentalFiltration.Name = "experimentalFiltration";
            this.experimentalFiltration.Properties.Caption = "Пропустить показания при недошедшем детекторе";
            this.experimentalFiltration.Size = new System.Drawing.Size(340, 20);
            this.experimentalFiltration.TabIndex = 2;
            // 
            // filtOutlyGCBox
            // 
            this.filtOutlyGCBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filtOutlyGCBox.Controls.Add(this.ErrorNotIncrease);
            this.filtOutlyGCBox.Controls.Add(this.ErrorNotIncreaseCheckEdit);
            this.filtOutlyGCBox.Controls.Add(this.WhenDeviationEstimated);
            this.filtOutlyGCBox.Controls.Add(this.WhenDeviationEstimatedCheckEdit);
            this.filtOutlyGCBox.Controls.Add(this.SDValueMaxValueEdit);
            this.filtOutlyGCBox.Controls.Add(this.sdFiltOutlyEnabled);
            this.filtOutlyGCBox.Controls.Add(this.SDValueEdit);
            this.filtOutlyGCBox.Controls.Add(this.SDValueEditLabel);
            this.filtOutlyGCBox.Controls.Add(this.ValuesCountEdit);
            this.filtOutlyGCBox.Controls.Add(this.ValuesCountEditLabel);
            this.filtOutlyGCBox.Controls.Add(this.sdFiltrationEnabled);
            this.filtOutlyGCBox.Controls.Add(this.outlyFiltrationEnabled);
            this.filtOutlyGCBox.Controls.Add(this.timeFiltrationSettingsTabNav1);
            this.filtOutlyGCBox.Controls.Add(this.labelControl1);
            this.filtOutlyGCBox.Location = new System.Drawing.Point(0, 105);
            this.filtOutlyGCBox.Margin = new System.Windows.Forms.Padding(0);
            this.filtOutlyGCBox.Name = "filtOutlyGCBox";
            this.filtOutlyGCBox.Padding = new System.Windows.Forms.Padding(8);
            this.filtOutlyGCBox.Size = new System.Drawing.Size(360, 240);
            this.filtOutlyGCBox.TabIndex = 1;
            this.filtOutlyGCBox.Text = "Фильтрация выбросов";
            // 
            // ErrorNotIncrease
            // 
            this.ErrorNotIncrease.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ErrorNotIncrease.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bs, "sdFiltOutlyEnabled", true));
            this.ErrorNotIncrease.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            -2147483648});
            this.ErrorNotIncrease.Enabled = false;
            this.ErrorNotIncrease.Location = new System.Drawing.Point(278, 210);
            this.ErrorNotIncrease.Margin = new System.Windows.Forms.Padding(0);
            this.ErrorNotIncrease.Name = "ErrorNotIncrease";
            this.ErrorNotIncrease.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ErrorNotIncrease.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ErrorNotIncrease.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ErrorNotIncrease.Properties.Mask.EditMask = "\\d{1,2}[.,]\\d{1,2}";
            this.ErrorNotIncrease.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ErrorNotIncrease.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            -2147418112});
            this.ErrorNotIncrease.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.ErrorNotIncrease.Size = new System.Drawing.Size(72, 20);
            this.ErrorNotIncrease.TabIndex = 13;
            // 
            // ErrorNotIncreaseCheckEdit
            // 
            this.ErrorNotIncreaseCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ErrorNotIncreaseCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bs, "sdFiltOutlyEnabled", true));
            this.ErrorNotIncreaseCheckEdit.Location = new System.Drawing.Point(10, 210);
            this.ErrorNotIncreaseCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 1);
            this.ErrorNotIncreaseCheckEdit.Name = "ErrorNotIncreaseCheckEdit";
            this.ErrorNotIncreaseCheckEdit.Properties.Caption = "Пропустить показания, когда разница температур понижается не больше заданной вел" +
    "ичины";
            this.ErrorNotIncreaseCheckEdit.Size = new System.Drawing.Size(264, 20);
            this.ErrorNotIncreaseCheckEdit.TabIndex = 12;
            this.ErrorNotIncreaseCheckEdit.CheckedChanged += new System.EventHandler(this.ErrorNotIncreaseCheckChanged);
            // 
            // WhenDeviationEstimated
            // 
            this.WhenDeviationEstimated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.WhenDeviationEstimated.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bs, "sdFiltOutlyEnabled", true));
            this.WhenDeviationEstimated.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            this.WhenDeviationEstimated.Enabled = false;
            this.WhenDeviationEstimated.Location = new System.Drawing.Point(278, 186);
            this.WhenDeviationEstimated.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.WhenDeviationEstimated.Name = "WhenDeviationEstimated";
            this.WhenDeviationEstimated.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.WhenDeviationEstimated.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.WhenDeviationEstimated.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.WhenDeviationEstimated.Properties.Mask.EditMask = "\\d{1,2}[.,]\\d{1,2}";
            this.WhenDeviationEstimated.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.WhenDeviationEstimated.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.WhenDeviationEstimated.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.WhenDeviationEstimated.Size = new System.Drawing.Size(72, 20);
            this.WhenDeviationEstimated.TabIndex = 11;
            // 
            // WhenDeviationEstimatedCheckEdit
            // 
            this.WhenDeviationEstimatedCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WhenDeviationEstimatedCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bs, "sdFiltOutlyEnabled", true));
            this.WhenDeviationEstimatedCheckEdit.Location = new System.Drawing.Point(10, 186);
            this.WhenDeviationEstimatedCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 5);
            this.WhenDeviationEstimatedCheckEdit.Name = "WhenDeviationEstimatedCheckEdit";
            this.WhenDeviationEstimatedCheckEdit.Properties.Caption = "Пропустить временной интервал при разнице температур больше заданной";
            this.WhenDeviationEstimatedCheckEdit.Size = new System.Drawing.Size(264, 20);
            this.WhenDeviationEstimatedCheckEdit.TabIndex = 10;
            this.WhenDeviationEstimatedCheckEdit.CheckedChanged += new System.EventHandler(this.WhenDeviationEstimatedCheckChanged);
            // 
            // SDValueMaxValueEdit
            // 
            this.SDValueMaxValueEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SDValueMaxValueEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bs, "sdFiltOutlyEnabled", true));
            this.SDValueMaxValueEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.SDValueMaxValueEdit.Enabled = false;
            this.SDValueMaxValueEdit.Location = new System.Drawing.Point(278, 162);
            this.SDValueMaxValueEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.SDValueMaxValueEdit.Name = "SDValueMaxValueEdit";
            this.SDValueMaxValueEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.SDValueMaxValueEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SDValueMaxValueEdit.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SDValueMaxValueEdit.Properties.Mask.EditMask = "\\d{1,2}[.,]\\d{1,2}";
            this.SDValueMaxValueEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.SDValueMaxValueEdit.Properties.MaxValue = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.SDValueMaxValueEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.SDValueMaxValueEdit.Size = new System.Drawing.Size(72, 20);
            this.SDValueMaxValueEdit.TabIndex = 9;
            // 
            // sdFiltOutlyEnabled
            // 
            this.sdFiltOutlyEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sdFiltOutlyEnabled.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bs, "sdFiltOutlyEnabled", true));
            this.sdFiltOutlyEnabled.Location = new System.Drawing.Point(10, 162);
            this.sdFiltOutlyEnabled.Margin = new System.Windows.Forms.Padding(0, 0, 4, 5);
            this.sdFiltOutlyEnabled.Name = "sdFiltOutlyEnabled";
            this.sdFiltOutlyEnabled.Properties.Caption = "Пропускать выбросы выше значения";
            this.sdFiltOutlyEnabled.Size = new System.Drawing.Size(264, 20);
            this.sdFiltOutlyEnabled.TabIndex = 8;
            this.sdFiltOutlyEnabled.CheckedChanged += new System.EventHandler(this.sdFiltOutlyCheckChanged);
            // 
            // SDValueEdit
            // 
            this.SDValueEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SDValueEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bs, "sdFiltOutlyEnabled", true));
            this.SDValueEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.SDValueEdit.Enabled = false;
            this.SDValueEdit.Location = new System.Drawing.Point(278, 133);
            this.SDValueEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.SDValueEdit.Name = "SDValueEdit";
            this.SDValueEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.SDValueEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.SDValueEdit.Properties.Mask.EditMask = "\\d{1,3}";
            this.SDValueEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.SDValueEdit.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.SDValueEdit.Size = new System.Drawing.Size(72, 20);
            this.SDValueEdit.TabIndex = 7;
            // 
            // SDValueEditLabel
            // 
            this.SDValueEditLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SDValueEditLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.SDValueEditLabel.Enabled = false;
            this.SDValueEditLabel.Location = new System.Drawing.Point(22, 133);
            this.SDValueEditLabel.Margin = new System.Windows.Forms.Padding(12, 0, 4, 9);
            this.SDValueEditLabel.Name = "SDValueEditLabel";
            this.SDValueEditLabel.Size = new System.Drawing.Size(252, 20);
            this.SDValueEditLabel.TabIndex = 6;
            this.SDValueEditLabel.Text = "Значение собственного СКО (в 0.1 °С)";
            // 
            // ValuesCountEdit
            // 
            this.ValuesCountEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ValuesCountEdit.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bs, "sdFiltOutlyEnabled", true));
            this.ValuesCountEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ValuesCountEdit.Enabled = false;
            this.ValuesCountEdit.Location = new System.Drawing.Point(278, 109);
            this.ValuesCountEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.ValuesCountEdit.Name = "ValuesCountEdit";
            this.ValuesCountEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ValuesCountEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ValuesCountEdit.Properties.Mask.EditMask = "\\d{1,3}";
            this.ValuesCountEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ValuesCountEdit.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.ValuesCountEdit.Size = new System.Drawing.Size(72, 20);
            this.ValuesCountEdit.TabIndex = 5;
            // 
            // ValuesCountEditLabel
            // 
            this.ValuesCountEditLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ValuesCountEditLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.ValuesCountEditLabel.Enabled = false;
            this.ValuesCountEditLabel.Location = new System.Drawing.Point(22, 109);
            this.ValuesCountEditLabel.Margin = new System.Windows.Forms.Padding(12, 0, 4, 4);
            this.ValuesCountEditLabel.Name = "ValuesCountEditLabel";
            this.ValuesCountEditLabel.Size = new System.Drawing.Size(252, 20);
            this.ValuesCountEditLabel.TabIndex = 4;
            this.ValuesCountEditLabel.Text = "Количество измерений для определения СКО";
            // 
            // sdFiltrationEnabled
            // 
            this.sdFiltrationEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sdFiltrationEnabled.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bs, "sdFiltOutlyEnabled", true));
            this.sdFiltrationEnabled.Location = new System.Drawing.Point(10, 85);
            this.sdFiltrationEnabled.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.sdFiltrationEnabled.Name = "sdFiltrationEnabled";
            this.sdFiltrationEnabled.Properties.Caption = "";
            this.sdFiltrationEnabled.Size = new System.Drawing.Size(340, 20);
            this.sdFiltrationEnabled.TabIndex = 3;
            this.sdFiltrationEnabled.CheckedChanged += new System.EventHandler(this.FilterSettingsEditProperChange);
            // 
            // outlyFiltrationEnabled
            // 
            this.outlyFiltrationEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.outlyFiltrationEnabled.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bs, "sdFiltOutlyEnabled", true));
            this.outlyFiltrationEnabled.Location = new System.Drawing.Point(10, 61);
            this.outlyFiltrationEnabled.Margin = new System.Windows.Forms.Padding(0, 20, 0, 5);
            this.outlyFiltrationEnabled.Name = "outlyFiltrationEnabled";
            this.outlyFiltrationEnabled.Properties.Caption = "";
            this.outlyFiltrationEnabled.Size = new System.Drawing.Size(340, 20);
            this.outlyFiltrationEnabled.TabIndex = 2;
            // 
            // timeFiltrationSettingsTabNav1
            // 
            this.timeFiltrationSettingsTabNav1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.timeFiltrationSettingsTabNav1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.timeFiltrationSettingsTabNav1.Controls.Add(this.timeFiltrationSW);
            this.timeFiltrationSettingsTabNav1.Controls.Add(this.timeFiltrationSWLabel1);
            this.timeFiltrationSettingsTabNav1.Controls.Add(this.timeFiltrationSWLabel2);
            this.timeFiltrationSettingsTabNav1.Location = new System.Drawing.Point(206, 29);
            this.timeFiltrationSettingsTabNav1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.timeFiltrationSettingsTabNav1.Name = "timeFiltrationSettingsTabNav1";
            this.timeFiltrationSettingsTabNav1.Size = new System.Drawing.Size(144, 28);
            this.timeFiltrationSettingsTabNav1.TabIndex = 1;
            // 
            // timeFiltrationSW
            // 
            this.timeFiltrationSW.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "CheckoutWindow", true));
            this.timeFiltrationSW.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeFiltrationSW.EditValue = 1;
            this.timeFiltrationSW.Location = new System.Drawing.Point(20, 0);
            this.timeFiltrationSW.Margin = new System.Windows.Forms.Padding(0);
            this.timeFiltrationSW.Name = "timeFiltrationSW";
            this.timeFiltrationSW.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.timeFiltrationSW.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.timeFiltrationSW.Properties.LargeChange = 2;
            this.timeFiltrationSW.Properties.Maximum = 7;
            this.timeFiltrationSW.Properties.Minimum = 1;
            this.timeFiltrationSW.Size = new System.Drawing.Size(104, 28);
            this.timeFiltrationSW.TabIndex = 1;
            this.timeFiltrationSW.Value = 1;
            // 
            // timeFiltrationSWLabel1
            // 
            this.timeFiltrationSWLabel1.Appearance.Options.UseTextOptions = true;
            this.timeFiltrationSWLabel1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.timeFiltrationSWLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.timeFiltrationSWLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.timeFiltrationSWLabel1.Location = new System.Drawing.Point(124, 0);
            this.timeFiltrationSWLabel1.Name = "timeFiltrationSWLabel1";
            this.timeFiltrationSWLabel1.Size = new System.Drawing.Size(20, 28);
            this.timeFiltrationSWLabel1.TabIndex = 2;
            this.timeFiltrationSWLabel1.Text = "1";
            // 
            // timeFiltrationSWLabel2
            // 
            this.timeFiltrationSWLabel2.Appearance.Options.UseTextOptions = true;
            this.timeFiltrationSWLabel2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.timeFiltrationSWLabel2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.timeFiltrationSWLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.timeFiltrationSWLabel2.Location = new System.Drawing.Point(0, 0);
            this.timeFiltrationSWLabel2.Name = "timeFiltrationSWLabel2";
            this.timeFiltrationSWLabel2.Size = new System.Drawing.Size(20, 28);
            this.timeFiltrationSWLabel2.TabIndex = 0;
            this.timeFiltrationSWLabel2.Text = "60+";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(13, 29);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(193, 28);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Количество временных интервалов для рассмотрения";
            // 
            // DeviceDataHandlerGrpIndOptFiltrationSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.timeFiltrationGCBox);
            this.Controls.Add(this.filtOutlyGCBox);
            this.Name = "DeviceDataHandlerGrpIndOptFiltrationSheet";
            this.Size = new System.Drawing.Size(360, 381);
            this.Text = "Фильтрация показаний";
            this.SetControlSettings += FiltrationSheetControlSettings;
            this.GetControlSettings += FiltrationSheetGetControlSettings;
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skipTimeUntilCD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeFiltrationEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeFiltrationGCBox)).EndInit();
            this.timeFiltrationGCBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.experimentalFiltration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtOutlyGCBox)).EndInit();
            this.filtOutlyGCBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorNotIncrease.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorNotIncreaseCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WhenDeviationEstimated.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WhenDeviationEstimatedCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SDValueMaxValueEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFiltOutlyEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SDValueEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValuesCountEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFiltrationEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outlyFiltrationEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeFiltrationSettingsTabNav1)).EndInit();
            this.timeFiltrationSettingsTabNav1.ResumeLayout(false);
            this.timeFiltrationSettingsTabNav1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeFiltrationSW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeFiltrationSW)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
