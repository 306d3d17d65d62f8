using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using GarraTix;

namespace ZennoDor.UI.Modules.TripsSelector
{
    // The fixed bands' columns (the preset's bands and their parameters) and the footer's totals, written from their
    // callers: a total is the parameter's values over the trips shown, taken as its total kind says (a sum by default),
    // in the parameter's format; the footer cell is aligned as the column's cells.
    public partial class TripsSelectorPanel
    {
        private void AddFixedBandColumns(GridBandCollection bands, BandedGridColumnCollection columns, List<AGFixedBandInfo> fixedBandInfos, ref int rowCount, ref Size rowSize)
        {
            if (fixedBandInfos == null)
                return;
            foreach (AGFixedBandInfo bandInfo in fixedBandInfos)
            {
                GridBand band = bands.AddBand(bandInfo.caption);
                band.Tag = bandInfo;
                AddFixedBandColumns(band.Children, columns, bandInfo.children, ref rowCount, ref rowSize);
                if (bandInfo.columns == null)
                    continue;
                foreach (AGFixedColumnInfo columnInfo in bandInfo.columns)
                {
                    // a preset's column names its parameter (by name or alias and value kind) among the trip parameters
                    DevPrmInfo prmInfo = columnInfo.prmInfo ?? (string.IsNullOrEmpty(columnInfo.alias)
                        ? DevPrmsGroupInfo.getPrmInfoByName(string.Empty, columnInfo.name, columnInfo.addValueType, DevPrmGroups, out _)
                        : DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, columnInfo.alias, columnInfo.addValueType, DevPrmGroups, out _));
                    BandedGridColumn column = columns.AddField((prmInfo != null ? prmInfo.name : columnInfo.name) + "_" + columnInfo.addValueType);
                    column.UnboundType = UnboundColumnType.Object;
                    column.Caption = (string.IsNullOrWhiteSpace(columnInfo.alias) ? columnInfo.name : "[" + columnInfo.alias + "] ")
                        + arr_columnNameAdd[(int)columnInfo.addValueType % arr_columnNameAdd.Length];
                    column.Width = columnInfo.width;
                    column.RowIndex = columnInfo.rowIndex;
                    column.RowCount = Math.Max(1, columnInfo.rowCount);
                    rowCount = Math.Max(rowCount, Math.Max(column.RowIndex + 1, column.RowCount));
                    if (prmInfo != null && (prmInfo.addValueType != AddValueType.None || prmInfo.totalValueType != TotalValueType.None))
                        column.SummaryItem.SummaryType = SummaryItemType.Custom;
                    column.Tag = new TagObject(prmInfo, columnInfo);
                    column.Visible = true;
                    band.Columns.Add(column);
                }
            }
        }

        private void ProcessCustomSummary(object sender, CustomSummaryEventArgs e, Array trips, bool[] flags, IDisposable context)
        {
            var view = sender as GridView;
            var item = e.Item as DevExpress.XtraGrid.GridSummaryItem;
            var column = view?.Columns.FirstOrDefault(c => c.FieldName == item?.FieldName);
            DevPrmInfo prmInfo = (column?.Tag as TagObject)?.devPrmInfo;
            if (prmInfo == null || sourceArrays == null || prmInfo.creationIndex < 0 || prmInfo.creationIndex >= sourceArrays.Length || sourceArrays[prmInfo.creationIndex] == null)
                return;
            Array values = sourceArrays[prmInfo.creationIndex];
            var numbers = new List<double>();
            for (int row = 0; row < view.DataRowCount; row++)
            {
                int index = view.GetDataSourceRowIndex(row);
                if (index >= 0 && index < values.Length && values.GetValue(index) is IConvertible value && !(value is string) && !(value is DateTime))
                    numbers.Add(value.ToDouble(null));
            }
            if (numbers.Count == 0)
                return;
            double total;
            switch (prmInfo.totalValueType)
            {
                case TotalValueType.Min: total = numbers.Min(); break;
                case TotalValueType.Max: total = numbers.Max(); break;
                case TotalValueType.Average: total = numbers.Average(); break;
                case TotalValueType.First: total = numbers[0]; break;
                case TotalValueType.Last: total = numbers[numbers.Count - 1]; break;
                case TotalValueType.Difference: total = numbers[numbers.Count - 1] - numbers[0]; break;
                default: total = numbers.Sum(); break;
            }
            e.TotalValue = ZennoDor.GetFormatters().ToCustomString(total, prmInfo.format);
        }

        private void _customDrawFooter(DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventArgs e, Array trips, bool[] flags)
        {
            e.Appearance.TextOptions.HAlignment = e.Column.AppearanceCell.TextOptions.HAlignment;
            if (HasError && e.Column.Tag is TagObject)
                e.Info.DisplayText = str_Error;
        }
    }
}
