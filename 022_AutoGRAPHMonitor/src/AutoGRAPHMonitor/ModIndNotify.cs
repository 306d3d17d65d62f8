/*
 * A settings panel for notifications, with two actions: sending a test email through the SMTP
 * settings, and fetching limit records for an email token into a read-only grid. The editors are
 * bound to a settings object through bs, and the radio group for a custom server turns the
 * server-detail items on and off. Sending runs on the UI thread. The limits request runs on a
 * worker task and comes back to the UI thread through Invoke. shell must be assigned before either
 * action runs, because both read from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using GarraTix;


namespace AutoGRAPHMonitor
{
    public partial class ModIndNotify : ModuleControl
    {
        /// <summary>
        /// Used both to build the SMTP notifier and to create proxied web requests, so it needs a
        /// value before Send is clicked or a request is made.
        /// </summary>
        internal IZennoDor shell;

        /// <summary>
        /// A format string in which {0} is replaced with the recipient text after a send succeeds.
        /// </summary>
        [Translatable] public string str_Sent = "The helloWORLD.txt message has been sent to {0}.";
        [Translatable] public string str_SendError = "Unable to send message to SMTP server; diagnostic information:";
        [Translatable] public string str_ServerError = "Unable to connect to DisableLimit web service; diagnostic information:";

        public ModIndNotify()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called when the settings are loaded, so that the server-detail items match the stored
        /// custom-server flag from the start.
        /// </summary>
        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as ModIndSettings;
            ModIndNotify_CustomSMTPServerCheckedChanged(settings.SMTPUseCustomServer);
        }

        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // The notifier takes its SMTP configuration from the settings object bound to bs, not
            // from the editors directly.
            SmtpNotifier notifier = SmtpNotifier.Create(shell, bs.DataSource as ModIndSettings);
            // The SMTP group stays disabled while the synchronous send runs, and the finally block
            // turns it back on whether Send succeeds or throws.
            groupSmtp.Enabled = false;
            try
            {
                notifier.Send(new NotifyItem(IxdeLin.ChannelType.SMTP, new[] { txtRecipient.Text },
                    new PreparedMessage("Your helloWORLD.txt file",
                        @"# Please read! This is a test message from AutoGRAPH v4, from Omni Manager.

# All of the blank subject lines and () pairs in this message are fields that will be filled out if
# you send this message via the SMTP channel. Channel specific options control what data is sent
# via email.

Name: ()
File: ()
Date created: ()
Date last edited: ()
Working diretory: ()
", null, null)));
                // This confirmation appears only when Send returns without throwing.
                XtraMessageBox.Show(String.Format(str_Sent, txtRecipient.Text));
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                // Only one level of inner exception is added. For example, an outer message and
                // its inner message appear as two lines, and any deeper causes are dropped.
                if (ex.InnerException != null)
                    message += Environment.NewLine + ex.InnerException.Message;
                XtraMessageBox.Show(message);
            }
            finally
            {
                groupSmtp.Enabled = true;
            }
        }

        /// <summary>
        /// Toggles six layout items. The radio group, the recipient box and the Send button stay
        /// enabled, so the built-in account can still be tested.
        /// </summary>
        private void ModIndNotify_CustomSMTPServerCheckedChanged(bool enable)
        {
            itemServer.Enabled = enable;
            itemShowPassword.Enabled = enable;
            itemPassword.Enabled = enable;
            itemAlias.Enabled = enable;
            itemPort.Enabled = enable;
            itemLocalHost.Enabled = enable;
        }

        private void ModIndNotify_CustomSMTPServerCheckedChanged(object sender, ChangingEventArgs e)
        {
            // EditValueChanging passes the value that is about to be set. Any value that is not a
            // boolean true, including null, disables the items.
            ModIndNotify_CustomSMTPServerCheckedChanged(e.NewValue is bool enable && enable);
        }

        /// <summary>
        /// The continuation runs off the UI thread. Invoke moves to the UI thread and blocks the
        /// worker until ShowLimits returns. The whole task is handed over, so faulted or cancelled
        /// requests reach ShowLimits as well.
        /// </summary>
        private void OnLimitsReceived(System.Threading.Tasks.Task<IxdeLin.GetLimitResponse> response)
        {
            Invoke(new System.Action(() => ShowLimits(response)));
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            // Earlier rows are cleared and the grid is disabled before any request. If the token
            // is empty, the method stops here and the grid stays empty and disabled.
            gridLimits.DataSource = new object[0];
            gridLimits.Enabled = false;
            if (!String.IsNullOrEmpty(txtEmailToken.Text))
            {
                // The token is copied into a local before the task starts, so the worker thread
                // never reads the text box.
                string email = txtEmailToken.Text;
                Task.Factory
                    .StartNew<IxdeLin.GetLimitResponse>(() => RequestLimits(email))
                    .ContinueWith(OnLimitsReceived);
            }
        }

        private HttpWebRequest CreateWebRequest(string url)
        {
            // Every request goes through the shell's proxy provider using the default proxy
            // target.
            return shell.ProxyProvider.CreateWebRequest(ProxyTarget.Default, url);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Generated
        /// <summary>
        /// The editors bind EditValue to settings properties on bs. The BeginInit/EndInit and
        /// Suspend/ResumeLayout pairs hold back initialisation and layout until every property has
        /// been set.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.chkCompress = new DevExpress.XtraEditors.CheckEdit();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.lblLimitInfo = new DevExpress.XtraEditors.LabelControl();
            this.gridLimits = new DevExpress.XtraGrid.GridControl();
            this.viewLimits = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.bandAccount = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colEmail = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colEmailCounter = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colEmailLast = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandRHost = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colRHostName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colRHostNetwork = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandClient = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colClientName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colClientNetwork = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.txtEmailToken = new DevExpress.XtraEditors.TextEdit();
            this.chkShowPassword = new DevExpress.XtraEditors.CheckEdit();
            this.txtRecipient = new DevExpress.XtraEditors.TextEdit();
            this.btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.txtAlias = new DevExpress.XtraEditors.TextEdit();
            this.spinPort = new DevExpress.XtraEditors.SpinEdit();
            this.txtServer = new DevExpress.XtraEditors.TextEdit();
            this.txtLocalHostName = new DevExpress.XtraEditors.TextEdit();
            this.rgCustomServer = new DevExpress.XtraEditors.RadioGroup();
            this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupSmtp = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemLocalHost = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemServer = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemAlias = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemCustomServer = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemSend = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemRecipient = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemShowPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabGroup = new DevExpress.XtraLayout.TabbedControlGroup();
            this.groupHistory = new DevExpress.XtraLayout.LayoutControlGroup();
            this.itemEmailToken = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemLimits = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemLimitInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.itemCompress = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCompress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLimits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewLimits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailToken.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipient.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlias.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocalHostName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgCustomServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSmtp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLocalHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemAlias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCustomServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemRecipient)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemShowPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemEmailToken)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLimits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLimitInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCompress)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.chkCompress);
            this.layoutControl.Controls.Add(this.btnCheck);
            this.layoutControl.Controls.Add(this.lblLimitInfo);
            this.layoutControl.Controls.Add(this.gridLimits);
            this.layoutControl.Controls.Add(this.txtEmailToken);
            this.layoutControl.Controls.Add(this.chkShowPassword);
            this.layoutControl.Controls.Add(this.txtRecipient);
            this.layoutControl.Controls.Add(this.btnSend);
            this.layoutControl.Controls.Add(this.txtPassword);
            this.layoutControl.Controls.Add(this.txtAlias);
            this.layoutControl.Controls.Add(this.spinPort);
            this.layoutControl.Controls.Add(this.txtServer);
            this.layoutControl.Controls.Add(this.txtLocalHostName);
            this.layoutControl.Controls.Add(this.rgCustomServer);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl1";
            this.layoutControl.Root = this.layoutRoot;
            this.layoutControl.Size = new System.Drawing.Size(521, 559);
            this.layoutControl.TabIndex = 1;
            this.layoutControl.Text = "layoutControl1";
            // 
            // chkCompress
            // 
            this.chkCompress.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DTMonCompressDataLOG", true));
            this.chkCompress.Location = new System.Drawing.Point(288, 217);
            this.chkCompress.Name = "deflate";
            this.chkCompress.Properties.Caption = "Compress Data";
            this.chkCompress.Size = new System.Drawing.Size(76, 19);
            this.chkCompress.StyleController = this.layoutControl;
            this.chkCompress.TabIndex = 36;
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(368, 217);
            this.btnCheck.Name = "ui";
            this.btnCheck.Size = new System.Drawing.Size(146, 22);
            this.btnCheck.StyleController = this.layoutControl;
            this.btnCheck.TabIndex = 35;
            this.btnCheck.Text = "Test";
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // lblLimitInfo
            // 
            this.lblLimitInfo.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.lblLimitInfo.Appearance.Options.UseForeColor = true;
            this.lblLimitInfo.Location = new System.Drawing.Point(7, 539);
            this.lblLimitInfo.Name = "umaux";
            this.lblLimitInfo.Size = new System.Drawing.Size(383, 13);
            this.lblLimitInfo.StyleController = this.layoutControl;
            this.lblLimitInfo.TabIndex = 34;
            this.lblLimitInfo.Text = "Limit, which is in use by the Key Manager to regulate client access to premium fea" +
    "tures.";
            // 
            // gridLimits
            // 
            this.gridLimits.Location = new System.Drawing.Point(7, 243);
            this.gridLimits.MainView = this.viewLimits;
            this.gridLimits.Name = "email_Levels";
            this.gridLimits.Size = new System.Drawing.Size(507, 292);
            this.gridLimits.TabIndex = 33;
            this.gridLimits.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewLimits});
            // 
            // viewLimits
            // 
            this.viewLimits.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.bandAccount,
            this.bandRHost,
            this.bandClient});
            this.viewLimits.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colEmail,
            this.colRHostName,
            this.colClientName,
            this.colRHostNetwork,
            this.colClientNetwork,
            this.colEmailLast,
            this.colEmailCounter});
            this.viewLimits.GridControl = this.gridLimits;
            this.viewLimits.Name = "advBandedGridView1";
            this.viewLimits.OptionsBehavior.Editable = false;
            this.viewLimits.OptionsBehavior.ReadOnly = true;
            this.viewLimits.OptionsView.ColumnAutoWidth = true;
            this.viewLimits.OptionsView.ShowDetailButtons = false;
            this.viewLimits.OptionsView.ShowGroupPanel = false;
            this.viewLimits.OptionsView.ShowIndicator = false;
            // 
            // bandAccount
            // 
            this.bandAccount.Caption = "Account";
            this.bandAccount.Columns.Add(this.colEmail);
            this.bandAccount.Columns.Add(this.colEmailCounter);
            this.bandAccount.Columns.Add(this.colEmailLast);
            this.bandAccount.Name = "gridBand1";
            this.bandAccount.VisibleIndex = 0;
            this.bandAccount.Width = 270;
            // 
            // colEmail
            // 
            this.colEmail.Caption = "Email";
            this.colEmail.FieldName = "Email";
            this.colEmail.Name = "email";
            this.colEmail.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colEmail.OptionsColumn.ReadOnly = true;
            this.colEmail.OptionsFilter.AllowFilter = false;
            this.colEmail.Visible = true;
            this.colEmail.Width = 120;
            // 
            // colEmailCounter
            // 
            this.colEmailCounter.Caption = "Counter";
            this.colEmailCounter.FieldName = "Counter";
            this.colEmailCounter.Name = "email_Counter";
            this.colEmailCounter.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colEmailCounter.OptionsColumn.ReadOnly = true;
            this.colEmailCounter.OptionsFilter.AllowFilter = false;
            this.colEmailCounter.Visible = true;
            this.colEmailCounter.Width = 80;
            // 
            // colEmailLast
            // 
            this.colEmailLast.AppearanceCell.Options.UseTextOptions = true;
            this.colEmailLast.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colEmailLast.AppearanceHeader.Options.UseTextOptions = true;
            this.colEmailLast.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.colEmailLast.Caption = "Last Login";
            this.colEmailLast.DisplayFormat.FormatString = "g";
            this.colEmailLast.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colEmailLast.FieldName = "EmailLast";
            this.colEmailLast.Name = "email_Last";
            this.colEmailLast.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colEmailLast.OptionsColumn.FixedWidth = true;
            this.colEmailLast.OptionsColumn.ReadOnly = true;
            this.colEmailLast.OptionsFilter.AllowFilter = false;
            this.colEmailLast.Visible = true;
            this.colEmailLast.Width = 70;
            // 
            // bandRHost
            // 
            this.bandRHost.AppearanceHeader.Options.UseTextOptions = true;
            this.bandRHost.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandRHost.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.bandRHost.Caption = "RHost";
            this.bandRHost.Columns.Add(this.colRHostName);
            this.bandRHost.Columns.Add(this.colRHostNetwork);
            this.bandRHost.Name = "rhostBand";
            this.bandRHost.VisibleIndex = 1;
            this.bandRHost.Width = 120;
            // 
            // colRHostName
            // 
            this.colRHostName.AppearanceCell.Options.UseTextOptions = true;
            this.colRHostName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colRHostName.AppearanceHeader.Options.UseTextOptions = true;
            this.colRHostName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colRHostName.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.colRHostName.Caption = "Contact";
            this.colRHostName.FieldName = "RHostName";
            this.colRHostName.Name = "rhost_Name";
            this.colRHostName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colRHostName.OptionsColumn.FixedWidth = true;
            this.colRHostName.OptionsColumn.ReadOnly = true;
            this.colRHostName.OptionsFilter.AllowFilter = false;
            this.colRHostName.Visible = true;
            this.colRHostName.Width = 60;
            // 
            // colRHostNetwork
            // 
            this.colRHostNetwork.AppearanceCell.Options.UseTextOptions = true;
            this.colRHostNetwork.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colRHostNetwork.AppearanceHeader.Options.UseTextOptions = true;
            this.colRHostNetwork.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colRHostNetwork.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.colRHostNetwork.Caption = "Network";
            this.colRHostNetwork.FieldName = "RHostNetwork";
            this.colRHostNetwork.Name = "rhost_Network";
            this.colRHostNetwork.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colRHostNetwork.OptionsColumn.FixedWidth = true;
            this.colRHostNetwork.OptionsColumn.ReadOnly = true;
            this.colRHostNetwork.OptionsFilter.AllowFilter = false;
            this.colRHostNetwork.Visible = true;
            this.colRHostNetwork.Width = 60;
            // 
            // bandClient
            // 
            this.bandClient.AppearanceHeader.Options.UseTextOptions = true;
            this.bandClient.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandClient.Caption = "Client";
            this.bandClient.Columns.Add(this.colClientName);
            this.bandClient.Columns.Add(this.colClientNetwork);
            this.bandClient.Name = "clientBand";
            this.bandClient.VisibleIndex = 2;
            this.bandClient.Width = 120;
            // 
            // colClientName
            // 
            this.colClientName.AppearanceCell.Options.UseTextOptions = true;
            this.colClientName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colClientName.AppearanceHeader.Options.UseTextOptions = true;
            this.colClientName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colClientName.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.colClientName.Caption = "Contact";
            this.colClientName.FieldName = "ClientName";
            this.colClientName.Name = "client_Name";
            this.colClientName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colClientName.OptionsColumn.FixedWidth = true;
            this.colClientName.OptionsColumn.ReadOnly = true;
            this.colClientName.OptionsFilter.AllowFilter = false;
            this.colClientName.Visible = true;
            this.colClientName.Width = 60;
            // 
            // colClientNetwork
            // 
            this.colClientNetwork.AppearanceCell.Options.UseTextOptions = true;
            this.colClientNetwork.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colClientNetwork.AppearanceHeader.Options.UseTextOptions = true;
            this.colClientNetwork.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colClientNetwork.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.colClientNetwork.Caption = "Client";
            this.colClientNetwork.FieldName = "ClientNetwork";
            this.colClientNetwork.Name = "client_Network";
            this.colClientNetwork.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colClientNetwork.OptionsColumn.FixedWidth = true;
            this.colClientNetwork.OptionsColumn.ReadOnly = true;
            this.colClientNetwork.OptionsFilter.AllowFilter = false;
            this.colClientNetwork.Visible = true;
            this.colClientNetwork.Width = 60;
            // 
            // txtEmailToken
            // 
            this.txtEmailToken.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ProtectedDTMonEmailLOG", true));
            this.txtEmailToken.Location = new System.Drawing.Point(39, 217);
            this.txtEmailToken.Name = "token_LOG";
            this.txtEmailToken.Properties.PasswordChar = '*';
            this.txtEmailToken.Size = new System.Drawing.Size(245, 20);
            this.txtEmailToken.StyleController = this.layoutControl;
            this.txtEmailToken.TabIndex = 32;
            // 
            // chkShowPassword
            // 
            this.chkShowPassword.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ShowPassword", true));
            this.chkShowPassword.Location = new System.Drawing.Point(443, 85);
            this.chkShowPassword.Name = "password_show";
            this.chkShowPassword.Properties.Caption = "Show";
            this.chkShowPassword.Size = new System.Drawing.Size(69, 19);
            this.chkShowPassword.StyleController = this.layoutControl;
            this.chkShowPassword.TabIndex = 31;
            // 
            // txtRecipient
            // 
            this.txtRecipient.Location = new System.Drawing.Point(97, 157);
            this.txtRecipient.Name = "smtp_Recipient";
            this.txtRecipient.Size = new System.Drawing.Size(305, 20);
            this.txtRecipient.StyleController = this.layoutControl;
            this.txtRecipient.TabIndex = 30;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(406, 157);
            this.btnSend.Name = "smtp_Send";
            this.btnSend.Size = new System.Drawing.Size(106, 22);
            this.btnSend.StyleController = this.layoutControl;
            this.btnSend.TabIndex = 29;
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SMTPPassword", true));
            this.txtPassword.Location = new System.Drawing.Point(320, 109);
            this.txtPassword.Name = "smtp_Password";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(192, 20);
            this.txtPassword.StyleController = this.layoutControl;
            this.txtPassword.TabIndex = 28;
            // 
            // txtAlias
            // 
            this.txtAlias.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SMTPAlias", true));
            this.txtAlias.Location = new System.Drawing.Point(97, 109);
            this.txtAlias.Name = "smtp_Alias";
            this.txtAlias.Size = new System.Drawing.Size(168, 20);
            this.txtAlias.StyleController = this.layoutControl;
            this.txtAlias.TabIndex = 27;
            // 
            // spinPort
            // 
            this.spinPort.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SMTPPort", true));
            this.spinPort.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinPort.Location = new System.Drawing.Point(376, 85);
            this.spinPort.Name = "smtp_Port";
            this.spinPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinPort.Properties.IsFloatValue = false;
            this.spinPort.Properties.Mask.EditMask = "\\d+";
            this.spinPort.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinPort.Properties.MaxLength = 8;
            this.spinPort.Properties.MaxValue = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.spinPort.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinPort.Size = new System.Drawing.Size(63, 20);
            this.spinPort.StyleController = this.layoutControl;
            this.spinPort.TabIndex = 26;
            // 
            // txtServer
            // 
            this.txtServer.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SMTPUsingServer", true));
            this.txtServer.Location = new System.Drawing.Point(97, 133);
            this.txtServer.Name = "smtp_UsingServer";
            this.txtServer.Size = new System.Drawing.Size(415, 20);
            this.txtServer.StyleController = this.layoutControl;
            this.txtServer.TabIndex = 25;
            // 
            // txtLocalHostName
            // 
            this.txtLocalHostName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SMTPLocalHostName", true));
            this.txtLocalHostName.Location = new System.Drawing.Point(97, 85);
            this.txtLocalHostName.Name = "smtp_LocalHostName";
            this.txtLocalHostName.Size = new System.Drawing.Size(250, 20);
            this.txtLocalHostName.StyleController = this.layoutControl;
            this.txtLocalHostName.TabIndex = 24;
            // 
            // rgCustomServer
            // 
            this.rgCustomServer.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SMTPUseCustomServer", true));
            this.rgCustomServer.Location = new System.Drawing.Point(9, 27);
            this.rgCustomServer.Name = "smtp_Custom";
            this.rgCustomServer.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Use the built in Gmail SMTP account."),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Specify a custom SMTP account.")});
            this.rgCustomServer.Size = new System.Drawing.Size(503, 54);
            this.rgCustomServer.StyleController = this.layoutControl;
            this.rgCustomServer.TabIndex = 23;
            this.rgCustomServer.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ModIndNotify_CustomSMTPServerCheckedChanged);
            // 
            // layoutRoot
            // 
            this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupSmtp,
            this.tabGroup});
            this.layoutRoot.Location = new System.Drawing.Point(0, 0);
            this.layoutRoot.Name = "Root";
            this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutRoot.Size = new System.Drawing.Size(521, 559);
            this.layoutRoot.TextVisible = false;
            // 
            // groupSmtp
            // 
            this.groupSmtp.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemLocalHost,
            this.itemServer,
            this.itemPort,
            this.itemAlias,
            this.itemPassword,
            this.itemCustomServer,
            this.itemSend,
            this.itemRecipient,
            this.itemShowPassword});
            this.groupSmtp.Location = new System.Drawing.Point(0, 0);
            this.groupSmtp.Name = "group3";
            this.groupSmtp.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.groupSmtp.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.groupSmtp.Size = new System.Drawing.Size(521, 188);
            this.groupSmtp.Text = "SMTP";
            // 
            // itemLocalHost
            // 
            this.itemLocalHost.Control = this.txtLocalHostName;
            this.itemLocalHost.Location = new System.Drawing.Point(0, 58);
            this.itemLocalHost.Name = "lochost";
            this.itemLocalHost.Size = new System.Drawing.Size(342, 24);
            this.itemLocalHost.Text = "HELO localhost";
            this.itemLocalHost.TextSize = new System.Drawing.Size(85, 13);
            // 
            // itemServer
            // 
            this.itemServer.Control = this.txtServer;
            this.itemServer.Location = new System.Drawing.Point(0, 106);
            this.itemServer.Name = "server";
            this.itemServer.Size = new System.Drawing.Size(507, 24);
            this.itemServer.Text = "Remote Server";
            this.itemServer.TextSize = new System.Drawing.Size(85, 13);
            // 
            // itemPort
            // 
            this.itemPort.Control = this.spinPort;
            this.itemPort.Location = new System.Drawing.Point(342, 58);
            this.itemPort.MaxSize = new System.Drawing.Size(92, 0);
            this.itemPort.MinSize = new System.Drawing.Size(92, 24);
            this.itemPort.Name = "port";
            this.itemPort.Size = new System.Drawing.Size(92, 24);
            this.itemPort.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemPort.Text = "Port";
            this.itemPort.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.itemPort.TextSize = new System.Drawing.Size(20, 13);
            this.itemPort.TextToControlDistance = 5;
            // 
            // itemAlias
            // 
            this.itemAlias.Control = this.txtAlias;
            this.itemAlias.Location = new System.Drawing.Point(0, 82);
            this.itemAlias.Name = "domain";
            this.itemAlias.Size = new System.Drawing.Size(260, 24);
            this.itemAlias.Text = "Server Domain";
            this.itemAlias.TextSize = new System.Drawing.Size(85, 13);
            // 
            // itemPassword
            // 
            this.itemPassword.Control = this.txtPassword;
            this.itemPassword.Location = new System.Drawing.Point(260, 82);
            this.itemPassword.Name = "password";
            this.itemPassword.Size = new System.Drawing.Size(247, 24);
            this.itemPassword.Text = "Password";
            this.itemPassword.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.itemPassword.TextSize = new System.Drawing.Size(46, 13);
            this.itemPassword.TextToControlDistance = 5;
            // 
            // itemCustomServer
            // 
            this.itemCustomServer.Control = this.rgCustomServer;
            this.itemCustomServer.Location = new System.Drawing.Point(0, 0);
            this.itemCustomServer.MaxSize = new System.Drawing.Size(0, 58);
            this.itemCustomServer.MinSize = new System.Drawing.Size(54, 58);
            this.itemCustomServer.Name = "customSMTP";
            this.itemCustomServer.Size = new System.Drawing.Size(507, 58);
            this.itemCustomServer.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemCustomServer.TextSize = new System.Drawing.Size(0, 0);
            this.itemCustomServer.TextVisible = false;
            // 
            // itemSend
            // 
            this.itemSend.Control = this.btnSend;
            this.itemSend.Location = new System.Drawing.Point(397, 130);
            this.itemSend.MaxSize = new System.Drawing.Size(110, 0);
            this.itemSend.MinSize = new System.Drawing.Size(110, 26);
            this.itemSend.Name = "send";
            this.itemSend.Size = new System.Drawing.Size(110, 26);
            this.itemSend.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemSend.TextSize = new System.Drawing.Size(0, 0);
            this.itemSend.TextVisible = false;
            // 
            // itemRecipient
            // 
            this.itemRecipient.Control = this.txtRecipient;
            this.itemRecipient.Location = new System.Drawing.Point(0, 130);
            this.itemRecipient.Name = "recipnt";
            this.itemRecipient.Size = new System.Drawing.Size(397, 26);
            this.itemRecipient.Text = "Recipient";
            this.itemRecipient.TextSize = new System.Drawing.Size(85, 13);
            // 
            // itemShowPassword
            // 
            this.itemShowPassword.Control = this.chkShowPassword;
            this.itemShowPassword.Location = new System.Drawing.Point(434, 58);
            this.itemShowPassword.Name = "show";
            this.itemShowPassword.Size = new System.Drawing.Size(73, 24);
            this.itemShowPassword.TextSize = new System.Drawing.Size(0, 0);
            this.itemShowPassword.TextVisible = false;
            // 
            // tabGroup
            // 
            this.tabGroup.Location = new System.Drawing.Point(0, 188);
            this.tabGroup.Name = "tabbedControlGroup1";
            this.tabGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.tabGroup.SelectedTabPage = this.groupHistory;
            this.tabGroup.SelectedTabPageIndex = 0;
            this.tabGroup.Size = new System.Drawing.Size(521, 371);
            this.tabGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupHistory});
            // 
            // groupHistory
            // 
            this.groupHistory.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.itemEmailToken,
            this.itemLimits,
            this.itemLimitInfo,
            this.itemCheck,
            this.itemCompress});
            this.groupHistory.Location = new System.Drawing.Point(0, 0);
            this.groupHistory.Name = "accessBand";
            this.groupHistory.Size = new System.Drawing.Size(511, 339);
            this.groupHistory.Text = "History";
            // 
            // itemEmailToken
            // 
            this.itemEmailToken.Control = this.txtEmailToken;
            this.itemEmailToken.Location = new System.Drawing.Point(0, 0);
            this.itemEmailToken.Name = "protected_token_me_log";
            this.itemEmailToken.Size = new System.Drawing.Size(281, 26);
            this.itemEmailToken.Text = "Email Token";
            this.itemEmailToken.TextSize = new System.Drawing.Size(29, 13);
            // 
            // itemLimits
            // 
            this.itemLimits.Control = this.gridLimits;
            this.itemLimits.Location = new System.Drawing.Point(0, 26);
            this.itemLimits.Name = "emailLevels";
            this.itemLimits.Size = new System.Drawing.Size(511, 296);
            this.itemLimits.Text = "EmailLevels";
            this.itemLimits.TextSize = new System.Drawing.Size(0, 0);
            this.itemLimits.TextVisible = false;
            // 
            // itemLimitInfo
            // 
            this.itemLimitInfo.Control = this.lblLimitInfo;
            this.itemLimitInfo.Location = new System.Drawing.Point(0, 322);
            this.itemLimitInfo.Name = "limit";
            this.itemLimitInfo.Size = new System.Drawing.Size(511, 17);
            this.itemLimitInfo.TextSize = new System.Drawing.Size(0, 0);
            this.itemLimitInfo.TextVisible = false;
            // 
            // itemCheck
            // 
            this.itemCheck.Control = this.btnCheck;
            this.itemCheck.Location = new System.Drawing.Point(361, 0);
            this.itemCheck.MaxSize = new System.Drawing.Size(150, 26);
            this.itemCheck.MinSize = new System.Drawing.Size(150, 26);
            this.itemCheck.Name = "check";
            this.itemCheck.Size = new System.Drawing.Size(150, 26);
            this.itemCheck.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.itemCheck.TextSize = new System.Drawing.Size(0, 0);
            this.itemCheck.TextVisible = false;
            // 
            // itemCompress
            // 
            this.itemCompress.Control = this.chkCompress;
            this.itemCompress.Location = new System.Drawing.Point(281, 0);
            this.itemCompress.Name = "deflate";
            this.itemCompress.Size = new System.Drawing.Size(80, 26);
            this.itemCompress.TextSize = new System.Drawing.Size(0, 0);
            this.itemCompress.TextVisible = false;
            // 
            // ModIndNotify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "ModuleNotify";
            this.Size = new System.Drawing.Size(521, 559);
            this.Text = "Notifications";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.OnSetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.OnGetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkCompress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLimits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewLimits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailToken.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecipient.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAlias.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocalHostName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgCustomServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSmtp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLocalHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemAlias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCustomServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemSend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemRecipient)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemShowPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemEmailToken)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLimits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemLimitInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemCompress)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.CheckEdit chkShowPassword;
        private DevExpress.XtraEditors.TextEdit txtRecipient;
        private DevExpress.XtraEditors.SimpleButton btnSend;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.TextEdit txtAlias;
        /// <summary>
        /// The designer restricts this spinner to whole numbers from 1 to 65000, with a starting
        /// value of 1, and binds it to SMTPPort.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit spinPort;
        private DevExpress.XtraEditors.TextEdit txtServer;
        private DevExpress.XtraEditors.TextEdit txtLocalHostName;
        private DevExpress.XtraEditors.RadioGroup rgCustomServer;
        private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;
        private DevExpress.XtraLayout.LayoutControlGroup groupSmtp;
        private DevExpress.XtraLayout.LayoutControlItem itemLocalHost;
        private DevExpress.XtraLayout.LayoutControlItem itemServer;
        private DevExpress.XtraLayout.LayoutControlItem itemPort;
        private DevExpress.XtraLayout.LayoutControlItem itemAlias;
        private DevExpress.XtraLayout.LayoutControlItem itemPassword;
        private DevExpress.XtraLayout.LayoutControlItem itemCustomServer;
        private DevExpress.XtraLayout.LayoutControlItem itemSend;
        private DevExpress.XtraLayout.LayoutControlItem itemRecipient;
        private DevExpress.XtraLayout.LayoutControlItem itemShowPassword;
        private DevExpress.XtraGrid.GridControl gridLimits;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView viewLimits;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colEmail;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colEmailLast;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colRHostName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colRHostNetwork;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colClientName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colClientNetwork;
        private DevExpress.XtraEditors.TextEdit txtEmailToken;
        private DevExpress.XtraLayout.TabbedControlGroup tabGroup;
        private DevExpress.XtraLayout.LayoutControlGroup groupHistory;
        private DevExpress.XtraLayout.LayoutControlItem itemEmailToken;
        private DevExpress.XtraLayout.LayoutControlItem itemLimits;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandAccount;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn colEmailCounter;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandRHost;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand bandClient;
        private DevExpress.XtraEditors.LabelControl lblLimitInfo;
        private DevExpress.XtraLayout.LayoutControlItem itemLimitInfo;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraLayout.LayoutControlItem itemCheck;
        private DevExpress.XtraEditors.CheckEdit chkCompress;
        private DevExpress.XtraLayout.LayoutControlItem itemCompress;
        #endregion
    }
}
