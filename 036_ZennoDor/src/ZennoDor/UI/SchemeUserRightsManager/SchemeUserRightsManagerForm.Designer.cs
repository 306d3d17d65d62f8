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
