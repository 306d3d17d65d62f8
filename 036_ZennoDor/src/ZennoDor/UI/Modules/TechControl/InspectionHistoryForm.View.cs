namespace ZennoDor.UI.Modules.TechControl
{
    public partial class InspectionHistoryForm
    {
        /// <summary>
        /// Hooks the popup menu's items to their handlers: each export item to its format, the delete item to the erase
        /// of the selected inspections (as the erase button does). The image item has no handler and stays unhooked.
        /// </summary>
        private void InitializeView()
        {
            pdfItem.ItemClick += OnPdfClick;
            rtfItem.ItemClick += OnRtfClick;
            xlsxItem.ItemClick += OnXlsxClick;
            xlsItem.ItemClick += OnXlsClick;
            mhtItem.ItemClick += OnMhtClick;
            textItem.ItemClick += OnTextClick;
            csvItem.ItemClick += OnCsvClick;
            deleteRecordsItem.ItemClick += (sender, e) => OnEraseClick(sender, e);
        }
    }
}
