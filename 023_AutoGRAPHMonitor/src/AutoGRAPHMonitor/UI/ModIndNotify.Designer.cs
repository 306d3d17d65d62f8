#nullable disable

namespace AutoGRAPHMonitor.UI;

partial class ModIndNotify
{
    /// <summary> 
    /// Обязательная переменная конструктора.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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

    #region Код, автоматически созданный конструктором компонентов

    /// <summary> 
    /// Требуемый метод для поддержки конструктора — не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModIndNotify));
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.cboIcon = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imgSmall = new DevExpress.Utils.ImageCollection(this.components);
            this.edAnotherLogin = new DevExpress.XtraEditors.CheckEdit();
            this.lcHint = new DevExpress.XtraEditors.LabelControl();
            this.edLogin = new DevExpress.XtraEditors.TextEdit();
            this.chkServer = new DevExpress.XtraEditors.CheckEdit();
            this.memberInTo = new DevExpress.XtraEditors.TextEdit();
            this.btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.edPassword = new DevExpress.XtraEditors.TextEdit();
            this.edUser = new DevExpress.XtraEditors.TextEdit();
            this.edPort = new DevExpress.XtraEditors.SpinEdit();
            this.pnSMSToken = new DevExpress.XtraEditors.TextEdit();
            this.pnSMSGetToken = new DevExpress.XtraEditors.TextEdit();
            this.pnSettings = new DevExpress.XtraEditors.RadioGroup();
            this.lcgMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabAutodetect = new DevExpress.XtraLayout.LayoutControlGroup();
            this.liLogin = new DevExpress.XtraLayout.LayoutControlItem();
            this.liPass = new DevExpress.XtraLayout.LayoutControlItem();
            this.liHost = new DevExpress.XtraLayout.LayoutControlItem();
            this.liPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.liClient = new DevExpress.XtraLayout.LayoutControlItem();
            this.liSendBack = new DevExpress.XtraLayout.LayoutControlItem();
            this.liActive = new DevExpress.XtraLayout.LayoutControlItem();
            this.liAgent = new DevExpress.XtraLayout.LayoutControlItem();
            this.liGetFromServerSettings1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.liAnotherLogin = new DevExpress.XtraLayout.LayoutControlItem();
            this.liIcon = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.liTest = new DevExpress.XtraLayout.LayoutControlItem();
            this.liLabel = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboIcon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAnotherLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memberInTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnSMSToken.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnSMSGetToken.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnSettings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAutodetect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liGetFromServerSettings1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liClient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liSendBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liAnotherLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liTest)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.cboIcon);
            this.layoutControl.Controls.Add(this.edAnotherLogin);
            this.layoutControl.Controls.Add(this.lcHint);
            this.layoutControl.Controls.Add(this.edLogin);
            this.layoutControl.Controls.Add(this.chkServer);
            this.layoutControl.Controls.Add(this.memberInTo);
            this.layoutControl.Controls.Add(this.btnSend);
            this.layoutControl.Controls.Add(this.edPassword);
            this.layoutControl.Controls.Add(this.edUser);
            this.layoutControl.Controls.Add(this.edPort);
            this.layoutControl.Controls.Add(this.pnSMSToken);
            this.layoutControl.Controls.Add(this.pnSMSGetToken);
            this.layoutControl.Controls.Add(this.pnSettings);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.lcgMain;
            this.layoutControl.Size = new System.Drawing.Size(615, 628);
            this.layoutControl.TabIndex = 1;
            this.layoutControl.Text = "layoutControl";
            // 
            // cboIcon
            // 
            this.cboIcon.Location = new System.Drawing.Point(296, 160);
            this.cboIcon.Name = "cboIcon";
            this.cboIcon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboIcon.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Уведомлять всех сотрудников компании по прочтениям ежедневника", ((object)(1)), 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Уведомлять только руководителей по прочтениям ежедневника", ((object)(2)), 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Уведомлять только секретарей по прочтениям ежедневника", ((object)(3)), 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Этот ежедневник будет всегда свежим", ((object)(8)), 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Обязательно открывать ежедневник", ((object)(9)), 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Сообщать о радостях", ((object)(12)), 6),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Сообщать о проблемах", ((object)(10)), 15)});
            this.cboIcon.Properties.LargeImages = this.imgSmall;
            this.cboIcon.Size = new System.Drawing.Size(200, 20);
            this.cboIcon.StyleController = this.layoutControl;
            this.cboIcon.TabIndex = 38;
            // 
            // imgSmall
            // 
            this.imgSmall.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgSmall.ImageStream")));
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image05, "alertBell_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 0);
            this.imgSmall.Images.SetKeyName(0, "alertBell_16x16");
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image07, "pdf_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 1);
            this.imgSmall.Images.SetKeyName(1, "pdf_16x16");
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image09, "update_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 2);
            this.imgSmall.Images.SetKeyName(2, "update_16x16");
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image10, "mail_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 3);
            this.imgSmall.Images.SetKeyName(3, "mail_16x16");
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image11, "close_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 4);
            this.imgSmall.Images.SetKeyName(4, "close_16x16");
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image12, "apply_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 5);
            this.imgSmall.Images.SetKeyName(5, "apply_16x16");
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image13, "bulletListDash_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 6);
            this.imgSmall.Images.SetKeyName(6, "bulletListDash_16x16");
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image04, "warning_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 7);
            this.imgSmall.Images.SetKeyName(7, "warning_16x16");
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image05, "alertBell_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 8);
            this.imgSmall.Images.SetKeyName(8, "alertBell_16x16");
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image07, "pdf_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 9);
            this.imgSmall.Images.SetKeyName(9, "pdf_16x16");
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image09, "update_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 10);
            this.imgSmall.Images.SetKeyName(10, "update_16x16");
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image10, "mail_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 11);
            this.imgSmall.Images.SetKeyName(11, "mail_16x16");
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image11, "close_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 12);
            this.imgSmall.Images.SetKeyName(12, "close_16x16");
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image12, "apply_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 13);
            this.imgSmall.Images.SetKeyName(13, "apply_16x16");
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image13, "bulletListDash_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 14);
            this.imgSmall.Images.SetKeyName(14, "bulletListDash_16x16");
            this.imgSmall.InsertImage(global::AutoGRAPHMonitor.UI.Properties.Resources.Image14, "academy_16x16", typeof(global::AutoGRAPHMonitor.UI.Properties.Resources), 15);
            this.imgSmall.Images.SetKeyName(15, "academy_16x16");
            // 
            // edAnotherLogin
            // 
            this.edAnotherLogin.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SMTPUseCustomServer", true));
            this.edAnotherLogin.Location = new System.Drawing.Point(421, 221);
            this.edAnotherLogin.Name = "edAnotherLogin";
            this.edAnotherLogin.Properties.Caption = "Другой логин";
            this.edAnotherLogin.Size = new System.Drawing.Size(187, 20);
            this.edAnotherLogin.StyleController = this.layoutControl;
            this.edAnotherLogin.TabIndex = 36;
            // 
            // lcHint
            // 
            this.lcHint.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.lcHint.Appearance.Options.UseForeColor = true;
            this.lcHint.Location = new System.Drawing.Point(7, 245);
            this.lcHint.Name = "lcHint";
            this.lcHint.Size = new System.Drawing.Size(383, 13);
            this.lcHint.StyleController = this.layoutControl;
            this.lcHint.TabIndex = 34;
            this.lcHint.Text = "Выбор пустого сервера означает подстановку из глобальных настроек AutoGRAPH Monit" +
    "or";
            // 
            // edLogin
            // 
            this.edLogin.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SMTPNeedAuthorize", true));
            this.edLogin.Location = new System.Drawing.Point(48, 221);
            this.edLogin.Name = "edLogin";
            this.edLogin.Properties.PasswordChar = '*';
            this.edLogin.Size = new System.Drawing.Size(369, 20);
            this.edLogin.StyleController = this.layoutControl;
            this.edLogin.TabIndex = 32;
            // 
            // chkServer
            // 
            this.chkServer.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "WithAttachment", true));
            this.chkServer.Location = new System.Drawing.Point(520, 88);
            this.chkServer.Name = "chkServer";
            this.chkServer.Properties.Caption = "Delayed admit";
            this.chkServer.Size = new System.Drawing.Size(86, 20);
            this.chkServer.StyleController = this.layoutControl;
            this.chkServer.TabIndex = 31;
            // 
            // memberInTo
            // 
            this.memberInTo.Location = new System.Drawing.Point(106, 160);
            this.memberInTo.Name = "memberInTo";
            this.memberInTo.Size = new System.Drawing.Size(167, 20);
            this.memberInTo.StyleController = this.layoutControl;
            this.memberInTo.TabIndex = 30;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(500, 160);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(106, 22);
            this.btnSend.StyleController = this.layoutControl;
            this.btnSend.TabIndex = 29;
            this.btnSend.Text = "Отправить";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // edPassword
            // 
            this.edPassword.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SMTPPassword", true));
            this.edPassword.Location = new System.Drawing.Point(379, 112);
            this.edPassword.Name = "edPassword";
            this.edPassword.Properties.PasswordChar = '*';
            this.edPassword.Size = new System.Drawing.Size(227, 20);
            this.edPassword.StyleController = this.layoutControl;
            this.edPassword.TabIndex = 28;
            // 
            // edUser
            // 
            this.edUser.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "MailFromAddress", true));
            this.edUser.Location = new System.Drawing.Point(106, 112);
            this.edUser.Name = "edUser";
            this.edUser.Size = new System.Drawing.Size(218, 20);
            this.edUser.StyleController = this.layoutControl;
            this.edUser.TabIndex = 27;
            // 
            // edPort
            // 
            this.edPort.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SMTPPort", true));
            this.edPort.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edPort.Location = new System.Drawing.Point(453, 88);
            this.edPort.Name = "edPort";
            this.edPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edPort.Properties.IsFloatValue = false;
            this.edPort.Properties.Mask.EditMask = "\\d+";
            this.edPort.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.edPort.Properties.MaxLength = 8;
            this.edPort.Properties.MaxValue = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.edPort.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edPort.Size = new System.Drawing.Size(63, 20);
            this.edPort.StyleController = this.layoutControl;
            this.edPort.TabIndex = 26;
            // 
            // pnSMSToken
            // 
            this.pnSMSToken.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SMTPHost", true));
            this.pnSMSToken.Location = new System.Drawing.Point(106, 136);
            this.pnSMSToken.Name = "pnSMSToken";
            this.pnSMSToken.Size = new System.Drawing.Size(500, 20);
            this.pnSMSToken.StyleController = this.layoutControl;
            this.pnSMSToken.TabIndex = 25;
            // 
            // pnSMSGetToken
            // 
            this.pnSMSGetToken.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "MailAdditionalAddresses", true));
            this.pnSMSGetToken.Location = new System.Drawing.Point(106, 88);
            this.pnSMSGetToken.Name = "pnSMSGetToken";
            this.pnSMSGetToken.Size = new System.Drawing.Size(318, 20);
            this.pnSMSGetToken.StyleController = this.layoutControl;
            this.pnSMSGetToken.TabIndex = 24;
            // 
            // pnSettings
            // 
            this.pnSettings.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "mOnlyWIFI", true));
            this.pnSettings.Location = new System.Drawing.Point(9, 30);
            this.pnSettings.Name = "pnSettings";
            this.pnSettings.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Использовать глобальные настройки AutoGRAPH Monitor"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Использовать следующие настройки:")});
            this.pnSettings.Size = new System.Drawing.Size(597, 54);
            this.pnSettings.StyleController = this.layoutControl;
            this.pnSettings.TabIndex = 23;
            this.pnSettings.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.PnSettings_EditValueChanging);
            // 
            // lcgMain
            // 
            this.lcgMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcgMain.GroupBordersVisible = false;
            this.lcgMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabAutodetect,
            this.tabbedControlGroup1});
            this.lcgMain.Name = "lcgMain";
            this.lcgMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgMain.Size = new System.Drawing.Size(615, 628);
            this.lcgMain.TextVisible = false;
            // 
            // tabAutodetect
            // 
            this.tabAutodetect.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.tabAutodetect.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.liLogin,
            this.liPass,
            this.liHost,
            this.liPort,
            this.liClient,
            this.liSendBack,
            this.liAgent,
            this.liGetFromServerSettings1,
            this.liActive,
            this.liIcon});
            this.tabAutodetect.Location = new System.Drawing.Point(0, 0);
            this.tabAutodetect.Name = "tabAutodetect";
            this.tabAutodetect.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.tabAutodetect.Size = new System.Drawing.Size(615, 191);
            this.tabAutodetect.Text = "Setting up a connection to the Microsoft Exchange server";
            // 
            // liLogin
            // 
            this.liLogin.Control = this.pnSMSGetToken;
            this.liLogin.Location = new System.Drawing.Point(0, 58);
            this.liLogin.Name = "liLogin";
            this.liLogin.Size = new System.Drawing.Size(419, 24);
            this.liLogin.Text = "Login:";
            this.liLogin.TextSize = new System.Drawing.Size(85, 13);
            // 
            // liPass
            // 
            this.liPass.Control = this.pnSMSToken;
            this.liPass.Location = new System.Drawing.Point(0, 106);
            this.liPass.Name = "liPass";
            this.liPass.Size = new System.Drawing.Size(601, 24);
            this.liPass.Text = "Password:";
            this.liPass.TextSize = new System.Drawing.Size(85, 13);
            // 
            // liHost
            // 
            this.liHost.Control = this.edUser;
            this.liHost.Location = new System.Drawing.Point(0, 82);
            this.liHost.Name = "liHost";
            this.liHost.Size = new System.Drawing.Size(319, 24);
            this.liHost.Text = "SMTP Server addr.:";
            this.liHost.TextSize = new System.Drawing.Size(85, 13);
            // 
            // liPort
            // 
            this.liPort.Control = this.edPort;
            this.liPort.Location = new System.Drawing.Point(419, 58);
            this.liPort.MaxSize = new System.Drawing.Size(92, 0);
            this.liPort.MinSize = new System.Drawing.Size(92, 24);
            this.liPort.Name = "liPort";
            this.liPort.Size = new System.Drawing.Size(92, 24);
            this.liPort.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.liPort.Text = "Port:";
            this.liPort.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.liPort.TextSize = new System.Drawing.Size(20, 13);
            this.liPort.TextToControlDistance = 5;
            // 
            // liClient
            // 
            this.liClient.Control = this.pnSettings;
            this.liClient.Location = new System.Drawing.Point(0, 0);
            this.liClient.MaxSize = new System.Drawing.Size(0, 58);
            this.liClient.MinSize = new System.Drawing.Size(54, 58);
            this.liClient.Name = "liClient";
            this.liClient.Size = new System.Drawing.Size(601, 58);
            this.liClient.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.liClient.TextSize = new System.Drawing.Size(0, 0);
            this.liClient.TextVisible = false;
            // 
            // liSendBack
            // 
            this.liSendBack.Control = this.btnSend;
            this.liSendBack.Location = new System.Drawing.Point(491, 130);
            this.liSendBack.MaxSize = new System.Drawing.Size(110, 0);
            this.liSendBack.MinSize = new System.Drawing.Size(110, 26);
            this.liSendBack.Name = "liSendBack";
            this.liSendBack.Size = new System.Drawing.Size(110, 26);
            this.liSendBack.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.liSendBack.TextSize = new System.Drawing.Size(0, 0);
            this.liSendBack.TextVisible = false;
            // 
            // liAGENT
            // 
            this.liAgent.Control = this.memberInTo;
            this.liAgent.Location = new System.Drawing.Point(0, 130);
            this.liAgent.Name = "liAGENT";
            this.liAgent.Size = new System.Drawing.Size(268, 26);
            this.liAgent.Text = "Recipient:";
            this.liAgent.TextSize = new System.Drawing.Size(85, 13);
            // 
            // liGetFromServerSettings1
            // 
            this.liGetFromServerSettings1.Control = this.edPassword;
            this.liGetFromServerSettings1.Location = new System.Drawing.Point(319, 82);
            this.liGetFromServerSettings1.Name = "liGetFromServerSettings1";
            this.liGetFromServerSettings1.Size = new System.Drawing.Size(282, 24);
            this.liGetFromServerSettings1.Text = "Other password:";
            this.liGetFromServerSettings1.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.liGetFromServerSettings1.TextSize = new System.Drawing.Size(46, 13);
            this.liGetFromServerSettings1.TextToControlDistance = 5;
            // 
            // liActive
            // 
            this.liActive.Control = this.chkServer;
            this.liActive.Location = new System.Drawing.Point(511, 58);
            this.liActive.Name = "liActive";
            this.liActive.Size = new System.Drawing.Size(90, 24);
            this.liActive.TextSize = new System.Drawing.Size(0, 0);
            this.liActive.TextVisible = false;
            // 
            // liAnotherLogin
            // 
            this.liAnotherLogin.Control = this.edLogin;
            this.liAnotherLogin.Location = new System.Drawing.Point(0, 0);
            this.liAnotherLogin.Name = "liAnotherLogin";
            this.liAnotherLogin.Size = new System.Drawing.Size(414, 24);
            this.liAnotherLogin.Text = "Login:";
            this.liAnotherLogin.TextSize = new System.Drawing.Size(29, 13);
            // 
            // liIcon
            // 
            this.liIcon.Control = this.cboIcon;
            this.liIcon.Location = new System.Drawing.Point(268, 130);
            this.liIcon.Name = "liIcon";
            this.liIcon.Size = new System.Drawing.Size(223, 26);
            this.liIcon.Text = "Icon:";
            this.liIcon.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.liIcon.TextSize = new System.Drawing.Size(14, 13);
            this.liIcon.TextToControlDistance = 5;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 191);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroup1;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(615, 437);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup1});
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.liAnotherLogin,
            this.liLabel,
            this.liTest});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(605, 404);
            this.layoutControlGroup1.Text = "Connection test";
            // 
            // liTest
            // 
            this.liTest.Control = this.edAnotherLogin;
            this.liTest.Location = new System.Drawing.Point(414, 0);
            this.liTest.Name = "liTest";
            this.liTest.Size = new System.Drawing.Size(191, 24);
            this.liTest.TextSize = new System.Drawing.Size(0, 0);
            this.liTest.TextVisible = false;
            // 
            // liLabel
            // 
            this.liLabel.Control = this.lcHint;
            this.liLabel.Location = new System.Drawing.Point(0, 24);
            this.liLabel.Name = "liLabel";
            this.liLabel.Size = new System.Drawing.Size(605, 380);
            this.liLabel.TextSize = new System.Drawing.Size(0, 0);
            this.liLabel.TextVisible = false;
            // 
            // ModIndNotify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl);
            this.Name = "ModIndNotify";
            this.Size = new System.Drawing.Size(615, 628);
            this.Text = "Email";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ModIndNotify_SetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.modIndNotify_GetControlSettings);
            this.Load += new System.EventHandler(this.modIndNotify_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboIcon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edAnotherLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memberInTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnSMSToken.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnSMSGetToken.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnSettings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabAutodetect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liClient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liSendBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liGetFromServerSettings1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liAnotherLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liTest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liLabel)).EndInit();
            this.ResumeLayout(false);
    }

    #endregion

    private DevExpress.XtraLayout.LayoutControl layoutControl;
    private DevExpress.XtraEditors.CheckEdit edAnotherLogin;
    private DevExpress.XtraEditors.TextEdit edLogin;
    private DevExpress.XtraEditors.CheckEdit chkServer;
    private DevExpress.XtraEditors.TextEdit memberInTo;
    private DevExpress.XtraEditors.SimpleButton btnSend;
    private DevExpress.XtraEditors.TextEdit edPassword;
    private DevExpress.XtraEditors.TextEdit edUser;
    private DevExpress.XtraEditors.SpinEdit edPort;
    private DevExpress.XtraEditors.TextEdit pnSMSToken;
    private DevExpress.XtraEditors.TextEdit pnSMSGetToken;
    private DevExpress.XtraEditors.RadioGroup pnSettings;
    private DevExpress.XtraLayout.LayoutControlGroup lcgMain;
    private DevExpress.XtraLayout.LayoutControlGroup tabAutodetect;
    private DevExpress.XtraLayout.LayoutControlItem liClient;
    private DevExpress.XtraLayout.LayoutControlItem liLogin;
    private DevExpress.XtraLayout.LayoutControlItem liPass;
    private DevExpress.XtraLayout.LayoutControlItem liHost;
    private DevExpress.XtraLayout.LayoutControlItem liPort;
    private DevExpress.XtraLayout.LayoutControlItem liSendBack;
    private DevExpress.XtraLayout.LayoutControlItem liAgent;
    private DevExpress.XtraLayout.LayoutControlItem liGetFromServerSettings1;
    private DevExpress.XtraLayout.LayoutControlItem liAnotherLogin;
    private DevExpress.XtraEditors.LabelControl lcHint;
    private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlItem liTest;
    private DevExpress.XtraLayout.LayoutControlItem liLabel;
    private DevExpress.XtraLayout.LayoutControlItem liActive;
    private DevExpress.XtraEditors.ImageComboBoxEdit cboIcon;
    private DevExpress.XtraLayout.LayoutControlItem liIcon;
    private DevExpress.Utils.ImageCollection imgSmall;
}
