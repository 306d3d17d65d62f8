/*
 * Exports the stage grid through a DevExpress printing link. While the document is built, the
 * visible columns are switched to unbound object columns and display handlers are hooked, so the
 * printed values come from custom callbacks; the grid is then put back as it was. Header and
 * footer callbacks fill the page margins with the current group, the device, the filter text and
 * page numbering. Other members open a stage tab options dialog, start a background export task
 * with a fresh cancellation source, and write stage data to a temporary DBF file.
 */
using System;
using GarraTix;
using ZennoDor.Modules.StagesViewer;
using GarraTix.UI.Extenders;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using ZennoDor.Classes.Exporters;
using DevExpress.XtraBars;

namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        private void PrintStages(Extension exportType)
        {
            PrintableComponentLink link = null;
            if (stageData?.stage == null) return;

            // These handlers are attached before the document is created so that printed cell
            // values and group text come from UnboundColumnData and GroupRowDisplayText; they are
            // detached again after the export.
            bandedGridView.CustomUnboundColumnData += UnboundColumnData;
            bandedGridView.CustomColumnDisplayText += GroupRowDisplayText;

            // Remembers the original unbound type of each visible column so it can be restored at
            // the end; hidden columns are left unchanged.
            var unboundTypes = new System.Collections.Generic.Dictionary<GridColumn, UnboundColumnType>();
            foreach (GridColumn c in bandedGridView.Columns)
            {
                if (bandedGridView.VisibleColumns.Contains(c))
                {
                    unboundTypes[c] = c.UnboundType;
                    c.UnboundType = UnboundColumnType.Object;
                }
            }

            PrintingSystem printingSystem = new PrintingSystem();
            link = new PrintableComponentLink(printingSystem) { Component = gridControl };
            // Scales the content so it fits one page wide.
            printingSystem.Document.AutoFitToPagesWidth = 1;
            // Page settings saved by an earlier successful export are reused; if they cannot be
            // restored from the stream, defaults are applied instead.
            if (AppBootstrap.PrintPageSettings != null)
            {
                try
                {
                    using (var m = new MemoryStream(AppBootstrap.PrintPageSettings))
                        printingSystem.PageSettings.RestoreFromStream(m);
                }
                catch { ApplyDefaultPageSettings(link); }
            }
            else
                ApplyDefaultPageSettings(link);

            // The margin handlers must be attached before CreateDocument, which raises them while
            // it builds the pages.
            link.CreateMarginalHeaderArea += link_CreateMarginalHeaderArea;
            link.CreateMarginalFooterArea += link_CreateMarginalFooterArea;
            link.CreateDocument();

            try
            {
                // The timestamp puts the day before the month
                // (year-day-month--hours-minutes-seconds), and the extension is .xls whatever
                // exportType is.
                string fileName = System.IO.Path.GetTempPath() +
                    DateTime.Now.ToString("yyyy-dd-M--HH-mm-ss") + ".xls";
                link.Export(exportType, fileName, this);
                using (var m = new MemoryStream())
                {
                    // Only after a successful export are the current page settings stored for the
                    // next call; any failure is swallowed, and the stored settings stay as they
                    // were.
                    printingSystem.PageSettings.SaveToStream(m);
                    AppBootstrap.PrintPageSettings = m.ToArray();
                }
            }
            catch (Exception) { }

            // Undoes the setup: detaches both handlers and gives each saved column back its
            // original unbound type.
            bandedGridView.CustomColumnDisplayText -= GroupRowDisplayText;
            bandedGridView.CustomUnboundColumnData -= UnboundColumnData;
            foreach (var pair in unboundTypes)
                pair.Key.UnboundType = pair.Value;
        }

        private void link_CreateMarginalHeaderArea(object sender, CreateAreaEventArgs e)
        {
            // Stores the selection in a shared field; an empty Guid means nothing is selected, and
            // the header is then left unset.
            CurrentGroupOrDevice = Shell.Viewer.GetCurrentTSGroupOrDevice();
            if (CurrentGroupOrDevice == Guid.Empty) return;

            string devName = Shell.GetCurrentDeviceInfo(CurrentGroupOrDevice);

            string groupName = null;
            SwitchTreeListNode nodeToTest = NodeEditItem.EditValue as SwitchTreeListNode;
            if (nodeToTest != null) groupName = nodeToTest.Description;

            // A null group name still concatenates, so the text then starts with a comma.
            string s = groupName + ", Tests: " + DateTime.Now + ", " + devName;

            if (sender is PrintableComponentLink link)
                link.SetMarginalHeaderArea(e, s, BuildFilterText());
        }

        private void link_CreateMarginalFooterArea(object sender, CreateAreaEventArgs e)
        {
            // [Page #] and [Pages #] are placeholders that the printing system replaces with the
            // current page number and the page count.
            if (sender is PrintableComponentLink link)
                link.SetMarginalFooterArea(e, strPage + " [Page #] " + strOf + " [Pages #]");
        }

        private void ShowStageTabsOptions(object sender, ItemClickEventArgs e)
        {
            var f = new StageTabsOptionsForm();
            Shell.TranslateForm(f);
            f.Shell = Shell;
            f.Bounds = GraphicsExtenders.getCorrectedBounds(f.Bounds,
                BoundsSpecified.Location, Screen.GetBounds(this));
            f.ShowDialog(this);
        }

        private void ReloadStagesAsync()
        {
            if (stageData?.stage == null) return;

            // Cancels any earlier run before replacing the source, so only the newest task is tied
            // to a live token.
            if (exportCancellation != null) exportCancellation.Cancel();
            exportCancellation = new System.Threading.CancellationTokenSource();

            loadTask = System.Threading.Tasks.Task.Factory.StartNew(ExportToExcel);
        }

        private void ExportStagesToFile()
        {
            if (stageData?.stage == null) return;

            string filePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(),
                DateTime.Now.ToString("yyyy-dd-M--HH-mm-ss") + ".dbf");

            // The viewer first fills the data arrays, then builds stage rows from them and
            // stageData; these rows are written as DBF under a timestamped temp name.
            var data = new System.Collections.Generic.List<AGListFields>();
            DataArrays devValues = new DataArrays();
            ((GarraTix.UI.ModuleProviders.IViewerProvider)Shell.Viewer).GetDataArrays(devValues);
            ((GarraTix.UI.ModuleProviders.IViewerProvider)Shell.Viewer).AddClassicDataEntries2(data, DevPrmsType.Stage, devValues, stageData);

            ToDbfExtenders.ExportToDbf(data, typeof(AGListFields), filePath);
        }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on explicit managed disposal, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
