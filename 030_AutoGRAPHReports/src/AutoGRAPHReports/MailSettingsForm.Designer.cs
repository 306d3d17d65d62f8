using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
namespace AutoGraphReports
{
    public partial class MailSettingsForm : XtraForm
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupControl grpMailSettings;
        private LabelControl lblMailPassword;
        private TextEdit mailPassword;
        private LabelControl lblMailAddress;
        private TextEdit mailAddress;
        private GroupControl grpSmtpSettings;
        private ComboBoxEdit connectionType;
        private LabelControl labelControl3;
        private LabelControl lblMailPort;
        private TextEdit mailPort;
        private LabelControl lblSMTPServer;
        private TextEdit sMTPServer;
        private CheckEdit chkOwnSettings;
        private SimpleButton buttonCancel;
        private SimpleButton buttonOk;
        public bool formOk = false;
        private readonly int connTypeString;
        [Translatable]
        public string str_Regular = "Обычное";
        [Translatable]
        public string str_SSL = "SSL";
        public MailSettingsForm()
        {
            InitializeComponent();
        }
        public MailSettingsForm(bool mailOwnSettings, string smtpServer, int connectionType, int mailPort, string mailAddress, string mailPassword):this()
        {
            MailOwnSettings = mailOwnSettings;
            SMTPServer = smtpServer;
            connTypeString = connectionType;
            MailPort = mailPort;
            MailAddress = mailAddress;
            MailPassword = mailPassword;
        }

        public bool MailOwnSettings
        {
            get { return chkOwnSettings.Checked; }
            set { 
                chkOwnSettings.Checked=value;
                chkOwnSettings_CheckedChanged(null, null);
            }
        }
        public string SMTPServer
        {
            get { return sMTPServer.Text; }
            set { sMTPServer.Text = value; }
        }
        public int ConnectionType
        {
            get { return connectionType.SelectedIndex; }
            set { connectionType.SelectedIndex=value; }
        }
        public int MailPort
        {
            get { 
                int port;
                return int.TryParse(mailPort.Text, out port) ? port : 25;
            }
            set { 
                mailPort.Text=value.ToString();
            }
        }
        public string MailAddress
        {
            get { return mailAddress.Text; }
            set { mailAddress.Text = value; }
        }
        public string MailPassword
        {
            get { return mailPassword.Text; }
            set { mailPassword.Text = value; }
        }

        private void MailSettingsForm_Load(object sender, System.EventArgs e)
        {
            connectionType.Properties.Items.Clear();
            connectionType.Properties.Items.Add(str_Regular);
            connectionType.Properties.Items.Add(str_SSL);
            this.ConnectionType = connTypeString;
        }

