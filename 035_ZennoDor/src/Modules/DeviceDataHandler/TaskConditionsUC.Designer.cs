namespace ZennoDor.Modules.DeviceDataHandler
{
    partial class TaskConditionsUC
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
            this.trlParameter = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.trlParameterTreeList = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.lblParameter = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.lblDevice = new DevExpress.XtraEditors.LabelControl();
            this.cbOnceEnterGeofence = new DevExpress.XtraEditors.CheckEdit();
            this.cbOnceLeaveGeofence = new DevExpress.XtraEditors.CheckEdit();
            this.lblPeriod = new DevExpress.XtraEditors.LabelControl();
            this.cntPeriod = new DevExpress.XtraEditors.SpinEdit();
            this.lblGeofenceCondition = new DevExpress.XtraEditors.LabelControl();
            this.cbEnterGeofence = new DevExpress.XtraEditors.CheckEdit();
            this.cbmGeofenceType = new DevExpress.XtraEditors.LookUpEdit();
            this.trlDevice = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.trlDeviceTreeList = new DevExpress.XtraTreeList.TreeList();
            this.cbActSkipHandleByConditions = new DevExpress.XtraEditors.CheckEdit();
            this.cbLeaveGeofence = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.cntSensorValue = new DevExpress.XtraEditors.SpinEdit();
            this.cbmSensorOperators = new DevExpress.XtraEditors.LookUpEdit();
            this.lblNumericCondition = new DevExpress.XtraEditors.LabelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.cbOnceMaxValue = new DevExpress.XtraEditors.CheckEdit();
            this.cbSensorValue = new DevExpress.XtraEditors.CheckEdit();
            this.lblSensorPeriod = new DevExpress.XtraEditors.LabelControl();
            this.cntTime = new DevExpress.XtraEditors.SpinEdit();
            this.cbOnceSensorValue = new DevExpress.XtraEditors.CheckEdit();
            this.lblSensorCondition = new DevExpress.XtraEditors.LabelControl();
            this.cbMaxValue = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.trlParameter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trlParameterTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnceEnterGeofence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnceLeaveGeofence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cntPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEnterGeofence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbmGeofenceType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trlDevice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trlDeviceTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbActSkipHandleByConditions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLeaveGeofence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cntSensorValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbmSensorOperators.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnceMaxValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSensorValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cntTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnceSensorValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMaxValue.Properties)).BeginInit();
            this.SuspendLayout();

            this.trlParameter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trlParameter.Location = new System.Drawing.Point(102, 6);
            this.trlParameter.Name = "trlParameter";
            this.trlParameter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.trlParameter.Properties.TreeList = this.trlParameterTreeList;
            this.trlParameter.Size = new System.Drawing.Size(416, 20);
            this.trlParameter.TabIndex = 8;
            this.trlParameter.EditValueChanged += new System.EventHandler(this.trlParameter_EditValueChanged);

            this.trlParameterTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName,
            this.colDescription,
            this.colID});
            this.trlParameterTreeList.Location = new System.Drawing.Point(0, 0);
            this.trlParameterTreeList.Name = "trlParameterTreeList";
            this.trlParameterTreeList.OptionsBehavior.Editable = false;
            this.trlParameterTreeList.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.trlParameterTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.trlParameterTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
            this.trlParameterTreeList.OptionsView.ShowHorzLines = false;
            this.trlParameterTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.trlParameterTreeList.OptionsView.ShowIndicator = false;
            this.trlParameterTreeList.OptionsView.ShowVertLines = false;
            this.trlParameterTreeList.Size = new System.Drawing.Size(400, 200);
            this.trlParameterTreeList.TabIndex = 0;

            this.colName.Caption = "Name";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;

            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 1;

            this.colID.FieldName = "ID";
            this.colID.Name = "colID";

            this.lblParameter.Location = new System.Drawing.Point(10, 9);
            this.lblParameter.Name = "lblParameter";
            this.lblParameter.Size = new System.Drawing.Size(54, 13);
            this.lblParameter.TabIndex = 9;
            this.lblParameter.Text = "T_Parameter";

            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblParameter);
            this.panelControl1.Controls.Add(this.trlParameter);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(524, 33);
            this.panelControl1.TabIndex = 10;

            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.lblDevice);
            this.panelControl3.Controls.Add(this.cbOnceEnterGeofence);
            this.panelControl3.Controls.Add(this.cbOnceLeaveGeofence);
            this.panelControl3.Controls.Add(this.lblPeriod);
            this.panelControl3.Controls.Add(this.cntPeriod);
            this.panelControl3.Controls.Add(this.lblGeofenceCondition);
            this.panelControl3.Controls.Add(this.cbEnterGeofence);
            this.panelControl3.Controls.Add(this.cbmGeofenceType);
            this.panelControl3.Controls.Add(this.trlDevice);
            this.panelControl3.Controls.Add(this.cbActSkipHandleByConditions);
            this.panelControl3.Controls.Add(this.cbLeaveGeofence);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(0, 33);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(524, 100);
            this.panelControl3.TabIndex = 11;
            this.panelControl3.Visible = false;

            this.lblDevice.Location = new System.Drawing.Point(10, 7);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(86, 13);
            this.lblDevice.TabIndex = 19;
            this.lblDevice.Text = "T_Device";

            this.cbOnceEnterGeofence.Location = new System.Drawing.Point(395, 53);
            this.cbOnceEnterGeofence.Name = "cbOnceEnterGeofence";
            this.cbOnceEnterGeofence.Properties.Caption = "T_OnceEnterGeofence";
            this.cbOnceEnterGeofence.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cbOnceEnterGeofence.Properties.RadioGroupIndex = 1;
            this.cbOnceEnterGeofence.Size = new System.Drawing.Size(85, 19);
            this.cbOnceEnterGeofence.TabIndex = 18;
            this.cbOnceEnterGeofence.TabStop = false;

            this.cbOnceLeaveGeofence.Location = new System.Drawing.Point(304, 53);
            this.cbOnceLeaveGeofence.Name = "cbOnceLeaveGeofence";
            this.cbOnceLeaveGeofence.Properties.Caption = "T_OnceLeaveGeofence";
            this.cbOnceLeaveGeofence.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cbOnceLeaveGeofence.Properties.RadioGroupIndex = 1;
            this.cbOnceLeaveGeofence.Size = new System.Drawing.Size(85, 19);
            this.cbOnceLeaveGeofence.TabIndex = 17;
            this.cbOnceLeaveGeofence.TabStop = false;

            this.lblPeriod.Location = new System.Drawing.Point(10, 79);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(57, 13);
            this.lblPeriod.TabIndex = 10;
            this.lblPeriod.Text = "T_Period";

            this.cntPeriod.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cntPeriod.Location = new System.Drawing.Point(102, 76);
            this.cntPeriod.Name = "cntPeriod";
            this.cntPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cntPeriod.Properties.IsFloatValue = false;
            this.cntPeriod.Properties.Mask.EditMask = "N00";
            this.cntPeriod.Size = new System.Drawing.Size(90, 20);
            this.cntPeriod.TabIndex = 0;

            this.lblGeofenceCondition.Location = new System.Drawing.Point(10, 56);
            this.lblGeofenceCondition.Name = "lblGeofenceCondition";
            this.lblGeofenceCondition.Size = new System.Drawing.Size(49, 13);
            this.lblGeofenceCondition.TabIndex = 11;
            this.lblGeofenceCondition.Text = "T_Condition";

            this.cbEnterGeofence.Location = new System.Drawing.Point(193, 53);
            this.cbEnterGeofence.Name = "cbEnterGeofence";
            this.cbEnterGeofence.Properties.Caption = "T_EnterGeofence";
            this.cbEnterGeofence.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cbEnterGeofence.Properties.RadioGroupIndex = 1;
            this.cbEnterGeofence.Size = new System.Drawing.Size(105, 19);
            this.cbEnterGeofence.TabIndex = 16;
            this.cbEnterGeofence.TabStop = false;

            this.cbmGeofenceType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbmGeofenceType.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cbmGeofenceType.Enabled = false;
            this.cbmGeofenceType.Location = new System.Drawing.Point(102, 29);
            this.cbmGeofenceType.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.cbmGeofenceType.Name = "cbmGeofenceType";
            this.cbmGeofenceType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbmGeofenceType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "T_GeofenceType")});
            this.cbmGeofenceType.Properties.DisplayMember = "Text";
            this.cbmGeofenceType.Properties.NullText = "";
            this.cbmGeofenceType.Properties.ValueMember = "Value";
            this.cbmGeofenceType.Size = new System.Drawing.Size(415, 20);
            this.cbmGeofenceType.TabIndex = 14;
            this.cbmGeofenceType.ToolTip = "T_GeofenceType";

            this.trlDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trlDevice.Location = new System.Drawing.Point(102, 4);
            this.trlDevice.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.trlDevice.Name = "trlDevice";
            this.trlDevice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.trlDevice.Properties.NullText = "";
            this.trlDevice.Properties.TreeList = this.trlDeviceTreeList;
            this.trlDevice.Size = new System.Drawing.Size(415, 20);
            this.trlDevice.TabIndex = 13;

            this.trlDeviceTreeList.Location = new System.Drawing.Point(-3, -31);
            this.trlDeviceTreeList.Name = "trlDeviceTreeList";
            this.trlDeviceTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.trlDeviceTreeList.Size = new System.Drawing.Size(400, 200);
            this.trlDeviceTreeList.TabIndex = 0;

            this.cbActSkipHandleByConditions.Location = new System.Drawing.Point(10, 29);
            this.cbActSkipHandleByConditions.Name = "cbActSkipHandleByConditions";
            this.cbActSkipHandleByConditions.Properties.Caption = "T_SkipHandleByConditions";
            this.cbActSkipHandleByConditions.Size = new System.Drawing.Size(75, 19);
            this.cbActSkipHandleByConditions.TabIndex = 12;
            this.cbActSkipHandleByConditions.TabStop = false;
            this.cbActSkipHandleByConditions.CheckedChanged += new System.EventHandler(this.CbActSkipHandleByConditions_CheckedChanged);

            this.cbLeaveGeofence.EditValue = true;
            this.cbLeaveGeofence.Location = new System.Drawing.Point(102, 53);
            this.cbLeaveGeofence.Name = "cbLeaveGeofence";
            this.cbLeaveGeofence.Properties.Caption = "T_LeaveGeofence";
            this.cbLeaveGeofence.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cbLeaveGeofence.Properties.RadioGroupIndex = 1;
            this.cbLeaveGeofence.Size = new System.Drawing.Size(85, 19);
            this.cbLeaveGeofence.TabIndex = 15;

            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.cntSensorValue);
            this.panelControl2.Controls.Add(this.cbmSensorOperators);
            this.panelControl2.Controls.Add(this.lblNumericCondition);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 189);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(524, 33);
            this.panelControl2.TabIndex = 13;
            this.panelControl2.Visible = false;

            this.cntSensorValue.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cntSensorValue.Location = new System.Drawing.Point(174, 6);
            this.cntSensorValue.Name = "cntSensorValue";
            this.cntSensorValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cntSensorValue.Size = new System.Drawing.Size(100, 20);
            this.cntSensorValue.TabIndex = 22;

            this.cbmSensorOperators.Location = new System.Drawing.Point(102, 6);
            this.cbmSensorOperators.Name = "cbmSensorOperators";
            this.cbmSensorOperators.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbmSensorOperators.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "T_Operator")});
            this.cbmSensorOperators.Properties.DisplayMember = "Text";
            this.cbmSensorOperators.Properties.KeyMember = "Value";
            this.cbmSensorOperators.Properties.NullText = "";
            this.cbmSensorOperators.Properties.ValueMember = "Value";
            this.cbmSensorOperators.Size = new System.Drawing.Size(65, 20);
            this.cbmSensorOperators.TabIndex = 21;

            this.lblNumericCondition.Location = new System.Drawing.Point(10, 9);
            this.lblNumericCondition.Name = "lblNumericCondition";
            this.lblNumericCondition.Size = new System.Drawing.Size(49, 13);
            this.lblNumericCondition.TabIndex = 20;
            this.lblNumericCondition.Text = "T_Condition";

            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.cbOnceMaxValue);
            this.panelControl4.Controls.Add(this.cbSensorValue);
            this.panelControl4.Controls.Add(this.lblSensorPeriod);
            this.panelControl4.Controls.Add(this.cntTime);
            this.panelControl4.Controls.Add(this.cbOnceSensorValue);
            this.panelControl4.Controls.Add(this.lblSensorCondition);
            this.panelControl4.Controls.Add(this.cbMaxValue);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl4.Location = new System.Drawing.Point(0, 133);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(524, 56);
            this.panelControl4.TabIndex = 12;
            this.panelControl4.Visible = false;

            this.cbOnceMaxValue.Location = new System.Drawing.Point(193, 6);
            this.cbOnceMaxValue.Name = "cbOnceMaxValue";
            this.cbOnceMaxValue.Properties.Caption = "T_OnceMaxValue";
            this.cbOnceMaxValue.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cbOnceMaxValue.Properties.RadioGroupIndex = 2;
            this.cbOnceMaxValue.Size = new System.Drawing.Size(105, 19);
            this.cbOnceMaxValue.TabIndex = 21;
            this.cbOnceMaxValue.TabStop = false;

            this.cbSensorValue.EditValue = true;
            this.cbSensorValue.Location = new System.Drawing.Point(102, 6);
            this.cbSensorValue.Name = "cbSensorValue";
            this.cbSensorValue.Properties.Caption = "T_SensorValue";
            this.cbSensorValue.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cbSensorValue.Properties.RadioGroupIndex = 2;
            this.cbSensorValue.Size = new System.Drawing.Size(85, 19);
            this.cbSensorValue.TabIndex = 20;

            this.lblSensorPeriod.Location = new System.Drawing.Point(10, 31);
            this.lblSensorPeriod.Name = "lblSensorPeriod";
            this.lblSensorPeriod.Size = new System.Drawing.Size(57, 13);
            this.lblSensorPeriod.TabIndex = 18;
            this.lblSensorPeriod.Text = "T_Period";

            this.cntTime.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.cntTime.Location = new System.Drawing.Point(102, 28);
            this.cntTime.Name = "cntTime";
            this.cntTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cntTime.Properties.IsFloatValue = false;
            this.cntTime.Properties.Mask.EditMask = "N00";
            this.cntTime.Size = new System.Drawing.Size(90, 20);
            this.cntTime.TabIndex = 17;

            this.cbOnceSensorValue.Location = new System.Drawing.Point(304, 6);
            this.cbOnceSensorValue.Name = "cbOnceSensorValue";
            this.cbOnceSensorValue.Properties.Caption = "T_OnceSensorValue";
            this.cbOnceSensorValue.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cbOnceSensorValue.Properties.RadioGroupIndex = 2;
            this.cbOnceSensorValue.Size = new System.Drawing.Size(85, 19);
            this.cbOnceSensorValue.TabIndex = 22;
            this.cbOnceSensorValue.TabStop = false;

            this.lblSensorCondition.Location = new System.Drawing.Point(10, 9);
            this.lblSensorCondition.Name = "lblSensorCondition";
            this.lblSensorCondition.Size = new System.Drawing.Size(49, 13);
            this.lblSensorCondition.TabIndex = 19;
            this.lblSensorCondition.Text = "T_Condition";

            this.cbMaxValue.Location = new System.Drawing.Point(395, 6);
            this.cbMaxValue.Name = "cbMaxValue";
            this.cbMaxValue.Properties.Caption = "T_MaxValue";
            this.cbMaxValue.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cbMaxValue.Properties.RadioGroupIndex = 2;
            this.cbMaxValue.Size = new System.Drawing.Size(85, 19);
            this.cbMaxValue.TabIndex = 23;
            this.cbMaxValue.TabStop = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl4);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl1);
            this.Name = "TaskConditionsUC";
            this.Size = new System.Drawing.Size(578, 253);
            this.Load += new System.EventHandler(this.TaskConditionsUC_Load);
            this.Controls.SetChildIndex(this.panelControl1, 0);
            this.Controls.SetChildIndex(this.panelControl3, 0);
            this.Controls.SetChildIndex(this.panelControl4, 0);
            this.Controls.SetChildIndex(this.panelControl2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.trlParameter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trlParameterTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnceEnterGeofence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnceLeaveGeofence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cntPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEnterGeofence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbmGeofenceType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trlDevice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trlDeviceTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbActSkipHandleByConditions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLeaveGeofence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cntSensorValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbmSensorOperators.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnceMaxValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSensorValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cntTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOnceSensorValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMaxValue.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.TreeListLookUpEdit trlParameter;
        private DevExpress.XtraTreeList.TreeList trlParameterTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colID;
        private DevExpress.XtraEditors.LabelControl lblParameter;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.CheckEdit cbActSkipHandleByConditions;
        private DevExpress.XtraEditors.LabelControl lblPeriod;
        private DevExpress.XtraEditors.SpinEdit cntPeriod;
        private DevExpress.XtraEditors.TreeListLookUpEdit trlDevice;
        private DevExpress.XtraTreeList.TreeList trlDeviceTreeList;
        private DevExpress.XtraEditors.LookUpEdit cbmGeofenceType;
        private DevExpress.XtraEditors.CheckEdit cbEnterGeofence;
        private DevExpress.XtraEditors.CheckEdit cbLeaveGeofence;
        private DevExpress.XtraEditors.LabelControl lblGeofenceCondition;
        private DevExpress.XtraEditors.LabelControl lblSensorPeriod;
        private DevExpress.XtraEditors.SpinEdit cntTime;
        private DevExpress.XtraEditors.CheckEdit cbOnceSensorValue;
        private DevExpress.XtraEditors.LabelControl lblSensorCondition;
        private DevExpress.XtraEditors.CheckEdit cbMaxValue;
        private DevExpress.XtraEditors.LabelControl lblNumericCondition;
        private DevExpress.XtraEditors.SpinEdit cntSensorValue;
        private DevExpress.XtraEditors.LookUpEdit cbmSensorOperators;
        private DevExpress.XtraEditors.CheckEdit cbOnceEnterGeofence;
        private DevExpress.XtraEditors.CheckEdit cbOnceLeaveGeofence;
        private DevExpress.XtraEditors.CheckEdit cbOnceMaxValue;
        private DevExpress.XtraEditors.CheckEdit cbSensorValue;
        private DevExpress.XtraEditors.LabelControl lblDevice;
    }
}
