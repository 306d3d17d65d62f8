/*
 * Handles row actions and export for the data viewer's banded grid. Row buttons are enabled only
 * while a data row has focus. A focused banded row is mapped to a row in the advanced grid and to
 * the viewer's current entry, and selected rows can be copied to the clipboard. Export goes
 * through a DevExpress printing system: visible columns are briefly switched to unbound object
 * columns, so their values come from GetUnboundColumnData, and their original unbound types are
 * put back afterwards. Page settings are read from and saved back to
 * AppBootstrap.PrintPageSettings, so they carry over between exports.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.UI.Extenders;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        /// <summary>
        /// The focus and select-all buttons are enabled only when the advanced grid's focused
        /// handle is a data row, so group rows and having no focus both disable them.
        /// </summary>
        private void UpdateRowButtons(object sender, EventArgs e)
        {
            bool isDataRow = AdvancedGrid.IsDataRow(AdvancedGrid.FocusedRowHandle);
            FocusRowItem.Enabled = isDataRow;
            GridSelectAllItem.Enabled = isDataRow;
        }

        /// <summary>
        /// Enter selects the focused row of the grid's focused view, and Ctrl+C clicks
        /// EnterActionItem. Both set Handled so the grid's own key handling is skipped.
        /// </summary>
        private void HandleGridKeyDown2(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key == Keys.Enter)
            {
                SelectEntryRow((GridView)((GridControl)sender).FocusedView);
                e.Handled = true;
                return;
            }

            // HasFlag only tests the Control bit, so Ctrl+C still matches when Shift or Alt is
            // also held.
            if (key == Keys.C && e.Modifiers.HasFlag(Keys.Control))
            {
                EnterActionItem.PerformClick();
                e.Handled = true;
            }
        }

        private void OnSelectionRequested(object sender, EventArgs e)
        {
            SelectEntryRow((GridView)((GridControl)sender).FocusedView);
        }

        private void OnSelectItemClick(object sender, ItemClickEventArgs e)
        {
            SelectEntryRow(bandedView);
        }

        /// <summary>
        /// The banded view's focused row object is an int index into EntryIndexes and timestamps,
        /// which are read in parallel. The advanced grid is moved first, and the viewer is updated
        /// only if a source module exists and the row passes the trips check.
        /// </summary>
        private void SelectEntryRow(GridView view)
        {
            // Both parallel arrays are indexed by the same row index, so neither may be missing.
            if (EntryIndexes == null || timestamps == null)
                return;

            object focusedRow = view.GetFocusedRow();
            // With no focused row the index becomes -1, and nothing changes.
            int rowIndex = focusedRow != null ? (int)focusedRow : -1;
            if (rowIndex < 0)
                return;

            // The bits above 24 of the entry index hold the row handle plus one. For example,
            // 0x05000010 >> 24 = 5, so the handle is 4.
            int rowHandle = (EntryIndexes[rowIndex] >> 24) - 1;
            AdvancedGrid.FocusedRowHandle = rowHandle;
            AdvancedGrid.ClearSelection();
            AdvancedGrid.SelectRow(rowHandle);
            AdvancedGrid.MakeRowVisible(rowHandle);

            // Even if this returns because there is no source, the advanced grid has already been
            // focused and scrolled.
            GetCurrentSource(Shell, out SourceModuleInfo source, out SourceType sourceType, out int sourceIndex);
            if (source.guid == Guid.Empty)
                return;

            // For a trips selector source, a row without row data shows an information box, and
            // the viewer's entry is left unchanged.
            if (source.type == SourceModuleInfo.Type.TripsSelector && !HasRowData(view.FocusedRowHandle))
            {
                XtraMessageBox.Show(str_EntryOutOfTrips, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ((IViewerProvider)Shell.Viewer).SetCurrentEntry(EntryIndexes[rowIndex], timestamps[rowIndex], PositionType.Center);
        }

        private void CopySelectedRows(object sender, ItemClickEventArgs e)
        {
            // Item1 is the number of rows copied and Item2 is their text. Cell text comes from
            // GetCellText, so the clipboard matches the displayed values.
            Tuple<int, string> selection = GridViewExtenders.GetSelectedRowsAsText(bandedView, new GetCellTextDelegate(GetCellText));
            if (selection.Item1 == 0)
                return;

            Clipboard.SetText(selection.Item2);
            AppBootstrap.MainWindow.ShowPopup(str_Info, string.Format(str_CopiedRows, selection.Item1) + Environment.NewLine + ResourceStrings.DecryptString("", 60792), PopupType.Info, null);
        }

        /// <summary>
        /// Only get requests are answered. A synthetic draw event with empty bounds and an empty
        /// appearance is built for the row's handle, so CustomDrawCell returns the same value the
        /// grid draws.
        /// </summary>
        private void GetUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                e.Value = CustomDrawCell(bandedView, new RowCellCustomDrawEventArgs(null, Rectangle.Empty, AppearanceObject.EmptyAppearance, bandedView.GetRowHandle(e.ListSourceRowIndex), e.Column, null, string.Empty), DataSourceHandle);
            }
        }

        private void WireButtonEvents()
        {
            CopyItem.ItemClick += OnExtension0Click;
            ExportPdfItem.ItemClick += OnExtension1Click;
            ClearItem.ItemClick += OnExtension5Click;
            GroupItem.ItemClick += OnExtension6Click;
            FirstPageItem.ItemClick += OnExtension3Click;
            HelpItem.ItemClick += OnExtension4Click;
            FindItem.ItemClick += OnExtension2Click;
            PreviewItem.ItemClick += OnCommandAClick;
            ExportCsvItem.ItemClick += OnCommandBClick;
            ExportItem2.ItemClick += OnExtension7Click;
        }

        /// <summary>
        /// Does nothing until CachedArrays exists. It refuses grids whose visible cell count is too
        /// large, builds a temporary output path, and exports with the column and event changes
        /// active.
        /// </summary>
        private void ExportPrintable(Extension extension)
        {
            if (CachedArrays == null)
                return;

            // For example, 20 visible columns × 100,001 rows = 2,000,020 cells, which is over the
            // limit, so the export is refused.
            int cellCount = bandedView.VisibleColumns.Count * bandedView.RowCount;
            if (cellCount > 2000000)
            {
                XtraMessageBox.Show(CellOverflow, Error);
                return;
            }

            string path = Path.Combine(Path.GetTempPath(), DateTime.Now.ToString(ResourceStrings.DecryptString("", 62505)) + ResourceStrings.DecryptString("", 59150));

            bandedView.CustomUnboundColumnData += GetUnboundColumnData;
            // Only visible columns are switched to Object, and their previous unbound types are
            // stored so they can be restored after the export.
            var unboundTypes = new System.Collections.Generic.Dictionary<GridColumn, UnboundColumnType>();
            foreach (GridColumn column in bandedView.Columns)
            {
                if (bandedView.VisibleColumns.Contains(column))
                {
                    unboundTypes[column] = column.UnboundType;
                    column.UnboundType = UnboundColumnType.Object;
                }
            }

            PrintingSystem printingSystem = new PrintingSystem();
            // Scales the document so its content fits the width of one page.
            printingSystem.Document.AutoFitToPagesWidth = 1;
            PrintableComponentLink link = new PrintableComponentLink(printingSystem);
            link.Component = GridControl;

            // Saved settings are restored when present. If they are missing or cannot be read, the
            // defaults are applied to the link instead.
            if (AppBootstrap.PrintPageSettings != null)
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream(AppBootstrap.PrintPageSettings))
                    {
                        printingSystem.PageSettings.RestoreFromStream(stream);
                    }
                }
                catch
                {
                    ApplyDefaultPageSettings(link);
                }
            }
            else
            {
                ApplyDefaultPageSettings(link);
            }

            // These handlers are attached before CreateDocument, because the marginal areas are
            // built during document creation.
            link.CreateMarginalHeaderArea += CreateHeaderArea;
            link.CreateMarginalFooterArea += CreateFooterArea;
            link.CreateDocument();

            // Page settings are saved back only if the export call returns normally. Any exception
            // from the export is swallowed.
            try
            {
                PrintableComponentLinkExtenders.Export(link, extension, path, this);
                using (MemoryStream stream = new MemoryStream())
                {
                    printingSystem.PageSettings.SaveToStream(stream);
                    AppBootstrap.PrintPageSettings = stream.ToArray();
                }
            }
            catch (Exception)
            {
            }

            // Removes the unbound data handler and restores each stored unbound type, so the
            // on-screen grid shows its normal data again.
            bandedView.CustomUnboundColumnData -= GetUnboundColumnData;
            foreach (var pair in unboundTypes)
                pair.Key.UnboundType = pair.Value;
        }

        /// <summary>
        /// Adds no header when there is no device. Otherwise the header is the list title, the
        /// current local time and the device info, joined by resource strings.
        /// </summary>
        private void CreateHeaderArea(object sender, CreateAreaEventArgs e)
        {
            if (DeviceGuid == Guid.Empty)
                return;

            string deviceInfo = Shell.GetCurrentDeviceInfo(DeviceGuid);
            string header = string.Concat(str_EntriesList, ResourceStrings.DecryptString("", 63620), DateTime.Now.ToString(), ResourceStrings.DecryptString("", 58949), deviceInfo);

            PrintableComponentLink link = sender as PrintableComponentLink;
            if (link != null)
                PrintableComponentLinkExtenders.SetMarginalHeaderArea(link, e, header, null);
        }

        /// <summary>
        /// The footer text is strPage and strOf joined with resource strings, and it is set only
        /// when the sender is a PrintableComponentLink.
        /// </summary>
        private void CreateFooterArea(object sender, CreateAreaEventArgs e)
        {
            PrintableComponentLink link = sender as PrintableComponentLink;
            if (link != null)
                PrintableComponentLinkExtenders.SetMarginalFooterArea(link, e, strPage + ResourceStrings.DecryptString("", 62172) + strOf + ResourceStrings.DecryptString("", 62564));
        }
    }
}
