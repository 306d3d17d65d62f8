namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerGrpComOptImplTypesSheet
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelControlGFType = new DevExpress.XtraEditors.LabelControl();
            this.lookUpEditGFType = new DevExpress.XtraEditors.LookUpEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.setDefaultMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.removeInheritedMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.menuContext = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditGFType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuContext)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlGFType
            // 
            this.labelControlGFType.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlGFType.Location = new System.Drawing.Point(0, 0);
            this.labelControlGFType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelControlGFType.Name = "labelControlGFType";
            this.labelControlGFType.Size = new System.Drawing.Size(64, 20);
            this.labelControlGFType.TabIndex = 0;
            this.labelControlGFType.Text = "Имя данных:";
            // 
            // lookUpEditGFType
            // 
            this.lookUpEditGFType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpEditGFType.Location = new System.Drawing.Point(64, 0);
            this.lookUpEditGFType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lookUpEditGFType.Name = "lookUpEditGFType";
            this.lookUpEditGFType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.lookUpEditGFType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Имена данных")});
            this.lookUpEditGFType.Properties.DisplayMember = "Description";
            this.lookUpEditGFType.Properties.NullText = "";
            this.lookUpEditGFType.Properties.ValueMember = "Description";
            this.lookUpEditGFType.Size = new System.Drawing.Size(304, 20);
            this.lookUpEditGFType.TabIndex = 1;
            this.lookUpEditGFType.Tag = "Имена данных";
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.setDefaultMenuItem,
            this.copyMenuItem,
            this.removeInheritedMenuItem});
            this.barManager.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(368, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 27);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(368, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 27);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(368, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 27);
            // 
            // setDefaultMenuItem
            // 
            this.setDefaultMenuItem.Caption = "Set Default";
            this.setDefaultMenuItem.Id = 0;
            this.setDefaultMenuItem.Name = "setDefaultMenuItem";
            this.setDefaultMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeviceDataHandlerGrpComOptImplTypesSheetToDefaults);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Caption = "Copy to All";
            this.copyMenuItem.Id = 1;
            this.copyMenuItem.Name = "copyMenuItem";
            this.copyMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeviceDataHandlerGrpComOptImplTypesSheetCopy);
            // 
            // removeInheritedMenuItem
            // 
            this.removeInheritedMenuItem.Caption = "Remove Inherited";
            this.removeInheritedMenuItem.Id = 2;
            this.removeInheritedMenuItem.Name = "removeInheritedMenuItem";
            this.removeInheritedMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeviceDataHandlerGrpComOptImplTypesSheetResetInherited);
            // 
            // menuContext
            // 
            this.menuContext.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.setDefaultMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.copyMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeInheritedMenuItem)});
            this.menuContext.Manager = this.barManager;
            this.menuContext.Name = "menuContext";
            this.menuContext.ShowCaption = true;
            // 
            // DeviceDataHandlerGrpComOptImplTypesSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labelControlGFType);
            this.Controls.Add(this.lookUpEditGFType);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DeviceDataHandlerGrpComOptImplTypesSheet";
            this.Size = new System.Drawing.Size(368, 27);
            this.Text = "Типы данных";
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptImplTypesSheet_GetControlSettings);
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptImplTypesSheet_SetControlSettings);
            this.Load += new System.EventHandler(this.DeviceDataHandlerGrpComOptImplTypesSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditGFType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.menuContext)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlGFType;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditGFType;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu menuContext;
        private DevExpress.XtraBars.BarButtonItem setDefaultMenuItem;
        private DevExpress.XtraBars.BarButtonItem copyMenuItem;
        private DevExpress.XtraBars.BarButtonItem removeInheritedMenuItem;
    }
}
