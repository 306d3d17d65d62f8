namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    partial class DistanceUC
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
            this.SpoLkMembers = new DevExpress.XtraEditors.LookUpEdit();
            this.checkEditByMember = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditByCounter = new DevExpress.XtraEditors.CheckEdit();
            this.SpoLkCounters = new DevExpress.XtraEditors.LookUpEdit();
            this.labelRadius = new DevExpress.XtraEditors.LabelControl();
            this.spinEditRadius = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpoLkMembers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByMember.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByCounter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpoLkCounters.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRadius.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(25, 122);
            this.panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Location = new System.Drawing.Point(25, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(166, 122);
            this.panelBaseParam.Visible = false;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.labelRadius);
            this.panelMain.Controls.Add(this.spinEditRadius);
            this.panelMain.Controls.Add(this.SpoLkCounters);
            this.panelMain.Controls.Add(this.SpoLkMembers);
            this.panelMain.Controls.Add(this.checkEditByMember);
            this.panelMain.Controls.Add(this.checkEditByCounter);
            this.panelMain.Location = new System.Drawing.Point(191, 0);
            this.panelMain.Size = new System.Drawing.Size(364, 122);
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Size = new System.Drawing.Size(154, 20);
            // 
            // SpoLkMembers
            // 
            this.SpoLkMembers.Location = new System.Drawing.Point(33, 35);
            this.SpoLkMembers.Name = "SpoLkMembers";
            this.SpoLkMembers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SpoLkMembers.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("disp", "disp")});
            this.SpoLkMembers.Properties.DisplayMember = "disp";
            this.SpoLkMembers.Properties.NullText = "";
            this.SpoLkMembers.Properties.ShowFooter = false;
            this.SpoLkMembers.Properties.ShowHeader = false;
            this.SpoLkMembers.Properties.ShowLines = false;
            this.SpoLkMembers.Properties.ValueMember = "Key";
            this.SpoLkMembers.Size = new System.Drawing.Size(212, 20);
            this.SpoLkMembers.TabIndex = 1;
            // 
            // checkEditByMember
            // 
            this.checkEditByMember.EditValue = true;
            this.checkEditByMember.Location = new System.Drawing.Point(15, 12);
            this.checkEditByMember.Name = "checkEditByMember";
            this.checkEditByMember.Properties.Caption = "По параметру";
            this.checkEditByMember.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditByMember.Properties.RadioGroupIndex = 0;
            this.checkEditByMember.Size = new System.Drawing.Size(257, 19);
            this.checkEditByMember.TabIndex = 0;
            this.checkEditByMember.CheckedChanged += new System.EventHandler(this.SetLookEditVisibility);
            // 
            // checkEditByCounter
            // 
            this.checkEditByCounter.Location = new System.Drawing.Point(15, 65);
            this.checkEditByCounter.Name = "checkEditByCounter";
            this.checkEditByCounter.Properties.Caption = "По счетчику";
            this.checkEditByCounter.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditByCounter.Properties.RadioGroupIndex = 0;
            this.checkEditByCounter.Size = new System.Drawing.Size(257, 19);
            this.checkEditByCounter.TabIndex = 14;
            this.checkEditByCounter.TabStop = false;
            // 
            // SpoLkCounters
            // 
            this.SpoLkCounters.Enabled = false;
            this.SpoLkCounters.Location = new System.Drawing.Point(33, 88);
            this.SpoLkCounters.Name = "SpoLkCounters";
            this.SpoLkCounters.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SpoLkCounters.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("disp", "disp")});
            this.SpoLkCounters.Properties.DisplayMember = "disp";
            this.SpoLkCounters.Properties.NullText = "";
            this.SpoLkCounters.Properties.ShowFooter = false;
            this.SpoLkCounters.Properties.ShowHeader = false;
            this.SpoLkCounters.Properties.ShowLines = false;
            this.SpoLkCounters.Properties.ValueMember = "Key";
            this.SpoLkCounters.Size = new System.Drawing.Size(212, 20);
            this.SpoLkCounters.TabIndex = 17;
            // 
            // labelRadius
            // 
            this.labelRadius.Location = new System.Drawing.Point(251, 68);
            this.labelRadius.Name = "labelRadius";
            this.labelRadius.Size = new System.Drawing.Size(81, 13);
            this.labelRadius.TabIndex = 2;
            this.labelRadius.Text = "Радиус";
            // 
            // spinEditRadius
            // 
            this.spinEditRadius.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditRadius.Enabled = false;
            this.spinEditRadius.Location = new System.Drawing.Point(251, 88);
            this.spinEditRadius.Name = "spinEditRadius";
            this.spinEditRadius.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditRadius.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditRadius.Properties.MaxValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.spinEditRadius.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.spinEditRadius.Size = new System.Drawing.Size(103, 20);
            this.spinEditRadius.TabIndex = 3;
            // 
            // DistanceUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DistanceUC";
            this.Size = new System.Drawing.Size(609, 143);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpoLkMembers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByMember.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditByCounter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpoLkCounters.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRadius.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LookUpEdit SpoLkCounters;
        private DevExpress.XtraEditors.LookUpEdit SpoLkMembers;
        private DevExpress.XtraEditors.CheckEdit checkEditByMember;
        private DevExpress.XtraEditors.CheckEdit checkEditByCounter;
        private DevExpress.XtraEditors.LabelControl labelRadius;
        private DevExpress.XtraEditors.SpinEdit spinEditRadius;
    }
}
