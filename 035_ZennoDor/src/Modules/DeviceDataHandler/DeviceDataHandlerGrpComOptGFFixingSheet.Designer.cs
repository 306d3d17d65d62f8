namespace ZennoDor.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerGrpComOptGFFixingSheet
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.defDate = new DevExpress.XtraEditors.SpinEdit();
            this.defDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.sundayChk = new DevExpress.XtraEditors.CheckEdit();
            this.mondayChk = new DevExpress.XtraEditors.CheckEdit();
            this.tuesdayChk = new DevExpress.XtraEditors.CheckEdit();
            this.WednesdayChk = new DevExpress.XtraEditors.CheckEdit();
            this.thursdayChk = new DevExpress.XtraEditors.CheckEdit();
            this.fridayChk = new DevExpress.XtraEditors.CheckEdit();
            this.saturdayChk = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.allBtn = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.setAllTimeBarBtn = new DevExpress.XtraBars.BarButtonItem();
            this.unsetAllTimeBarBtn = new DevExpress.XtraBars.BarButtonItem();
            this.clearAllTimeBarBtn = new DevExpress.XtraBars.BarButtonItem();
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.timeProEdit = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sundayChk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mondayChk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuesdayChk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WednesdayChk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thursdayChk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fridayChk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saturdayChk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeProEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // defDate
            // 
            this.defDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.defDate.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.defDate.Location = new System.Drawing.Point(295, 93);
            this.defDate.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.defDate.Name = "defDate";
            this.defDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.defDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.defDate.Properties.Mask.EditMask = "d";
            this.defDate.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.defDate.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.defDate.Properties.MaxValue = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.defDate.Properties.IsFloatValue = false;
            this.defDate.Size = new System.Drawing.Size(72, 20);
            this.defDate.TabIndex = 2;
            // 
            // defDateLabel
            // 
            this.defDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.defDateLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.defDateLabel.Location = new System.Drawing.Point(1, 93);
            this.defDateLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.defDateLabel.Name = "defDateLabel";
            this.defDateLabel.Size = new System.Drawing.Size(292, 20);
            this.defDateLabel.TabIndex = 1;
            this.defDateLabel.Text = "Default_date_N4";
            // 
            // sundayChk
            // 
            this.sundayChk.Location = new System.Drawing.Point(58, 29);
            this.sundayChk.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.sundayChk.Name = "sundayChk";
            this.sundayChk.Properties.Caption = "Sun";
            this.sundayChk.Size = new System.Drawing.Size(44, 19);
            this.sundayChk.TabIndex = 1;
            // 
            // mondayChk
            // 
            this.mondayChk.Location = new System.Drawing.Point(106, 29);
            this.mondayChk.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.mondayChk.Name = "mondayChk";
            this.mondayChk.Properties.Caption = "Mon";
            this.mondayChk.Size = new System.Drawing.Size(44, 19);
            this.mondayChk.TabIndex = 2;
            // 
            // tuesdayChk
            // 
            this.tuesdayChk.Location = new System.Drawing.Point(154, 29);
            this.tuesdayChk.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.tuesdayChk.Name = "tuesdayChk";
            this.tuesdayChk.Properties.Caption = "Tue";
            this.tuesdayChk.Size = new System.Drawing.Size(44, 19);
            this.tuesdayChk.TabIndex = 3;
            // 
            // WednesdayChk
            // 
            this.WednesdayChk.Location = new System.Drawing.Point(202, 29);
            this.WednesdayChk.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.WednesdayChk.Name = "WednesdayChk";
            this.WednesdayChk.Properties.Caption = "Wed";
            this.WednesdayChk.Size = new System.Drawing.Size(44, 19);
            this.WednesdayChk.TabIndex = 4;
            // 
            // thursdayChk
            // 
            this.thursdayChk.Location = new System.Drawing.Point(250, 29);
            this.thursdayChk.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.thursdayChk.Name = "thursdayChk";
            this.thursdayChk.Properties.Caption = "Thu";
            this.thursdayChk.Size = new System.Drawing.Size(44, 19);
            this.thursdayChk.TabIndex = 5;
            // 
            // fridayChk
            // 
            this.fridayChk.Location = new System.Drawing.Point(298, 29);
            this.fridayChk.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.fridayChk.Name = "fridayChk";
            this.fridayChk.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.fridayChk.Properties.Appearance.Options.UseForeColor = true;
            this.fridayChk.Properties.Caption = "Fri";
            this.fridayChk.Size = new System.Drawing.Size(44, 19);
            this.fridayChk.TabIndex = 6;
            // 
            // saturdayChk
            // 
            this.saturdayChk.Location = new System.Drawing.Point(10, 29);
            this.saturdayChk.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.saturdayChk.Name = "saturdayChk";
            this.saturdayChk.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.saturdayChk.Properties.Appearance.Options.UseForeColor = true;
            this.saturdayChk.Properties.Caption = "Sat";
            this.saturdayChk.Size = new System.Drawing.Size(44, 19);
            this.saturdayChk.TabIndex = 0;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.timeProEdit);
            this.groupControl1.Controls.Add(this.allBtn);
            this.groupControl1.Controls.Add(this.fridayChk);
            this.groupControl1.Controls.Add(this.thursdayChk);
            this.groupControl1.Controls.Add(this.WednesdayChk);
            this.groupControl1.Controls.Add(this.tuesdayChk);
            this.groupControl1.Controls.Add(this.mondayChk);
            this.groupControl1.Controls.Add(this.sundayChk);
            this.groupControl1.Controls.Add(this.saturdayChk);
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Padding = new System.Windows.Forms.Padding(8);
            this.groupControl1.Size = new System.Drawing.Size(368, 85);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "groupControl1";
            // 
            // allBtn
            // 
            this.allBtn.Location = new System.Drawing.Point(10, 52);
            this.allBtn.Margin = new System.Windows.Forms.Padding(0);
            this.allBtn.Name = "allBtn";
            this.allBtn.Size = new System.Drawing.Size(144, 23);
            this.allBtn.TabIndex = 7;
            this.allBtn.Text = "All";
            this.allBtn.Click += new System.EventHandler(this.HandleFridayButtonClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.setAllTimeBarBtn,
            this.unsetAllTimeBarBtn,
            this.clearAllTimeBarBtn});
            this.barManager1.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(368, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 133);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(368, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 133);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(368, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 133);
            // 
            // setAllTimeBarBtn
            // 
            this.setAllTimeBarBtn.Caption = "Set_All_N4";
            this.setAllTimeBarBtn.Id = 0;
            this.setAllTimeBarBtn.Name = "setAllTimeBarBtn";
            this.setAllTimeBarBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleSetTimeMenuItem);
            // 
            // unsetAllTimeBarBtn
            // 
            this.unsetAllTimeBarBtn.Caption = "Unset_All_N4";
            this.unsetAllTimeBarBtn.Id = 1;
            this.unsetAllTimeBarBtn.Name = "unsetAllTimeBarBtn";
            this.unsetAllTimeBarBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleUnsetTimeMenuItem);
            // 
            // clearAllTimeBarBtn
            // 
            this.clearAllTimeBarBtn.Caption = "Clear_N4";
            this.clearAllTimeBarBtn.Id = 2;
            this.clearAllTimeBarBtn.Name = "clearAllTimeBarBtn";
            this.clearAllTimeBarBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HandleClearTimeMenuItem);
            // 
            // contextMenu
            // 
            this.contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.setAllTimeBarBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.unsetAllTimeBarBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearAllTimeBarBtn)});
            this.contextMenu.Manager = this.barManager1;
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.ShowCaption = true;
            // 
            // timeProEdit
            // 
            this.timeProEdit.Location = new System.Drawing.Point(154, 52);
            this.timeProEdit.MenuManager = this.barManager1;
            this.timeProEdit.Name = "timeProEdit";
            this.timeProEdit.Properties.AutoHeight = false;
            this.timeProEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.timeProEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.timeProEdit.Size = new System.Drawing.Size(20, 23);
            this.timeProEdit.TabIndex = 8;
            // 
            // DeviceDataHandlerGrpComOptGFFixingSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.defDateLabel);
            this.Controls.Add(this.defDate);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DeviceDataHandlerGrpComOptGFFixingSheet";
            this.Size = new System.Drawing.Size(368, 133);
            this.Text = "Fixing_sheet_N4";
            this.ControlsInitForProperty += new GarraTix.ControlSettingsEventHandler(this.HandleClick);
            this.ControlInitForProperty += new GarraTix.ControlSettingsEventHandler(this.HandleControlInitForProperty);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sundayChk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mondayChk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuesdayChk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WednesdayChk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thursdayChk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fridayChk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saturdayChk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeProEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SpinEdit defDate;
        private DevExpress.XtraEditors.LabelControl defDateLabel;
        private DevExpress.XtraEditors.CheckEdit sundayChk;
        private DevExpress.XtraEditors.CheckEdit mondayChk;
        private DevExpress.XtraEditors.CheckEdit tuesdayChk;
        private DevExpress.XtraEditors.CheckEdit WednesdayChk;
        private DevExpress.XtraEditors.CheckEdit thursdayChk;
        private DevExpress.XtraEditors.CheckEdit fridayChk;
        private DevExpress.XtraEditors.CheckEdit saturdayChk;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.BaseEdit selectedBaseEdit = null;
        private DevExpress.XtraEditors.SimpleButton allBtn;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem setAllTimeBarBtn;
        private DevExpress.XtraBars.BarButtonItem unsetAllTimeBarBtn;
        private DevExpress.XtraBars.BarButtonItem clearAllTimeBarBtn;
        private DevExpress.XtraBars.PopupMenu contextMenu;
        private DevExpress.XtraEditors.ButtonEdit timeProEdit;
    }
}
