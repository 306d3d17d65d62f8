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
        private void HandleGridExportFromDataDataPrinting(Extension exportType)
        {
            PrintableComponentLink link = null;
            if (ksc?.stage == null) return;

            kud.CustomUnboundColumnData += UnboundColumnData;
            kud.CustomColumnDisplayText += GroupRowDisplayText;

            foreach (GridColumn c in kud.Columns)
            {
                if (kud.VisibleColumns.Contains(c))
                    c.UnboundType = UnboundColumnType.Object;
            }

            PrintingSystem printingSystem = new PrintingSystem();
            link = new PrintableComponentLink(printingSystem) { Component = kug };
            printingSystem.Document.AutoFitToPagesWidth = 1;
            if (AppBootstrap.MCDataPageSettings != null)
            {
                try
                {
                    using (var m = new MemoryStream(AppBootstrap.MCDataPageSettings))
                        printingSystem.PageSettings.RestoreFromStream(m);
                }
                catch { ApplyDefaultPageSettings(link); }
            }
            else
                ApplyDefaultPageSettings(link);

            link.CreateMarginalHeaderArea += link_CreateMarginalHeaderArea;
            link.CreateMarginalFooterArea += link_CreateMarginalFooterArea;
            link.CreateDocument();

            try
            {
                string fileName = System.IO.Path.GetTempPath() +
                    DateTime.Now.ToString("yyyy-dd-M--HH-mm-ss") + ".xls";
                link.Export(exportType, fileName, this);
                using (var m = new MemoryStream())
                {
                    printingSystem.PageSettings.SaveToStream(m);
                    AppBootstrap.MCDataPageSettings = m.ToArray();
                }
            }
            catch (Exception) { }

            kud.CustomColumnDisplayText -= GroupRowDisplayText;
            kud.CustomUnboundColumnData -= UnboundColumnData;
        }

        private void link_CreateMarginalHeaderArea(object sender, CreateAreaEventArgs e)
        {
            CurrentGroupOrDevice = Shell.Viewer.GetCurrentTSGroupOrDevice();
            if (CurrentGroupOrDevice == Guid.Empty) return;

            string devName = Shell.GetCurrentDeviceInfo(CurrentGroupOrDevice);

            string groupName = null;
            SwitchTreeListNode nodeToTest = kuq.EditValue as SwitchTreeListNode;
            if (nodeToTest != null) groupName = nodeToTest.Description;

            string s = groupName + ", Tests: " + DateTime.Now + ", " + devName;

            if (sender is PrintableComponentLink link)
                link.SetMarginalHeaderArea(e, s, BuildFilterText());
        }

        private void link_CreateMarginalFooterArea(object sender, CreateAreaEventArgs e)
        {
            if (sender is PrintableComponentLink link)
                link.SetMarginalFooterArea(e, strPage + " [Page #] " + strOf + " [Pages #]");
        }

        private void StageTabsOptionsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var f = new StageTabsOptionsForm();
            krj.TranslateForm(f);
            f.Shell = krj;
            f.Bounds = GraphicsExtenders.getCorrectedBounds(f.Bounds,
                BoundsSpecified.Location, Screen.GetBounds(this));
            f.ShowDialog(this);
        }

        private void UpdateStageDataAsync()
        {
            if (ksc?.stage == null) return;

            if (krm != null) krm.Cancel();
            krm = new System.Threading.CancellationTokenSource();

            krl = System.Threading.Tasks.Task.Factory.StartNew(ExportToExcel);
        }

        private void GetStageData()
        {
            if (ksc?.stage == null) return;

            string filePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(),
                DateTime.Now.ToString("yyyy-dd-M--HH-mm-ss") + ".dbf");

            var data = new System.Collections.Generic.List<AGListFields>();
            DataArrays devValues = new DataArrays();
            Shell.Viewer.GetDataArrays(devValues);
            Shell.Viewer.AddClassicDataEntries2(data, DevPrmsType.Stage, devValues, ksc);

            ToDbfExtenders.ExportToDbf(data, typeof(AGListFields), filePath);
        }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (ktx != null))
            {
                ktx.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
