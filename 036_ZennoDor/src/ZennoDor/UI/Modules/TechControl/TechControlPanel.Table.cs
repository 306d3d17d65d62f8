using System;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace ZennoDor.UI.Modules.TechControl
{
    public partial class TechControlPanel
    {
        /// <summary>
        /// Rebuilds the table's columns and rows (the parameter columns depend on the device's inspected objects): the
        /// leading columns are pinned when parameter columns follow them, each column gets the custom summary of the
        /// footer and its best width, and the inspection button follows the new rows.
        /// </summary>
        private void RebuildTable()
        {
            dataTable.Columns.Clear();
            dataTable.Rows.Clear();
            FillDataTable();
            gridView.PopulateColumns(dataTable);
            gridView.OptionsView.ShowFooter = dataTable.Columns.Count > 0;
            var columns = gridView.Columns.Cast<GridColumn>().ToArray();
            if (columns.Any() && !columns.Last().FieldName.Equals(PredictedDateStr))
            {
                foreach (var fieldName in new[] { NameStr, DescriptionStr, PredictedDateStr })
                {
                    var column = gridView.Columns.ColumnByFieldName(fieldName);
                    if (column != null)
                        column.Fixed = FixedStyle.Left;
                }
            }
            foreach (var column in columns)
            {
                column.SummaryItem.SummaryType = SummaryItemType.Custom;
                try
                {
                    column.Width = column.GetBestWidth();
                }
                catch
                {
                }
            }
            UpdateInspectionButtonState(gridView);
        }

        /// <summary>
        /// Shows the current device's calculation progress (percent) in the progress bar; -1 (the calculation ended or was
        /// cancelled) hides it. Another device's progress is not shown. Called from the module's calculation thread.
        /// </summary>
        public void ReportProgress(int percent, Guid deviceGuid)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<int, Guid>(ReportProgress), percent, deviceGuid);
                return;
            }
            if (deviceGuid != currentDeviceGuid)
                return;
            pnlProgressBar.Visible = percent >= 0;
            if (percent >= 0)
                pnlProgressBar.Position = Math.Min(percent, 100);
        }
    }
}
