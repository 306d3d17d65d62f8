namespace SelriMex.Settings;

public partial class ModComConnectionSheet
{
	/// <summary>
	///  Required method for Designer support - do not modify
	///  the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		txtLogin = new DevExpress.XtraEditors.TextEdit();
		txtKatalog = new DevExpress.XtraEditors.TextEdit();
		btnTest = new DevExpress.XtraEditors.SimpleButton();
		grpSettings = new DevExpress.XtraEditors.GroupControl();
		lblPassword = new DevExpress.XtraEditors.LabelControl();
		lblLogin = new DevExpress.XtraEditors.LabelControl();
		lblLocation = new DevExpress.XtraEditors.LabelControl();
		txtHost = new FastColoredTextBoxNS.FastColoredTextBox();
		pnlConnectionText = new DevExpress.XtraEditors.PanelControl();
		((System.ComponentModel.ISupportInitialize)bs).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtLogin.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)txtKatalog.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)grpSettings).BeginInit();
		grpSettings.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)txtHost).BeginInit();
		((System.ComponentModel.ISupportInitialize)pnlConnectionText).BeginInit();
		pnlConnectionText.SuspendLayout();
		SuspendLayout();
		// 
		// txtLogin
		// 
		txtLogin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		txtLogin.DataBindings.Add(new System.Windows.Forms.Binding("Text", bs, "Login", true));
		txtLogin.Location = new System.Drawing.Point(61, 23);
		txtLogin.Name = "txtLogin";
		txtLogin.Size = new System.Drawing.Size(129, 20);
		txtLogin.TabIndex = 1;
		// 
		// txtKatalog
		// 
		txtKatalog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		txtKatalog.DataBindings.Add(new System.Windows.Forms.Binding("Text", bs, "Password", true));
		txtKatalog.Location = new System.Drawing.Point(61, 49);
		txtKatalog.Name = "txtKatalog";
		txtKatalog.Properties.PasswordChar = '*';
		txtKatalog.Size = new System.Drawing.Size(129, 20);
		txtKatalog.TabIndex = 3;
		// 
		// btnTest
		// 
		btnTest.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		btnTest.Location = new System.Drawing.Point(196, 23);
		btnTest.Name = "btnTest";
		btnTest.Size = new System.Drawing.Size(83, 22);
		btnTest.TabIndex = 4;
		btnTest.Text = "Test";
		btnTest.Click += btnTest_Click;
		// 
		// grpSettings
		// 
		grpSettings.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		grpSettings.Controls.Add(btnTest);
		grpSettings.Controls.Add(txtKatalog);
		grpSettings.Controls.Add(lblPassword);
		grpSettings.Controls.Add(txtLogin);
		grpSettings.Controls.Add(lblLogin);
		grpSettings.Location = new System.Drawing.Point(3, 141);
		grpSettings.Name = "grpSettings";
		grpSettings.Size = new System.Drawing.Size(284, 74);
		grpSettings.TabIndex = 2;
		grpSettings.Text = "Database Settings";
		// 
		// lblPassword
		// 
		lblPassword.Location = new System.Drawing.Point(5, 52);
		lblPassword.Name = "lblPassword";
		lblPassword.Size = new System.Drawing.Size(50, 13);
		lblPassword.TabIndex = 2;
		lblPassword.Text = "Database:";
		// 
		// lblLogin
		// 
		lblLogin.Location = new System.Drawing.Point(5, 26);
		lblLogin.Name = "lblLogin";
		lblLogin.Size = new System.Drawing.Size(29, 13);
		lblLogin.TabIndex = 0;
		lblLogin.Text = "Login:";
		// 
		// lblLocation
		// 
		lblLocation.Location = new System.Drawing.Point(3, 3);
		lblLocation.Name = "lblLocation";
		lblLocation.Size = new System.Drawing.Size(88, 13);
		lblLocation.TabIndex = 0;
		lblLocation.Text = "Connection string:";
		// 
		// txtHost
		// 
		txtHost.AutoScrollMinSize = new System.Drawing.Size(0, 12);
		txtHost.BackBrush = null;
		txtHost.CharHeight = 12;
		txtHost.CharWidth = 7;
		txtHost.CommentPrefix = "--";
		txtHost.Cursor = System.Windows.Forms.Cursors.IBeam;
		txtHost.DataBindings.Add(new System.Windows.Forms.Binding("Text", bs, "ConnectionString", true));
		txtHost.DisabledColor = System.Drawing.Color.FromArgb(100, 180, 180, 180);
		txtHost.Dock = System.Windows.Forms.DockStyle.Fill;
		txtHost.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
		txtHost.IsReplaceMode = false;
		txtHost.Language = FastColoredTextBoxNS.Language.SQL;
		txtHost.LeftBracket = '(';
		txtHost.Location = new System.Drawing.Point(2, 2);
		txtHost.Name = "txtHost";
		txtHost.Paddings = new System.Windows.Forms.Padding(0);
		txtHost.RightBracket = ')';
		txtHost.SelectionColor = System.Drawing.Color.FromArgb(60, 0, 0, 255);
		txtHost.ShowLineNumbers = false;
		txtHost.Size = new System.Drawing.Size(280, 109);
		txtHost.TabIndex = 0;
		txtHost.WordWrap = true;
		txtHost.Zoom = 100;
		txtHost.Load += txtHost_Load;
		// 
		// pnlConnectionText
		// 
		pnlConnectionText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		pnlConnectionText.Controls.Add(txtHost);
		pnlConnectionText.Location = new System.Drawing.Point(3, 22);
		pnlConnectionText.Name = "pnlConnectionText";
		pnlConnectionText.Size = new System.Drawing.Size(284, 113);
		pnlConnectionText.TabIndex = 1;
		// 
		// ModComConnectionSheet
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		Controls.Add(grpSettings);
		Controls.Add(pnlConnectionText);
		Controls.Add(lblLocation);
		Name = "ModComConnectionSheet";
		Size = new System.Drawing.Size(290, 218);
		Text = "CIP Connection";
		((System.ComponentModel.ISupportInitialize)bs).EndInit();
		((System.ComponentModel.ISupportInitialize)txtLogin.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)txtKatalog.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)grpSettings).EndInit();
		grpSettings.ResumeLayout(false);
		grpSettings.PerformLayout();
		((System.ComponentModel.ISupportInitialize)txtHost).EndInit();
		((System.ComponentModel.ISupportInitialize)pnlConnectionText).EndInit();
		pnlConnectionText.ResumeLayout(false);
		ResumeLayout(false);
		PerformLayout();

	}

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

	private System.ComponentModel.IContainer components;
	private DevExpress.XtraEditors.TextEdit txtKatalog;
	private DevExpress.XtraEditors.TextEdit txtLogin;
	private DevExpress.XtraEditors.SimpleButton btnTest;
	private DevExpress.XtraEditors.GroupControl grpSettings;
	private DevExpress.XtraEditors.LabelControl lblLocation;
	private DevExpress.XtraEditors.LabelControl lblLogin;
	private DevExpress.XtraEditors.LabelControl lblPassword;
	private FastColoredTextBoxNS.FastColoredTextBox txtHost;
	private DevExpress.XtraEditors.PanelControl pnlConnectionText;
}
