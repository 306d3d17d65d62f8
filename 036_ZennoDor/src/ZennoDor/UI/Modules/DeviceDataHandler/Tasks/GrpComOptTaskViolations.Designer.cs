namespace ZennoDor.UI.Modules.DeviceDataHandler.Tasks;

partial class GrpComOptTaskViolations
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
		this.scrollableViolations = new DevExpress.XtraLayout.LayoutControl();
		this.panelTop = new DevExpress.XtraEditors.PanelControl();
		this.btnAddViolation = new DevExpress.XtraEditors.SimpleButton();
		this.panelViolations = new DevExpress.XtraEditors.PanelControl();
		this.layoutViolations = new DevExpress.XtraLayout.LayoutControl();
		this.grGroups = new DevExpress.XtraLayout.LayoutControlGroup();
		this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
		this.grMain = new DevExpress.XtraLayout.LayoutControlGroup();
		this.itemViolations = new DevExpress.XtraLayout.LayoutControlItem();
		this.itemTop = new DevExpress.XtraLayout.LayoutControlItem();
		((System.ComponentModel.ISupportInitialize)(bs)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.scrollableViolations)).BeginInit();
		this.scrollableViolations.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
		this.panelTop.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.panelViolations)).BeginInit();
		this.panelViolations.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.layoutViolations)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.grGroups)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.grMain)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.itemViolations)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.itemTop)).BeginInit();
		this.SuspendLayout();

		this.scrollableViolations.Controls.Add(this.panelTop);
		this.scrollableViolations.Controls.Add(this.panelViolations);
		this.scrollableViolations.Dock = System.Windows.Forms.DockStyle.Fill;
		this.scrollableViolations.Location = new System.Drawing.Point(0, 0);
		this.scrollableViolations.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		this.scrollableViolations.Name = global::ResourceStrings.DecryptString("", 60869);
		this.scrollableViolations.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(936, 203, 632, 532);
		this.scrollableViolations.Root = this.layoutRoot;
		this.scrollableViolations.Size = new System.Drawing.Size(1022, 629);
		this.scrollableViolations.TabIndex = 1;

		this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.panelTop.Controls.Add(this.btnAddViolation);
		this.panelTop.Location = new System.Drawing.Point(2, 2);
		this.panelTop.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		this.panelTop.Name = global::ResourceStrings.DecryptString("", 63184);
		this.panelTop.Size = new System.Drawing.Size(1018, 31);
		this.panelTop.TabIndex = 9;

		this.btnAddViolation.Location = new System.Drawing.Point(6, 1);
		this.btnAddViolation.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		this.btnAddViolation.Name = global::ResourceStrings.DecryptString("", 58160);
		this.btnAddViolation.Size = new System.Drawing.Size(149, 27);
		this.btnAddViolation.TabIndex = 0;
		this.btnAddViolation.Text = global::ResourceStrings.DecryptString("", 59191);
		this.btnAddViolation.Click += new System.EventHandler(this.addNewViolation);

		this.panelViolations.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.panelViolations.Controls.Add(this.layoutViolations);
		this.panelViolations.Location = new System.Drawing.Point(2, 37);
		this.panelViolations.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		this.panelViolations.Name = global::ResourceStrings.DecryptString("", 57396);
		this.panelViolations.Size = new System.Drawing.Size(1018, 590);
		this.panelViolations.TabIndex = 6;

		this.layoutViolations.Dock = System.Windows.Forms.DockStyle.Fill;
		this.layoutViolations.Location = new System.Drawing.Point(0, 0);
		this.layoutViolations.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		this.layoutViolations.Name = global::ResourceStrings.DecryptString("", 63726);
		this.layoutViolations.Root = this.grGroups;
		this.layoutViolations.Size = new System.Drawing.Size(1018, 590);
		this.layoutViolations.TabIndex = 0;

		this.grGroups.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
		this.grGroups.GroupBordersVisible = false;
		this.grGroups.Name = global::ResourceStrings.DecryptString("", 62415);
		this.grGroups.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
		this.grGroups.Size = new System.Drawing.Size(1018, 590);
		this.grGroups.TextVisible = false;

		this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
		this.layoutRoot.GroupBordersVisible = false;
		this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.grMain});
		this.layoutRoot.Name = global::ResourceStrings.DecryptString("", 61357);
		this.layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
		this.layoutRoot.Size = new System.Drawing.Size(1022, 629);
		this.layoutRoot.TextVisible = false;

		this.grMain.AppearanceGroup.Font = new System.Drawing.Font(global::ResourceStrings.DecryptString("", 60441), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
		this.grMain.AppearanceGroup.Options.UseFont = true;
		this.grMain.ExpandButtonVisible = true;
		this.grMain.ExpandOnDoubleClick = true;
		this.grMain.GroupBordersVisible = false;
		this.grMain.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
		this.grMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.itemViolations,
			this.itemTop});
		this.grMain.Location = new System.Drawing.Point(0, 0);
		this.grMain.Name = global::ResourceStrings.DecryptString("", 58129);
		this.grMain.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
		this.grMain.Size = new System.Drawing.Size(1022, 629);
		this.grMain.Text = global::ResourceStrings.DecryptString("", 61079);

		this.itemViolations.Control = this.panelViolations;
		this.itemViolations.Location = new System.Drawing.Point(0, 35);
		this.itemViolations.Name = global::ResourceStrings.DecryptString("", 63372);
		this.itemViolations.Size = new System.Drawing.Size(1022, 594);
		this.itemViolations.TextSize = new System.Drawing.Size(0, 0);
		this.itemViolations.TextVisible = false;

		this.itemTop.Control = this.panelTop;
		this.itemTop.Location = new System.Drawing.Point(0, 0);
		this.itemTop.MaxSize = new System.Drawing.Size(0, 35);
		this.itemTop.MinSize = new System.Drawing.Size(6, 35);
		this.itemTop.Name = global::ResourceStrings.DecryptString("", 62403);
		this.itemTop.Size = new System.Drawing.Size(1022, 35);
		this.itemTop.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
		this.itemTop.TextSize = new System.Drawing.Size(0, 0);
		this.itemTop.TextVisible = false;

		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.Controls.Add(this.scrollableViolations);
		this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
		this.Name = global::ResourceStrings.DecryptString("", 62251);
		this.SettingsGroupIndex = 2;
		this.Size = new System.Drawing.Size(1022, 629);
		this.Text = global::ResourceStrings.DecryptString("", 61079);
		((System.ComponentModel.ISupportInitialize)(bs)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.scrollableViolations)).EndInit();
		this.scrollableViolations.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
		this.panelTop.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.panelViolations)).EndInit();
		this.panelViolations.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.layoutViolations)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.grGroups)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.grMain)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.itemViolations)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.itemTop)).EndInit();
		this.ResumeLayout(false);
	}

	private DevExpress.XtraLayout.LayoutControl scrollableViolations;
	private DevExpress.XtraEditors.PanelControl panelTop;
	private DevExpress.XtraEditors.SimpleButton btnAddViolation;
	private DevExpress.XtraEditors.PanelControl panelViolations;
	private DevExpress.XtraLayout.LayoutControl layoutViolations;
	private DevExpress.XtraLayout.LayoutControlGroup grGroups;
	private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;
	private DevExpress.XtraLayout.LayoutControlGroup grMain;
	private DevExpress.XtraLayout.LayoutControlItem itemViolations;
	private DevExpress.XtraLayout.LayoutControlItem itemTop;
}
