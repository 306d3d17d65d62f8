/*
 * Routes the stages viewer's export menu clicks to PrintStages, each with one file format, or to a
 * file export or a reload, and exports the banded grid to Excel through ExcelExporter. Cell text
 * for exports comes from GetStrValue, which gets a bare draw-args object that only carries the row
 * and column. The lookup predicates test list items against the control's current filter fields,
 * and SlotKind names the kinds of filter slot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using GarraTix;
using ZennoDor.UI.Exporters;

namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        private bool IsSelectedGroupWithAddValueType(LookUpEditItem item)
        {
            // Item values are cast directly, so every item tested here must hold a DevPrmInfo; any
            // other value throws InvalidCastException.
            DevPrmInfo info = (DevPrmInfo)item.Value;
            return info.name == filterParameter && info.addValueType == filterAddValueType;
        }

        private bool IsAddValueTypeOfSelectedGroup(LookUpEditItem item)
        {
            DevPrmInfo info = (DevPrmInfo)item.Value;
            return info.name == filterParameter && filterAddValueType == info.addValueType;
        }

        private bool IsSelectedNumericValue(LookUpEditItem item)
        {
            // This is a lifted comparison: a null item value matches only when no numeric value is
            // selected, and an item of 2.0 matches a selection of 2.0 but never a null one.
            return (double?)item.Value == selectedNumericValue;
        }

        private string GetCustomCellText(GridView view, GridColumn column, int row)
        {
            // The draw args have no graphics, empty bounds and an empty appearance; they exist
            // only to pass the row and column to GetStrValue.
            return GetStrValue(view, new RowCellCustomDrawEventArgs(null, Rectangle.Empty, AppearanceObject.EmptyAppearance, row, column, null, string.Empty), aga2Object);
        }

        private void OnFirstExtensionClick(object sender, ItemClickEventArgs e)
        {
            PrintStages(Extension.Pdf);
        }

        private void OnSecondExtensionClick(object sender, ItemClickEventArgs e)
        {
            PrintStages(Extension.Xls);
        }

        private void OnSixthExtensionClick(object sender, ItemClickEventArgs e)
        {
            PrintStages(Extension.Mht);
        }

        private void OnSeventhExtensionClick(object sender, ItemClickEventArgs e)
        {
            PrintStages(Extension.Txt);
        }

        private void OnFourthExtensionClick(object sender, ItemClickEventArgs e)
        {
            PrintStages(Extension.Rtf);
        }

        private void OnFifthExtensionClick(object sender, ItemClickEventArgs e)
        {
            PrintStages(Extension.Html);
        }

        private void OnThirdExtensionClick(object sender, ItemClickEventArgs e)
        {
            PrintStages(Extension.Xlsx);
        }

        private void OnActionOneClick(object sender, ItemClickEventArgs e)
        {
            ExportStagesToFile();
        }

        private void OnActionTwoClick(object sender, ItemClickEventArgs e)
        {
            ReloadStagesAsync();
        }

        private void OnEighthExtensionClick(object sender, ItemClickEventArgs e)
        {
            PrintStages(Extension.Csv);
        }

        #region miExcel
        private void ExportToExcel()
        {
            try
            {
                // The shell object is disposed whether ToExcel returns or throws; the catch below
                // then discards any exception, so none reaches the caller.
                using (IDisposable shell = Shell.CreateAga2Obj(false))
                    ExcelExporter.ToExcel(stageData, bandedGridView, GetExcelCellText, GroupStages, shell, exportCancellation.Token);
            }
            catch (Exception)
            {
            }
        }

        private string GetExcelCellText(GridColumn column, int row, IDisposable temp)
        {
            // Unlike GetCustomCellText, this uses the banded view and the shell object passed in
            // by ExcelExporter instead of aga2Object.
            return GetStrValue(bandedGridView, new RowCellCustomDrawEventArgs(null, Rectangle.Empty, AppearanceObject.EmptyAppearance, row, column, null, string.Empty), temp);
        }
        #endregion

        private enum SlotKind
        {
            First = 0,
            Second = 1,
            Third = 2,
            Fourth = 3,
            Fifth = 4,
            // the filter each slot sets up (ConfigureFilters): none, the statuses' checked list, the elements' list, a yes/no
            // value, a range; the stage filter reads the elements' list by their guids and the statuses by their quadros
            None = First,
            StatusList = Second,
            ElementList = Third,
            Boolean = Fourth,
            Range = Fifth,
            /// <summary>
            /// These aliases share values: Guid and ElementList are both 2, and Quadro and
            /// StatusList are both 1, so a switch can hold only one label of each pair.
            /// </summary>
            Guid = ElementList,
            Quadro = StatusList,
        }
    }
}
