namespace ZennoDor.UI
{
	partial class TrustCertificateForm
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
			this._layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this._buttonRejected = new DevExpress.XtraEditors.SimpleButton();
			this._buttonTemporarilyTrusted = new DevExpress.XtraEditors.SimpleButton();
			this._buttonTrusted = new DevExpress.XtraEditors.SimpleButton();
			this._label = new DevExpress.XtraEditors.LabelControl();
			this._layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
			this._layoutItemLabel = new DevExpress.XtraLayout.LayoutControlItem();
			this._emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
			this._layoutItemTrusted = new DevExpress.XtraLayout.LayoutControlItem();
			this._layoutItemTemporarilyTrusted = new DevExpress.XtraLayout.LayoutControlItem();
			this._layoutItemRejected = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this._layoutControl)).BeginInit();
			this._layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._layoutControlGroupRoot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._layoutItemLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._layoutItemTrusted)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._layoutItemTemporarilyTrusted)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._layoutItemRejected)).BeginInit();
			this.SuspendLayout();
			// 
			// _layoutControl
			// 
			this._layoutControl.Controls.Add(this._buttonRejected);
			this._layoutControl.Controls.Add(this._buttonTemporarilyTrusted);
			this._layoutControl.Controls.Add(this._buttonTrusted);
			this._layoutControl.Controls.Add(this._label);
			this._layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._layoutControl.Location = new System.Drawing.Point(0, 0);
			this._layoutControl.Name = global::ResourceStrings.Decrypt("", 58983);
			this._layoutControl.Root = this._layoutControlGroupRoot;
			this._layoutControl.Size = new System.Drawing.Size(365, 272);
			this._layoutControl.TabIndex = 0;
			this._layoutControl.Text = global::ResourceStrings.Decrypt("", 62515);
			// 
			// _buttonRejected
			// 
			this._buttonRejected.Location = new System.Drawing.Point(288, 245);
			this._buttonRejected.Name = global::ResourceStrings.Decrypt("", 59873);
			this._buttonRejected.Size = new System.Drawing.Size(72, 22);
			this._buttonRejected.StyleController = this._layoutControl;
			this._buttonRejected.TabIndex = 8;
			this._buttonRejected.Text = global::ResourceStrings.Decrypt("", 58767);
			this._buttonRejected.Click += new System.EventHandler(this.ButtonRejected_Click);
			// 
			// _buttonTemporarilyTrusted
			// 
			this._buttonTemporarilyTrusted.Location = new System.Drawing.Point(143, 245);
			this._buttonTemporarilyTrusted.Name = global::ResourceStrings.Decrypt("", 60669);
			this._buttonTemporarilyTrusted.Size = new System.Drawing.Size(141, 22);
			this._buttonTemporarilyTrusted.StyleController = this._layoutControl;
			this._buttonTemporarilyTrusted.TabIndex = 7;
			this._buttonTemporarilyTrusted.Text = global::ResourceStrings.Decrypt("", 58311);
			this._buttonTemporarilyTrusted.Click += new System.EventHandler(this.TrustCertificateForm_Invalid_Click);
			// 
			// _buttonTrusted
			// 
			this._buttonTrusted.Location = new System.Drawing.Point(5, 22);
			this._buttonTrusted.Name = global::ResourceStrings.Decrypt("", 59446);
			this._buttonTrusted.Size = new System.Drawing.Size(134, 22);
			this._buttonTrusted.StyleController = this._layoutControl;
			this._buttonTrusted.TabIndex = 6;
			this._buttonTrusted.Text = global::ResourceStrings.Decrypt("", 58677);
			this._buttonTrusted.Click += new System.EventHandler(this.ButtonTrusted_Click);
			// 
			// _label
			// 
			this._label.Location = new System.Drawing.Point(80, 5);
			this._label.Name = global::ResourceStrings.Decrypt("", 62975);
			this._label.Size = new System.Drawing.Size(59, 13);
			this._label.StyleController = this._layoutControl;
			this._label.TabIndex = 4;
			this._label.Text = global::ResourceStrings.Decrypt("", 60852);
			// 
			// _layoutControlGroupRoot
			// 
			this._layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this._layoutControlGroupRoot.GroupBordersVisible = false;
			this._layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this._layoutItemLabel,
			this._emptySpaceItem,
			this._layoutItemTrusted,
			this._layoutItemTemporarilyTrusted,
			this._layoutItemRejected});
			this._layoutControlGroupRoot.Name = global::ResourceStrings.Decrypt("", 57535);
			this._layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
			this._layoutControlGroupRoot.Size = new System.Drawing.Size(365, 272);
			this._layoutControlGroupRoot.TextVisible = false;
			// 
			// _layoutItemLabel
			// 
			this._layoutItemLabel.Control = this._label;
			this._layoutItemLabel.Location = new System.Drawing.Point(0, 0);
			this._layoutItemLabel.Name = global::ResourceStrings.Decrypt("", 60166);
			this._layoutItemLabel.Size = new System.Drawing.Size(359, 17);
			this._layoutItemLabel.Text = global::ResourceStrings.Decrypt("", 60216);
			this._layoutItemLabel.TextSize = new System.Drawing.Size(63, 13);
			// 
			// _emptySpaceItem
			// 
			this._emptySpaceItem.AllowHotTrack = false;
			this._emptySpaceItem.Location = new System.Drawing.Point(138, 17);
			this._emptySpaceItem.Name = global::ResourceStrings.Decrypt("", 62950);
			this._emptySpaceItem.Size = new System.Drawing.Size(221, 223);
			this._emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
			// 
			// _layoutItemTrusted
			// 
			this._layoutItemTrusted.Control = this._buttonTrusted;
			this._layoutItemTrusted.Location = new System.Drawing.Point(0, 17);
			this._layoutItemTrusted.Name = global::ResourceStrings.Decrypt("", 63409);
			this._layoutItemTrusted.Size = new System.Drawing.Size(138, 249);
			this._layoutItemTrusted.TextSize = new System.Drawing.Size(0, 0);
			this._layoutItemTrusted.TextVisible = false;
			// 
			// _layoutItemTemporarilyTrusted
			// 
			this._layoutItemTemporarilyTrusted.Control = this._buttonTemporarilyTrusted;
			this._layoutItemTemporarilyTrusted.Location = new System.Drawing.Point(138, 240);
			this._layoutItemTemporarilyTrusted.Name = global::ResourceStrings.Decrypt("", 57713);
			this._layoutItemTemporarilyTrusted.Size = new System.Drawing.Size(145, 26);
			this._layoutItemTemporarilyTrusted.TextSize = new System.Drawing.Size(0, 0);
			this._layoutItemTemporarilyTrusted.TextVisible = false;
			// 
			// _layoutItemRejected
			// 
			this._layoutItemRejected.Control = this._buttonRejected;
			this._layoutItemRejected.Location = new System.Drawing.Point(283, 240);
			this._layoutItemRejected.Name = global::ResourceStrings.Decrypt("", 60011);
			this._layoutItemRejected.Size = new System.Drawing.Size(76, 26);
			this._layoutItemRejected.TextSize = new System.Drawing.Size(0, 0);
			this._layoutItemRejected.TextVisible = false;
			// 
			// TrustCertificateForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(365, 272);
			this.Controls.Add(this._layoutControl);
			this.Name = global::ResourceStrings.Decrypt("", 57734);
			this.Text = global::ResourceStrings.Decrypt("", 57734);
			this.Load += new System.EventHandler(this.TrustCertificateForm_Load);
			((System.ComponentModel.ISupportInitialize)(this._layoutControl)).EndInit();
			this._layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._layoutControlGroupRoot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._layoutItemLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._layoutItemTrusted)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._layoutItemTemporarilyTrusted)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._layoutItemRejected)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraLayout.LayoutControl _layoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup _layoutControlGroupRoot;
		private DevExpress.XtraEditors.LabelControl _label;
		private DevExpress.XtraLayout.LayoutControlItem _layoutItemLabel;
		private DevExpress.XtraLayout.EmptySpaceItem _emptySpaceItem;
		private DevExpress.XtraEditors.SimpleButton _buttonRejected;
		private DevExpress.XtraEditors.SimpleButton _buttonTemporarilyTrusted;
		private DevExpress.XtraEditors.SimpleButton _buttonTrusted;
		private DevExpress.XtraLayout.LayoutControlItem _layoutItemTrusted;
		private DevExpress.XtraLayout.LayoutControlItem _layoutItemTemporarilyTrusted;
		private DevExpress.XtraLayout.LayoutControlItem _layoutItemRejected;
	}
}
