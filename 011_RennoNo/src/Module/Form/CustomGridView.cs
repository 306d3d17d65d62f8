/*
 * Adds read-only checks on a DevExpress grid view for find-panel focus and typed search text.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace RennoNo.Module.Form
{
    public class CustomGridView : GridView
    {
        public CustomGridView() : base()
        {

        }

        /// <summary>
        /// Both properties return false or an empty string when no find panel or editor exists.
        /// </summary>
        public bool IsFindPanelFocused => FindPanel?.FindEdit?.EditorContainsFocus ?? false;
        public string FindPanelText => FindPanel?.FindEdit?.Text ?? string.Empty;
    }

   
}
