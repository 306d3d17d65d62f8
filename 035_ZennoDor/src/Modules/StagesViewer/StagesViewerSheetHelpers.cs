using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using GarraTix;

namespace ZennoDor.Modules.StagesViewer
{
    /// <summary>
    /// What the stages option sheet shares with the program (written from its calls).
    /// </summary>
    internal static class Globals
    {
        internal static readonly GlobalImages images = new GlobalImages();

        internal sealed class GlobalImages
        {
            /// <summary>
            /// The images a stages tab can show, keyed by their names (the program's image collection, which the
            /// program sets); none while it is not set.
            /// </summary>
            internal ImageCollection stagesImages;
        }
    }

    /// <summary>
    /// The texts of the stages option sheet in the user's language.
    /// </summary>
    internal static class Localization
    {
        /// <summary>
        /// The text in the user's language; the images' names have no translation table, so a name stands as it is.
        /// </summary>
        internal static string Translate(string text, string context)
        {
            return text;
        }
    }

    internal static class StagesHelper
    {
        /// <summary>A parameter whose values make stages: one that has statuses.</summary>
        internal static bool IsStageParameter(DevPrmInfo prm)
        {
            return prm.hasStatuses;
        }
    }

    /// <summary>
    /// The context menu of a grid of items: a new item (made by create) or the deletion of the focused one.
    /// </summary>
    internal static class GridViewMenu<T> where T : class
    {
        internal static PopupMenu Create(Form owner, GridView view, BarManager barManager, Action<T> deleted, Func<T> create)
        {
            var menu = new PopupMenu { Manager = barManager };
            var addItem = new BarButtonItem(barManager, "Add");
            var deleteItem = new BarButtonItem(barManager, "Delete");
            addItem.ItemClick += (s, e) =>
            {
                T item = create();
                if (view.GridControl.DataSource is System.Collections.IList list)
                {
                    list.Add(item);
                    view.GridControl.RefreshDataSource();
                    view.FocusedRowHandle = list.Count - 1;
                }
            };
            deleteItem.ItemClick += (s, e) =>
            {
                if (view.GetFocusedRow() is T item)
                {
                    view.DeleteRow(view.FocusedRowHandle);
                    deleted?.Invoke(item);
                }
            };
            menu.AddItem(addItem);
            menu.AddItem(deleteItem);
            view.GridControl.MouseUp += (s, e) =>
            {
                if (e.Button == MouseButtons.Right)
                    menu.ShowPopup(view.GridControl.PointToScreen(e.Location));
            };
            return menu;
        }
    }
}

namespace ZennoDor
{
    /// <summary>Row actions of the option sheets' grids.</summary>
    internal static class GridViewHelper
    {
        /// <summary>Deletes the focused row (the row's delete button), then lets the sheet update its buttons.</summary>
        internal static void DeleteRow(GridView view, DevExpress.XtraEditors.Controls.ButtonPredefines kind, Action<GridView> updateButtons)
        {
            if (kind != DevExpress.XtraEditors.Controls.ButtonPredefines.Delete || view.FocusedRowHandle < 0)
                return;
            view.DeleteRow(view.FocusedRowHandle);
            updateButtons?.Invoke(view);
        }
    }
}
