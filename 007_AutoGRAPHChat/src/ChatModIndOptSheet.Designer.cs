using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AutoGRAPHChat
{
    partial class ChatModIndOptSheet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">If managed objects should be disposed.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                components?.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCheckInterval = new DevExpress.XtraEditors.LabelControl();
            this.cboxCheckInterval = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCheckPeriod = new DevExpress.XtraEditors.LabelControl();
            this.cboxCheckPeriod = new DevExpress.XtraEditors.LookUpEdit();
            this.chkboxEnableEmail = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)this.bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cboxCheckInterval.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cboxCheckPeriod.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.chkboxEnableEmail.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // lblCheckInterval
            // 
            this.lblCheckInterval.Location = new System.Drawing.Point(3, 3);
            this.lblCheckInterval.Name = "lblCheckInterval";
            this.lblCheckInterval.Size = new System.Drawing.Size(189, 13);
            this.lblCheckInterval.TabIndex = 0;
            this.lblCheckInterval.Text = "Check for new messages every";
            // 
            // cboxCheckInterval
            // 
            this.cboxCheckInterval.Cursor = System.Windows.Forms.Cursors.Default;
            this.cboxCheckInterval.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "CheckInterval", true));
            this.cboxCheckInterval.Location = new System.Drawing.Point(3, 22);
            this.cboxCheckInterval.Name = "cboxCheckInterval";
            this.cboxCheckInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxCheckInterval.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Text")});
            this.cboxCheckInterval.Properties.DisplayMember = "Text";
            this.cboxCheckInterval.Properties.NullText = "";
            this.cboxCheckInterval.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.cboxCheckInterval.Properties.ShowFooter = false;
            this.cboxCheckInterval.Properties.ShowHeader = false;
            this.cboxCheckInterval.Properties.ValueMember = "Value";
            this.cboxCheckInterval.Size = new System.Drawing.Size(107, 20);
            this.cboxCheckInterval.TabIndex = 1;
            // 
            // lblCheckPeriod
            // 
            this.lblCheckPeriod.Location = new System.Drawing.Point(3, 48);
            this.lblCheckPeriod.Name = "lblCheckPeriod";
            this.lblCheckPeriod.Size = new System.Drawing.Size(74, 13);
            this.lblCheckPeriod.TabIndex = 2;
            this.lblCheckPeriod.Text = "Check period";
            // 
            // cboxCheckPeriod
            // 
            this.cboxCheckPeriod.Cursor = System.Windows.Forms.Cursors.Default;
            this.cboxCheckPeriod.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "CheckPeriod", true));
            this.cboxCheckPeriod.Location = new System.Drawing.Point(3, 67);
            this.cboxCheckPeriod.Name = "cboxCheckPeriod";
            this.cboxCheckPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboxCheckPeriod.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Text")});
            this.cboxCheckPeriod.Properties.DisplayMember = "Text";
            this.cboxCheckPeriod.Properties.NullText = "";
            this.cboxCheckPeriod.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.cboxCheckPeriod.Properties.ShowFooter = false;
            this.cboxCheckPeriod.Properties.ShowHeader = false;
            this.cboxCheckPeriod.Properties.ValueMember = "Value";
            this.cboxCheckPeriod.Size = new System.Drawing.Size(107, 20);
            this.cboxCheckPeriod.TabIndex = 3;
            // 
            // chkboxEnableChat
            // 
            this.chkboxEnableEmail.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "EnableSound", true));
            this.chkboxEnableEmail.Location = new System.Drawing.Point(1, 93);
            this.chkboxEnableEmail.Name = "chkboxEnableChat";
            this.chkboxEnableEmail.Properties.Caption = "Enable chat notifications";
            this.chkboxEnableEmail.Size = new System.Drawing.Size(130, 19);
            this.chkboxEnableEmail.TabIndex = 4;
            //
            // ChatModIndOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkboxEnableEmail);
            this.Controls.Add(this.cboxCheckPeriod);
            this.Controls.Add(this.lblCheckPeriod);
            this.Controls.Add(this.cboxCheckInterval);
            this.Controls.Add(this.lblCheckInterval);
            this.Name = "ChatModIndOptSheet";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(347, 210);
            this.Text = "Chat";
            this.Load += new System.EventHandler(this.ChatModIndOptSheet_Load);
            ((System.ComponentModel.ISupportInitialize)this.bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cboxCheckInterval.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cboxCheckPeriod.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.chkboxEnableEmail.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private LabelControl lblCheckInterval;
        private LookUpEdit cboxCheckInterval;
        private LabelControl lblCheckPeriod;
        private LookUpEdit cboxCheckPeriod;
        private CheckEdit chkboxEnableEmail;

        #endregion
    }
}
