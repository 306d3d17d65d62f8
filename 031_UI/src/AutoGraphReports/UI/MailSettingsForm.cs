/*
 * Edits outgoing SMTP settings in a dialog. The caller passes current values to the six-argument
 * constructor, which pushes them into the controls through the public properties. The caller then
 * shows the form, reads the properties back and checks formOk to learn whether Ok was pressed. The
 * connection type is the one value that cannot be applied at construction: the combo has no items
 * until Load adds them, so the index waits in ConnectionType1 and is applied there. The check box
 * decides whether the server and mail groups are editable.
 */
using System;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AutoGraphReports.UI
{
    /// <summary>
    /// Summary description for MailSettingsForm.
    /// </summary>
    public class MailSettingsForm : XtraForm
    {
        /// <summary>
        /// Set true only by Ok and never reset; Cancel or closing the window leaves it false.
        /// </summary>
        public bool formOk;
        /// <summary>
        /// Connection index from the constructor, held until Load fills the combo.
        /// </summary>
        private readonly int ConnectionType1;
        private System.ComponentModel.IContainer components;
        private GroupControl gbMailSetting;
        private LabelControl pbPasswordText;
        private TextEdit tbPassword;
        private LabelControl pbMailAddressText;
        private TextEdit tbMailAddress;
        private GroupControl gbServerSetting;
        private ComboBoxEdit tbConnectionType;
        private LabelControl pbConnectionTypeText;
        private LabelControl pbMailPortText;
        private TextEdit edMailPort;
        private LabelControl pbSMTPServerText;
        private TextEdit tbSMTPServer;
        private CheckEdit cbMailUseOwnSetting;
        private SimpleButton buCancel;
        private SimpleButton buOk;

        public bool MailOwnSettings
        {
            get => cbMailUseOwnSetting.Checked;
            set
            {
                cbMailUseOwnSetting.Checked = value;
                // Calling the handler directly keeps both groups in step with the box whether or
                // not the assignment raises CheckedChanged.
                cbMailUseOwnSetting_CheckedChanged( null, null );
            }
        }

        public string SMTPServer
        {
            get => tbSMTPServer.Text;
            set => tbSMTPServer.Text = value;
        }

        public int ConnectionType
        {
            // Returns -1 when nothing is selected; otherwise 0 is Regular and 1 is SSL, following
            // the order in which Load adds them.
            get => tbConnectionType.SelectedIndex;
            set => tbConnectionType.SelectedIndex = value;
        }

        public int MailPort
        {
            // An empty or unreadable field reads as port 25.
            get => int.TryParse( edMailPort.Text, out int port ) ? port : 25;
            set => edMailPort.Text = value.ToString();
        }

        public string MailAddress
        {
            get => tbMailAddress.Text;
            set => tbMailAddress.Text = value;
        }

        public string MailPassword
        {
            // Returns the password as plain text; the '*' mask only affects display.
            get => tbPassword.Text;
            set => tbPassword.Text = value;
        }

        #region Operations
        //***********************************************************************
        public MailSettingsForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        //***********************************************************************
        public MailSettingsForm( bool mailOwnSettings, string smtpServer, int connectionType, int mailPort, string mailAddress, string mailPassword ) : this()
        {
            MailOwnSettings = mailOwnSettings;
            SMTPServer = smtpServer;
            // Written to the field rather than the property: for connectionType 1, Load later adds
            // Regular and SSL and selects index 1, which is SSL.
            ConnectionType1 = connectionType;
            MailPort = mailPort;
            MailAddress = mailAddress;
            MailPassword = mailPassword;
        }
        #endregion
        //***********************************************************************
        [Translatable]
        public string str_Regular = "Regular";
        /// <summary>
        /// Both captions are public fields read by Load, so they can be replaced before the form
        /// loads.
        /// </summary>
        [Translatable]
        public string str_SSL = "SSL";
        //***********************************************************************
        private void MailSettingsForm_Load( object sender, EventArgs e )
        {
            // Clearing first leaves exactly two items, which fixes the index-to-type mapping.
            tbConnectionType.Properties.Items.Clear();
            tbConnectionType.Properties.Items.Add( str_Regular );
            tbConnectionType.Properties.Items.Add( str_SSL );
            ConnectionType = ConnectionType1;
        }
        //***********************************************************************
        private void cbMailUseOwnSetting_CheckedChanged( object sender, EventArgs e )
        {
            // Disabled groups keep their text, so the properties still return the last entered
            // values.
            gbServerSetting.Enabled = gbMailSetting.Enabled = cbMailUseOwnSetting.Checked;
        }
        //***********************************************************************
        private void buOk_Click( object sender, EventArgs e )
        {
            // Set before Close so the flag is ready when the caller resumes.
            formOk = true;
            Close();
        }
        //***********************************************************************
        private void buCancel_Click( object sender, EventArgs e )
        {
            Close();
        }
        //***********************************************************************

        #region Windows Form Designer generated code

        //***********************************************************************
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        //***********************************************************************
        private void InitializeComponent()
        {
            this.gbMailSetting = new DevExpress.XtraEditors.GroupControl();
            this.pbPasswordText = new DevExpress.XtraEditors.LabelControl();
            this.tbPassword = new DevExpress.XtraEditors.TextEdit();
            this.pbMailAddressText = new DevExpress.XtraEditors.LabelControl();
            this.tbMailAddress = new DevExpress.XtraEditors.TextEdit();
            this.gbServerSetting = new DevExpress.XtraEditors.GroupControl();
            this.tbConnectionType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pbConnectionTypeText = new DevExpress.XtraEditors.LabelControl();
            this.pbMailPortText = new DevExpress.XtraEditors.LabelControl();
            this.edMailPort = new DevExpress.XtraEditors.TextEdit();
            this.pbSMTPServerText = new DevExpress.XtraEditors.LabelControl();
            this.tbSMTPServer = new DevExpress.XtraEditors.TextEdit();
            this.cbMailUseOwnSetting = new DevExpress.XtraEditors.CheckEdit();
            this.buCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gbMailSetting)).BeginInit();
            this.gbMailSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMailAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbServerSetting)).BeginInit();
            this.gbServerSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbConnectionType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edMailPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSMTPServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMailUseOwnSetting.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMailSetting
            // 
            this.gbMailSetting.Controls.Add( this.pbPasswordText );
            this.gbMailSetting.Controls.Add( this.tbPassword );
            this.gbMailSetting.Controls.Add( this.pbMailAddressText );
            this.gbMailSetting.Controls.Add( this.tbMailAddress );
            this.gbMailSetting.Location = new System.Drawing.Point( 12, 129 );
            this.gbMailSetting.Name = "gbMailSetting";
            this.gbMailSetting.Size = new System.Drawing.Size( 450, 86 );
            this.gbMailSetting.TabIndex = 18;
            this.gbMailSetting.Text = "Mail settings";
            // 
            // pbPasswordText
            // 
            this.pbPasswordText.Location = new System.Drawing.Point( 10, 59 );
            this.pbPasswordText.Name = "pbPasswordText";
            this.pbPasswordText.Size = new System.Drawing.Size( 50, 13 );
            this.pbPasswordText.TabIndex = 12;
            this.pbPasswordText.Text = "Password:";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point( 121, 56 );
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Properties.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size( 277, 20 );
            this.tbPassword.TabIndex = 11;
            // 
            // pbMailAddressText
            // 
            this.pbMailAddressText.Location = new System.Drawing.Point( 10, 29 );
            this.pbMailAddressText.Name = "pbMailAddressText";
            this.pbMailAddressText.Size = new System.Drawing.Size( 32, 13 );
            this.pbMailAddressText.TabIndex = 10;
            this.pbMailAddressText.Text = "Login:";
            // 
            // tbMailAddress
            // 
            this.tbMailAddress.Location = new System.Drawing.Point( 121, 26 );
            this.tbMailAddress.Name = "tbMailAddress";
            this.tbMailAddress.Size = new System.Drawing.Size( 277, 20 );
            this.tbMailAddress.TabIndex = 9;
            // 
            // gbServerSetting
            // 
            this.gbServerSetting.Controls.Add( this.tbConnectionType );
            this.gbServerSetting.Controls.Add( this.pbConnectionTypeText );
            this.gbServerSetting.Controls.Add( this.pbMailPortText );
            this.gbServerSetting.Controls.Add( this.edMailPort );
            this.gbServerSetting.Controls.Add( this.pbSMTPServerText );
            this.gbServerSetting.Controls.Add( this.tbSMTPServer );
            this.gbServerSetting.Location = new System.Drawing.Point( 12, 41 );
            this.gbServerSetting.Name = "gbServerSetting";
            this.gbServerSetting.Size = new System.Drawing.Size( 450, 82 );
            this.gbServerSetting.TabIndex = 17;
            this.gbServerSetting.Text = "Server settings";
            // 
            // tbConnectionType
            // 
            this.tbConnectionType.EditValue = "";
            this.tbConnectionType.Location = new System.Drawing.Point( 121, 54 );
            this.tbConnectionType.Name = "tbConnectionType";
            this.tbConnectionType.Properties.Buttons.AddRange( new EditorButton[] {
            new EditorButton( ButtonPredefines.Combo )} );
            this.tbConnectionType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.tbConnectionType.Size = new System.Drawing.Size( 142, 20 );
            this.tbConnectionType.TabIndex = 15;
            // 
            // pbConnectionTypeText
            // 
            this.pbConnectionTypeText.Location = new System.Drawing.Point( 10, 57 );
            this.pbConnectionTypeText.Name = "pbConnectionTypeText";
            this.pbConnectionTypeText.Size = new System.Drawing.Size( 83, 13 );
            this.pbConnectionTypeText.TabIndex = 14;
            this.pbConnectionTypeText.Text = "Connection type:";
            // 
            // pbMailPortText
            // 
            this.pbMailPortText.Location = new System.Drawing.Point( 296, 57 );
            this.pbMailPortText.Name = "pbMailPortText";
            this.pbMailPortText.Size = new System.Drawing.Size( 24, 13 );
            this.pbMailPortText.TabIndex = 12;
            this.pbMailPortText.Text = "Port:";
            // 
            // edMailPort
            // 
            this.edMailPort.Location = new System.Drawing.Point( 331, 54 );
            this.edMailPort.Name = "edMailPort";
            this.edMailPort.Properties.EditFormat.FormatString = "N0";
            this.edMailPort.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.edMailPort.Size = new System.Drawing.Size( 67, 20 );
            this.edMailPort.TabIndex = 11;
            // 
            // pbSMTPServerText
            // 
            this.pbSMTPServerText.Location = new System.Drawing.Point( 10, 29 );
            this.pbSMTPServerText.Name = "pbSMTPServerText";
            this.pbSMTPServerText.Size = new System.Drawing.Size( 65, 13 );
            this.pbSMTPServerText.TabIndex = 10;
            this.pbSMTPServerText.Text = "SMTP server:";
            // 
            // tbSMTPServer
            // 
            this.tbSMTPServer.Location = new System.Drawing.Point( 121, 26 );
            this.tbSMTPServer.Name = "tbSMTPServer";
            this.tbSMTPServer.Size = new System.Drawing.Size( 277, 20 );
            this.tbSMTPServer.TabIndex = 9;
            // 
            // cbMailUseOwnSetting
            // 
            this.cbMailUseOwnSetting.Location = new System.Drawing.Point( 10, 12 );
            this.cbMailUseOwnSetting.Name = "cbMailUseOwnSetting";
            this.cbMailUseOwnSetting.Properties.Caption = "Use own settings for outgoing mail";
            this.cbMailUseOwnSetting.Size = new System.Drawing.Size( 466, 20 );
            this.cbMailUseOwnSetting.TabIndex = 19;
            this.cbMailUseOwnSetting.CheckedChanged += new System.EventHandler( this.cbMailUseOwnSetting_CheckedChanged );
            // 
            // buCancel
            // 
            this.buCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buCancel.Location = new System.Drawing.Point( 370, 224 );
            this.buCancel.Name = "buCancel";
            this.buCancel.Size = new System.Drawing.Size( 90, 23 );
            this.buCancel.TabIndex = 21;
            this.buCancel.Text = "Cancel";
            this.buCancel.Click += new System.EventHandler( this.buCancel_Click );
            // 
            // buOk
            // 
            this.buOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buOk.Location = new System.Drawing.Point( 274, 224 );
            this.buOk.Name = "buOk";
            this.buOk.Size = new System.Drawing.Size( 90, 23 );
            this.buOk.TabIndex = 20;
            this.buOk.Text = "Ok";
            this.buOk.Click += new System.EventHandler( this.buOk_Click );
            // 
            // MailSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size( 471, 257 );
            this.Controls.Add( this.buCancel );
            this.Controls.Add( this.buOk );
            this.Controls.Add( this.cbMailUseOwnSetting );
            this.Controls.Add( this.gbMailSetting );
            this.Controls.Add( this.gbServerSetting );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MailSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SMTP setting for outgoing mail";
            this.Load += new System.EventHandler( this.MailSettingsForm_Load );
            ((System.ComponentModel.ISupportInitialize)(this.gbMailSetting)).EndInit();
            this.gbMailSetting.ResumeLayout( false );
            this.gbMailSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMailAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbServerSetting)).EndInit();
            this.gbServerSetting.ResumeLayout( false );
            this.gbServerSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbConnectionType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edMailPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbSMTPServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMailUseOwnSetting.Properties)).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        //***********************************************************************
    }
}
