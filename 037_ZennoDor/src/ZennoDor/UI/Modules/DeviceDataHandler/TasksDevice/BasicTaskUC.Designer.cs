using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice
{
    partial class BasicTaskUC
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
            this.buttonPanel = new DevExpress.XtraEditors.PanelControl();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.menuButton = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpPanel = new DevExpress.XtraEditors.PanelControl();
            this.operatorLookUp = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).BeginInit();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpPanel)).BeginInit();
            this.lookUpPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.operatorLookUp.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.buttonPanel.Controls.Add(this.browseButton);
            this.buttonPanel.Controls.Add(this.menuButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonPanel.Location = new System.Drawing.Point(221, 0);
            this.buttonPanel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonPanel.Name = "pnlRight";
            this.buttonPanel.Size = new System.Drawing.Size(63, 123);
            this.buttonPanel.TabIndex = 7;
            // 
            // browseButton
            // 
            this.browseButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.browseButton.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.browseButton.Appearance.Options.UseFont = true;
            this.browseButton.Location = new System.Drawing.Point(34, 50);
            this.browseButton.Margin = new System.Windows.Forms.Padding(0);
            this.browseButton.Name = "BtnMove";
            this.browseButton.Size = new System.Drawing.Size(23, 23);
            this.browseButton.TabIndex = 1;
            this.browseButton.Text = "X";
            // 
            // menuButton
            // 
            this.menuButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.menuButton.Location = new System.Drawing.Point(6, 50);
            this.menuButton.Margin = new System.Windows.Forms.Padding(0);
            this.menuButton.Name = "BtnRemovePart";
            this.menuButton.Size = new System.Drawing.Size(23, 23);
            this.menuButton.TabIndex = 0;
            this.menuButton.Text = "";
            // 
            // lookUpPanel
            // 
            this.lookUpPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.lookUpPanel.Controls.Add(this.operatorLookUp);
            this.lookUpPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lookUpPanel.Location = new System.Drawing.Point(0, 123);
            this.lookUpPanel.Margin = new System.Windows.Forms.Padding(0);
            this.lookUpPanel.Name = "SPController";
            this.lookUpPanel.Size = new System.Drawing.Size(284, 24);
            this.lookUpPanel.TabIndex = 6;
            // 
            // operatorLookUp
            // 
            this.operatorLookUp.Location = new System.Drawing.Point(0, 0);
            this.operatorLookUp.Margin = new System.Windows.Forms.Padding(0);
            this.operatorLookUp.Name = "lookUpEditor_Operator";
            this.operatorLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.operatorLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Value", 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.operatorLookUp.Properties.DisplayMember = "Value";
            this.operatorLookUp.Properties.DropDownRows = 3;
            this.operatorLookUp.Properties.NullText = "";
            this.operatorLookUp.Properties.ShowFooter = false;
            this.operatorLookUp.Properties.ShowHeader = false;
            this.operatorLookUp.Properties.ShowLines = false;
            this.operatorLookUp.Properties.ValueMember = "Key";
            this.operatorLookUp.Size = new System.Drawing.Size(132, 20);
            this.operatorLookUp.TabIndex = 5;
            // 
            // BasicTaskUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.lookUpPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BasicTaskUC";
            this.Size = new System.Drawing.Size(284, 147);
            this.Load += new System.EventHandler(this.BasicTaskUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.buttonPanel)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpPanel)).EndInit();
            this.lookUpPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.operatorLookUp.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal SimpleButton menuButton;
        internal SimpleButton browseButton;
        internal PanelControl lookUpPanel;
        internal PanelControl buttonPanel;
        internal LookUpEdit operatorLookUp;
    }
}
