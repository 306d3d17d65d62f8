/*
 * A base XtraForm for import dialogs that keeps a parent tree node and a flag telling whether a
 * worker thread is running, settable through SetThreadWorking. SetProgress does nothing here, so
 * progress reports are ignored unless a derived form overrides it.
 */
#region Using directives

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using System.ComponentModel;

#endregion

namespace ZennoDor.UI
{
    public class CustomImportForm : XtraForm
    {
        protected TreeListNode ParentNode;
        protected bool ThreadWorking;

        private IContainer components;

        public CustomImportForm() => InitializeComponent();

        internal void SetThreadWorking(bool value)
        {
            ThreadWorking = value;
        }

        internal virtual void SetProgress(int value) { }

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
            SuspendLayout();
            // 
            // IdentificatorsUC
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(284, 262);
            Name = "IdentificatorsUC";
            ResumeLayout(false);
        }
    }
}
