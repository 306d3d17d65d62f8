namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    partial class SavableGroupEditingPropertiesForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
				private DevExpress.XtraEditors.CheckEdit autosaveCheckbox;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.autosaveCheckbox = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.autosaveCheckbox.Properties)).BeginInit();
						this.SuspendLayout();

            // 
            // autosaveCheckbox
            // 
            this.Controls.Add(this.autosaveCheckbox);
            this.autosaveCheckbox.AutoHeight = false;
            this.autosaveCheckbox.EditValue = true;
            this.autosaveCheckbox.Location = new System.Drawing.Point(3, 383);
            this.autosaveCheckbox.Name = "autosaveCheckbox";
            this.autosaveCheckbox.Properties.Caption = "Autosave after each edit";
            this.autosaveCheckbox.Size = new System.Drawing.Size(609, 20);
            this.autosaveCheckbox.TabIndex = 4;
            this.autosaveCheckbox.Margin = new System.Windows.Forms.Padding(0, 0, 9, 2);
            this.autosaveCheckbox.CheckedChanged += new System.EventHandler(this.autosaveCheckbox_CheckedChanged);
            this.Controls.SetChildIndex(this.autosaveCheckbox, 0);
            this.autosaveCheckbox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // 
            // SavableGroupEditingPropertiesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(784, 411);
            this.IconOptions.ShowIcon = false;
            this.Name = "SavableGroupEditingPropertiesForm";
            this.Text = "Group settings";
						this.Load += SavableGroupEditingPropertiesForm_Load;
            ((System.ComponentModel.ISupportInitialize)(this.autosaveCheckbox.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
