/*
 * Edits a device's named parameters in a grid bound to parametersSource, whose DataSource is read
 * as a List<DeviceNamedParameter>. On load the type column gets its three choices. A new row
 * receives a free default name, name characters are filtered per key, and a finished name edit is
 * checked against the parameter-name rule, ASCII only, BaseParameterNames and the other rows. The
 * name cell's button opens a caption form that rewrites the row's description, and Delete in the
 * grid is passed to a shared extender. BaseParameterNames is read but not assigned here, so it
 * needs a value before rows are added or names validated.
 */
using DevExpress.XtraEditors;
using System;
using ZennoDor.Modules;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using GarraTix;
using ZennoDor.UI.Extenders;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerNamesPrmsForm : XtraForm
    {
        /// <summary>
        /// The error texts are public and marked translatable, and each is filled from the resource
        /// table when the form is constructed.
        /// </summary>
        [TranslatableAttribute]
        public string str_InvalidParameterNameError = ResourceStrings.Decrypt("", 59199);

        [TranslatableAttribute]
        public string str_NameASCIISymbolsWarning = ResourceStrings.Decrypt("", 58575);
        
        [TranslatableAttribute]
        public string str_SameBasePrmNameError = ResourceStrings.Decrypt("", 63585);
        
        [TranslatableAttribute]
        public string str_SameNamedPrmNameError = ResourceStrings.Decrypt("", 60316);

        #region Инициализация формы

        public DeviceDataHandlerNamesPrmsForm()
        {
            InitializeComponent();
        }

        #endregion

        // the list the parameters sheet hands in and takes back (the designer's binding source)
        internal BindingSource parametersBindingSource => parametersSource;

        // the types a named parameter takes (the calculations declare it as a real, a whole number or a flag)
        private void OnFormLoad(object sender, EventArgs e)
        {
            // Each item carries the two properties the lookup names as ValueMember "type" and
            // DisplayMember "typeText", so the cell stores the ReturnType value and shows its
            // name.
            typeLookUpEdit.DataSource = new[] { ReturnType.FLOAT, ReturnType.INT, ReturnType.BOOL }
                .Select(type => new { type, typeText = type.ToString() }).ToList();
        }

        // the name's button: the parameter's caption in each language, in the caption form (as the designer panel edits
        // an expression's description)
        private void OnNameButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // With no focused row there is nothing to edit. The caption is seeded from the row's
            // name and its stored description.
            var parameter = (DeviceNamedParameter)((ColumnView)this.gridView).GetFocusedRow();
            if (parameter == null)
                return;
            var multiCaption = new DeviceMultiCaption(parameter.name);
            multiCaption.LoadMultiCaption(parameter.description);
            var form = new ConstructorEditCaptionForm { RightToLeft = RightToLeft };
            form.TranslateForm();
            form.multiCaption = multiCaption;
            form.ShowDialog(this);
            // Only a dialog that reports a change writes back, so cancelling keeps the old
            // description.
            if (form.modified)
                parameter.description = multiCaption.CreateStore();
        }

        /// <summary>
        /// Срабатывает на нажатии клавиш в таблице на этой форме.
        /// </summary>
        private void OnGridKeyDown(
            object sender, KeyEventArgs e)
        {
            var gridView = (GridView)sender;
            // Deletion needs the underlying list, so a grid that is not bound through a
            // BindingSource ignores the key.
            if (!(gridView.GridControl.DataSource is BindingSource bindingSource))
            {
                return;
            }
            GridViewExtenders.HandleDeleteKey<DeviceNamedParameter>(
                gridView, bindingSource.DataSource as List<DeviceNamedParameter>, e, null);
        }

        /// <summary>
        /// UTF-8 uses one byte per char only for ASCII. "имя" has 3 chars but 6 bytes, so it
        /// returns the warning, while an ASCII name returns an empty string.
        /// </summary>
        public string parameterNameHasOnlyASCIIChars(string str)
        {
            if (System.Text.Encoding.UTF8.GetByteCount(str) != str.Length)
            {
                return this.str_NameASCIISymbolsWarning;
            }
            return string.Empty;
        }

        /// <summary>
        /// Проверяет корректность имени параматра.
        /// Корректным считаем имя, не повторяющее имен других параметров в
        /// этом устройства и не повторяющее базовые имена параметров.
        /// </summary>
        private void OnValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            var commentList = (DeviceNamedParameter)((ColumnView)this.gridView).GetFocusedRow();
            string errorText = null;
            if (commentList == null)
            {
                return;
            }

            // Only the name column is checked, and edits in other columns always pass.
            if (((ColumnView)this.gridView).FocusedColumn == this.nameColumn)
            {
                // The ASCII result is computed first but reported only after the general name
                // rule, so a name that breaks both shows the general error.
                string newValue = e.Value.ToString();
                errorText = this.parameterNameHasOnlyASCIIChars(newValue);
                if (!DeviceParametersGroup.checkParameterName(newValue))
                {
                    e.Valid = false;
                    e.ErrorText = this.str_InvalidParameterNameError;
                    return;
                }

                if (!string.IsNullOrEmpty(errorText))
                {
                    e.Valid = false;
                    e.ErrorText = errorText;
                    return;
                }

                var bindingSource = ((ColumnView)this.gridView).DataSource as BindingSource;
                var valueList = bindingSource.DataSource as List<DeviceNamedParameter>;
                // Neither check returns, so when both match, the duplicate-row message is the one
                // shown. The row comparison ignores case and skips the row being edited, so
                // renaming "a" to "A" on the same row passes.
                if (this.BaseParameterNames.Contains(newValue))
                {
                    e.Valid = false;
                    e.ErrorText = this.str_SameBasePrmNameError;
                }
                if (valueList.Any(span => span != commentList && string.Compare(newValue, span.name, true) == 0))
                {
                    e.Valid = false;
                    e.ErrorText = this.str_SameNamedPrmNameError;
                }
            }
        }

        private void OnNameKeyPress(object sender, KeyPressEventArgs e)
        {
            // Control keys, letters, digits and underscore (95) pass. Letters outside ASCII also
            // pass here and are rejected later, at validation.
            if (!char.IsControl(e.KeyChar) &&
                !char.IsLetterOrDigit(e.KeyChar) &&
                e.KeyChar != 95)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Придумываем название новой позиции.
        /// </summary>
        private void OnInitNewRow(object sender, InitNewRowEventArgs e)
        {
            // This runs for the grid's new-item row at the bottom, and the focused row is the new
            // one.
            var commentList = (DeviceNamedParameter)((ColumnView)this.gridView).GetFocusedRow();
            if (commentList == null)
            {
                return;
            }

            commentList.name = this.GenerateNewParameterName();
        }

        private string GenerateNewParameterName()
        {
            var bindingSource = ((ColumnView)this.gridView).DataSource as BindingSource;
            var valueList = bindingSource.DataSource as List<DeviceNamedParameter>;
            // Tries параметр_1 through параметр_999 and returns the first name that is free of
            // base names and, ignoring case, of names already in the list. With параметр_1 and
            // параметр_2 taken it returns параметр_3. If all are taken, the name is empty.
            int i = 1;
            while (i < 1000)
            {
                string value = "параметр_" + i.ToString();
                if (!this.BaseParameterNames.Contains(value) && !valueList.Any(
                    span2 => string.Compare(value, span2.name, true) == 0))
                {
                    return value;
                }
                i++;
            }
            return string.Empty;
        }

        /// <summary>
        /// Устанавливаем ширину комбобокса типа параметра в половину ширины самого
        /// редактора.
        /// </summary>
        private void OnTypeQueryPopUp(
            object sender, 
            System.ComponentModel.CancelEventArgs e)
        {
            var lookUpEdit = (LookUpEdit)sender;
            // An editor 200 pixels wide opens a list 100 pixels wide.
            lookUpEdit.Properties.PopupWidth = lookUpEdit.Width / 2;
        }
    }
}
