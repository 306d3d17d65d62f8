using System;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GarraTix;
using ZennoDor.UI.Modules.TripsSelector;

namespace ZennoDor.UI.Modules.StagesViewer
{
    // The cells of the stages grid (its rows are the stages, a parameter column is tagged with its parameter): the text the
    // grid draws, copies, exports and sorts by.
    public partial class StagesViewerControl
    {
        /// <summary>
        /// A parameter cell's text: the parameter's value at the stage (the stage's index into the stage arrays) in the
        /// parameter's format; another column's text as the grid has it. The address context is not needed by the formats.
        /// </summary>
        private string GetStrValue(GridView view, RowCellCustomDrawEventArgs e, IDisposable aga2)
        {
            if (!(e.Column?.Tag is TagObject tag) || tag.devPrmInfo == null)
                return e.Column == null ? string.Empty : view.GetRowCellDisplayText(e.RowHandle, e.Column);
            DevPrmInfo prm = tag.devPrmInfo;
            Array[] stage = stageData?.stage;
            if (!(view.GetRow(e.RowHandle) is StatusStage row) || stage == null || prm.creationIndex < 0 || prm.creationIndex >= stage.Length)
                return string.Empty;
            Array values = stage[prm.creationIndex];
            if (values == null || row.absIndex < 0 || row.absIndex >= values.Length)
                return string.Empty;
            object value = values.GetValue(row.absIndex);
            return dataFormatters != null ? dataFormatters.ToCustomString(value, prm.format) : Convert.ToString(value);
        }

        /// <summary>The value of an unbound parameter column: its text.</summary>
        private string GetColumnText(GridView view, RowCellCustomDrawEventArgs e, IDisposable aga2) => GetStrValue(view, e, aga2);

        /// <summary>A parameter cell is drawn with its text (the grid draws the rest).</summary>
        private void DrawStageCell(object sender, RowCellCustomDrawEventArgs e, IDisposable aga2)
        {
            if (e.Column?.Tag is TagObject && sender is GridView view)
                e.DisplayText = GetStrValue(view, e, aga2);
        }
    }
}
