using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GarraTix;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel
    {
        // The export and load buttons' handlers (in no 036 file), as 037's twin panel wires the same buttons in the same
        // order: the entries exported in each format, the data arrays to a DBF file, the data loaded anew.
        private void OnExtension0Click(object sender, ItemClickEventArgs e) => ExportPrintable(Extension.Xls);
        private void OnExtension1Click(object sender, ItemClickEventArgs e) => ExportPrintable(Extension.Xlsx);
        private void OnExtension2Click(object sender, ItemClickEventArgs e) => ExportPrintable(Extension.Pdf);
        private void OnExtension3Click(object sender, ItemClickEventArgs e) => ExportPrintable(Extension.Rtf);
        private void OnExtension4Click(object sender, ItemClickEventArgs e) => ExportPrintable(Extension.Txt);
        private void OnExtension5Click(object sender, ItemClickEventArgs e) => ExportPrintable(Extension.Csv);
        private void OnExtension6Click(object sender, ItemClickEventArgs e) => ExportPrintable(Extension.Html);
        private void OnExtension7Click(object sender, ItemClickEventArgs e) => ExportPrintable(Extension.Docx);
        private void OnCommandAClick(object sender, ItemClickEventArgs e) => ExportDataArrays();
        private void OnCommandBClick(object sender, ItemClickEventArgs e) => StartLoadingData();

        // The page set-up of an export when none is stored (as 037's twin panel): A4 landscape, narrow side margins.
        private static void ApplyDefaultPageSettings(DevExpress.XtraPrinting.PrintableComponentLink link)
        {
            link.Landscape = true;
            link.Margins = new System.Drawing.Printing.Margins(5, 5, 70, 40);
            link.PaperKind = System.Drawing.Printing.PaperKind.A4;
        }

        // The entries exported to Excel in the background (as 037's twin panel), each cell with the text it is drawn with.
        private void ExportToExcel()
        {
            try
            {
                using var aga2 = Shell.CreateAga2Obj(false);
                ZennoDor.UI.Exporters.ExcelExporter.ToExcel(CachedArrays, bandedView, GetExportCellText, EntryDescItem.Checked,
                    IndexesItem.Checked, aga2, LoadCancellation.Token);
            }
            catch (System.Exception)
            {
            }
        }

        private string GetExportCellText(GridColumn column, int rowHandle, System.IDisposable aga2) =>
            CustomDrawCell(bandedView, new RowCellCustomDrawEventArgs(null, Rectangle.Empty, AppearanceObject.EmptyAppearance, rowHandle, column, null, string.Empty), aga2);

        // The parameters' splitter keeps its stored position when resized (as 037's twin panel, and as UnhookSplitter
        // does for the main splitter).
        private void OnParamsSplitterResize(object sender, System.EventArgs e)
        {
            ParamsSplitter.SplitterPositionChanged -= SaveTotalHeight;
            ParamsSplitter.SplitterPosition = TotalHeight;
            ParamsSplitter.SplitterPositionChanged += SaveTotalHeight;
        }

        // The source list keeps the chosen source when it is still offered (as 037's twin panel).
        private bool MatchesSelectedSource(LookUpEditItem item) =>
            ((SourceModuleInfo)item.Value).type == ((SourceModuleInfo)SourceItem.EditValue).type &&
            ((SourceModuleInfo)item.Value).guid == ((SourceModuleInfo)SourceItem.EditValue).guid;

        // A cell's text for the copied rows: the text the cell is drawn with (as 037's twin panel).
        private string GetCellText(GridView view, GridColumn column, int rowHandle) =>
            CustomDrawCell(view, new RowCellCustomDrawEventArgs(null, Rectangle.Empty, AppearanceObject.EmptyAppearance, rowHandle, column, null, string.Empty), DataSourceHandle);
    }
}
