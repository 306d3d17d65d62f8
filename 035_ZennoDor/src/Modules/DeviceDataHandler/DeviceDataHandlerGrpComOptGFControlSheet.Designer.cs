namespace ZennoDor.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerGrpComOptGFControlSheet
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
            this.springEdit = new DevExpress.XtraEditors.SpinEdit();
            this.springEditLbl = new DevExpress.XtraEditors.LabelControl();
            this.goSpeedEdit = new DevExpress.XtraEditors.SpinEdit();
            this.goSpeedEditLbl = new DevExpress.XtraEditors.LabelControl();
            this.actionMenu = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.inheritParentValueBtn = new DevExpress.XtraBars.BarButtonItem();
            this.clearBtn = new DevExpress.XtraBars.BarButtonItem();
            this.restoreParameterDefaultBtn = new DevExpress.XtraBars.BarButtonItem();
            this.actionMenuPopup = new DevExpress.XtraBars.PopupMenu(this.components);
            this.approachSpeedEditLbl = new DevExpress.XtraEditors.LabelControl();
            this.approachSpeedEdit = new DevExpress.XtraEditors.SpinEdit();
            this.measurementUnitLbl = new DevExpress.XtraEditors.LabelControl();
            this.measurementUnitEdit = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.springEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.goSpeedEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionMenuPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approachSpeedEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.measurementUnitEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // springEdit
            // 
            this.springEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.springEdit.Location = new System.Drawing.Point(120, 24);
            this.springEdit.Margin = new System.Windows.Forms.Padding(0);
            this.springEdit.Name = "springEdit";
            this.springEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.springEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.springEdit.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.springEdit.Properties.IsFloatValue = false;
            this.springEdit.Properties.Mask.EditMask = "N00";
            this.springEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.springEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.springEdit.Size = new System.Drawing.Size(72, 20);
            this.springEdit.TabIndex = 5;
            this.springEdit.Tag = "SpringSpeed";
            // 
            // springEditLbl
            // 
            this.springEditLbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.springEditLbl.Location = new System.Drawing.Point(0, 24);
            this.springEditLbl.Margin = new System.Windows.Forms.Padding(0);
            this.springEditLbl.Name = "springEditLbl";
            this.springEditLbl.Size = new System.Drawing.Size(120, 20);
            this.springEditLbl.TabIndex = 4;
            this.springEditLbl.Text = "Spring Speed";
            // 
            // goSpeedEdit
            // 
            this.goSpeedEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.goSpeedEdit.Location = new System.Drawing.Point(120, 0);
            this.goSpeedEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.goSpeedEdit.Name = "goSpeedEdit";
            this.goSpeedEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.goSpeedEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.goSpeedEdit.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.goSpeedEdit.Properties.IsFloatValue = false;
            this.goSpeedEdit.Properties.Mask.EditMask = "N00";
            this.goSpeedEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.goSpeedEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.goSpeedEdit.Size = new System.Drawing.Size(72, 20);
            this.goSpeedEdit.TabIndex = 1;
            this.goSpeedEdit.Tag = "GoSpeed";
            // 
            // goSpeedEditLbl
            // 
            this.goSpeedEditLbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.goSpeedEditLbl.Location = new System.Drawing.Point(0, 0);
            this.goSpeedEditLbl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.goSpeedEditLbl.Name = "goSpeedEditLbl";
            this.goSpeedEditLbl.Size = new System.Drawing.Size(120, 20);
            this.goSpeedEditLbl.TabIndex = 0;
            this.goSpeedEditLbl.Text = "Go Speed";
            // 
            // actionMenu
            // 
            this.actionMenu.DockControls.Add(this.barDockControl1);
            this.actionMenu.DockControls.Add(this.barDockControl2);
            this.actionMenu.DockControls.Add(this.barDockControl3);
            this.actionMenu.DockControls.Add(this.barDockControl4);
            this.actionMenu.Form = this;
            this.actionMenu.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.inheritParentValueBtn,
            this.clearBtn,
            this.restoreParameterDefaultBtn});
            this.actionMenu.MaxItemId = 3;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Manager = this.actionMenu;
            this.barDockControl1.Size = new System.Drawing.Size(445, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 67);
            this.barDockControl2.Manager = this.actionMenu;
            this.barDockControl2.Size = new System.Drawing.Size(445, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Manager = this.actionMenu;
            this.barDockControl3.Size = new System.Drawing.Size(0, 67);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(445, 0);
            this.barDockControl4.Manager = this.actionMenu;
            this.barDockControl4.Size = new System.Drawing.Size(0, 67);
            // 
            // inheritParentValueBtn
            // 
            this.inheritParentValueBtn.Caption = "Inherit Group Value";
            this.inheritParentValueBtn.Id = 0;
            this.inheritParentValueBtn.Name = "inheritParentValueBtn";
            this.inheritParentValueBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.inheritParentValueBtn_ItemClick);
            // 
            // clearBtn
            // 
            this.clearBtn.Caption = "Clear Value";
            this.clearBtn.Id = 1;
            this.clearBtn.Name = "clearBtn";
            this.clearBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.clearBtn_ItemClick);
            // 
            // restoreParameterDefaultBtn
            // 
            this.restoreParameterDefaultBtn.Caption = "Restore AutoGRAPH Default";
            this.restoreParameterDefaultBtn.Id = 2;
            this.restoreParameterDefaultBtn.Name = "restoreParameterDefaultBtn";
            this.restoreParameterDefaultBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.restoreParamaterDefaultBtn_Click);
            // 
            // actionMenuPopup
            // 
            this.actionMenuPopup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.inheritParentValueBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.clearBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.restoreParameterDefaultBtn)});
            this.actionMenuPopup.Manager = this.actionMenu;
            this.actionMenuPopup.Name = "actionMenu";
            this.actionMenuPopup.ShowCaption = true;
            // 
            // approachSpeedEditLbl
            // 
            this.approachSpeedEditLbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.approachSpeedEditLbl.Location = new System.Drawing.Point(226, 0);
            this.approachSpeedEditLbl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.approachSpeedEditLbl.Name = "approachSpeedEditLbl";
            this.approachSpeedEditLbl.Size = new System.Drawing.Size(120, 20);
            this.approachSpeedEditLbl.TabIndex = 2;
            this.approachSpeedEditLbl.Text = "Approach Speed";
            // 
            // approachSpeedEdit
            // 
            this.approachSpeedEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.approachSpeedEdit.Location = new System.Drawing.Point(346, 0);
            this.approachSpeedEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.approachSpeedEdit.Name = "approachSpeedEdit";
            this.approachSpeedEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.approachSpeedEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.approachSpeedEdit.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.approachSpeedEdit.Properties.IsFloatValue = false;
            this.approachSpeedEdit.Properties.Mask.EditMask = "N00";
            this.approachSpeedEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.approachSpeedEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.approachSpeedEdit.Size = new System.Drawing.Size(72, 20);
            this.approachSpeedEdit.TabIndex = 3;
            this.approachSpeedEdit.Tag = "ApproachSpeed";
            // 
            // measurementUnitLbl
            // 
            this.measurementUnitLbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.measurementUnitLbl.Location = new System.Drawing.Point(226, 24);
            this.measurementUnitLbl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.measurementUnitLbl.Name = "measurementUnitLbl";
            this.measurementUnitLbl.Size = new System.Drawing.Size(120, 20);
            this.measurementUnitLbl.TabIndex = 6;
            this.measurementUnitLbl.Text = "Measurement Unit";
            // 
            // measurementUnitEdit
            // 
            this.measurementUnitEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.measurementUnitEdit.Location = new System.Drawing.Point(346, 24);
            this.measurementUnitEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.measurementUnitEdit.Name = "measurementUnitEdit";
            this.measurementUnitEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.measurementUnitEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.measurementUnitEdit.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.measurementUnitEdit.Properties.IsFloatValue = false;
            this.measurementUnitEdit.Properties.Mask.EditMask = "N00";
            this.measurementUnitEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.measurementUnitEdit.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.measurementUnitEdit.Size = new System.Drawing.Size(72, 20);
            this.measurementUnitEdit.TabIndex = 7;
            this.measurementUnitEdit.Tag = "MeasurementUnit";
            // 
            // DeviceDataHandlerGrpComOptGFControlSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.goSpeedEditLbl);
            this.Controls.Add(this.goSpeedEdit);
            this.Controls.Add(this.approachSpeedEditLbl);
            this.Controls.Add(this.approachSpeedEdit);
            this.Controls.Add(this.springEditLbl);
            this.Controls.Add(this.springEdit);
            this.Controls.Add(this.measurementUnitLbl);
            this.Controls.Add(this.measurementUnitEdit);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "DeviceDataHandlerGrpComOptGFControlSheet";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(445, 67);
            this.Text = "0A1D7865-6AA6-4769-BF95-4B4537D184FE";
            this.ControlSettings += new GarraTix.ControlSettingsEventHandler(this.ControlSheet_ControlSettings);
            this.ControlSettingsApplied += new GarraTix.ControlSettingsEventHandler(this.ControlSheet_ControlSettingsApplied);
            this.EditValueChanged += new System.EventHandler(this.actionMenuBtn_Click);
            ((System.ComponentModel.ISupportInitialize)(this.springEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.goSpeedEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionMenuPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approachSpeedEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.measurementUnitEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl goSpeedEditLbl;
        private DevExpress.XtraEditors.LabelControl springEditLbl;
        private DevExpress.XtraEditors.SpinEdit springEdit;
        private DevExpress.XtraEditors.SpinEdit goSpeedEdit;
        private DevExpress.XtraBars.BarManager actionMenu;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarButtonItem inheritParentValueBtn;
        private DevExpress.XtraBars.BarButtonItem clearBtn;
        private DevExpress.XtraBars.BarButtonItem restoreParameterDefaultBtn;
        private DevExpress.XtraBars.PopupMenu actionMenuPopup;
        private DevExpress.XtraEditors.LabelControl measurementUnitLbl;
        private DevExpress.XtraEditors.SpinEdit measurementUnitEdit;
        private DevExpress.XtraEditors.LabelControl approachSpeedEditLbl;
        private DevExpress.XtraEditors.SpinEdit approachSpeedEdit;
    }
}