        private void chkOwnSettings_CheckedChanged(object sender, System.EventArgs e)
        {
            grpSmtpSettings.Enabled = grpMailSettings.Enabled=chkOwnSettings.Checked;
        }
        private void buttonOkClick(object sender, System.EventArgs e)
        {
            formOk = true;
            this.Close();
        }
        private void buttonCancelClick(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpMailSettings = new DevExpress.XtraEditors.GroupControl();
            this.lblMailPassword = new DevExpress.XtraEditors.LabelControl();
            this.mailPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblMailAddress = new DevExpress.XtraEditors.LabelControl();
            this.mailAddress = new DevExpress.XtraEditors.TextEdit();
            this.grpSmtpSettings = new DevExpress.XtraEditors.GroupControl();
            this.connectionType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lblMailPort = new DevExpress.XtraEditors.LabelControl();
            this.mailPort = new DevExpress.XtraEditors.TextEdit();
            this.lblSMTPServer = new DevExpress.XtraEditors.LabelControl();
            this.sMTPServer = new DevExpress.XtraEditors.TextEdit();
            this.chkOwnSettings = new DevExpress.XtraEditors.CheckEdit();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpMailSettings)).BeginInit();
            this.grpMailSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mailPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSmtpSettings)).BeginInit();
            this.grpSmtpSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectionType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sMTPServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOwnSettings.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpMailSettings
            // 
            this.grpMailSettings.Controls.Add(this.lblMailPassword);
            this.grpMailSettings.Controls.Add(this.mailPassword);
            this.grpMailSettings.Controls.Add(this.lblMailAddress);
            this.grpMailSettings.Controls.Add(this.mailAddress);
            this.grpMailSettings.Location = new System.Drawing.Point(12, 129);
            this.grpMailSettings.Name = "grpMailSettings";
            this.grpMailSettings.Size = new System.Drawing.Size(450, 86);
            this.grpMailSettings.TabIndex = 18;
            this.grpMailSettings.Text = "Настройки почты";
            // 
            // lblMailPassword
            // 
            this.lblMailPassword.Location = new System.Drawing.Point(10, 59);
            this.lblMailPassword.Name = "lblMailPassword";
            this.lblMailPassword.Size = new System.Drawing.Size(50, 13);
            this.lblMailPassword.TabIndex = 12;
            this.lblMailPassword.Text = "Пароль:";
            // 
            // mailPassword
            // 
            this.mailPassword.Location = new System.Drawing.Point(121, 56);
            this.mailPassword.Name = "mailPassword";
            this.mailPassword.Properties.PasswordChar = '*';
            this.mailPassword.Size = new System.Drawing.Size(277, 20);
            this.mailPassword.TabIndex = 11;
            // 
            // lblMailAddress
            // 
            this.lblMailAddress.Location = new System.Drawing.Point(10, 29);
            this.lblMailAddress.Name = "lblMailAddress";
            this.lblMailAddress.Size = new System.Drawing.Size(32, 13);
            this.lblMailAddress.TabIndex = 10;
            this.lblMailAddress.Text = "Адрес:";
            // 
            // mailAddress
            // 
            this.mailAddress.Location = new System.Drawing.Point(121, 26);
            this.mailAddress.Name = "mailAddress";
            this.mailAddress.Size = new System.Drawing.Size(277, 20);
            this.mailAddress.TabIndex = 9;
            // 
            // grpSmtpSettings
            // 
            this.grpSmtpSettings.Controls.Add(this.connectionType);
            this.grpSmtpSettings.Controls.Add(this.labelControl3);
            this.grpSmtpSettings.Controls.Add(this.lblMailPort);
            this.grpSmtpSettings.Controls.Add(this.mailPort);
            this.grpSmtpSettings.Controls.Add(this.lblSMTPServer);
            this.grpSmtpSettings.Controls.Add(this.sMTPServer);
            this.grpSmtpSettings.Location = new System.Drawing.Point(12, 41);
            this.grpSmtpSettings.Name = "grpSmtpSettings";
            this.grpSmtpSettings.Size = new System.Drawing.Size(450, 82);
            this.grpSmtpSettings.TabIndex = 17;
            this.grpSmtpSettings.Text = "Параметры SMTP сервера для рассылки отчетов";
            // 
            // connectionType
            // 
            this.connectionType.EditValue = "";
            this.connectionType.Location = new System.Drawing.Point(121, 54);
            this.connectionType.Name = "connectionType";
            this.connectionType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.connectionType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.connectionType.Size = new System.Drawing.Size(142, 20);
            this.connectionType.TabIndex = 15;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(10, 57);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(83, 13);
            this.labelControl3.TabIndex = 14;
            this.labelControl3.Text = "Тип соединения:";
            // 
            // lblMailPort
            // 
            this.lblMailPort.Location = new System.Drawing.Point(296, 57);
            this.lblMailPort.Name = "lblMailPort";
            this.lblMailPort.Size = new System.Drawing.Size(24, 13);
            this.lblMailPort.TabIndex = 12;
            this.lblMailPort.Text = "Порт:";
            // 
            // mailPort
            // 
            this.mailPort.Location = new System.Drawing.Point(331, 54);
            this.mailPort.Name = "mailPort";
            this.mailPort.Properties.EditFormat.FormatString = "d";
            this.mailPort.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.mailPort.Size = new System.Drawing.Size(67, 20);
            this.mailPort.TabIndex = 11;
            // 
            // lblSMTPServer
            // 
            this.lblSMTPServer.Location = new System.Drawing.Point(10, 29);
            this.lblSMTPServer.Name = "lblSMTPServer";
            this.lblSMTPServer.Size = new System.Drawing.Size(65, 13);
            this.lblSMTPServer.TabIndex = 10;
            this.lblSMTPServer.Text = "SMTP сервер:";
            // 
            // sMTPServer
            // 
            this.sMTPServer.Location = new System.Drawing.Point(121, 26);
            this.sMTPServer.Name = "sMTPServer";
            this.sMTPServer.Size = new System.Drawing.Size(277, 20);
            this.sMTPServer.TabIndex = 9;
            // 
            // chkOwnSettings
            // 
            this.chkOwnSettings.Location = new System.Drawing.Point(10, 12);
            this.chkOwnSettings.Name = "chkOwnSettings";
            this.chkOwnSettings.Properties.Caption = "Отдельные настройки для отправки отчетов";
            this.chkOwnSettings.Size = new System.Drawing.Size(466, 19);
            this.chkOwnSettings.TabIndex = 19;
            this.chkOwnSettings.CheckedChanged += new System.EventHandler(this.chkOwnSettings_CheckedChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(370, 224);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 23);
            this.buttonCancel.TabIndex = 21;
            this.buttonCancel.Text = "Отмена";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancelClick);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(274, 224);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(90, 23);
            this.buttonOk.TabIndex = 20;
            this.buttonOk.Text = "ОК";
            this.buttonOk.Click += new System.EventHandler(this.buttonOkClick);
            // 
            // MailSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 257);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.chkOwnSettings);
            this.Controls.Add(this.grpMailSettings);
            this.Controls.Add(this.grpSmtpSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MailSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки отправки отчетов";
            this.Load += new System.EventHandler(this.MailSettingsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grpMailSettings)).EndInit();
            this.grpMailSettings.ResumeLayout(false);
            this.grpMailSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mailPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSmtpSettings)).EndInit();
            this.grpSmtpSettings.ResumeLayout(false);
            this.grpSmtpSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectionType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sMTPServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOwnSettings.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
