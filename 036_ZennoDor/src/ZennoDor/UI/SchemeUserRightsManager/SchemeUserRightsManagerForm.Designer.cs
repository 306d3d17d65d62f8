namespace ZennoDor.UI.SchemeUserRightsManager
{
    public partial class SchemeUserRightsManagerForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;

        private ZennoDor.UI.StartForm.StartElementManager startElementManager;

        public SchemeUserRightsManagerForm()
        {
            InitializeComponent();
        }

        private void SchemeUserRightsManagerForm_Load(object sender, System.EventArgs e)
        {
            SchemeUserRightsManagerAuthElement authElement = new();
            startElementManager.Open(authElement, false);
            ZennoDor.UI.Extenders.TranslateExtendersUi.TranslateForm(authElement);
        }

        private void SchemeUserRightsManagerForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            e.Cancel = false;
        }

        private void InitializeComponent()
        {
            startElementManager = new ZennoDor.UI.StartForm.StartElementManager();
            SuspendLayout();
            startElementManager.Dock = System.Windows.Forms.DockStyle.Fill;
            startElementManager.Location = new System.Drawing.Point(0, 0);
            startElementManager.Name = "startElementManager";
            startElementManager.Size = new System.Drawing.Size(851, 541);
            startElementManager.TabIndex = 0;
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(851, 541);
            Controls.Add(startElementManager);
            IconOptions.ShowIcon = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(650, 450);
            Name = "SchemeUserRightsManagerForm";
            Text = "Управление правами на схему";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Load += SchemeUserRightsManagerForm_Load;
            FormClosing += SchemeUserRightsManagerForm_FormClosing;
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
