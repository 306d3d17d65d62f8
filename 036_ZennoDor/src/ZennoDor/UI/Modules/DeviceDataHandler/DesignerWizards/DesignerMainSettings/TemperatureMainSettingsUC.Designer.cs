namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings {
    partial class TemperatureMainSettingsUC {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl xpcMain;
        private DevExpress.XtraEditors.LabelControl xlcMinValueVoRP;
        private ValueOrReestrPopupContainer xvrpMinValueVoRP;
        private ValueOrReestrPopupContainer xvrpMaxValueVoRP;
        private DevExpress.XtraEditors.LabelControl xlcMaxValueVoRP;
        private DevExpress.XtraEditors.LabelControl xlcAlarmCriticalVoRP;
        private DevExpress.XtraEditors.GroupControl xgcSchemeEventAlarming;
        private DevExpress.XtraEditors.SpinEdit xseUCLimitVoRP;
        private DevExpress.XtraEditors.ImageComboBoxEdit xcbeUCImageVoRP;
        private DevExpress.XtraEditors.SpinEdit xseUWLimitVoRP;
        private DevExpress.XtraEditors.ImageComboBoxEdit xcbeUWImageVoRP;
        private DevExpress.XtraEditors.SpinEdit xseLWLimitVoRP;
        private DevExpress.XtraEditors.ImageComboBoxEdit xcbeLWImageVoRP;
        private DevExpress.XtraEditors.SpinEdit xseLCLimitVoRP;
        private DevExpress.XtraEditors.ImageComboBoxEdit xcbeLCImageVoRP;
        private DevExpress.XtraEditors.PanelControl xpcAlarmCriticalVoRP;
        private DevExpress.XtraEditors.GroupControl xgcFilteringParams;
        private DevExpress.XtraEditors.CheckedComboBoxEdit xccbeFiltrationVoRP;
        private DevExpress.XtraEditors.SpinEdit xseSkipBeforeOff;
        private DevExpress.XtraEditors.SpinEdit xseSkipAfterOn;
        private DevExpress.XtraEditors.LabelControl xlcSkipBeforeOff;
        private DevExpress.XtraEditors.LabelControl xlcSkipAfterOn;
        private DevExpress.XtraEditors.SpinEdit xseOffLowerLimit;
        private DevExpress.XtraEditors.SpinEdit xseOffUpperLimit;
        private DevExpress.XtraEditors.LabelControl xlcOffLowerLimit;
        private DevExpress.XtraEditors.LabelControl xlcOffUpperLimit;
        private DevExpress.XtraEditors.LabelControl xlcFiltrationVoRP;
        private DevExpress.XtraEditors.LabelControl xlcUCCaption;
        private DevExpress.XtraEditors.ButtonEdit xbeUCCaption;
        private DevExpress.XtraEditors.LabelControl xlcUWCaption;
        private DevExpress.XtraEditors.ButtonEdit xbeUWCaption;
        private DevExpress.XtraEditors.LabelControl xlcLCCaption;
        private DevExpress.XtraEditors.ButtonEdit xbeLCCaption;
        private DevExpress.XtraEditors.LabelControl xlcLWCaption;
        private DevExpress.XtraEditors.ButtonEdit xbeLWCaption;
        private DeviceMultiCaption multiCaptionUC = new DeviceMultiCaption("Параметры температуры",
                                                               "Превышение верхней критической границы",
                                                               "Превышение верхней границы внимания",
                                                               "Опускание ниже нижней границы внимания",
                                                               "Опускание ниже нижней критической границы",
                                                               "Температура в норме");
        private DeviceMultiCaption multiCaptionUW = new DeviceMultiCaption("Параметры температуры",
                                                               "Превышение границы внимания",
                                                               "Нет превышения границы внимания",
                                                               "Нет опускания ниже границы внимания",
                                                               "Опускание ниже границы внимания",
                                                               "Температура в норме");
        private DeviceMultiCaption multiCaptionLC = new DeviceMultiCaption("Параметры температуры",
                                                               "Параметр в норме",
                                                               "Нет опускания ниже критической границы",
                                                               "Опускание ниже критической границы",
                                                               "Нет превышения критической границы",
                                                               "Превышение критической границы");
        private DeviceMultiCaption multiCaptionLW = new DeviceMultiCaption("Параметры температуры",
                                                               "Параметр в норме",
                                                               "Нет опускания ниже границы внимания",
                                                               "Опускание ниже границы внимания",
                                                               "Нет превышения границы внимания",
                                                               "Превышение границы внимания");

        public TemperatureMainSettingsUC() {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            xpcMain = new DevExpress.XtraEditors.PanelControl();
            xgcSchemeEventAlarming = new DevExpress.XtraEditors.GroupControl();
            xcbeLCImageVoRP = new DevExpress.XtraEditors.ImageComboBoxEdit();
            xseLCLimitVoRP = new DevExpress.XtraEditors.SpinEdit();
            xlcLCCaption = new DevExpress.XtraEditors.LabelControl();
            xbeLCCaption = new DevExpress.XtraEditors.ButtonEdit();
            xcbeLWImageVoRP = new DevExpress.XtraEditors.ImageComboBoxEdit();
            xseLWLimitVoRP = new DevExpress.XtraEditors.SpinEdit();
            xlcLWCaption = new DevExpress.XtraEditors.LabelControl();
            xbeLWCaption = new DevExpress.XtraEditors.ButtonEdit();
            xcbeUWImageVoRP = new DevExpress.XtraEditors.ImageComboBoxEdit();
            xseUWLimitVoRP = new DevExpress.XtraEditors.SpinEdit();
            xlcUWCaption = new DevExpress.XtraEditors.LabelControl();
            xbeUWCaption = new DevExpress.XtraEditors.ButtonEdit();
            xcbeUCImageVoRP = new DevExpress.XtraEditors.ImageComboBoxEdit();
            xseUCLimitVoRP = new DevExpress.XtraEditors.SpinEdit();
            xlcUCCaption = new DevExpress.XtraEditors.LabelControl();
            xbeUCCaption = new DevExpress.XtraEditors.ButtonEdit();
            xpcAlarmCriticalVoRP = new DevExpress.XtraEditors.PanelControl();
            xlcAlarmCriticalVoRP = new DevExpress.XtraEditors.LabelControl();
            xvrpMinValueVoRP = new ValueOrReestrPopupContainer();
            xvrpMaxValueVoRP = new ValueOrReestrPopupContainer();
            xlcMinValueVoRP = new DevExpress.XtraEditors.LabelControl();
            xlcMaxValueVoRP = new DevExpress.XtraEditors.LabelControl();
            xgcFilteringParams = new DevExpress.XtraEditors.GroupControl();
            xccbeFiltrationVoRP = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            xseSkipBeforeOff = new DevExpress.XtraEditors.SpinEdit();
            xseSkipAfterOn = new DevExpress.XtraEditors.SpinEdit();
            xlcSkipBeforeOff = new DevExpress.XtraEditors.LabelControl();
            xlcSkipAfterOn = new DevExpress.XtraEditors.LabelControl();
            xseOffLowerLimit = new DevExpress.XtraEditors.SpinEdit();
            xseOffUpperLimit = new DevExpress.XtraEditors.SpinEdit();
            xlcOffLowerLimit = new DevExpress.XtraEditors.LabelControl();
            xlcOffUpperLimit = new DevExpress.XtraEditors.LabelControl();
            xlcFiltrationVoRP = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(xpcMain)).BeginInit();
            xpcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(xgcSchemeEventAlarming)).BeginInit();
            xgcSchemeEventAlarming.SuspendLayout();
            xcbeLCImageVoRP.Properties.BeginInit();
            xseLCLimitVoRP.Properties.BeginInit();
            xbeLCCaption.Properties.BeginInit();
            xcbeLWImageVoRP.Properties.BeginInit();
            xseLWLimitVoRP.Properties.BeginInit();
            xbeLWCaption.Properties.BeginInit();
            xcbeUWImageVoRP.Properties.BeginInit();
            xseUWLimitVoRP.Properties.BeginInit();
            xbeUWCaption.Properties.BeginInit();
            xcbeUCImageVoRP.Properties.BeginInit();
            xseUCLimitVoRP.Properties.BeginInit();
            xbeUCCaption.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xpcAlarmCriticalVoRP)).BeginInit();
            xpcAlarmCriticalVoRP.SuspendLayout();
            xvrpMinValueVoRP.Properties.BeginInit();
            xvrpMaxValueVoRP.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xgcFilteringParams)).BeginInit();
            xgcFilteringParams.SuspendLayout();
            xccbeFiltrationVoRP.Properties.BeginInit();
            xseSkipBeforeOff.Properties.BeginInit();
            xseSkipAfterOn.Properties.BeginInit();
            xseOffLowerLimit.Properties.BeginInit();
            xseOffUpperLimit.Properties.BeginInit();
            SuspendLayout();
            // 
            // xpcMain
            // 
            xpcMain.Controls.Add(xgcSchemeEventAlarming);
            xpcMain.Controls.Add(xpcAlarmCriticalVoRP);
            xpcMain.Controls.Add(xgcFilteringParams);
            xpcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            xpcMain.Location = new System.Drawing.Point(0, 0);
            xpcMain.Name = "xpcMain";
            xpcMain.Size = new System.Drawing.Size(412, 339);
            xpcMain.TabIndex = 28;
            // 
            // xgcSchemeEventAlarming
            // 
            xgcSchemeEventAlarming.Controls.Add(xcbeLCImageVoRP);
            xgcSchemeEventAlarming.Controls.Add(xseLCLimitVoRP);
            xgcSchemeEventAlarming.Controls.Add(xlcLCCaption);
            xgcSchemeEventAlarming.Controls.Add(xbeLCCaption);
            xgcSchemeEventAlarming.Controls.Add(xcbeLWImageVoRP);
            xgcSchemeEventAlarming.Controls.Add(xseLWLimitVoRP);
            xgcSchemeEventAlarming.Controls.Add(xlcLWCaption);
            xgcSchemeEventAlarming.Controls.Add(xbeLWCaption);
            xgcSchemeEventAlarming.Controls.Add(xcbeUWImageVoRP);
            xgcSchemeEventAlarming.Controls.Add(xseUWLimitVoRP);
            xgcSchemeEventAlarming.Controls.Add(xlcUWCaption);
            xgcSchemeEventAlarming.Controls.Add(xbeUWCaption);
            xgcSchemeEventAlarming.Controls.Add(xcbeUCImageVoRP);
            xgcSchemeEventAlarming.Controls.Add(xseUCLimitVoRP);
            xgcSchemeEventAlarming.Controls.Add(xlcUCCaption);
            xgcSchemeEventAlarming.Controls.Add(xbeUCCaption);
            xgcSchemeEventAlarming.Dock = System.Windows.Forms.DockStyle.Fill;
            xgcSchemeEventAlarming.Location = new System.Drawing.Point(2, 198);
            xgcSchemeEventAlarming.Name = "xgcSchemeEventAlarming";
            xgcSchemeEventAlarming.Size = new System.Drawing.Size(408, 139);
            xgcSchemeEventAlarming.TabIndex = 2;
            xgcSchemeEventAlarming.Text = "Отображение оповещений в мнемосхеме";
            // 
            // xcbeLCImageVoRP
            // 
            xcbeLCImageVoRP.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            xcbeLCImageVoRP.Location = new System.Drawing.Point(286, 111);
            xcbeLCImageVoRP.Name = "xcbeLCImageVoRP";
            xcbeLCImageVoRP.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            xcbeLCImageVoRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            xcbeLCImageVoRP.Properties.DropDownRows = 12;
            xcbeLCImageVoRP.Size = new System.Drawing.Size(116, 20);
            xcbeLCImageVoRP.TabIndex = 15;
            // 
            // xseLCLimitVoRP
            // 
            xseLCLimitVoRP.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            xseLCLimitVoRP.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            xseLCLimitVoRP.Location = new System.Drawing.Point(204, 111);
            xseLCLimitVoRP.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            xseLCLimitVoRP.Name = "xseLCLimitVoRP";
            xseLCLimitVoRP.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            xseLCLimitVoRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            xseLCLimitVoRP.Properties.Mask.UseMaskAsDisplayFormat = true;
            xseLCLimitVoRP.Size = new System.Drawing.Size(75, 20);
            xseLCLimitVoRP.TabIndex = 14;
            // 
            // xlcLCCaption
            // 
            xlcLCCaption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            xlcLCCaption.Location = new System.Drawing.Point(192, 114);
            xlcLCCaption.Name = "xlcLCCaption";
            xlcLCCaption.Size = new System.Drawing.Size(8, 13);
            xlcLCCaption.TabIndex = 13;
            xlcLCCaption.Text = "=>";
            // 
            // xbeLCCaption
            // 
            xbeLCCaption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            xbeLCCaption.Location = new System.Drawing.Point(10, 111);
            xbeLCCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            xbeLCCaption.Name = "xbeLCCaption";
            xbeLCCaption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            xbeLCCaption.Size = new System.Drawing.Size(178, 20);
            xbeLCCaption.TabIndex = 12;
            xbeLCCaption.ButtonClick += XbeCaption_ButtonClick;
            xbeLCCaption.EditValueChanged += XbeCaption_EditValueChanged;
            // 
            // xcbeLWImageVoRP
            // 
            xcbeLWImageVoRP.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            xcbeLWImageVoRP.Location = new System.Drawing.Point(286, 83);
            xcbeLWImageVoRP.Name = "xcbeLWImageVoRP";
            xcbeLWImageVoRP.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            xcbeLWImageVoRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            xcbeLWImageVoRP.Properties.DropDownRows = 12;
            xcbeLWImageVoRP.Size = new System.Drawing.Size(116, 20);
            xcbeLWImageVoRP.TabIndex = 11;
            // 
            // xseLWLimitVoRP
            // 
            xseLWLimitVoRP.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            xseLWLimitVoRP.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            xseLWLimitVoRP.Location = new System.Drawing.Point(204, 83);
            xseLWLimitVoRP.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            xseLWLimitVoRP.Name = "xseLWLimitVoRP";
            xseLWLimitVoRP.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            xseLWLimitVoRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            xseLWLimitVoRP.Properties.Mask.UseMaskAsDisplayFormat = true;
            xseLWLimitVoRP.Size = new System.Drawing.Size(75, 20);
            xseLWLimitVoRP.TabIndex = 10;
            // 
            // xlcLWCaption
            // 
            xlcLWCaption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            xlcLWCaption.Location = new System.Drawing.Point(192, 86);
            xlcLWCaption.Name = "xlcLWCaption";
            xlcLWCaption.Size = new System.Drawing.Size(8, 13);
            xlcLWCaption.TabIndex = 9;
            xlcLWCaption.Text = "=>";
            // 
            // xbeLWCaption
            // 
            xbeLWCaption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            xbeLWCaption.Location = new System.Drawing.Point(10, 83);
            xbeLWCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            xbeLWCaption.Name = "xbeLWCaption";
            xbeLWCaption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            xbeLWCaption.Size = new System.Drawing.Size(178, 20);
            xbeLWCaption.TabIndex = 8;
            xbeLWCaption.ButtonClick += XbeCaption_ButtonClick;
            xbeLWCaption.EditValueChanged += XbeCaption_EditValueChanged;
            // 
            // xcbeUWImageVoRP
            // 
            xcbeUWImageVoRP.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            xcbeUWImageVoRP.Location = new System.Drawing.Point(286, 55);
            xcbeUWImageVoRP.Name = "xcbeUWImageVoRP";
            xcbeUWImageVoRP.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            xcbeUWImageVoRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            xcbeUWImageVoRP.Properties.DropDownRows = 12;
            xcbeUWImageVoRP.Size = new System.Drawing.Size(116, 20);
            xcbeUWImageVoRP.TabIndex = 7;
            // 
            // xseUWLimitVoRP
            // 
            xseUWLimitVoRP.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            xseUWLimitVoRP.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            xseUWLimitVoRP.Location = new System.Drawing.Point(204, 55);
            xseUWLimitVoRP.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            xseUWLimitVoRP.Name = "xseUWLimitVoRP";
            xseUWLimitVoRP.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            xseUWLimitVoRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            xseUWLimitVoRP.Properties.Mask.UseMaskAsDisplayFormat = true;
            xseUWLimitVoRP.Size = new System.Drawing.Size(75, 20);
            xseUWLimitVoRP.TabIndex = 6;
            // 
            // xlcUWCaption
            // 
            xlcUWCaption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            xlcUWCaption.Location = new System.Drawing.Point(192, 58);
            xlcUWCaption.Name = "xlcUWCaption";
            xlcUWCaption.Size = new System.Drawing.Size(8, 13);
            xlcUWCaption.TabIndex = 5;
            xlcUWCaption.Text = "=>";
            // 
            // xbeUWCaption
            // 
            xbeUWCaption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            xbeUWCaption.Location = new System.Drawing.Point(10, 55);
            xbeUWCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            xbeUWCaption.Name = "xbeUWCaption";
            xbeUWCaption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            xbeUWCaption.Size = new System.Drawing.Size(178, 20);
            xbeUWCaption.TabIndex = 4;
            xbeUWCaption.ButtonClick += XbeCaption_ButtonClick;
            xbeUWCaption.EditValueChanged += XbeCaption_EditValueChanged;
            // 
            // xcbeUCImageVoRP
            // 
            xcbeUCImageVoRP.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            xcbeUCImageVoRP.Location = new System.Drawing.Point(286, 27);
            xcbeUCImageVoRP.Name = "xcbeUCImageVoRP";
            xcbeUCImageVoRP.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            xcbeUCImageVoRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            xcbeUCImageVoRP.Properties.DropDownRows = 12;
            xcbeUCImageVoRP.Size = new System.Drawing.Size(116, 20);
            xcbeUCImageVoRP.TabIndex = 3;
            // 
            // xseUCLimitVoRP
            // 
            xseUCLimitVoRP.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            xseUCLimitVoRP.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            xseUCLimitVoRP.Location = new System.Drawing.Point(204, 27);
            xseUCLimitVoRP.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            xseUCLimitVoRP.Name = "xseUCLimitVoRP";
            xseUCLimitVoRP.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            xseUCLimitVoRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            xseUCLimitVoRP.Properties.Mask.UseMaskAsDisplayFormat = true;
            xseUCLimitVoRP.Size = new System.Drawing.Size(75, 20);
            xseUCLimitVoRP.TabIndex = 2;
            // 
            // xlcUCCaption
            // 
            xlcUCCaption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            xlcUCCaption.Location = new System.Drawing.Point(192, 30);
            xlcUCCaption.Name = "xlcUCCaption";
            xlcUCCaption.Size = new System.Drawing.Size(8, 13);
            xlcUCCaption.TabIndex = 1;
            xlcUCCaption.Text = "=>";
            // 
            // xbeUCCaption
            // 
            xbeUCCaption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            xbeUCCaption.Location = new System.Drawing.Point(10, 27);
            xbeUCCaption.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            xbeUCCaption.Name = "xbeUCCaption";
            xbeUCCaption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            xbeUCCaption.Size = new System.Drawing.Size(178, 20);
            xbeUCCaption.TabIndex = 0;
            xbeUCCaption.ButtonClick += XbeCaption_ButtonClick;
            xbeUCCaption.EditValueChanged += XbeCaption_EditValueChanged;
            // 
            // xpcAlarmCriticalVoRP
            // 
            xpcAlarmCriticalVoRP.Controls.Add(xlcAlarmCriticalVoRP);
            xpcAlarmCriticalVoRP.Controls.Add(xvrpMinValueVoRP);
            xpcAlarmCriticalVoRP.Controls.Add(xvrpMaxValueVoRP);
            xpcAlarmCriticalVoRP.Controls.Add(xlcMinValueVoRP);
            xpcAlarmCriticalVoRP.Controls.Add(xlcMaxValueVoRP);
            xpcAlarmCriticalVoRP.Dock = System.Windows.Forms.DockStyle.Top;
            xpcAlarmCriticalVoRP.Location = new System.Drawing.Point(2, 125);
            xpcAlarmCriticalVoRP.Name = "xpcAlarmCriticalVoRP";
            xpcAlarmCriticalVoRP.Size = new System.Drawing.Size(408, 73);
            xpcAlarmCriticalVoRP.TabIndex = 1;
            // 
            // xlcAlarmCriticalVoRP
            // 
            xlcAlarmCriticalVoRP.Location = new System.Drawing.Point(11, 5);
            xlcAlarmCriticalVoRP.Name = "xlcAlarmCriticalVoRP";
            xlcAlarmCriticalVoRP.Size = new System.Drawing.Size(69, 13);
            xlcAlarmCriticalVoRP.TabIndex = 0;
            xlcAlarmCriticalVoRP.Text = "Параметры аварии at";
            // 
            // xvrpMinValueVoRP
            // 
            xvrpMinValueVoRP.Location = new System.Drawing.Point(87, 21);
            xvrpMinValueVoRP.Name = "xvrpMinValueVoRP";
            xvrpMinValueVoRP.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            xvrpMinValueVoRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            xvrpMinValueVoRP.Properties.IsFloat = true;
            xvrpMinValueVoRP.Properties.MaxValue = null;
            xvrpMinValueVoRP.Properties.MinValue = null;
            xvrpMinValueVoRP.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
            xvrpMinValueVoRP.Properties.ShowPopupCloseButton = false;
            xvrpMinValueVoRP.Size = new System.Drawing.Size(75, 20);
            xvrpMinValueVoRP.TabIndex = 2;
            // 
            // xvrpMaxValueVoRP
            // 
            xvrpMaxValueVoRP.Location = new System.Drawing.Point(87, 43);
            xvrpMaxValueVoRP.Name = "xvrpMaxValueVoRP";
            xvrpMaxValueVoRP.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            xvrpMaxValueVoRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            xvrpMaxValueVoRP.Properties.IsFloat = true;
            xvrpMaxValueVoRP.Properties.MaxValue = null;
            xvrpMaxValueVoRP.Properties.MinValue = null;
            xvrpMaxValueVoRP.Properties.PopupFormSize = new System.Drawing.Size(205, 210);
            xvrpMaxValueVoRP.Properties.ShowPopupCloseButton = false;
            xvrpMaxValueVoRP.Size = new System.Drawing.Size(75, 20);
            xvrpMaxValueVoRP.TabIndex = 4;
            // 
            // xlcMinValueVoRP
            // 
            xlcMinValueVoRP.Location = new System.Drawing.Point(16, 24);
            xlcMinValueVoRP.Name = "xlcMinValueVoRP";
            xlcMinValueVoRP.Size = new System.Drawing.Size(44, 13);
            xlcMinValueVoRP.TabIndex = 1;
            xlcMinValueVoRP.Text = "Минимум";
            // 
            // xlcMaxValueVoRP
            // 
            xlcMaxValueVoRP.Location = new System.Drawing.Point(16, 46);
            xlcMaxValueVoRP.Name = "xlcMaxValueVoRP";
            xlcMaxValueVoRP.Size = new System.Drawing.Size(48, 13);
            xlcMaxValueVoRP.TabIndex = 3;
            xlcMaxValueVoRP.Text = "Максимум";
            // 
            // xgcFilteringParams
            // 
            xgcFilteringParams.Controls.Add(xccbeFiltrationVoRP);
            xgcFilteringParams.Controls.Add(xseSkipBeforeOff);
            xgcFilteringParams.Controls.Add(xseSkipAfterOn);
            xgcFilteringParams.Controls.Add(xlcSkipBeforeOff);
            xgcFilteringParams.Controls.Add(xlcSkipAfterOn);
            xgcFilteringParams.Controls.Add(xseOffLowerLimit);
            xgcFilteringParams.Controls.Add(xseOffUpperLimit);
            xgcFilteringParams.Controls.Add(xlcOffLowerLimit);
            xgcFilteringParams.Controls.Add(xlcOffUpperLimit);
            xgcFilteringParams.Controls.Add(xlcFiltrationVoRP);
            xgcFilteringParams.Dock = System.Windows.Forms.DockStyle.Top;
            xgcFilteringParams.Location = new System.Drawing.Point(2, 2);
            xgcFilteringParams.Name = "xgcFilteringParams";
            xgcFilteringParams.Size = new System.Drawing.Size(408, 123);
            xgcFilteringParams.TabIndex = 0;
            xgcFilteringParams.Text = "Параметры фильтрации";
            // 
            // xccbeFiltrationVoRP
            // 
            xccbeFiltrationVoRP.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            xccbeFiltrationVoRP.Location = new System.Drawing.Point(9, 43);
            xccbeFiltrationVoRP.Name = "xccbeFiltrationVoRP";
            xccbeFiltrationVoRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            xccbeFiltrationVoRP.Properties.DisplayMember = "paramLongName";
            xccbeFiltrationVoRP.Properties.ValueMember = "ParamGuid";
            xccbeFiltrationVoRP.Size = new System.Drawing.Size(394, 20);
            xccbeFiltrationVoRP.TabIndex = 1;
            // 
            // xseSkipBeforeOff
            // 
            xseSkipBeforeOff.EditValue = new decimal(new int[] { 3, 0, 0, 0 });
            xseSkipBeforeOff.Location = new System.Drawing.Point(332, 93);
            xseSkipBeforeOff.Name = "xseSkipBeforeOff";
            xseSkipBeforeOff.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            xseSkipBeforeOff.Properties.IsFloatValue = false;
            xseSkipBeforeOff.Properties.Mask.EditMask = "X0";
            xseSkipBeforeOff.Properties.MaxValue = new decimal(new int[] { 600, 0, 0, 0 });
            xseSkipBeforeOff.Size = new System.Drawing.Size(53, 20);
            xseSkipBeforeOff.TabIndex = 9;
            // 
            // xseSkipAfterOn
            // 
            xseSkipAfterOn.EditValue = new decimal(new int[] { 3, 0, 0, 0 });
            xseSkipAfterOn.Location = new System.Drawing.Point(332, 67);
            xseSkipAfterOn.Name = "xseSkipAfterOn";
            xseSkipAfterOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            xseSkipAfterOn.Properties.IsFloatValue = false;
            xseSkipAfterOn.Properties.Mask.EditMask = "X0";
            xseSkipAfterOn.Properties.MaxValue = new decimal(new int[] { 600, 0, 0, 0 });
            xseSkipAfterOn.Size = new System.Drawing.Size(53, 20);
            xseSkipAfterOn.TabIndex = 7;
            // 
            // xlcSkipBeforeOff
            // 
            xlcSkipBeforeOff.Location = new System.Drawing.Point(186, 96);
            xlcSkipBeforeOff.Name = "xlcSkipBeforeOff";
            xlcSkipBeforeOff.Size = new System.Drawing.Size(130, 13);
            xlcSkipBeforeOff.TabIndex = 8;
            xlcSkipBeforeOff.Text = "Устойчивость к отключению";
            // 
            // xlcSkipAfterOn
            // 
            xlcSkipAfterOn.Location = new System.Drawing.Point(186, 70);
            xlcSkipAfterOn.Name = "xlcSkipAfterOn";
            xlcSkipAfterOn.Size = new System.Drawing.Size(117, 13);
            xlcSkipAfterOn.TabIndex = 6;
            xlcSkipAfterOn.Text = "Устойчивость к включению";
            // 
            // xseOffLowerLimit
            // 
            xseOffLowerLimit.EditValue = new decimal(new int[] { 60, 0, 0, -2147483648 });
            xseOffLowerLimit.Location = new System.Drawing.Point(121, 93);
            xseOffLowerLimit.Name = "xseOffLowerLimit";
            xseOffLowerLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            xseOffLowerLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            xseOffLowerLimit.Properties.IsFloatValue = false;
            xseOffLowerLimit.Properties.Mask.EditMask = "X0";
            xseOffLowerLimit.Size = new System.Drawing.Size(53, 20);
            xseOffLowerLimit.TabIndex = 5;
            // 
            // xseOffUpperLimit
            // 
            xseOffUpperLimit.EditValue = new decimal(new int[] { 1000, 0, 0, 0 });
            xseOffUpperLimit.Location = new System.Drawing.Point(121, 67);
            xseOffUpperLimit.Name = "xseOffUpperLimit";
            xseOffUpperLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            xseOffUpperLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            xseOffUpperLimit.Properties.IsFloatValue = false;
            xseOffUpperLimit.Properties.Mask.EditMask = "X0";
            xseOffUpperLimit.Size = new System.Drawing.Size(53, 20);
            xseOffUpperLimit.TabIndex = 3;
            // 
            // xlcOffLowerLimit
            // 
            xlcOffLowerLimit.Location = new System.Drawing.Point(9, 96);
            xlcOffLowerLimit.Name = "xlcOffLowerLimit";
            xlcOffLowerLimit.Size = new System.Drawing.Size(94, 13);
            xlcOffLowerLimit.TabIndex = 4;
            xlcOffLowerLimit.Text = "Нижний предел от.";
            // 
            // xlcOffUpperLimit
            // 
            xlcOffUpperLimit.Location = new System.Drawing.Point(9, 70);
            xlcOffUpperLimit.Name = "xlcOffUpperLimit";
            xlcOffUpperLimit.Size = new System.Drawing.Size(94, 13);
            xlcOffUpperLimit.TabIndex = 2;
            xlcOffUpperLimit.Text = "Верхний предел от\'б.";
            // 
            // xlcFiltrationVoRP
            // 
            xlcFiltrationVoRP.Location = new System.Drawing.Point(13, 24);
            xlcFiltrationVoRP.Name = "xlcFiltrationVoRP";
            xlcFiltrationVoRP.Size = new System.Drawing.Size(157, 13);
            xlcFiltrationVoRP.TabIndex = 0;
            xlcFiltrationVoRP.Text = "Фильтр:";
            // 
            // TemperatureMainSettingsUC
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(xpcMain);
            Name = "TemperatureMainSettingsUC";
            Size = new System.Drawing.Size(412, 339);
            Load += TemperatureMainSettingsUC_Load;
            ((System.ComponentModel.ISupportInitialize)(xpcMain)).EndInit();
            xpcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xgcSchemeEventAlarming)).EndInit();
            xgcSchemeEventAlarming.ResumeLayout(false);
            xgcSchemeEventAlarming.PerformLayout();
            xcbeLCImageVoRP.Properties.EndInit();
            xseLCLimitVoRP.Properties.EndInit();
            xbeLCCaption.Properties.EndInit();
            xcbeLWImageVoRP.Properties.EndInit();
            xseLWLimitVoRP.Properties.EndInit();
            xbeLWCaption.Properties.EndInit();
            xcbeUWImageVoRP.Properties.EndInit();
            xseUWLimitVoRP.Properties.EndInit();
            xbeUWCaption.Properties.EndInit();
            xcbeUCImageVoRP.Properties.EndInit();
            xseUCLimitVoRP.Properties.EndInit();
            xbeUCCaption.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(xpcAlarmCriticalVoRP)).EndInit();
            xpcAlarmCriticalVoRP.ResumeLayout(false);
            xpcAlarmCriticalVoRP.PerformLayout();
            xvrpMinValueVoRP.Properties.EndInit();
            xvrpMaxValueVoRP.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(xgcFilteringParams)).EndInit();
            xgcFilteringParams.ResumeLayout(false);
            xgcFilteringParams.PerformLayout();
            xccbeFiltrationVoRP.Properties.EndInit();
            xseSkipBeforeOff.Properties.EndInit();
            xseSkipAfterOn.Properties.EndInit();
            xseOffLowerLimit.Properties.EndInit();
            xseOffUpperLimit.Properties.EndInit();
            ResumeLayout(false);
        }

        #endregion
    }

}
