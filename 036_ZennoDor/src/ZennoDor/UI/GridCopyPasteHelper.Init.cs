using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using GarraTix.Localization;

namespace ZennoDor.UI
{
    public static partial class GridCopyPasteHelper<T> where T : new()
    {
        /// <summary>
        /// Gives the grid its copy/paste keys and popup menu, as TreeListCopyPasteHelper does for a tree: the clipboard
        /// format is the type's name when none is given, a new row is made by the function or the default constructor;
        /// onlyInsert pastes the first copied row in place of the rows (a one-row grid) and offers no insert, onlyCopy
        /// lets the rows be inserted and deleted (the keys' handler reads it so).
        /// </summary>
        public static CopyPastePopupMenu InitializeCopyPaste(CommonFields commonFields, GridView gridView, BarManager barManager, string clipboardDataFormatName = null, Func<T> createNewObjectFunc = null, bool onlyInsert = false, bool onlyCopy = false)
        {
            if (string.IsNullOrEmpty(clipboardDataFormatName))
                clipboardDataFormatName = typeof(T).Name;
            if (createNewObjectFunc == null)
                createNewObjectFunc = () => new T();

            var menu = new CopyPastePopupMenu(barManager, commonFields);
            menu.InsertButton.ItemClick += (sender, e) => OnInsert(gridView, createNewObjectFunc());
            menu.DeleteButton.ItemClick += (sender, e) => OnDelete(gridView);
            menu.CopyButton.ItemClick += (sender, e) => OnCopy(gridView, clipboardDataFormatName);
            menu.CutButton.ItemClick += (sender, e) => OnCut(gridView, clipboardDataFormatName);
            menu.PasteButton.ItemClick += (sender, e) =>
            {
                if (onlyInsert) OnPasteAbove(gridView, clipboardDataFormatName);
                else OnPasteOver(gridView, clipboardDataFormatName);
            };

            gridView.MouseDown += (sender, e) =>
            {
                if (e.Button != MouseButtons.Right || gridView.GridControl == null)
                    return;
                menu.InsertButton.Enabled = onlyCopy && !onlyInsert;
                menu.DeleteButton.Enabled = menu.CutButton.Enabled = onlyCopy && gridView.SelectedRowsCount > 0;
                menu.CopyButton.Enabled = gridView.SelectedRowsCount > 0;
                menu.PasteButton.Enabled = CopyPaste<T[]>.CheckDataFormat(clipboardDataFormatName);
                menu.ShowPopup(gridView.GridControl.PointToScreen(e.Location));
            };
            gridView.KeyDown += (sender, e) => OnGridView_KeyDown(sender, e, clipboardDataFormatName, createNewObjectFunc, onlyInsert, onlyCopy);
            gridView.KeyPress += OnGridView_KeyPress;
            return menu;
        }
    }
}
