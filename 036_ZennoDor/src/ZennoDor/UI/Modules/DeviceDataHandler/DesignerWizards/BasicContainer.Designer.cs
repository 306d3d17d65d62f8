using DevExpress.XtraEditors;
namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    partial class BasicContainer
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlHeader = new DevExpress.XtraEditors.PanelControl();
            this.btnAddNewPanel = new DevExpress.XtraEditors.SimpleButton();
            this.pnlChildsContainer = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).BeginInit();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChildsContainer)).BeginInit();
            this.pnlChildsContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.AutoSize = true;
            this.pnlHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlHeader.Controls.Add(this.btnAddNewPanel);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlHeader.MinimumSize = new System.Drawing.Size(0, 32);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(497, 32);
            this.pnlHeader.TabIndex = 1;
            // 
            // btnAddNewPanel
            // 
            this.btnAddNewPanel.Appearance.Font = new System.Drawing.Font("Journal", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.btnAddNewPanel.Appearance.Options.UseFont = true;
            this.btnAddNewPanel.Location = new System.Drawing.Point(6, 6);
            this.btnAddNewPanel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAddNewPanel.Name = "btnAddNewPanel";
            this.btnAddNewPanel.Size = new System.Drawing.Size(23, 23);
            this.btnAddNewPanel.TabIndex = 0;
            this.btnAddNewPanel.Text = "+";
            this.btnAddNewPanel.Click += new System.EventHandler(this.btnAddNewPanel_Click);
            // 
            // pnlChildsContainer
            // 
            this.pnlChildsContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlChildsContainer.Controls.Add(this.pnlHeader);
            this.pnlChildsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChildsContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlChildsContainer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pnlChildsContainer.Name = "pnlChildsContainer";
            this.pnlChildsContainer.Size = new System.Drawing.Size(497, 55);
            this.pnlChildsContainer.TabIndex = 3;
            // 
            // BasicContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlChildsContainer);
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.Name = "BasicContainer";
            this.Size = new System.Drawing.Size(551, 76);
            this.Load += new System.EventHandler(this.BasicContainer_Load);
            this.Controls.SetChildIndex(this.pnlChildsContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlChildsContainer)).EndInit();
            this.pnlChildsContainer.ResumeLayout(false);
            this.pnlChildsContainer.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private PanelControl pnlHeader;
        private SimpleButton btnAddNewPanel;
        private PanelControl pnlChildsContainer;
    }
}
