namespace AutoGraphReports.UI
{
    partial class AddSheduledTaskForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSheduledTaskForm));
            this.repositoryItemImageComboBoxError = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.panelMain = new DevExpress.XtraEditors.PanelControl();
            this.labelTimesHint = new DevExpress.XtraEditors.LabelControl();
            this.textSheduleTimes = new DevExpress.XtraEditors.TextEdit();
            this.panelExport = new DevExpress.XtraEditors.PanelControl();
            this.emailSettingsButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkBoxArchive = new DevExpress.XtraEditors.CheckEdit();
            this.labelEmailAddresses = new DevExpress.XtraEditors.LabelControl();
            this.textBoxEmailAddresses = new DevExpress.XtraEditors.TextEdit();
            this.labelProcessedDir = new DevExpress.XtraEditors.LabelControl();
            this.textBoxProcessedDir = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonApply = new DevExpress.XtraEditors.SimpleButton();
            this.panelShedule = new DevExpress.XtraEditors.PanelControl();
            this.popupContainerMonthDays = new DevExpress.XtraEditors.PopupContainerControl();
            this.listTimes = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.popupMonthDays = new DevExpress.XtraEditors.PopupContainerEdit();
            this.radioSheduleByMonths = new DevExpress.XtraEditors.CheckEdit();
            this.checkWeekDay6 = new DevExpress.XtraEditors.CheckEdit();
            this.checkWeekDay5 = new DevExpress.XtraEditors.CheckEdit();
            this.checkWeekDay4 = new DevExpress.XtraEditors.CheckEdit();
            this.checkWeekDay3 = new DevExpress.XtraEditors.CheckEdit();
            this.checkWeekDay1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkWeekDay2 = new DevExpress.XtraEditors.CheckEdit();
            this.checkWeekDay0 = new DevExpress.XtraEditors.CheckEdit();
            this.labelDays = new DevExpress.XtraEditors.LabelControl();
            this.checkEveryDecimal = new DevExpress.XtraEditors.SpinEdit();
            this.radioSheduleByWeeks = new DevExpress.XtraEditors.CheckEdit();
            this.radioSheduleByDays = new DevExpress.XtraEditors.CheckEdit();
            this.labelSheduleTimes = new DevExpress.XtraEditors.LabelControl();
            this.textTaskName = new DevExpress.XtraEditors.TextEdit();
            this.labelTaskName = new DevExpress.XtraEditors.LabelControl();
            this.panelReports = new DevExpress.XtraEditors.PanelControl();
            this.deleteSmth = new DevExpress.XtraEditors.SimpleButton();
            this.sheduleAddReport = new DevExpress.XtraEditors.SimpleButton();
            this.sheduleEditReport = new DevExpress.XtraEditors.SimpleButton();
            this.gridSReports = new DevExpress.XtraGrid.GridControl();
            this.gridViewSReports = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnError = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.errorTooltip = new DevExpress.Utils.ToolTipController(this.components);
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textSheduleTimes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelExport)).BeginInit();
            this.panelExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxArchive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxEmailAddresses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxProcessedDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelShedule)).BeginInit();
            this.panelShedule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerMonthDays)).BeginInit();
            this.popupContainerMonthDays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listTimes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMonthDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioSheduleByMonths.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWeekDay6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWeekDay5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWeekDay4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWeekDay3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWeekDay1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWeekDay2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWeekDay0.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEveryDecimal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioSheduleByWeeks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioSheduleByDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTaskName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelReports)).BeginInit();
            this.panelReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSReports)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemImageComboBoxError
            // 
            this.repositoryItemImageComboBoxError.AutoHeight = false;
            this.repositoryItemImageComboBoxError.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxError.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", true, 6)});
            this.repositoryItemImageComboBoxError.Name = "repositoryItemImageComboBoxError";
            this.repositoryItemImageComboBoxError.SmallImages = this.imageCollection;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "");
            this.imageCollection.Images.SetKeyName(1, "");
            this.imageCollection.Images.SetKeyName(2, "");
            this.imageCollection.Images.SetKeyName(3, "");
            this.imageCollection.Images.SetKeyName(4, "");
            this.imageCollection.Images.SetKeyName(5, "");
            this.imageCollection.Images.SetKeyName(6, "");
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.labelTimesHint);
            this.panelMain.Controls.Add(this.textSheduleTimes);
            this.panelMain.Controls.Add(this.panelExport);
            this.panelMain.Controls.Add(this.buttonCancel);
            this.panelMain.Controls.Add(this.buttonApply);
            this.panelMain.Controls.Add(this.panelShedule);
            this.panelMain.Controls.Add(this.labelSheduleTimes);
            this.panelMain.Controls.Add(this.textTaskName);
            this.panelMain.Controls.Add(this.labelTaskName);
            this.panelMain.Controls.Add(this.panelReports);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(664, 562);
            this.panelMain.TabIndex = 0;
            // 
            // labelTimesHint
            // 
            this.labelTimesHint.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelTimesHint.Appearance.Font = new System.Drawing.Font("", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.labelTimesHint.Appearance.Options.UseFont = true;
            this.labelTimesHint.Location = new System.Drawing.Point(299, 71);
            this.labelTimesHint.Name = "labelTimesHint";
            this.labelTimesHint.Size = new System.Drawing.Size(168, 11);
            this.labelTimesHint.TabIndex = 71;
            this.labelTimesHint.Text = "";
            // 
            // textSheduleTimes
            // 
            this.textSheduleTimes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textSheduleTimes.Location = new System.Drawing.Point(127, 47);
            this.textSheduleTimes.Name = "textSheduleTimes";
            this.textSheduleTimes.Size = new System.Drawing.Size(502, 20);
            this.textSheduleTimes.TabIndex = 70;
            this.textSheduleTimes.Validating += new System.ComponentModel.CancelEventHandler(this.textSheduleTimes_Validating);
            this.textSheduleTimes.Validated += new System.EventHandler(this.textSheduleTimes_Validated);
            // 
            // panelExport
            // 
            this.panelExport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelExport.Controls.Add(this.emailSettingsButton);
            this.panelExport.Controls.Add(this.checkBoxArchive);
            this.panelExport.Controls.Add(this.labelEmailAddresses);
            this.panelExport.Controls.Add(this.textBoxEmailAddresses);
            this.panelExport.Controls.Add(this.labelProcessedDir);
            this.panelExport.Controls.Add(this.textBoxProcessedDir);
            this.panelExport.Location = new System.Drawing.Point(0, 203);
            this.panelExport.Name = "panelExport";
            this.panelExport.Size = new System.Drawing.Size(664, 95);
            this.panelExport.TabIndex = 69;
            // 
            // emailSettingsButton
            // 
            this.emailSettingsButton.Location = new System.Drawing.Point(360, 67);
            this.emailSettingsButton.Name = "emailSettingsButton";
            this.emailSettingsButton.Size = new System.Drawing.Size(136, 21);
            this.emailSettingsButton.TabIndex = 5;
            this.emailSettingsButton.Text = "";
            this.emailSettingsButton.Click += new System.EventHandler(this.emailSettingsButton_Click);
            // 
            // checkBoxArchive
            // 
            this.checkBoxArchive.Location = new System.Drawing.Point(148, 68);
            this.checkBoxArchive.Name = "checkBoxArchive";
            this.checkBoxArchive.Properties.Caption = "";
            this.checkBoxArchive.Size = new System.Drawing.Size(206, 20);
            this.checkBoxArchive.TabIndex = 4;
            this.checkBoxArchive.CheckedChanged += new System.EventHandler(this.checkBoxArchive_CheckedChanged);
            // 
            // labelEmailAddresses
            // 
            this.labelEmailAddresses.Appearance.Options.UseTextOptions = true;
            this.labelEmailAddresses.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelEmailAddresses.Location = new System.Drawing.Point(24, 42);
            this.labelEmailAddresses.Name = "labelEmailAddresses";
            this.labelEmailAddresses.Size = new System.Drawing.Size(112, 26);
            this.labelEmailAddresses.TabIndex = 3;
            this.labelEmailAddresses.Text = "";
            // 
            // textBoxEmailAddresses
            // 
            this.textBoxEmailAddresses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEmailAddresses.Location = new System.Drawing.Point(151, 43);
            this.textBoxEmailAddresses.Name = "textBoxEmailAddresses";
            this.textBoxEmailAddresses.Size = new System.Drawing.Size(478, 20);
            this.textBoxEmailAddresses.TabIndex = 2;
            this.textBoxEmailAddresses.EditValueChanged += new System.EventHandler(this.textEmailTo_EditValueChanged);
            // 
            // labelProcessedDir
            // 
            this.labelProcessedDir.Location = new System.Drawing.Point(24, 16);
            this.labelProcessedDir.Name = "labelProcessedDir";
            this.labelProcessedDir.Size = new System.Drawing.Size(82, 13);
            this.labelProcessedDir.TabIndex = 1;
            this.labelProcessedDir.Text = "";
            // 
            // textBoxProcessedDir
            // 
            this.textBoxProcessedDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxProcessedDir.Location = new System.Drawing.Point(151, 13);
            this.textBoxProcessedDir.Name = "textBoxProcessedDir";
            this.textBoxProcessedDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textBoxProcessedDir.Size = new System.Drawing.Size(479, 20);
            this.textBoxProcessedDir.TabIndex = 0;
            this.textBoxProcessedDir.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textBoxProcessedDir_ButtonClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(348, 527);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 67;
            this.buttonCancel.Text = "";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonApply.Location = new System.Drawing.Point(241, 527);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 66;
            this.buttonApply.Text = "";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // panelShedule
            // 
            this.panelShedule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelShedule.Controls.Add(this.popupContainerMonthDays);
            this.panelShedule.Controls.Add(this.popupMonthDays);
            this.panelShedule.Controls.Add(this.radioSheduleByMonths);
            this.panelShedule.Controls.Add(this.checkWeekDay6);
            this.panelShedule.Controls.Add(this.checkWeekDay5);
            this.panelShedule.Controls.Add(this.checkWeekDay4);
            this.panelShedule.Controls.Add(this.checkWeekDay3);
            this.panelShedule.Controls.Add(this.checkWeekDay1);
            this.panelShedule.Controls.Add(this.checkWeekDay2);
            this.panelShedule.Controls.Add(this.checkWeekDay0);
            this.panelShedule.Controls.Add(this.labelDays);
            this.panelShedule.Controls.Add(this.checkEveryDecimal);
            this.panelShedule.Controls.Add(this.radioSheduleByWeeks);
            this.panelShedule.Controls.Add(this.radioSheduleByDays);
            this.panelShedule.Location = new System.Drawing.Point(0, 94);
            this.panelShedule.Name = "panelShedule";
            this.panelShedule.Size = new System.Drawing.Size(664, 110);
            this.panelShedule.TabIndex = 65;
            // 
            // popupContainerMonthDays
            // 
            this.popupContainerMonthDays.Controls.Add(this.listTimes);
            this.popupContainerMonthDays.Location = new System.Drawing.Point(331, 26);
            this.popupContainerMonthDays.Name = "popupContainerMonthDays";
            this.popupContainerMonthDays.Size = new System.Drawing.Size(123, 48);
            this.popupContainerMonthDays.TabIndex = 67;
            // 
            // listTimes
            // 
            this.listTimes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.listTimes.CheckOnClick = true;
            this.listTimes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listTimes.Location = new System.Drawing.Point(0, 0);
            this.listTimes.MultiColumn = true;
            this.listTimes.Name = "listTimes";
            this.listTimes.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listTimes.Size = new System.Drawing.Size(123, 48);
            this.listTimes.TabIndex = 66;
            this.listTimes.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.listTimes_ItemCheck);
            // 
            // popupMonthDays
            // 
            this.popupMonthDays.Location = new System.Drawing.Point(186, 78);
            this.popupMonthDays.Name = "popupMonthDays";
            this.popupMonthDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popupMonthDays.Properties.PopupControl = this.popupContainerMonthDays;
            this.popupMonthDays.Properties.PopupSizeable = false;
            this.popupMonthDays.Properties.ShowPopupCloseButton = false;
            this.popupMonthDays.Properties.ShowPopupShadow = false;
            this.popupMonthDays.Size = new System.Drawing.Size(268, 20);
            this.popupMonthDays.TabIndex = 57;
            // 
            // radioSheduleByMonths
            // 
            this.radioSheduleByMonths.Location = new System.Drawing.Point(14, 78);
            this.radioSheduleByMonths.Name = "radioSheduleByMonths";
            this.radioSheduleByMonths.Properties.Caption = "";
            this.radioSheduleByMonths.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioSheduleByMonths.Properties.RadioGroupIndex = 0;
            this.radioSheduleByMonths.Size = new System.Drawing.Size(166, 20);
            this.radioSheduleByMonths.TabIndex = 56;
            this.radioSheduleByMonths.TabStop = false;
            this.radioSheduleByMonths.CheckedChanged += new System.EventHandler(this.checkSheduleByTime_CheckedChanged);
            // 
            // checkWeekDay6
            // 
            this.checkWeekDay6.Location = new System.Drawing.Point(266, 55);
            this.checkWeekDay6.Name = "checkWeekDay6";
            this.checkWeekDay6.Properties.Caption = "";
            this.checkWeekDay6.Size = new System.Drawing.Size(37, 20);
            this.checkWeekDay6.TabIndex = 55;
            this.checkWeekDay6.Tag = "";
            this.checkWeekDay6.CheckedChanged += new System.EventHandler(this.checkShedulByTimeAddWeek_CheckedChanged);
            // 
            // checkWeekDay5
            // 
            this.checkWeekDay5.Location = new System.Drawing.Point(227, 55);
            this.checkWeekDay5.Name = "checkWeekDay5";
            this.checkWeekDay5.Properties.Caption = "";
            this.checkWeekDay5.Size = new System.Drawing.Size(37, 20);
            this.checkWeekDay5.TabIndex = 54;
            this.checkWeekDay5.Tag = "";
            this.checkWeekDay5.CheckedChanged += new System.EventHandler(this.checkShedulByTimeAddWeek_CheckedChanged);
            // 
            // checkWeekDay4
            // 
            this.checkWeekDay4.Location = new System.Drawing.Point(188, 55);
            this.checkWeekDay4.Name = "checkWeekDay4";
            this.checkWeekDay4.Properties.Caption = "";
            this.checkWeekDay4.Size = new System.Drawing.Size(37, 20);
            this.checkWeekDay4.TabIndex = 53;
            this.checkWeekDay4.Tag = "";
            this.checkWeekDay4.CheckedChanged += new System.EventHandler(this.checkShedulByTimeAddWeek_CheckedChanged);
            // 
            // checkWeekDay3
            // 
            this.checkWeekDay3.Location = new System.Drawing.Point(149, 55);
            this.checkWeekDay3.Name = "checkWeekDay3";
            this.checkWeekDay3.Properties.Caption = "";
            this.checkWeekDay3.Size = new System.Drawing.Size(37, 20);
            this.checkWeekDay3.TabIndex = 52;
            this.checkWeekDay3.Tag = "";
            this.checkWeekDay3.CheckedChanged += new System.EventHandler(this.checkShedulByTimeAddWeek_CheckedChanged);
            // 
            // checkWeekDay1
            // 
            this.checkWeekDay1.Location = new System.Drawing.Point(71, 55);
            this.checkWeekDay1.Name = "checkWeekDay1";
            this.checkWeekDay1.Properties.Caption = "";
            this.checkWeekDay1.Size = new System.Drawing.Size(37, 20);
            this.checkWeekDay1.TabIndex = 51;
            this.checkWeekDay1.Tag = "";
            this.checkWeekDay1.CheckedChanged += new System.EventHandler(this.checkShedulByTimeAddWeek_CheckedChanged);
            // 
            // checkWeekDay2
            // 
            this.checkWeekDay2.Location = new System.Drawing.Point(110, 55);
            this.checkWeekDay2.Name = "checkWeekDay2";
            this.checkWeekDay2.Properties.Caption = "";
            this.checkWeekDay2.Size = new System.Drawing.Size(37, 20);
            this.checkWeekDay2.TabIndex = 50;
            this.checkWeekDay2.Tag = "";
            this.checkWeekDay2.CheckedChanged += new System.EventHandler(this.checkShedulByTimeAddWeek_CheckedChanged);
            // 
            // checkWeekDay0
            // 
            this.checkWeekDay0.Location = new System.Drawing.Point(32, 55);
            this.checkWeekDay0.Name = "checkWeekDay0";
            this.checkWeekDay0.Properties.Caption = "";
            this.checkWeekDay0.Size = new System.Drawing.Size(37, 20);
            this.checkWeekDay0.TabIndex = 49;
            this.checkWeekDay0.Tag = "";
            this.checkWeekDay0.CheckedChanged += new System.EventHandler(this.checkShedulByTimeAddWeek_CheckedChanged);
            // 
            // labelDays
            // 
            this.labelDays.Location = new System.Drawing.Point(192, 14);
            this.labelDays.Name = "labelDays";
            this.labelDays.Size = new System.Drawing.Size(23, 13);
            this.labelDays.TabIndex = 48;
            this.labelDays.Text = "";
            // 
            // checkEveryDecimal
            // 
            this.checkEveryDecimal.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.checkEveryDecimal.Location = new System.Drawing.Point(140, 11);
            this.checkEveryDecimal.Name = "checkEveryDecimal";
            this.checkEveryDecimal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.checkEveryDecimal.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.checkEveryDecimal.Properties.Mask.EditMask = "";
            this.checkEveryDecimal.Properties.MaxValue = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.checkEveryDecimal.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.checkEveryDecimal.Size = new System.Drawing.Size(44, 20);
            this.checkEveryDecimal.TabIndex = 47;
            this.checkEveryDecimal.EditValueChanged += new System.EventHandler(this.textSheduleTimesDec_EditValueChanged);
            // 
            // radioSheduleByWeeks
            // 
            this.radioSheduleByWeeks.Location = new System.Drawing.Point(14, 34);
            this.radioSheduleByWeeks.Name = "radioSheduleByWeeks";
            this.radioSheduleByWeeks.Properties.Caption = "";
            this.radioSheduleByWeeks.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioSheduleByWeeks.Properties.RadioGroupIndex = 0;
            this.radioSheduleByWeeks.Size = new System.Drawing.Size(166, 20);
            this.radioSheduleByWeeks.TabIndex = 46;
            this.radioSheduleByWeeks.TabStop = false;
            this.radioSheduleByWeeks.CheckedChanged += new System.EventHandler(this.checkSheduleByTime_CheckedChanged);
            // 
            // radioSheduleByDays
            // 
            this.radioSheduleByDays.EditValue = true;
            this.radioSheduleByDays.Location = new System.Drawing.Point(14, 11);
            this.radioSheduleByDays.Name = "radioSheduleByDays";
            this.radioSheduleByDays.Properties.Caption = "";
            this.radioSheduleByDays.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioSheduleByDays.Properties.RadioGroupIndex = 0;
            this.radioSheduleByDays.Size = new System.Drawing.Size(129, 20);
            this.radioSheduleByDays.TabIndex = 45;
            this.radioSheduleByDays.CheckedChanged += new System.EventHandler(this.checkSheduleByTime_CheckedChanged);
            // 
            // labelSheduleTimes
            // 
            this.labelSheduleTimes.Location = new System.Drawing.Point(24, 50);
            this.labelSheduleTimes.Name = "labelSheduleTimes";
            this.labelSheduleTimes.Size = new System.Drawing.Size(66, 13);
            this.labelSheduleTimes.TabIndex = 62;
            this.labelSheduleTimes.Text = "";
            // 
            // textTaskName
            // 
            this.textTaskName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textTaskName.Location = new System.Drawing.Point(127, 19);
            this.textTaskName.Name = "textTaskName";
            this.textTaskName.Size = new System.Drawing.Size(502, 20);
            this.textTaskName.TabIndex = 1;
            this.textTaskName.EditValueChanged += new System.EventHandler(this.textBoxTaskName_EditValueChanged);
            // 
            // labelTaskName
            // 
            this.labelTaskName.Location = new System.Drawing.Point(24, 22);
            this.labelTaskName.Name = "labelTaskName";
            this.labelTaskName.Size = new System.Drawing.Size(55, 13);
            this.labelTaskName.TabIndex = 0;
            this.labelTaskName.Text = "";
            // 
            // panelReports
            // 
            this.panelReports.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelReports.Controls.Add(this.deleteSmth);
            this.panelReports.Controls.Add(this.sheduleAddReport);
            this.panelReports.Controls.Add(this.sheduleEditReport);
            this.panelReports.Controls.Add(this.gridSReports);
            this.panelReports.Location = new System.Drawing.Point(0, 298);
            this.panelReports.Name = "panelReports";
            this.panelReports.Size = new System.Drawing.Size(664, 211);
            this.panelReports.TabIndex = 68;
            // 
            // deleteSmth
            // 
            this.deleteSmth.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.deleteSmth.ImageOptions.ImageIndex = 4;
            this.deleteSmth.ImageOptions.ImageList = this.imageCollection;
            this.deleteSmth.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.deleteSmth.Location = new System.Drawing.Point(635, 123);
            this.deleteSmth.Name = "deleteSmth";
            this.deleteSmth.Size = new System.Drawing.Size(24, 24);
            this.deleteSmth.TabIndex = 4;
            this.deleteSmth.ToolTip = "";
            this.deleteSmth.Click += new System.EventHandler(this.deleteSmth_Click);
            // 
            // sheduleAddReport
            // 
            this.sheduleAddReport.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.sheduleAddReport.ImageOptions.ImageIndex = 0;
            this.sheduleAddReport.ImageOptions.ImageList = this.imageCollection;
            this.sheduleAddReport.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.sheduleAddReport.Location = new System.Drawing.Point(635, 63);
            this.sheduleAddReport.Name = "sheduleAddReport";
            this.sheduleAddReport.Size = new System.Drawing.Size(24, 24);
            this.sheduleAddReport.TabIndex = 2;
            this.sheduleAddReport.ToolTip = "";
            this.sheduleAddReport.Click += new System.EventHandler(this.sheduleAddReport_Click);
            // 
            // sheduleEditReport
            // 
            this.sheduleEditReport.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.sheduleEditReport.ImageOptions.ImageIndex = 2;
            this.sheduleEditReport.ImageOptions.ImageList = this.imageCollection;
            this.sheduleEditReport.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.sheduleEditReport.Location = new System.Drawing.Point(635, 93);
            this.sheduleEditReport.Name = "sheduleEditReport";
            this.sheduleEditReport.Size = new System.Drawing.Size(24, 24);
            this.sheduleEditReport.TabIndex = 3;
            this.sheduleEditReport.ToolTip = "";
            this.sheduleEditReport.Click += new System.EventHandler(this.sheduleEditReport_Click);
            // 
            // gridSReports
            // 
            this.gridSReports.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSReports.Location = new System.Drawing.Point(2, 0);
            this.gridSReports.MainView = this.gridViewSReports;
            this.gridSReports.Name = "gridSReports";
            this.gridSReports.Size = new System.Drawing.Size(627, 210);
            this.gridSReports.TabIndex = 1;
            this.gridSReports.ToolTipController = this.errorTooltip;
            this.gridSReports.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSReports});
            this.gridSReports.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewSReports_MouseMove);
            // 
            // gridViewSReports
            // 
            this.gridViewSReports.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnError,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6});
            this.gridViewSReports.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewSReports.GridControl = this.gridSReports;
            this.gridViewSReports.Images = this.imageCollection;
            this.gridViewSReports.Name = "gridViewSReports";
            this.gridViewSReports.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSReports.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSReports.OptionsBehavior.Editable = false;
            this.gridViewSReports.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewSReports.OptionsCustomization.AllowFilter = false;
            this.gridViewSReports.OptionsCustomization.AllowGroup = false;
            this.gridViewSReports.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewSReports.OptionsCustomization.AllowSort = false;
            this.gridViewSReports.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewSReports.OptionsDetail.ShowDetailTabs = false;
            this.gridViewSReports.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewSReports.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridViewSReports.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewSReports.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridViewSReports.OptionsView.ShowGroupPanel = false;
            this.gridViewSReports.OptionsView.ShowIndicator = false;
            this.gridViewSReports.OptionsView.ShowViewCaption = true;
            this.gridViewSReports.ViewCaption = "";
            this.gridViewSReports.DoubleClick += new System.EventHandler(this.gridViewSReports_DoubleClick);
            // 
            // columnError
            // 
            this.columnError.ColumnEdit = this.repositoryItemImageComboBoxError;
            this.columnError.FieldName = "";
            this.columnError.Name = "columnError";
            this.columnError.OptionsColumn.ShowCaption = false;
            this.columnError.Visible = true;
            this.columnError.VisibleIndex = 0;
            this.columnError.Width = 20;
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn1.Caption = "";
            this.gridColumn1.FieldName = "";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 159;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.Caption = "";
            this.gridColumn2.FieldName = "";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 2;
            this.gridColumn2.Width = 215;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.Caption = "";
            this.gridColumn3.FieldName = "";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 3;
            this.gridColumn3.Width = 69;
            // 
            // gridColumn4
            // 
            this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn4.Caption = "";
            this.gridColumn4.FieldName = "";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 4;
            this.gridColumn4.Width = 72;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "";
            this.gridColumn5.FieldName = "";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 5;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "";
            this.gridColumn6.FieldName = "";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 6;
            // 
            // errorTooltip
            // 
            this.errorTooltip.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            this.errorTooltip.ImageList = this.imageCollection;
            this.errorTooltip.InitialDelay = 5000;
            // 
            // AddSheduledTaskForm
            // 
            this.AcceptButton = this.buttonApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(664, 562);
            this.Controls.Add(this.panelMain);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddSheduledTaskForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Shown += new System.EventHandler(this.AddSheduledTaskForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textSheduleTimes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelExport)).EndInit();
            this.panelExport.ResumeLayout(false);
            this.panelExport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxArchive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxEmailAddresses.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxProcessedDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelShedule)).EndInit();
            this.panelShedule.ResumeLayout(false);
            this.panelShedule.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerMonthDays)).EndInit();
            this.popupContainerMonthDays.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listTimes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMonthDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioSheduleByMonths.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWeekDay6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWeekDay5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWeekDay4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWeekDay3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWeekDay1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWeekDay2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWeekDay0.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEveryDecimal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioSheduleByWeeks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioSheduleByDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textTaskName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelReports)).EndInit();
            this.panelReports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSReports)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl panelMain;
        private DevExpress.XtraEditors.TextEdit textTaskName;
        private DevExpress.XtraEditors.LabelControl labelTaskName;
        private DevExpress.XtraEditors.LabelControl labelSheduleTimes;
        private DevExpress.XtraEditors.PanelControl panelShedule;
        private DevExpress.XtraEditors.CheckEdit radioSheduleByMonths;
        private DevExpress.XtraEditors.CheckEdit checkWeekDay6;
        private DevExpress.XtraEditors.CheckEdit checkWeekDay5;
        private DevExpress.XtraEditors.CheckEdit checkWeekDay4;
        private DevExpress.XtraEditors.CheckEdit checkWeekDay3;
        private DevExpress.XtraEditors.CheckEdit checkWeekDay1;
        private DevExpress.XtraEditors.CheckEdit checkWeekDay2;
        private DevExpress.XtraEditors.CheckEdit checkWeekDay0;
        private DevExpress.XtraEditors.LabelControl labelDays;
        private DevExpress.XtraEditors.SpinEdit checkEveryDecimal;
        private DevExpress.XtraEditors.CheckEdit radioSheduleByWeeks;
        private DevExpress.XtraEditors.CheckEdit radioSheduleByDays;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerMonthDays;
        private DevExpress.XtraEditors.CheckedListBoxControl listTimes;
        private DevExpress.XtraEditors.PopupContainerEdit popupMonthDays;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonApply;
        private DevExpress.XtraEditors.PanelControl panelReports;
        private DevExpress.XtraGrid.GridControl gridSReports;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSReports;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.SimpleButton sheduleAddReport;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraEditors.SimpleButton deleteSmth;
        private DevExpress.XtraEditors.SimpleButton sheduleEditReport;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn columnError;
        private DevExpress.Utils.ToolTipController errorTooltip;
        private DevExpress.XtraEditors.PanelControl panelExport;
        private DevExpress.XtraEditors.LabelControl labelEmailAddresses;
        private DevExpress.XtraEditors.TextEdit textBoxEmailAddresses;
        private DevExpress.XtraEditors.LabelControl labelProcessedDir;
        private DevExpress.XtraEditors.ButtonEdit textBoxProcessedDir;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxError;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraEditors.LabelControl labelTimesHint;
        private DevExpress.XtraEditors.TextEdit textSheduleTimes;
        private DevExpress.XtraEditors.CheckEdit checkBoxArchive;
        private DevExpress.XtraEditors.SimpleButton emailSettingsButton;
    }
}
