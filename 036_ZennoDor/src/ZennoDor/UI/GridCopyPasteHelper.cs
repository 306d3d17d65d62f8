using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ZennoDor.Extenders;

namespace ZennoDor.UI
{
    public static partial class GridCopyPasteHelper<T> where T : new()
    {
        private static void OnGridView_KeyDown(
            object sender,
            KeyEventArgs e,
            string format,
            Func<T> newModel,
            bool onlyInsert,
            bool onlyCopy)
        {
            var view = (GridView)sender;

            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.A: OnCopy(view); break;
                    case Keys.C: OnCopy(view, format); break;
                    case Keys.X: OnCut(view, format); break;
                    case Keys.V:
                        if (onlyInsert) OnPasteAbove(view, format);
                        else OnPasteOver(view, format);
                        break;
                }
            }
            else
            {
                if (!onlyCopy) return;

                switch (e.KeyCode)
                {
                    case Keys.Delete: OnDelete(view); break;
                    case Keys.Insert: if (!onlyInsert) OnInsert(view, newModel()); break;
                    default: return;
                }
            }

            e.Handled = true;
        }

        private static void OnGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // cancel clipboard key press
            e.Handled = e.KeyChar == 0x16 || e.KeyChar == 0x18;
        }

        /// <summary>
        /// Выделение в гриде всех объектов
        /// </summary>
        /// <param name="view"></param>
        private static void OnCopy(ColumnView view)
        {
            view.SelectAll();
        }

        /// <summary>
        /// Копирование объектов из выделенных строк грида
        /// </summary>
        /// <param name="view"></param>
        /// <param name="format">формат - родительский тип объектов</param>
        private static void OnCopy(ColumnView view, string format)
        {
            var items = view.GetSelectedRows()
                .Select(view.GetRow)
                .OfType<T>()
                .ToArray();

            CopyPaste<T[]>.Copy(items, format);
        }

        /// <summary>
        /// Копирование объектов из выделенных строк грида с последующим удалением
        /// </summary>
        /// <param name="view"></param>
        /// <param name="format">формат - родительский тип объектов</param>
        private static void OnCut(ColumnView view, string format)
        {
            OnCopy(view, format);
            OnDelete(view);
        }

        /// <summary>
        /// Вставка объектов из буфера обмена с заменой совпадающих объектов
        /// </summary>
        /// <param name="view"></param>
        /// <param name="format">формат - родительский тип объектов</param>
        private static void OnPasteOver(ColumnView view, string format)
        {
            var items = CopyPaste<T[]>.Paste(format);
            if (items == null || !items.Any()) return;

            OnPasteOver(view, items);

            OnInsert(view, items);
        }

        /// <summary>
        /// Очистка коллекции грида и вставка первого объекта из буфера обмена
        /// </summary>
        /// <param name="view"></param>
        /// <param name="format">формат - родительский тип объектов</param>
        private static void OnPasteAbove(ColumnView view, string format)
        {
            var items = CopyPaste<T[]>.Paste(format);
            if (items == null || !items.Any()) return;

            var source = view.GridControl.DataSource as BindingSource;
            if (source != null)
                source.Clear();

            view.GridControl.RefreshDataSource();

            OnInsert(view, items.Take(1).ToArray(1));
        }

        /// <summary>
        /// Удаление из коллекции грида объектов, совпадающих с объектами из коллекции
        /// </summary>
        /// <param name="view"></param>
        /// <param name="source">вставляемые объекты</param>
        private static void OnPasteOver(BaseView view, IList<T> source)
        {
            var collection = GetCollection(view);

            var i = collection.Count - 1;
            while (i >= 0)
            {
                if (source.Any(e => e is IEquatable<T> equatable && equatable.Equals(collection[i])))
                    collection.RemoveAt(i);

                i--;
            }

            view.GridControl.RefreshDataSource();
        }

        /// <summary>
        /// Вставка объекта в коллекцию грида
        /// </summary>
        /// <param name="view"></param>
        /// <param name="model"></param>
        private static void OnInsert(ColumnView view, T model)
        {
            OnInsert(view, new T[] { model });
        }

        /// <summary>
        /// Вставка объектов в коллекцию грида
        /// </summary>
        /// <param name="view"></param>
        /// <param name="model"></param>
        private static void OnInsert(ColumnView view, ICollection<T> model)
        {
            var collection = GetCollection(view);
            view.BeginUpdate();
            int[] selection = view.GetSelectedRows();
            var index = selection.Any() ? selection.LastOrDefault() : view.DataRowCount;

            view.ClearSelection();
            foreach (var item in model)
                collection.Insert(index++, item);
            view.GridControl.RefreshDataSource();

            foreach (var item in model)
            {
                var ind = view.FindRow(item);
                if (ind < 0) continue;

                view.SelectRow(ind);
            }

            if (model.Any())
            {
                int ind = view.FindRow(model.First());
                if (ind >= 0)
                    view.FocusedRowHandle = ind;
            }

            view.EndUpdate();
        }

        /// <summary>
        /// Получение коллекции объектов грида
        /// </summary>
        /// <param name="inView"></param>
        /// <returns></returns>
        private static IList GetCollection(BaseView inView)
        {
            var bindingSource = inView.GridControl.DataSource as BindingSource;
            IList collection = bindingSource != null
                ? bindingSource.DataSource as IList
                : inView.GridControl.DataSource as IList;

            if (collection == null)
                throw new ArgumentNullException(nameof(inView), nameof(bindingSource));

            return collection;
        }
    }
}
