using DevExpress.XtraBars;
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
    }
}
