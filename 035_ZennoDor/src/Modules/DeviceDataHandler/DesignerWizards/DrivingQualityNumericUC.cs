/*
 * A user control for editing numeric driving-quality settings. It has minimum and maximum speed
 * spin editors and a grid of Min/Max limit rows, bound through bsViolations to a
 * List<ViolationLimit>. SetSettings loads a settings object into the editors, and GetSettings
 * builds a new one from them. The grid's event handlers keep the list in step with the screen:
 * each Min or Max edit is written into the list and the whole list is checked with GetError.
 * Leaving the grid commits the edit and runs Optimize, and the Insert and Delete keys and the row
 * delete button add and remove rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Строим пойнтом, т.к. в гриде не получилось сделать автовертикальный отступ для значений, без переименования колонок MIN и MAX
    /// Если переименовать, то отсупы получаются, но теряется общий стиль с другими компонентами ввода параметров
    /// ЦИТАТА: Repository editors don't have that ability
    /// </summary>
    public partial class DrivingQualityNumericUC : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Shown as the cell error text when GetError reports MinGreaterMax.
        /// </summary>
        [Translatable]
        public string str_MinGreaterMax = "\tЗначение \"Min\" не может быть больше или равно \"Max\"";
        [Translatable]
        public string str_Intersection = "\tИнтервалы \"Min\" - \"Max\" не должны пересекаться";

        public DrivingQualityNumericUC()
        {
            InitializeComponent();
            // Starts with an empty list, so the handlers that cast DataSource to
            // List<ViolationLimit> have a list even before SetSettings is called.
            bsViolations.DataSource = new List<ViolationLimit>();
        }

        public DrivingQualityNumericSettings GetSettings()
        {
            /// Удаляем лишние лимиты
            List<ViolationLimit> limits = bsViolations.DataSource as List<ViolationLimit> ?? new List<ViolationLimit>();

            // Rows where both bounds are null are dropped; a row with only one bound is kept.
            List<ViolationLimit> trimmedLimits = limits.Where(l => l.Min != null || l.Max != null).ToList();
            trimmedLimits.Optimize();
            // Each spin editor value is unboxed as decimal and truncated to int.
            return new DrivingQualityNumericSettings((int)(decimal)spnMinSpeed.EditValue, (int)(decimal)spnMaxSpeed.EditValue, trimmedLimits);
        }

        public void SetSettings(DrivingQualityNumericSettings settings)
        {
            // A null settings object leaves every editor unchanged.
            if (settings != null)
            {
                // The settings object's own Limits collection is bound, so later grid edits change
                // that same collection.
                bsViolations.DataSource = settings.Limits;
                gridLimits.Refresh();

                spnMaxSpeed.EditValue = settings.MaxSpeed; 
                spnMinSpeed.EditValue = settings.MinSpeed; 
            }
        }

        public void SetCaptionAndStrings(string Caption, string ColumnMin, string ColumnMax)
        {
            grpMain.Text = Caption;
            colMin.Caption = ColumnMin;
            colMax.Caption = ColumnMax;
        }

        /// <summary>
        /// Collapses the max-speed row; GetSettings still reads spnMaxSpeed.
        /// </summary>
        public void HideSpeedFilterPanel()
        {
            speedFilterPanel.Visible = false;
        }
        #region codeTableLimits
        /// <summary>
        /// Валидация введённых значений
        /// </summary>
        private void gridLimits_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            int index = gridLimitsView.FocusedRowHandle;
            var limits = bsViolations.DataSource as List<ViolationLimit>;
            // условие определяет колонку min/max
            if (gridLimitsView.FocusedColumn == colMin)
            {
                // A negative handle is taken as the new-item row, whose object is the last element
                // of the list.
                var vl = limits[index < 0 ? limits.Count - 1 : index];
                // The value is written into the list before the check, so GetError sees the
                // candidate value; the item keeps it even if the edit is then rejected.
                vl.Min = e.Value == null ? default(double?) : (double)(decimal)e.Value;
            }
            else if (gridLimitsView.FocusedColumn == colMax)
            {
                var vl = limits[index < 0 ? limits.Count - 1 : index];
                vl.Max = e.Value == null ? default(double?) : (double)(decimal)e.Value;
            }

            // после того как значение записано, выполним проверку нашей записи
            ViolationItemError error = limits.GetError();

            // The edit is accepted only when GetError reports None for the whole list.
            e.Valid = limits == null || error == ViolationItemError.None;

            // Only the two known error kinds set ErrorText; any other error fails without a
            // message.
            if (!e.Valid)
                switch (error)
                {
                    case ViolationItemError.MinGreaterMax:
                        e.ErrorText = str_MinGreaterMax;
                        break;
                    case ViolationItemError.Intersection:
                        e.ErrorText = str_Intersection;
                        break;
                }
        }

        /// <summary>
        /// При уходе из грида фиксируем редактирование и упорядочиваем лимиты
        /// </summary>
        private void gridLimits_Leave(object sender, EventArgs e)
        {
            // A modified row is posted and committed; otherwise the open editor is just closed.
            if (gridLimitsView.FocusedRowModified)
            {
                gridLimitsView.PostEditor();
                gridLimitsView.UpdateCurrentRow();
            }
            else
            {
                gridLimitsView.HideEditor();
            }
            // Optimize runs on the list and the list is reassigned, so the binding source rebinds
            // to its current order.
            List<ViolationLimit> limits = bsViolations.DataSource as List<ViolationLimit> ?? new List<ViolationLimit>();
            limits.Optimize();
            bsViolations.DataSource = limits;

            gridLimits.Refresh();
        }

        /// <summary>
        /// Обрабатываем наши кнопочки
        /// </summary>
        private void repEditDescription_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // обрабатываем нашу кнопку
            if (DevExpress.XtraEditors.Controls.ButtonPredefines.Delete == e.Button.Kind)
            {
                int index = gridLimitsView.FocusedRowHandle;
                // удаляем с позиции
                gridLimitsView.DeleteRow(index);
                // Deleting the last row moves focus up: with 3 rows, deleting handle 2 leaves 2
                // rows and focuses handle 1.
                if (index >= gridLimitsView.RowCount)
                    gridLimitsView.FocusedRowHandle = gridLimitsView.RowCount - 1;
                // выделим текущую строку
                gridLimitsView.SelectRow(gridLimitsView.FocusedRowHandle);
            }
        }

        private void gridLimits_KeyDown(object sender, KeyEventArgs e)
        {
            var key = e.KeyCode;
            if (key == Keys.Insert)
            {
                // добавляем лимит
                gridLimitsView.AddNewRow();
                // The new object is at position Count - 1 in the list, so focus moves there for
                // editing.
                gridLimitsView.FocusedRowHandle
                    = gridLimitsView.GetRowHandle((bsViolations.DataSource as List<ViolationLimit>).Count - 1);
                e.Handled = true;
            }
            else if (key == Keys.Delete)
            {
                // Удаляем лимит
                // проверяем редактор
                gridLimitsView.CloseEditor();

                // сохраним индекс выделенной записи в источнике данных
                int index = gridLimitsView.GetDataSourceRowIndex(gridLimitsView.FocusedRowHandle);

                // выделенные строки
                int[] indexes = gridLimitsView.GetSelectedRows();
                // Rows are deleted from the last selected one backwards, so the handles still to
                // be deleted keep pointing at the same rows.
                for (int i = indexes.Length - 1; i >= 0; i--)
                {
                    // Example: focused row 3 with rows 1 and 3 selected; deleting 3 leaves the
                    // index at 3, and deleting 1 lowers it to 2, the row that was 4.
                    int k = indexes[i];
                    // если удаляемая запись стоит выше текущей, смещаем индекс текущей
                    if (gridLimitsView.GetDataSourceRowIndex(k) < index)
                        index--;
                    gridLimitsView.DeleteRow(k);
                }
                // список нашх ограниений
                var limit = bsViolations.DataSource as List<ViolationLimit>;
                // Clamps the index when the focused row was the last one or was itself deleted
                // past the end.
                if (index >= limit.Count) index = limit.Count - 1;
                gridLimitsView.FocusedRowHandle = gridLimitsView.GetRowHandle(index);
                gridLimitsView.SelectRow(gridLimitsView.FocusedRowHandle);
                gridLimitsView.RefreshData();
                e.Handled = true;
            }
        }
        #endregion
    }
}
