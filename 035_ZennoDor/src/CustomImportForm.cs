using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZennoDor
{
    partial class CustomImportForm
    {
        /// <summary>
        /// Set by derived import forms; this part never assigns it.
        /// </summary>
        protected TreeListNode ParentNode = null;
        protected bool ThreadWorking = false;
    }
}
