namespace ZennoDor.UI.Modules.DeviceDataHandler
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
            this.groupDeviceFixingSheetForcedFill_lblForceFixingSheetWriting = new DevExpress.XtraEditors.LabelControl();
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime = new DevExpress.XtraEditors.SpinEdit();
            this.groupDeviceFixingSheetForcedFill_cbSunday = new DevExpress.XtraEditors.CheckEdit();
            this.groupDeviceFixingSheetForcedFill_cbMonday = new DevExpress.XtraEditors.CheckEdit();
            this.groupDeviceFixingSheetForcedFill_cbTuesday = new DevExpress.XtraEditors.CheckEdit();
            this.groupDeviceFixingSheetForcedFill_cbWednesday = new DevExpress.XtraEditors.CheckEdit();
            this.groupDeviceFixingSheetForcedFill_cbFriday = new DevExpress.XtraEditors.CheckEdit();
            this.groupDeviceFixingSheetForcedFill_cbThursday = new DevExpress.XtraEditors.CheckEdit();
            this.groupDeviceFixingSheetForcedFill_cbSaturday = new DevExpress.XtraEditors.CheckEdit();
            this.groupControlMetaDataProp = new DevExpress.XtraEditors.GroupControl();
            this.groupDeviceFixingSheetForcedFill_btnDaysMenu = new DevExpress.XtraEditors.ButtonEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParameters = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToInherited = new DevExpress.XtraBars.BarButtonItem();
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToCurrentFile = new DevExpress.XtraBars.BarButtonItem();
            this.bssGeneralOption_mnGroupDeviceFixingSheetForcedFill = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_cbSunday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_cbMonday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_cbTuesday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_cbWednesday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_cbFriday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_cbThursday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_cbSaturday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlMetaDataProp)).BeginInit();
            this.groupControlMetaDataProp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_btnDaysMenu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bssGeneralOption_mnGroupDeviceFixingSheetForcedFill)).BeginInit();
            this.SuspendLayout();
            // 
            // groupDeviceFixingSheetForcedFill_lblForceFixingSheetWriting
            // 
            this.groupDeviceFixingSheetForcedFill_lblForceFixingSheetWriting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDeviceFixingSheetForcedFill_lblForceFixingSheetWriting.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.groupDeviceFixingSheetForcedFill_lblForceFixingSheetWriting.Location = new System.Drawing.Point(1, 93);
            this.groupDeviceFixingSheetForcedFill_lblForceFixingSheetWriting.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.groupDeviceFixingSheetForcedFill_lblForceFixingSheetWriting.Name = "groupDeviceFixingSheetForcedFill_lblForceFixingSheetWriting";
            this.groupDeviceFixingSheetForcedFill_lblForceFixingSheetWriting.Size = new System.Drawing.Size(292, 20);
            this.groupDeviceFixingSheetForcedFill_lblForceFixingSheetWriting.TabIndex = 1;
            this.groupDeviceFixingSheetForcedFill_lblForceFixingSheetWriting.Text = "Force FixingSheet writing so after ageing time";
            // 
            // groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime
            // 
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Location = new System.Drawing.Point(295, 93);
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Name = "groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime";
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Properties.IsFloatValue = false;
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Properties.Mask.EditMask = "N00";
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Properties.MaxValue = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Size = new System.Drawing.Size(72, 20);
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.TabIndex = 2;
            // 
            // groupDeviceFixingSheetForcedFill_cbSunday
            // 
            this.groupDeviceFixingSheetForcedFill_cbSunday.Location = new System.Drawing.Point(10, 29);
            this.groupDeviceFixingSheetForcedFill_cbSunday.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.groupDeviceFixingSheetForcedFill_cbSunday.Name = "groupDeviceFixingSheetForcedFill_cbSunday";
            this.groupDeviceFixingSheetForcedFill_cbSunday.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.groupDeviceFixingSheetForcedFill_cbSunday.Properties.Appearance.Options.UseForeColor = true;
            this.groupDeviceFixingSheetForcedFill_cbSunday.Properties.Caption = "Su";
            this.groupDeviceFixingSheetForcedFill_cbSunday.Size = new System.Drawing.Size(44, 20);
            this.groupDeviceFixingSheetForcedFill_cbSunday.TabIndex = 0;
            // 
            // groupDeviceFixingSheetForcedFill_cbMonday
            // 
            this.groupDeviceFixingSheetForcedFill_cbMonday.Location = new System.Drawing.Point(58, 29);
            this.groupDeviceFixingSheetForcedFill_cbMonday.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.groupDeviceFixingSheetForcedFill_cbMonday.Name = "groupDeviceFixingSheetForcedFill_cbMonday";
            this.groupDeviceFixingSheetForcedFill_cbMonday.Properties.Caption = "Mo";
            this.groupDeviceFixingSheetForcedFill_cbMonday.Size = new System.Drawing.Size(44, 20);
            this.groupDeviceFixingSheetForcedFill_cbMonday.TabIndex = 1;
            // 
            // groupDeviceFixingSheetForcedFill_cbTuesday
            // 
            this.groupDeviceFixingSheetForcedFill_cbTuesday.Location = new System.Drawing.Point(106, 29);
            this.groupDeviceFixingSheetForcedFill_cbTuesday.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.groupDeviceFixingSheetForcedFill_cbTuesday.Name = "groupDeviceFixingSheetForcedFill_cbTuesday";
            this.groupDeviceFixingSheetForcedFill_cbTuesday.Properties.Caption = "Tu";
            this.groupDeviceFixingSheetForcedFill_cbTuesday.Size = new System.Drawing.Size(44, 20);
            this.groupDeviceFixingSheetForcedFill_cbTuesday.TabIndex = 2;
            // 
            // groupDeviceFixingSheetForcedFill_cbWednesday
            // 
            this.groupDeviceFixingSheetForcedFill_cbWednesday.Location = new System.Drawing.Point(154, 29);
            this.groupDeviceFixingSheetForcedFill_cbWednesday.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.groupDeviceFixingSheetForcedFill_cbWednesday.Name = "groupDeviceFixingSheetForcedFill_cbWednesday";
            this.groupDeviceFixingSheetForcedFill_cbWednesday.Properties.Caption = "We";
            this.groupDeviceFixingSheetForcedFill_cbWednesday.Size = new System.Drawing.Size(44, 20);
            this.groupDeviceFixingSheetForcedFill_cbWednesday.TabIndex = 3;
            // 
            // groupDeviceFixingSheetForcedFill_cbFriday
            // 
            this.groupDeviceFixingSheetForcedFill_cbFriday.Location = new System.Drawing.Point(250, 29);
            this.groupDeviceFixingSheetForcedFill_cbFriday.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.groupDeviceFixingSheetForcedFill_cbFriday.Name = "groupDeviceFixingSheetForcedFill_cbFriday";
            this.groupDeviceFixingSheetForcedFill_cbFriday.Properties.Caption = "Fr";
            this.groupDeviceFixingSheetForcedFill_cbFriday.Size = new System.Drawing.Size(44, 20);
            this.groupDeviceFixingSheetForcedFill_cbFriday.TabIndex = 5;
            // 
            // groupDeviceFixingSheetForcedFill_cbThursday
            // 
            this.groupDeviceFixingSheetForcedFill_cbThursday.Location = new System.Drawing.Point(202, 29);
            this.groupDeviceFixingSheetForcedFill_cbThursday.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.groupDeviceFixingSheetForcedFill_cbThursday.Name = "groupDeviceFixingSheetForcedFill_cbThursday";
            this.groupDeviceFixingSheetForcedFill_cbThursday.Properties.Caption = "Th";
            this.groupDeviceFixingSheetForcedFill_cbThursday.Size = new System.Drawing.Size(44, 20);
            this.groupDeviceFixingSheetForcedFill_cbThursday.TabIndex = 4;
            // 
            // groupDeviceFixingSheetForcedFill_cbSaturday
            // 
            this.groupDeviceFixingSheetForcedFill_cbSaturday.Location = new System.Drawing.Point(298, 29);
            this.groupDeviceFixingSheetForcedFill_cbSaturday.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.groupDeviceFixingSheetForcedFill_cbSaturday.Name = "groupDeviceFixingSheetForcedFill_cbSaturday";
            this.groupDeviceFixingSheetForcedFill_cbSaturday.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.groupDeviceFixingSheetForcedFill_cbSaturday.Properties.Appearance.Options.UseForeColor = true;
            this.groupDeviceFixingSheetForcedFill_cbSaturday.Properties.Caption = "Sa";
            this.groupDeviceFixingSheetForcedFill_cbSaturday.Size = new System.Drawing.Size(44, 20);
            this.groupDeviceFixingSheetForcedFill_cbSaturday.TabIndex = 6;
            // 
            // groupControlMetaDataProp
            // 
            this.groupControlMetaDataProp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlMetaDataProp.Controls.Add(this.groupDeviceFixingSheetForcedFill_btnDaysMenu);
            this.groupControlMetaDataProp.Controls.Add(this.simpleButton1);
            this.groupControlMetaDataProp.Controls.Add(this.groupDeviceFixingSheetForcedFill_cbSaturday);
            this.groupControlMetaDataProp.Controls.Add(this.groupDeviceFixingSheetForcedFill_cbFriday);
            this.groupControlMetaDataProp.Controls.Add(this.groupDeviceFixingSheetForcedFill_cbThursday);
            this.groupControlMetaDataProp.Controls.Add(this.groupDeviceFixingSheetForcedFill_cbWednesday);
            this.groupControlMetaDataProp.Controls.Add(this.groupDeviceFixingSheetForcedFill_cbTuesday);
            this.groupControlMetaDataProp.Controls.Add(this.groupDeviceFixingSheetForcedFill_cbMonday);
            this.groupControlMetaDataProp.Controls.Add(this.groupDeviceFixingSheetForcedFill_cbSunday);
            this.groupControlMetaDataProp.Location = new System.Drawing.Point(0, 0);
            this.groupControlMetaDataProp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.groupControlMetaDataProp.Name = "groupControlMetaDataProp";
            this.groupControlMetaDataProp.Padding = new System.Windows.Forms.Padding(8);
            this.groupControlMetaDataProp.Size = new System.Drawing.Size(368, 85);
            this.groupControlMetaDataProp.TabIndex = 0;
            this.groupControlMetaDataProp.Text = "Options:";
            // 
            // groupDeviceFixingSheetForcedFill_btnDaysMenu
            // 
            this.groupDeviceFixingSheetForcedFill_btnDaysMenu.Location = new System.Drawing.Point(154, 52);
            this.groupDeviceFixingSheetForcedFill_btnDaysMenu.MenuManager = this.barManager1;
            this.groupDeviceFixingSheetForcedFill_btnDaysMenu.Name = "groupDeviceFixingSheetForcedFill_btnDaysMenu";
            this.groupDeviceFixingSheetForcedFill_btnDaysMenu.Properties.AutoHeight = false;
            this.groupDeviceFixingSheetForcedFill_btnDaysMenu.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.groupDeviceFixingSheetForcedFill_btnDaysMenu.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.groupDeviceFixingSheetForcedFill_btnDaysMenu.Size = new System.Drawing.Size(20, 23);
            this.groupDeviceFixingSheetForcedFill_btnDaysMenu.TabIndex = 8;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(10, 52);
            this.simpleButton1.Margin = new System.Windows.Forms.Padding(0);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(144, 23);
            this.simpleButton1.TabIndex = 7;
            this.simpleButton1.Text = "Set the first parameter to...";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParameters
            // 
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParameters.Caption = "Set all parameters to 0";
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParameters.Id = 0;
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParameters.Name = "groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParameters" +
    "";
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParameters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetAllCBTo);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.barDockControl4);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParameters,
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToInherited,
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToCurrentFile});
            this.barManager1.MaxItemId = 3;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Manager = this.barManager1;
            this.barDockControl1.Size = new System.Drawing.Size(368, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 133);
            this.barDockControl2.Manager = this.barManager1;
            this.barDockControl2.Size = new System.Drawing.Size(368, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Manager = this.barManager1;
            this.barDockControl3.Size = new System.Drawing.Size(0, 133);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(368, 0);
            this.barDockControl4.Manager = this.barManager1;
            this.barDockControl4.Size = new System.Drawing.Size(0, 133);
            // 
            // groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToInherited
            // 
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToInherited.Caption = "Reset all parameters to their default values";
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToInherited.Id = 1;
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToInherited.Name = "groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersT" +
    "oInherited";
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToInherited.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetNonAllCBTo);
            // 
            // groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToCurrentFile
            // 
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToCurrentFile.Caption = "Override the parent properties and set all parameters to 0";
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToCurrentFile.Id = 2;
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToCurrentFile.Name = "groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersT" +
    "oCurrentFile";
            this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToCurrentFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SetAllCBToInherited);
            // 
            // bssGeneralOption_mnGroupDeviceFixingSheetForcedFill
            // 
            this.bssGeneralOption_mnGroupDeviceFixingSheetForcedFill.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParameters),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToInherited),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToCurrentFile)});
            this.bssGeneralOption_mnGroupDeviceFixingSheetForcedFill.Manager = this.barManager1;
            this.bssGeneralOption_mnGroupDeviceFixingSheetForcedFill.Name = "bssGeneralOption_mnGroupDeviceFixingSheetForcedFill";
            this.bssGeneralOption_mnGroupDeviceFixingSheetForcedFill.ShowCaption = true;
            // 
            // DeviceDataHandlerGrpComOptGFFixingSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupControlMetaDataProp);
            this.Controls.Add(this.groupDeviceFixingSheetForcedFill_lblForceFixingSheetWriting);
            this.Controls.Add(this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "DeviceDataHandlerGrpComOptGFFixingSheet";
            this.Size = new System.Drawing.Size(368, 133);
            this.Text = "devDeviceFixingSheetForcedFill";
            this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.groupDeviceFixingSheetForcedFill_DeviceControl_SetControlSettings);
            this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.groupDeviceFixingSheetForcedFill_DeviceControl_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_cbSunday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_cbMonday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_cbTuesday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_cbWednesday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_cbFriday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_cbThursday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_cbSaturday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlMetaDataProp)).EndInit();
            this.groupControlMetaDataProp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_btnDaysMenu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bssGeneralOption_mnGroupDeviceFixingSheetForcedFill)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl groupDeviceFixingSheetForcedFill_lblForceFixingSheetWriting;
        private DevExpress.XtraEditors.SpinEdit groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime;
        private DevExpress.XtraEditors.CheckEdit groupDeviceFixingSheetForcedFill_cbSunday;
        private DevExpress.XtraEditors.CheckEdit groupDeviceFixingSheetForcedFill_cbMonday;
        private DevExpress.XtraEditors.CheckEdit groupDeviceFixingSheetForcedFill_cbTuesday;
        private DevExpress.XtraEditors.CheckEdit groupDeviceFixingSheetForcedFill_cbWednesday;
        private DevExpress.XtraEditors.CheckEdit groupDeviceFixingSheetForcedFill_cbFriday;
        private DevExpress.XtraEditors.CheckEdit groupDeviceFixingSheetForcedFill_cbThursday;
        private DevExpress.XtraEditors.CheckEdit groupDeviceFixingSheetForcedFill_cbSaturday;
        private DevExpress.XtraEditors.GroupControl groupControlMetaDataProp;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarButtonItem groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParameters;
        private DevExpress.XtraBars.BarButtonItem groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToInherited;
        private DevExpress.XtraBars.BarButtonItem groupDeviceFixingSheetForcedFill_sedAgingTimeRange_mskAgingTime_SetAllParametersToCurrentFile;
        private DevExpress.XtraBars.PopupMenu bssGeneralOption_mnGroupDeviceFixingSheetForcedFill;
        private DevExpress.XtraEditors.ButtonEdit groupDeviceFixingSheetForcedFill_btnDaysMenu;
    }
}
