using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;

namespace ZennoDor.UI
{
    partial class ElementsForm
    {
        private void OnFormKeyDown(object? sender, KeyEventArgs e)
        {
            Keys keyCode = e.KeyCode;
            if (keyCode == Keys.W && e.Control)
            {
                Close();
                e.Handled = true;
            }
        }

        private void treeList1_CellValueChanging(object? sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            e.Cancel = !this.SaveNodeSettings(this.elementTree.FocusedNode, false, false);
        }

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
    }
}
