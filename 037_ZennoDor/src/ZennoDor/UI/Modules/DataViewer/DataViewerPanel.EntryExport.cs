/*
 * Exports the entry grid through a DevExpress printing link, and splits, saves or erases stored
 * entry files based on the grid selection. Each grid row is an int index into EntryIndexes2, whose
 * packed values give both the owning FileItem and the entry's offset inside that file; GetFileItem
 * and GetEntryOffset decode them for every file operation. ExportEntries switches visible columns
 * to unbound object data only for the export and restores or saves page settings through
 * AppBootstrap.PrintPageSettings, so layout choices carry over between exports.
 */
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.UI;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        /// <summary>
        /// Refuses exports above two million cells, e.g. 40 visible columns by 60,000 rows gives
        /// 2,400,000 and shows CellOverflow instead. Export errors are swallowed, so the
        /// unbound-data handler is still detached at the end, and page settings are stored only
        /// after Export returns without throwing.
        /// </summary>
        private void ExportEntries(Extension e)
        {
            if (ValueArrays == null) return;

            var columnsCount = BandedView.VisibleColumns.Count * BandedView.RowCount;
            const int maxCellsCount = 2000000;
            if (columnsCount > maxCellsCount)
            {
                XtraMessageBox.Show(CellOverflow, Error);
                return;
            }

            var tempFolder = Path.GetTempPath();
            string fileName;                                   //  path to the temp file
            // The timestamp down to ten-millionths of a second keeps successive temp names
            // distinct.
            fileName = Path.Combine(tempFolder, DateTime.Now.ToString("yyyyMMddHHmmssfffffff") + ".bin");

            // Visible columns are fed by ComputeUnboundColumn while the document is built; hidden
            // columns keep their UnboundType.
            BandedView.CustomUnboundColumnData += ComputeUnboundColumn;
            foreach (GridColumn gridColumn in BandedView.Columns)
                if (BandedView.VisibleColumns.Contains(gridColumn))
                    gridColumn.UnboundType = UnboundColumnType.Object;

            var ps = new PrintingSystem();
            ps.Document.AutoFitToPagesWidth = 1;
            var link = new PrintableComponentLink(ps) { Component = EntriesGrid };

            // Saved settings bytes that cannot be restored fall back to the fixed defaults, the
            // same as having none saved.
            if (AppBootstrap.PrintPageSettings != null)
            {
                try
                {
                    using var stream = new MemoryStream(AppBootstrap.PrintPageSettings);
                    ps.PageSettings.RestoreFromStream(stream);
                }
                catch
                {
                    ApplyPrintSettings(link);
                }
            }
            else
                ApplyPrintSettings(link);
            link.CreateMarginalHeaderArea += BuildMarginalHeader;
            link.CreateMarginalFooterArea += BuildMarginalFooter;
            link.CreateDocument();

            try
            {
                link.Export(e, fileName, this);
                using var stream = new MemoryStream();
                ps.PageSettings.SaveToStream(stream);
                AppBootstrap.PrintPageSettings = stream.ToArray();
            }
            catch (Exception)
            {
                // ignored
            }
            BandedView.CustomUnboundColumnData -= ComputeUnboundColumn;
        }

        /// <summary>
        /// Defaults are landscape A4 with margins of 5 left, 5 right, 70 top and 40 bottom, in
        /// hundredths of an inch; the taller top margin holds the three-line header.
        /// </summary>
        private static void ApplyPrintSettings(LinkBase e)
        {
            e.Landscape = true;
            e.Margins = new Margins(5, 5, 70, 40);
            e.PaperKind = PaperKind.A4;
        }

        /// <summary>
        /// Without a device the header stays empty; otherwise it shows the list title, the current
        /// local time and the device description on separate lines.
        /// </summary>
        void BuildMarginalHeader(object sender, CreateAreaEventArgs e)
        {
            if (DeviceId == Guid.Empty)
                return;
            string deviceInfo = Shell.GetCurrentDeviceInfo(DeviceId);
            var info = str_EntriesList + Environment.NewLine + DateTime.Now + Environment.NewLine + deviceInfo;
            var pcl = sender as PrintableComponentLink;
            if (pcl != null) pcl.SetMarginalHeaderArea(e, info, null);
        }

        void BuildMarginalFooter(object sender, CreateAreaEventArgs e)
        {
            var pcl = sender as PrintableComponentLink;
            if (pcl != null) pcl.SetMarginalFooterArea(e, $"{strPage} xxx {strOf} xxx");
        }

        /// <summary>
        /// Works only when the focused row's entry has both start and end set and a decodable
        /// offset. The offset becomes the split point passed to SplitFile, and each part is created
        /// only if chosen in the dialog and, when the name already exists, confirmed for overwrite.
        /// </summary>
        private void SplitSelectedFile(object sender, ItemClickEventArgs e)
        {
            if (EntryIndexes2 == null || EntryTimes == null)
                return;

            var focusedRow = BandedView.GetFocusedRow();
            // Rows of the int[] data source are boxed ints, so the focused row object casts
            // straight to the row index.
            var selectedRow = focusedRow != null ? (int)focusedRow : -1;
            if (selectedRow < 0) return;
            var item = GetFileItem(selectedRow);
            if (item == null) return;
            string storageId;
            int start;
            if (item.start == null || item.end == null)
            {
                return;
            }
            storageId = Path.GetFileNameWithoutExtension(item.fileName);
            var extension = Path.GetExtension(item.fileName);
            if (String.IsNullOrWhiteSpace(storageId))
                return;
            // The text before the first hyphen of the stored name is the base for both suggested
            // part names.
            var originalFileName = storageId.Split('-')[0];
            start = GetEntryOffset(selectedRow);
            if (start < 0)
                return;

            string msg_01 = null;
            // Subtracting the offset from the row index gives another row index, e.g. row 120 with
            // offset 20 gives 100; that row's time labels the first part only when the index is
            // inside EntryTimes, otherwise its label stays null.
            var end = selectedRow - start;
            if (end >= 0 && end < EntryTimes.Length)
            {
                var timestamp = TimeZoneInfo.ConvertTimeFromUtc(EntryTimes[end], DeviceTimeZone);
                msg_01 = string.Format(msg_01_02, originalFileName, timestamp.ToString(format_Date));
            }

            var timestamp1 = TimeZoneInfo.ConvertTimeFromUtc(EntryTimes[selectedRow], DeviceTimeZone);
            string fileName_01 = string.Format(msg_01_02, originalFileName, timestamp1.ToString(format_Date));

            using var form = new SplitIntoForm(msg_01, fileName_01);
            {
                Shell.TranslateForm(form);
                if (form.ShowDialog(this) != DialogResult.OK) return;
            }
            if (!form.CreateFile1 && !form.CreateFile2)
                return;
            var fileName1 = form.FileName1 + extension;
            if (form.CreateFile1 && Shell.Viewer.FileExists(item.dataBaseGuid, DeviceId, fileName1))
            {
                var message = string.Format(msg_0302, fileName1, Environment.NewLine, FileOverwriteQuestion);
                if (XtraMessageBox.Show(this, message, Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }
            var fileName2 = form.FileName2 + extension;
            if (form.CreateFile2 && Shell.Viewer.FileExists(item.dataBaseGuid, DeviceId, fileName2))
            {
                var message = string.Format(msg_0302, fileName2, Environment.NewLine, FileOverwriteQuestion);
                if (XtraMessageBox.Show(this, message, Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }
            // A null name tells SplitFile not to produce that part.
            Shell.Viewer.SplitFile(item.dataBaseGuid, DeviceId, item.fileName, start,
                form.CreateFile1 ? fileName1 : null,
                form.CreateFile2 ? fileName2 : null);
        }

        /// <summary>
        /// Needs a device serial number; the suggested name combines it with the device-local time
        /// of the first selected entry, and the extension of that entry's file is appended to the
        /// name chosen in the dialog.
        /// </summary>
        private void SaveSelectedEntries(object sender, ItemClickEventArgs e)
        {
            var serialNumber = Shell.GetSerialNumber(DeviceId);
            string fileName;
            if (!serialNumber.HasValue)
                return;

            int selectedRow = GetSelectedEntryIndex();
            var item = GetFileItem(selectedRow);
            if (item == null) return;
            var extension = Path.GetExtension(item.fileName);

            var info = EntryTimes[selectedRow];
            string msg = null;
            var timestamp = TimeZoneInfo.ConvertTimeFromUtc(info, DeviceTimeZone);

            msg = string.Format(msg_0102, serialNumber.ToString(), timestamp.ToString(format_Date));

            using var form = new SaveEntriesForm(msg);
            {
                Shell.TranslateForm(form);
                if (form.ShowDialog(this) != DialogResult.OK) return;
            }
            fileName = form.FileName + extension;

            Dictionary<string, int[]> ranges = GetSelectedEntriesByFile();//индекс массииву с именем фейла
            if (!ranges.Any())//длинна масива долна бити больше 0
                return;

            // The database is taken from the first selected entry's file, while the ranges may
            // list entries from several files.
            Shell.Viewer.SaveEntriesToFile(item.dataBaseGuid, DeviceId, ranges, fileName);
        }

        /// <summary>
        /// Maps the first selected grid row handle through the int[] data source to a row index; at
        /// least one row must be selected, since First throws on an empty selection.
        /// </summary>
        private int GetSelectedEntryIndex()
        {
            var interval = (int[])EntriesGrid.DataSource;

            var rowHandle = BandedView.GetSelectedRows().First();
            return interval[rowHandle];
        }

        /// <summary>
        /// As with saving, the first selected entry only supplies the database id; every selected
        /// entry that decodes to a file is erased.
        /// </summary>
        private void EraseSelectedEntries(object sender, ItemClickEventArgs e)
        {
            int selectedRow = GetSelectedEntryIndex();

            FileItem item = GetFileItem(selectedRow);
            if (item == null) return;

            Dictionary<string, int[]> ranges = GetSelectedEntriesByFile();
            if (ranges.Any())
                Shell.Viewer.EraseItem(item.dataBaseGuid, DeviceId, ranges);
        }

        /// <summary>
        /// Groups the entry offsets of all selected rows by their FileItem, skipping rows with no
        /// file or a negative offset, then keys the result by file name. An empty selection returns
        /// an empty dictionary, which callers treat as nothing to do.
        /// </summary>
        private Dictionary<string, int[]> GetSelectedEntriesByFile()
        {
            var selectedRows = BandedView.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
                return new Dictionary<string, int[]>(0);

            var interval = (int[])EntriesGrid.DataSource;
            var ranges = new Dictionary<FileItem, List<int>>();
            for (int i = 0; i < selectedRows.Length; i++)
            {
                var row = interval[selectedRows[i]];
                FileItem item = GetFileItem(row);
                if (item == null)
                    continue;

                int index1 = GetEntryOffset(row);
                if (index1 >= 0)
                {
                    if (ranges.ContainsKey(item))
                        ranges[item].Add(index1);
                    else
                        ranges[item] = new List<int> { index1 };
                }
            }

            return ranges.ToDictionary(p => p.Key.fileName, p => p.Value.ToArray());
        }

        /// <summary>
        /// The low 24 bits hold the offset plus one, so 0x02000005 yields 4 and a zero low part
        /// yields -1, which callers reject.
        /// </summary>
        private int GetEntryOffset(int row)
        {
            return (EntryIndexes2[row] & 0xFFFFFF) - 1;
        }

        /// <summary>
        /// The bits above the low 24 hold the FileItem position plus one into the
        /// AdvancedGridControl data source, so 0x02000005 selects the second item.
        /// </summary>
        private FileItem GetFileItem(int row)
        {
            var fileItems = (FileItem[])AdvancedGridControl.DataSource;
            return fileItems[(EntryIndexes2[row] >> 24) - 1];
        }
    }

}
