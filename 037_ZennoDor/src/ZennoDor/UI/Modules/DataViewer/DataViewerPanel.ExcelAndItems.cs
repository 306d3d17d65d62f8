/*
 * Adds the DataViewerPanel handlers that send each export menu item to ExportEntries with one file
 * format, with DBF export and data loading going to their own methods. It also sets the panel's
 * shared static captions and row-count steps, and reads cell text by calling DrawValueCell outside
 * a paint event. StatItem and FileItem are plain row holders, and FileItem turns a loader's offset
 * and length into a one-based row range. SaveEntriesForm is a small modal dialog that keeps
 * FileName in step with its text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;

using ZennoDor.Modules.DataViewer;
using ZennoDor.UI.Exporters;

using SourceModuleInfo = GarraTix.SourceModuleInfo;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        /// <summary>
        /// Runs once before the type is first used. It fills the Error and CellOverflow captions
        /// and SchemePelrimex, which holds ten ascending values from 1,000 to 1,000,000.
        /// </summary>
        static DataViewerPanel()
        {
            Error = "Ошибка";
            CellOverflow = "Ограничение на кол-во строк в выборке";
            SchemePelrimex = new int[]
            {
                1_000,
                2_000,
                5_000,
                10_000,
                20_000,
                50_000,
                100_000,
                200_000,
                500_000,
                1_000_000
            };
        }

        /// <summary>
        /// Returns true only when both the type and the guid match the SourceModuleItem edit value.
        /// Both sides are cast to SourceModuleInfo, so a null or differently typed value throws
        /// instead of returning false.
        /// </summary>
        private bool MatchesSelectedSource(LookUpEditItem e)
        {
            return ((SourceModuleInfo)e.Value).type ==
                   ((SourceModuleInfo)SourceModuleItem.EditValue).type &&
                   ((SourceModuleInfo)e.Value).guid ==
                   ((SourceModuleInfo)SourceModuleItem.EditValue).guid;
        }

        /// <summary>
        /// Builds a RowCellCustomDrawEventArgs with no graphics, empty bounds and the empty
        /// appearance. Only row g and column f are real, so DrawValueCell returns the cell's text
        /// without any paint event, using Aga2Session.
        /// </summary>
        private string GetCellText(GridView e, GridColumn f, int g)
        {
            return DrawValueCell(
                e,
                new RowCellCustomDrawEventArgs(
                    null,
                    Rectangle.Empty,
                    AppearanceObject.EmptyAppearance,
                    g,
                    f,
                    null,
                    string.Empty),
                Aga2Session);
        }

        /// <summary>
        /// The digit in each handler name does not follow format order: 0 is XLS, 1 is XLSX, 2 is
        /// PDF, 3 is RTF, 4 is TXT, 5 is CSV, 6 is HTML and 7 is DOCX.
        /// </summary>
        private void OnExtension0Click(object sender, ItemClickEventArgs e)
        {
            ExportEntries(Extension.XLS);
        }

        private void OnExtension1Click(object sender, ItemClickEventArgs e)
        {
            ExportEntries(Extension.XLSX);
        }

        private void OnExtension5Click(object sender, ItemClickEventArgs e)
        {
            ExportEntries(Extension.CSV);
        }

        private void OnExtension6Click(object sender, ItemClickEventArgs e)
        {
            ExportEntries(Extension.HTML);
        }

        private void OnExtension3Click(object sender, ItemClickEventArgs e)
        {
            ExportEntries(Extension.RTF);
        }

        private void OnExtension4Click(object sender, ItemClickEventArgs e)
        {
            ExportEntries(Extension.TXT);
        }

        private void OnExtension2Click(object sender, ItemClickEventArgs e)
        {
            ExportEntries(Extension.PDF);
        }

        /// <summary>
        /// DBF does not go through ExportEntries but through its own ExportToDbfFile.
        /// </summary>
        private void OnSubItemClick(object sender, ItemClickEventArgs e)
        {
            ExportToDbfFile();
        }

        private void OnStxItemClick(object sender, ItemClickEventArgs e)
        {
            StartLoadingData();
        }

        private void OnExtension7Click(object sender, ItemClickEventArgs e)
        {
            ExportEntries(Extension.DOCX);
        }

        /// <summary>
        /// The using declaration disposes the object from CreateAga2Obj(false) when the try block
        /// ends, whether ExportArrays returns or throws. The index and description check boxes are
        /// read at call time, and the LoadCancellation token is passed through to the exporter.
        /// </summary>
        private void ExportToExcel()
        {
                try
                {
                    using var aga2ObjLock = ((GarraTix.IZennoDor)Shell).CreateAga2Obj(false);

                    ExcelExporter.ExportArrays(
                        this.ValueArrays,
                        this.BandedView,
                        GetExportCellText,
                        ShowIndexesItem.Checked,
                        EntryDescriptionItem.Checked,
                        aga2ObjLock,
                        LoadCancellation.Token);
                }
                catch (Exception)
                {
                }
        }

        /// <summary>
        /// Its column, row and IDisposable parameters match the callback that ExportArrays takes.
        /// Unlike GetCellText, it always reads from BandedView and uses the caller's g in place of
        /// Aga2Session.
        /// </summary>
        private string GetExportCellText(GridColumn e, int f, IDisposable g)
        {
            return DrawValueCell(BandedView, new RowCellCustomDrawEventArgs(null,
                Rectangle.Empty, AppearanceObject.EmptyAppearance, f, e, null, string.Empty), g);
        }
    }

    /// <summary>
    /// Holds one statistics row. type is a public field, and every other value is a settable
    /// property filled by the constructor.
    /// </summary>
    internal sealed class StatItem
    {
        public int type;

        public string group { get; set; }

        public string data { get; set; }

        public string description { get; set; }

        public int number { get; set; }

        public int intermedNumber { get; set; }

        public bool show { get; set; }

        public StatItem(
            int type,
            string group,
            string data,
            string description,
            int number,
            int intermedNumber,
            bool show)
        {
            this.type = type;
            this.group = group;
            this.data = data;
            this.description = description;
            this.number = number;
            this.intermedNumber = intermedNumber;
            this.show = show;
        }
    }

    internal sealed class FileItem
    {
        public int no { get; set; }
        public string fileName { get; set; }
        public string dataBaseCaption { get; set; }
        public DateTime dateTime;
        public Guid dataBaseGuid;
        public int length { get; set; }
        public int? start { get; set; }
        public int? end { get; set; }
        public DateTime? firstDT { get; set; }
        public DateTime? lastDT { get; set; }

        /// <summary>
        /// start and end form a one-based inclusive row range. For example, an offset of 10 and a
        /// length of 5 give start 11 and end 15.
        /// </summary>
        public FileItem(int no, LoaderInfo loaderInfo)
        {
            this.no = no;
            this.fileName = loaderInfo.fileName;
            this.length = loaderInfo.length;

            // When length is zero or negative, start and end stay null, so an empty file shows no
            // range.
            if (loaderInfo.length > 0)
            {
                this.start = loaderInfo.offset + 1;
                this.end = loaderInfo.offset + loaderInfo.length;
            }

            this.firstDT = loaderInfo.firstDT;
            this.lastDT = loaderInfo.lastDT;
            this.dateTime = loaderInfo.dateTime;
            this.dataBaseGuid = loaderInfo.dataBaseGuid;
        }
    }

    /// <summary>
    /// A fixed-size dialog that asks for a file name. The caller reads FileName after the dialog
    /// closes with OK or Cancel.
    /// </summary>
    public class SaveEntriesForm : XtraForm
    {
        private string fileName;
        private System.ComponentModel.IContainer components;
        private TextEdit textEdit;
        private GroupControl groupControl;
        private SimpleButton cancelButton;
        private SimpleButton okButton;
        private LabelControl fileNameLabel;

        public string FileName
        {
            get { return this.fileName; }
            private set { this.fileName = value; }
        }

        /// <summary>
        /// Because the Obsolete error flag is true, any compiled call to this constructor fails to
        /// build.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public SaveEntriesForm()
        {
            this.InitializeComponent();
        }

        public SaveEntriesForm(string fileName)
        {
            this.InitializeComponent();
            // The chained assignment sets both the text box and FileName, so FileName holds the
            // initial name even before any edit event.
            this.FileName = (this.textEdit.Text = fileName);
        }

        /// <summary>
        /// Runs on every EditValueChanged of the text box, so FileName always matches what is
        /// currently typed.
        /// </summary>
        private void OnFileNameChanged(object sender, EventArgs e)
        {
            TextEdit g = (TextEdit)sender;
            this.FileName = g.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both buttons carry a DialogResult, and AcceptButton and CancelButton are set. Clicking a
        /// button or pressing Enter or Esc therefore closes the modal dialog with OK or Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.textEdit = new TextEdit();

            this.groupControl = new GroupControl();
            this.cancelButton = new SimpleButton();
            this.okButton = new SimpleButton();
            this.fileNameLabel = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // textEdit1
            // 
            this.textEdit.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                   | AnchorStyles.Right)));
            this.textEdit.Location = new Point(0, 12);
            this.textEdit.Margin = new Padding(0);
            this.textEdit.Name = "textEdit1";
            this.textEdit.Size = new Size(284, 20);
            this.textEdit.TabIndex = 1;
            this.textEdit.EditValueChanged += this.OnFileNameChanged;
            // 
            // groupControl1
            // 
            this.groupControl.Controls.Add(this.cancelButton);
            this.groupControl.Controls.Add(this.okButton);
            this.groupControl.Location = new Point(0, 32);
            this.groupControl.Margin = new Padding(0);
            this.groupControl.Name = "groupControl1";
            this.groupControl.ShowCaption = false;
            this.groupControl.Size = new Size(284, 37);
            this.groupControl.TabIndex = 4;
            // 
            // simpleButton1
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(204, 7);
            this.cancelButton.Name = "simpleButton1";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            // 
            // simpleButton2
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(123, 7);
            this.okButton.Name = "simpleButton2";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "Ok";
            // 
            // labelControl1
            // 
            this.fileNameLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                   | AnchorStyles.Right)));
            this.fileNameLabel.Location = new Point(0, -1);
            this.fileNameLabel.Name = "labelControl1";
            this.fileNameLabel.Size = new Size(49, 13);
            this.fileNameLabel.TabIndex = 5;
            this.fileNameLabel.Text = "Имя файла:";
            // 
            // SaveEntriesForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(284, 70);
            this.Controls.Add(this.fileNameLabel);
            this.Controls.Add(this.groupControl);
            this.Controls.Add(this.textEdit);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveEntriesForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Сохранение в файл";
            this.AcceptButton = this.okButton;
            ((System.ComponentModel.ISupportInitialize)(this.textEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
