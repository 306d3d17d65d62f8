namespace AlnoVik.UI
{
	partial class UserManagerPanel
	{
		// The panel's one control: a tab per server (its designer file is not in the code).
		private void InitializeComponent()
		{
			this.tabControl = new DevExpress.XtraTab.XtraTabControl();
			this.SuspendLayout();
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Name = "tabControl";
			this.Controls.Add(this.tabControl);
			this.Name = "UserManagerPanel";
			this.Text = "User manager";
			this.Size = new System.Drawing.Size(687, 405);
			this.Load += new System.EventHandler(this.UserManagerPanel_Load);
			this.ResumeLayout(false);
		}
	}
}
