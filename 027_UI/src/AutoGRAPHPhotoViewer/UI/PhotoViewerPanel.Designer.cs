namespace AutoGRAPHPhotoViewer.UI
{
    partial class PhotoViewerPanel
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
            this.lytCtrllCameraLayout = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.windowsUIButtonPanel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnResetCameraLayout = new DevExpress.XtraEditors.SimpleButton();
            this.ckedtShowTimeDiffFromPrevPhoto = new DevExpress.XtraEditors.CheckEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.dkcntrPanel1 = new DevExpress.XtraBars.BarDockControl();
            this.dkcntrPanel2 = new DevExpress.XtraBars.BarDockControl();
            this.dkcntrPanel3 = new DevExpress.XtraBars.BarDockControl();
            this.dkcntrPanel4 = new DevExpress.XtraBars.BarDockControl();
            this.bbine_CustomizeCameraLayout = new DevExpress.XtraBars.BarCheckItem();
            this.ckedtShowCameraNumber = new DevExpress.XtraEditors.CheckEdit();
            this.btnCreateDefaultCamLayout = new DevExpress.XtraEditors.SimpleButton();
            this.lblCamCnt = new DevExpress.XtraEditors.LabelControl();
            this.btnApllyClayout = new DevExpress.XtraEditors.SimpleButton();
            this.chkeCmbCameraNum = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.bbiMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.lytCtrllCameraLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsUIButtonPanel1)).BeginInit();
            this.windowsUIButtonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckedtShowTimeDiffFromPrevPhoto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckedtShowCameraNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkeCmbCameraNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bbiMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // btnResetCameraLayout
            // 
            this.btnResetCameraLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetCameraLayout.Location = new System.Drawing.Point(649, 24);
            this.btnResetCameraLayout.Name = "btnResetCameraLayout";
            this.btnResetCameraLayout.Size = new System.Drawing.Size(70, 23);
            this.btnResetCameraLayout.TabIndex = 7;
            this.btnResetCameraLayout.Text = "Reset";
            this.btnResetCameraLayout.Click += new System.EventHandler(this.OnbtnResetCameraLayoutClick);
            // 
            // ckedtShowTimeAndOffset
            // 
            this.ckedtShowTimeDiffFromPrevPhoto.EditValue = true;
            this.ckedtShowTimeDiffFromPrevPhoto.Location = new System.Drawing.Point(6, 48);
            this.ckedtShowTimeDiffFromPrevPhoto.MenuManager = this.barManager1;
            this.ckedtShowTimeDiffFromPrevPhoto.Name = "ckedtShowTimeAndOffset";
            this.ckedtShowTimeDiffFromPrevPhoto.Properties.Caption = "Show Time and Offset";
            this.ckedtShowTimeDiffFromPrevPhoto.Size = new System.Drawing.Size(221, 20);
            this.ckedtShowTimeDiffFromPrevPhoto.TabIndex = 9;
            this.ckedtShowTimeDiffFromPrevPhoto.CheckedChanged += new System.EventHandler(this.OncheckEdit1EditValueChanged);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.dkcntrPanel1);
            this.barManager1.DockControls.Add(this.dkcntrPanel2);
            this.barManager1.DockControls.Add(this.dkcntrPanel4);
            this.barManager1.DockControls.Add(this.dkcntrPanel3);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbine_CustomizeCameraLayout});
            this.barManager1.MaxItemId = 2;
            // 
            // dkcntrPanel1
            // 
            this.dkcntrPanel1.CausesValidation = false;
            this.dkcntrPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dkcntrPanel1.Location = new System.Drawing.Point(0, 0);
            this.dkcntrPanel1.Manager = this.barManager1;
            this.dkcntrPanel1.Size = new System.Drawing.Size(724, 0);
            // 
            // dkcntrPanel2
            // 
            this.dkcntrPanel2.CausesValidation = false;
            this.dkcntrPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dkcntrPanel2.Location = new System.Drawing.Point(0, 459);
            this.dkcntrPanel2.Manager = this.barManager1;
            this.dkcntrPanel2.Size = new System.Drawing.Size(724, 0);
            // 
            // dkcntrPanel4
            // 
            this.dkcntrPanel4.CausesValidation = false;
            this.dkcntrPanel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.dkcntrPanel4.Location = new System.Drawing.Point(724, 0);
            this.dkcntrPanel4.Manager = this.barManager1;
            this.dkcntrPanel4.Size = new System.Drawing.Size(0, 459);
            // 
            // dkcntrPanel3
            // 
            this.dkcntrPanel3.CausesValidation = false;
            this.dkcntrPanel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.dkcntrPanel3.Location = new System.Drawing.Point(0, 0);
            this.dkcntrPanel3.Manager = this.barManager1;
            this.dkcntrPanel3.Size = new System.Drawing.Size(0, 459);
            // 
            // bbine_CustomizeCameraLayout
            // 
            this.bbine_CustomizeCameraLayout.Caption = "Customize Cameras";
            this.bbine_CustomizeCameraLayout.Id = 1;
            this.bbine_CustomizeCameraLayout.Name = "bbine_CustomizeCameraLayout";
            this.bbine_CustomizeCameraLayout.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnbbiGridCustomize);
            // 
            // ckedtShowCameraNumber
            // 
            this.ckedtShowCameraNumber.EditValue = true;
            this.ckedtShowCameraNumber.Location = new System.Drawing.Point(6, 29);
            this.ckedtShowCameraNumber.MenuManager = this.barManager1;
            this.ckedtShowCameraNumber.Name = "ckedtShowCameraNumber";
            this.ckedtShowCameraNumber.Properties.Caption = "Show Camera Number";
            this.ckedtShowCameraNumber.Size = new System.Drawing.Size(221, 20);
            this.ckedtShowCameraNumber.TabIndex = 8;
            this.ckedtShowCameraNumber.CheckedChanged += new System.EventHandler(this.OnckedtShowCameraNumberEditValueChanged);
            // 
            // btnCreateDefaultCamLayout
            // 
            this.btnCreateDefaultCamLayout.Location = new System.Drawing.Point(233, 36);
            this.btnCreateDefaultCamLayout.Name = "btnCreateDefaultCamLayout";
            this.btnCreateDefaultCamLayout.Size = new System.Drawing.Size(119, 23);
            this.btnCreateDefaultCamLayout.TabIndex = 6;
            this.btnCreateDefaultCamLayout.Text = "Default Cam. Layout";
            this.btnCreateDefaultCamLayout.Click += new System.EventHandler(this.OnbtnCreateDefaultCamLayoutClick);
            // 
            // lblCamCnt
            // 
            this.lblCamCnt.Location = new System.Drawing.Point(6, 12);
            this.lblCamCnt.Name = "lblCamCnt";
            this.lblCamCnt.Size = new System.Drawing.Size(76, 13);
            this.lblCamCnt.TabIndex = 5;
            this.lblCamCnt.Text = "Camera Numbers:";
            // 
            // btnApllyClayout
            // 
            this.btnApllyClayout.Location = new System.Drawing.Point(233, 7);
            this.btnApllyClayout.Name = "btnApllyClayout";
            this.btnApllyClayout.Size = new System.Drawing.Size(119, 23);
            this.btnApllyClayout.TabIndex = 4;
            this.btnApllyClayout.Text = "Apply Camera Layout";
            this.btnApllyClayout.Click += new System.EventHandler(this.OnbtnApplyCameraLayoutClick);
            // 
            // chkeCmbCameraNum
            // 
            this.chkeCmbCameraNum.Location = new System.Drawing.Point(88, 9);
            this.chkeCmbCameraNum.Name = LocalizedStrings.GetString(30423);
            this.chkeCmbCameraNum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.chkeCmbCameraNum.Properties.DropDownRows = 9;
            this.chkeCmbCameraNum.Properties.SelectAllItemVisible = false;
            this.chkeCmbCameraNum.Size = new System.Drawing.Size(139, 20);
            this.chkeCmbCameraNum.TabIndex = 3;
            this.chkeCmbCameraNum.Popup += new System.EventHandler(this.OnchkeCmbPopupContainerEdit1Popup);
            // 
            // lytCtrllCameraLayout
            // 
            this.lytCtrllCameraLayout.AllowCustomization = false;
            this.lytCtrllCameraLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lytCtrllCameraLayout.Location = new System.Drawing.Point(0, 70);
            this.lytCtrllCameraLayout.Name = "lytCtrllCameraLayout";
            this.lytCtrllCameraLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1019, 232, 726, 675);
            this.lytCtrllCameraLayout.Root = this.layoutControlGroup1;
            this.lytCtrllCameraLayout.Size = new System.Drawing.Size(724, 389);
            this.lytCtrllCameraLayout.TabIndex = 0;
            this.lytCtrllCameraLayout.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnmenuMouseClick);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsCustomization.AllowDrag = DevExpress.XtraLayout.ItemDragDropMode.UseParentOptions;
            this.layoutControlGroup1.OptionsCustomization.AllowDrop = DevExpress.XtraLayout.ItemDragDropMode.UseParentOptions;
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(724, 389);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "Camera Layout";
            this.layoutControlGroup2.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Horizontal;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Flow;
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "CameraLayout";
            this.layoutControlGroup2.OptionsCustomization.AllowDrag = DevExpress.XtraLayout.ItemDragDropMode.UseParentOptions;
            this.layoutControlGroup2.OptionsCustomization.AllowDrop = DevExpress.XtraLayout.ItemDragDropMode.UseParentOptions;
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(724, 389);
            this.layoutControlGroup2.Text = "Root";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // windowsUIButtonPanel1
            // 
            this.windowsUIButtonPanel1.Controls.Add(this.btnCreateDefaultCamLayout);
            this.windowsUIButtonPanel1.Controls.Add(this.lblCamCnt);
            this.windowsUIButtonPanel1.Controls.Add(this.ckedtShowCameraNumber);
            this.windowsUIButtonPanel1.Controls.Add(this.btnResetCameraLayout);
            this.windowsUIButtonPanel1.Controls.Add(this.ckedtShowTimeDiffFromPrevPhoto);
            this.windowsUIButtonPanel1.Controls.Add(this.btnApllyClayout);
            this.windowsUIButtonPanel1.Controls.Add(this.chkeCmbCameraNum);
            this.windowsUIButtonPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.windowsUIButtonPanel1.Location = new System.Drawing.Point(0, 0);
            this.windowsUIButtonPanel1.Name = "windowsUIButtonPanel1";
            this.windowsUIButtonPanel1.Size = new System.Drawing.Size(724, 70);
            this.windowsUIButtonPanel1.TabIndex = 1;
            this.windowsUIButtonPanel1.Visible = false;
            // 
            // bbiMenu
            // 
            this.bbiMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbine_CustomizeCameraLayout)});
            this.bbiMenu.Manager = this.barManager1;
            this.bbiMenu.Name = LocalizedStrings.GetString(29024);
            // 
            // PhotoViewerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lytCtrllCameraLayout);
            this.Controls.Add(this.windowsUIButtonPanel1);
            this.Controls.Add(this.dkcntrPanel3);
            this.Controls.Add(this.dkcntrPanel4);
            this.Controls.Add(this.dkcntrPanel2);
            this.Controls.Add(this.dkcntrPanel1);
            this.Name = "PhotoViewerPanel";
            this.Size = new System.Drawing.Size(724, 459);
            this.Text = "PhotoViewerPanel";
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.OnGetControlSettings);
            this.Load += new System.EventHandler(this.OnFormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.lytCtrllCameraLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsUIButtonPanel1)).EndInit();
            this.windowsUIButtonPanel1.ResumeLayout(false);
            this.windowsUIButtonPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckedtShowTimeDiffFromPrevPhoto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckedtShowCameraNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkeCmbCameraNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bbiMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl lytCtrllCameraLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.PanelControl windowsUIButtonPanel1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraEditors.CheckedComboBoxEdit chkeCmbCameraNum;
        private DevExpress.XtraBars.PopupMenu bbiMenu;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl dkcntrPanel1;
        private DevExpress.XtraBars.BarDockControl dkcntrPanel2;
        private DevExpress.XtraBars.BarDockControl dkcntrPanel3;
        private DevExpress.XtraBars.BarDockControl dkcntrPanel4;
        private DevExpress.XtraBars.BarCheckItem bbine_CustomizeCameraLayout;
        private DevExpress.XtraEditors.SimpleButton btnResetCameraLayout;
        private DevExpress.XtraEditors.LabelControl lblCamCnt;
        private DevExpress.XtraEditors.SimpleButton btnCreateDefaultCamLayout;
        private DevExpress.XtraEditors.SimpleButton btnApllyClayout;
        private DevExpress.XtraEditors.CheckEdit ckedtShowCameraNumber;
        private DevExpress.XtraEditors.CheckEdit ckedtShowTimeDiffFromPrevPhoto;
    }
}
