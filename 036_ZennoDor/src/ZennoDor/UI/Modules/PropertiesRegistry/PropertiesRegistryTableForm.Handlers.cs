using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GarraTix;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTableForm
    {
        /// <summary>
        /// A button of a row's value editor (035's twin's RepositoryItem_ButtonPressed): the ellipsis edits the row's tare
        /// table (a row and a table made where there is none), the glyph flips a flag (none is false).
        /// </summary>
        private void RegistryValue_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            var row = gridView1.GetFocusedRow() as PropertyTableItem;
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Ellipsis:
                    bool added = row == null;
                    if (added)
                    {
                        row = new PropertyTableItem();
                        _bindingList.Add(row);
                    }
                    if (!(row.value is TareTable))
                        row.value = new TareTable();
                    buttonEditTareTable((TareTable)row.value);
                    if (added)
                    {
                        gridView1.RefreshData();
                        gridView1.FocusedRowHandle = _bindingList.Count - 1;
                        gridView1.SelectRow(gridView1.FocusedRowHandle);
                    }
                    break;
                case ButtonPredefines.Glyph:
                    if (row != null)
                    {
                        row.value = !Convert.ToBoolean(row.value);
                        gridView1.RefreshRow(gridView1.FocusedRowHandle);
                    }
                    break;
            }
        }

        /// <summary>
        /// The end date chosen (035's twin's HandlerEndDateEditValueChanged): on a row without an end yet, the first choice of
        /// the editor's session takes the module's default end time of day.
        /// </summary>
        private void ColumnEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (gridView1.FocusedColumn != colEndDT || !(gridView1.GetFocusedRow() is PropertyTableItem row))
                return;
            var editor = (BaseEdit)sender;
            if (editor.EditValue is DateTime date && !row.endDT.HasValue && _firstPress)
            {
                _firstPress = false;
                editor.EditValue = date.Date + _endTimeToday;
            }
        }
    }
}
