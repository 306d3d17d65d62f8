/*
 * Base form for import dialogs. It holds a parent tree node and a busy flag that other code sets
 * through SetThreadWorking. ReportProgress does nothing here and is meant to be overridden by
 * derived forms.
 */
using System.ComponentModel;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
    public partial class CustomImportForm : XtraForm
    {
        protected TreeListNode ParentNode;

        protected bool ThreadWorking;

        private IContainer components;

        public CustomImportForm()
        {
            InitializeComponent();
        }
        internal void SetThreadWorking(bool ThreadWorking)
        {
            this.ThreadWorking = ThreadWorking;
        }

        internal virtual void ReportProgress(int progress)
        {
        }
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
