/*
 * A WinForms user control that lists files available on a server in a DevExpress grid and lets the
 * user download, cancel or delete each one. ShowListing binds an array of DownloadItem rows as the
 * grid's data source, and every later cell refresh assumes that array is still bound. The
 * name-column button goes through DownloadFile to StartDownload, which starts a ProgressWorker
 * carrying a DownloadJob and records it in lDownloadWorkers; RemoveDownloadWorker then writes the
 * outcome back to the row. The operation-column button deletes a row's files after a confirmation,
 * and bCheckFilesExists chooses between deleting local sources at once and a restart-based flow.
 * Drawing, editor choice and tooltips all read each row's status, category and FilePath.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace JallaDex.UI
{
    public partial class ucDownloadFileFromServer : UserControl
    {
        #region Fields

        /// <summary>
        /// Display texts for the status column, picked in view_CustomDrawCell; both restart states
        /// show strRestartRequired.
        /// </summary>
        [Translatable]
        public string strNoFile = "No File";
        [Translatable]
        public string strOkFile = "OK";
        [Translatable]
        public string strNewFile = "New File";
        [Translatable]
        public string strRestartRequired = "Restart Required";
        /// <summary>
        /// Caption of the delete confirmation box; the two message prefixes below are chosen by the
        /// row's owner value (non-zero picks the AddressBase text).
        /// </summary>
        [Translatable]
        public string strDelete = StringTable.Lookup(2939);
        [Translatable]
        public string strWantDeleteMap = StringTable.Lookup(2940);
        [Translatable]
        public string strWantDeleteAddressBase = "Are you sure you want to delete the following AddressBase file(s)\r\n";
        /// <summary>
        /// Supplies the proxy provider for CreateRequest and is passed to the ucModuleCommonVecMaps
        /// notifications on download and delete.
        /// </summary>
        internal IZennoDor Shell;

        /// <summary>
        /// Base address handed to every DownloadJob and to the row's server-side file calls in the
        /// non-checking delete flow; starts empty.
        /// </summary>
        internal string ServerAddress = string.Empty;
        /// <summary>
        /// Status images written into each row's imageStatus as it moves between no file,
        /// downloading, done and error.
        /// </summary>
        private Image imgNoFile;
        private Image imgDownloading;
        private Image imgOkFile;
        private Image imgError;
        private const string strUserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; Trident/5.0)";
        /// <summary>
        /// Switches the delete button between immediate local deletion and the DeleteOnRestart
        /// flow, picks OKFile or RestartRequired after a download, and is passed to each job as
        /// Overwrite.
        /// </summary>
        private bool bCheckFilesExists = true;
        private const int iConnLimit = 10;
        /// <summary>
        /// Passed to each DownloadJob in its Retries slot.
        /// </summary>
        private int iMultiThreadLimit = 10;
        /// <summary>
        /// Workers still running; an entry is removed on completion or all at once by
        /// CancelWorkers, and IsIdle reports whether the list is empty.
        /// </summary>
        private List<ProgressWorker> lDownloadWorkers = new List<ProgressWorker>();
        /// <summary>
        /// Status colors recomputed by SetSomethingColorful; the Focused variants apply only when
        /// the row is selected and the status column has focus.
        /// </summary>
        private Color clrNoFileFocused;
        private Color clrNoFileNotFocused;
        private Color clrOKFileFocused;
        private Color clrOKFileNotFocused;
        private Color clrERNewFileFocused;
        private Color clrERNewFileNotFocused;
        private SolidBrush sbProgressFill = new SolidBrush(Color.FromArgb(128, Color.Green));

        private System.ComponentModel.IContainer components;
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn colName;
        private RepositoryItemButtonEdit repositoryItemDownload;
        private GridColumn colSize;
        private GridColumn colDate;
        private GridColumn colProgress;
        private RepositoryItemProgressBar repositoryItemProgressBar;
        private GridColumn colError;
        private RepositoryItemButtonEdit repositoryItemCancel;
        private ToolTipController toolTipController1;
        private GridColumn colStatus;
        private GridColumn colOper;
        private RepositoryItemButtonEdit repositoryItemDelOper;
        private RepositoryItemButtonEdit repositoryItemDelOperDisabled;

        #endregion Fields 

        #region Constructors

        public ucDownloadFileFromServer()
        {
            InitializeComponent();
            // Recompute colors whenever the grid's skin or style changes; the direct call below
            // covers the initial skin, since no event fires during construction.
            gridControl1.LookAndFeel.StyleChanged += new EventHandler(SetSomethingColorful);
            SetSomethingColorful();
        }

        #endregion Constructors 

        #region Methods

        /// <summary>
        /// Used for colorful Regular and Highlighted Text.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetSomethingColorful(object sender, EventArgs e)
        {
            SetSomethingColorful();
        }

        /// <summary>
        /// Shows the status text of a row in its own color.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void view_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Only the status column is drawn here; every other column keeps default rendering,
            // and states not matched by the switch keep the default text.
            if (e.Column == colStatus)
            {
                DownloadItem dd = gridView1.GetRow(e.RowHandle) as DownloadItem;
                if (dd != null)
                {
                    // The highlight-based colors are used only when the focus is in the status
                    // column of a selected row, matching where the highlight background is drawn.
                    bool sel = gridView1.IsRowSelected(e.RowHandle) && gridView1.FocusedColumn == colStatus;
                    switch (dd.status)
                    {
                        case DownloadState.EmptyFile:
                            e.DisplayText = strNoFile;
                            e.Appearance.ForeColor = sel ? clrNoFileFocused : clrNoFileNotFocused;
                            return;
                        case DownloadState.OKFile:
                            e.DisplayText = strOkFile;
                            e.Appearance.ForeColor = sel ? clrOKFileFocused : clrOKFileNotFocused;
                            return;
                        case DownloadState.NewFile:
                            e.DisplayText = strNewFile;
                            e.Appearance.ForeColor = sel ? clrERNewFileFocused : clrERNewFileNotFocused;
                            return;
                        // RestartRequired reuses the OK colors, while DeleteOnRestart shows the
                        // same text in the no-file colors.
                        case DownloadState.RestartRequired:
                            e.DisplayText = strRestartRequired;
                            e.Appearance.ForeColor = sel ? clrOKFileFocused : clrOKFileNotFocused;
                            return;
                        case DownloadState.DeleteOnRestart:
                            e.DisplayText = strRestartRequired;
                            e.Appearance.ForeColor = sel ? clrNoFileFocused : clrNoFileNotFocused;
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the button editor of a row, depending on its download state.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // A downloading row shows the cancel button instead of the download button; both
            // editors route to rie_ButtonClick1, and DownloadFile decides between starting and
            // cancelling.
            if (e.Column == colName)
            {
                DownloadItem dd = this.gridView1.GetRow(e.RowHandle) as DownloadItem;
                if (dd != null)
                    e.RepositoryItem = dd.category != FileCategory.Downloading ? repositoryItemDownload : repositoryItemCancel;
            }
            else if (e.Column == colOper)
            {
                DownloadItem dd = this.gridView1.GetRow(e.RowHandle) as DownloadItem;
                if (dd != null)
                {
                    // Deletion is offered only for idle rows that report IsActive; rows being
                    // downloaded always get the disabled button.
                    if (dd.category != FileCategory.Downloading)
                        e.RepositoryItem = dd.IsActive() ? repositoryItemDelOper : repositoryItemDelOperDisabled;
                    else
                        e.RepositoryItem = repositoryItemDelOperDisabled;
                }
            }
        }

        private void rie_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            DownloadItem dd = gridView1.GetFocusedRow() as DownloadItem;
            // Checking mode deletes the row's local source files directly, and only rows that have
            // sources can be deleted.
            if (bCheckFilesExists)
            {
                if (dd == null || !dd.IsActive() || !dd.HasSources())
                    return;

                string m = dd.owner != 0 ? strWantDeleteAddressBase : strWantDeleteMap;
                m += StringTable.Lookup(2856);
                // Joins the bare file names one per line, e.g. sources "C:\m\a.map" and
                // "C:\m\b.map" add "a.map\r\nb.map", then a final '.'.
                for (int n = 0; n < dd.Sources.Length; n++)
                    m += (n > 0 ? "\r\n" : "") + Path.GetFileName(dd.Sources[n]);
                m += '.';
                if (XtraMessageBox.Show(this, m, strDelete,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                // The row is reset and its cells refreshed before any file is touched, so the grid
                // shows no file even when a later step fails; the catch below then turns the row
                // into an error row.
                dd.status = DownloadState.EmptyFile;
                dd.imageStatus = imgNoFile;
                dd.FilePath = string.Empty;
                dd.Progress = 0;
                dd.category = FileCategory.None;
                ReplaceRepViewProgress(dd);
                ReplaceRepViewError(dd);
                ReplaceRepView(dd);
                CloseEditors_RRep(dd);

                // Rows with owner 0 notify the maps module about each source before it is removed
                // from disk.
                if (dd.owner == 0)
                {
                    for (int n = 0; n < dd.Sources.Length; n++)
                        ucModuleCommonVecMaps.DownloadFileDeleted(Shell, dd.Sources[n]);
                }
                try
                {
                    // An exception stops the loop, so sources after the failing one stay on disk;
                    // the message goes into FilePath, where the error-column tooltip shows it.
                    for (int n = 0; n < dd.Sources.Length; n++)
                        File.Delete(dd.Sources[n]);
                }
                catch (Exception exception)
                {
                    dd.FilePath = exception.Message;
                    dd.category = FileCategory.Error;
                    dd.imageStatus = imgError;
                    ReplaceRepViewError(dd);
                }
                return;
            }

            // In non-checking mode no local file is deleted; a row with sources becomes
            // DeleteOnRestart instead of EmptyFile.
            if (dd == null || !dd.IsActive())
                return;

            string info = dd.owner != 0 ? strWantDeleteAddressBase : strWantDeleteMap;
            info += string.Format(StringTable.Lookup(2833), Path.GetFileNameWithoutExtension(dd.Name));
            if (XtraMessageBox.Show(this, info, strDelete,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            dd.status = dd.HasSources() ? DownloadState.DeleteOnRestart : DownloadState.EmptyFile;
            dd.imageStatus = imgNoFile;
            dd.FilePath = string.Empty;
            dd.Progress = 0;
            dd.category = FileCategory.None;
            ReplaceRepViewProgress(dd);
            ReplaceRepViewError(dd);
            ReplaceRepView(dd);
            CloseEditors_RRep(dd);
            try
            {
                // Server-side calls run in this order with ServerAddress; the first exception
                // skips the rest and marks the row as an error.
                if (dd.HasSources())
                    dd.CreateFiles(ServerAddress);
                dd.RemoveDeleteMarker(ServerAddress);
                dd.DeleteFile(ServerAddress);
            }
            catch (Exception exx)
            {
                dd.FilePath = exx.Message;
                dd.category = FileCategory.Error;
                dd.imageStatus = imgError;
                ReplaceRepViewError(dd);
            }
        }

        private void rie_ButtonClick1(object sender, ButtonPressedEventArgs e)
        {
            DownloadItem r = gridView1.GetFocusedRow() as DownloadItem;
            // Both the download and cancel editors hold a single button at index 0.
            if (e.Button.Index == 0)
                DownloadFile(r);
        }

        /// <summary>
        /// Used for Tooltip on grid control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridControl_GetActiveObjectInfo(object sender,
                              ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Tooltips are given only for error-column cells whose row has a non-empty FilePath,
            // which holds the last error message.
            if (e.SelectedControl == gridControl1)
            {
                ToolTipControlInfo info = null;

                GridView view = gridControl1.GetViewAt(e.ControlMousePosition) as GridView;
                if (view != null)
                {
                    GridHitInfo hi = view.CalcHitInfo(e.ControlMousePosition);
                    if (hi.Column == colError)
                    {
                        DownloadItem dd = view.GetRow(hi.RowHandle) as DownloadItem;
                        if (dd != null && !String.IsNullOrEmpty(dd.FilePath))
                        {
                            // Combining hit-test kind and row handle gives each row its own
                            // tooltip id, so moving to another row refreshes the text.
                            string objectId = hi.HitTest.ToString() + hi.RowHandle.ToString();
                            info = new ToolTipControlInfo(objectId, dd.FilePath);
                        }
                    }
                }
                if (info != null) e.Info = info;
            }

        }

        /// <summary>
        /// Used for colorfull Text, When color Style Changed.
        /// </summary>
        private void SetSomethingColorful()
        {
            // If the skin's grid row text is white it is kept as the base color; otherwise the
            // skin's WindowText is used. Focused variants start from HighlightText, and each base
            // is blended with green, red or the disabled-text color at weight 10.
            var x = CommonSkins.GetSkin(gridControl1.LookAndFeel);
            var m = GridSkins.GetSkin(gridControl1.LookAndFeel)[GridSkins.SkinGridRow].Color.ForeColor;
            Color z = m != Color.White ? x.Colors[CommonColors.WindowText] : m;
            var v = x.Colors[CommonColors.HighlightText];
            Color d = x.Colors[CommonColors.DisabledText];
            clrOKFileFocused = v.mixedColor(Color.Green, 10);
            clrOKFileNotFocused = z.mixedColor(Color.Green, 10);
            clrERNewFileFocused = v.mixedColor(Color.Red, 10);
            clrERNewFileNotFocused = z.mixedColor(Color.Red, 10);
            clrNoFileFocused = v.mixedColor(d, 10);
            clrNoFileNotFocused = z.mixedColor(d, 10);
        }

        private void DownloadFile(DownloadItem o)
        {
            // Pressing the button on a row that is downloading only requests cancellation;
            // RemoveDownloadWorker does the row cleanup when the worker ends.
            if (o.category == FileCategory.Downloading)
            {
                o.preview.RequestCancel();
                return;
            }
            o.Progress = 0;
            o.FilePath = string.Empty;
            o.imageStatus = imgDownloading;
            ReplaceRepViewProgress(o);
            ReplaceRepViewError(o);
            // The category must be Downloading before the name and operation cells are refreshed,
            // so CustomRowCellEdit swaps in the cancel and disabled-delete editors.
            o.category = FileCategory.Downloading;
            CloseEditors_Delete(o);
            CloseEditors_RRep(o);
            StartDownload(o);
        }

        /// <summary>
        /// The worker is kept on the row (preview) so a second click can cancel it, and as
        /// workArgument so the completion handler can find the row. Always returns true.
        /// </summary>
        private bool StartDownload(DownloadItem o)
        {
            ProgressWorker worker = new ProgressWorker();
            o.preview = worker;
            worker.workArgument = o;
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(DoWork);
            worker.ProgressChanged += new ProgressChangedEventHandler(UpdateFileProgress);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RemoveDownloadWorker);
            lDownloadWorkers.Add(worker);
            worker.StartWork(new DownloadJob(o, ServerAddress, iMultiThreadLimit, bCheckFilesExists), 0);
            return true;
        }

        /// <summary>
        /// Not reached for workers stopped by CancelWorkers, which unsubscribes this handler first.
        /// </summary>
        private void RemoveDownloadWorker(object sender, RunWorkerCompletedEventArgs e)
        {
            ProgressWorker o = sender as ProgressWorker;
            lDownloadWorkers.Remove(o);
            DownloadItem d = o.workArgument as DownloadItem;
            d.preview = null;
            // A cancelled download resets the row to Cancelled with no progress but leaves its
            // status unchanged.
            if (o.CancelRequested)
            {
                d.category = FileCategory.Cancelled;
                d.imageStatus = imgNoFile;
                d.FilePath = string.Empty;
                d.Progress = 0;
                ReplaceRepViewProgress(d);
            }
            else
            {
                // An empty or null ErrorMessage means success; otherwise the message stays in
                // FilePath for the tooltip.
                MapJobResult rslt = e.Result as MapJobResult;
                d.FilePath = rslt.ErrorMessage;
                if (String.IsNullOrEmpty(rslt.ErrorMessage))
                {
                    d.category = FileCategory.Downloaded;
                    d.imageStatus = imgOkFile;
                    if (bCheckFilesExists)
                    {
                        // SetStatus's result decides whether the status cell is redrawn; in
                        // checking mode the row's Sources are replaced by the downloaded paths.
                        if (d.SetStatus(DownloadState.OKFile))
                            ReplaceRepView(d);
                        d.Sources = rslt.Paths;
                    }
                    else
                    {
                        if (d.SetStatus(DownloadState.RestartRequired))
                            ReplaceRepView(d);
                    }
                    if (rslt.Paths != null)
                    {
                        if (rslt.Paths.Length != 0)
                        {
                            // Only results of Kind 0 with at least one path are reported to the
                            // maps module.
                            if (rslt.Kind == 0)
                                ucModuleCommonVecMaps.DownloadFileCompleted(Shell, rslt.Paths);
                        }
                    }
                }
                else
                {
                    d.category = FileCategory.Error;
                    d.imageStatus = imgError;
                }
            }
            ReplaceRepViewError(d);
            CloseEditors_Delete(d);
            CloseEditors_RRep(d);
        }

        /// <summary>
        /// Finds the item's position in the bound array and converts it to a row handle, so the
        /// right cell is redrawn even when the grid is sorted or filtered.
        /// </summary>
        private void ReplaceRepView(DownloadItem[] items, GridView view, DownloadItem o, GridColumn col)
        {
            view.RefreshRowCell(view.GetRowHandle(Array.IndexOf(items, o)), col);
        }

        private void ReplaceRepViewError(DownloadItem o)
        {
            if (o == null)
                return;
            // The cast throws if the grid is bound to anything other than the DownloadItem array
            // set by ShowListing.
            DownloadItem[] kk = (DownloadItem[])gridControl1.DataSource;
            ReplaceRepView(kk, gridView1, o, colError);
        }

        private void ReplaceRepViewDate(DownloadItem o)
        {
            if (o == null)
                return;
            DownloadItem[] kk = (DownloadItem[])gridControl1.DataSource;
            ReplaceRepView(kk, gridView1, o, colDate);
        }

        private void ReplaceRepView(DownloadItem o)
        {
            if (o == null)
                return;
            DownloadItem[] kk = (DownloadItem[])gridControl1.DataSource;
            ReplaceRepView(kk, gridView1, o, colStatus);
        }

        private void ReplaceRepViewProgress(DownloadItem o)
        {
            if (o == null)
                return;
            DownloadItem[] kk = (DownloadItem[])gridControl1.DataSource;
            ReplaceRepView(kk, gridView1, o, colProgress);
        }

        private void CloseEditors_RRep(DownloadItem o)
        {
            if (o == null)
                return;
            // The active in-place editor is closed first, so the refreshed cell asks
            // CustomRowCellEdit again instead of keeping the old button.
            gridView1.CloseEditor();
            DownloadItem[] kk = (DownloadItem[])gridControl1.DataSource;
            ReplaceRepView(kk, gridView1, o, colOper);
        }

        private void CloseEditors_Delete(DownloadItem o)
        {
            if (o == null)
                return;
            gridView1.CloseEditor();
            DownloadItem[] kk = (DownloadItem[])gridControl1.DataSource;
            ReplaceRepView(kk, gridView1, o, colName);
        }

        /// <summary>
        /// Tries the proxy provider for maps first; if it throws (the message is traced) or returns
        /// null, a plain WebRequest for the same URL is used instead.
        /// </summary>
        private HttpWebRequest CreateRequest(string url)
        {
            HttpWebRequest request;
            try
            {
                request = Shell.ProxyProvider.CreateWebRequest(ProxyTarget.Maps, url);
            }
            catch (Exception ex)
            {
                request = null;
                Trace.WriteLine(StringTable.Lookup(2782) + ex.Message);
            }
            if (request == null)
                return WebRequest.Create(url) as HttpWebRequest;
            return request;
        }

        /// <summary>
        /// Resets every row's image to the no-file image, shows the listing's error message as the
        /// grid caption only when it is non-empty, and binds the rows; null Files leaves the grid
        /// empty.
        /// </summary>
        internal void ShowListing(MapJobResult r)
        {
            if (r.Files != null)
            {
                for (int n = 0; n < r.Files.Length; n++)
                    r.Files[n].imageStatus = imgNoFile;
            }
            gridView1.ViewCaption = r.ErrorMessage;
            gridView1.OptionsView.ShowViewCaption = !string.IsNullOrEmpty(r.ErrorMessage);
            gridControl1.DataSource = r.Files;
        }

        /// <summary>
        /// Completion handlers are detached before cancelling so stopped workers no longer update
        /// rows, and the list is cleared at once, so IsIdle returns true even while workers are
        /// still winding down.
        /// </summary>
        internal void CancelWorkers()
        {
            for (int n = 0; n < lDownloadWorkers.Count; n++)
            {
                ProgressWorker worker = lDownloadWorkers[n];
                if (worker != null)
                {
                    worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(RemoveDownloadWorker);
                    worker.RequestCancel();
                }
            }
            lDownloadWorkers.Clear();
        }

        internal bool IsIdle()
        {
            return lDownloadWorkers.Count == 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout of the grid and its seven columns. The download and cancel editors
        /// both call rie_ButtonClick1, the delete editor calls rie_ButtonClick, and the disabled
        /// delete editor has no handler and its button is created disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            EditorButtonImageOptions editorButtonImageOptions1 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
            EditorButtonImageOptions editorButtonImageOptions2 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject5 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject6 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject7 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject8 = new SerializableAppearanceObject();
            EditorButtonImageOptions editorButtonImageOptions3 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject9 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject10 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject11 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject12 = new SerializableAppearanceObject();
            EditorButtonImageOptions editorButtonImageOptions4 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject13 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject14 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject15 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject16 = new SerializableAppearanceObject();
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.colName = new GridColumn();
            this.repositoryItemDownload = new RepositoryItemButtonEdit();
            this.colStatus = new GridColumn();
            this.colDate = new GridColumn();
            this.colSize = new GridColumn();
            this.colProgress = new GridColumn();
            this.repositoryItemProgressBar = new RepositoryItemProgressBar();
            this.colError = new GridColumn();
            this.colOper = new GridColumn();
            this.repositoryItemDelOper = new RepositoryItemButtonEdit();
            this.repositoryItemCancel = new RepositoryItemButtonEdit();
            this.repositoryItemDelOperDisabled = new RepositoryItemButtonEdit();
            this.toolTipController1 = new ToolTipController(this.components);
            ((ISupportInitialize)(this.gridControl1)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemDownload)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemProgressBar)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemDelOper)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemCancel)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemDelOperDisabled)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.Location = new Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = StringTable.Lookup(2549);
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemDownload,
            this.repositoryItemProgressBar,
            this.repositoryItemCancel,
            this.repositoryItemDelOper,
            this.repositoryItemDelOperDisabled});
            this.gridControl1.Size = new Size(553, 390);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ToolTipController = this.toolTipController1;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.colName,
            this.colStatus,
            this.colDate,
            this.colSize,
            this.colProgress,
            this.colError,
            this.colOper});
            this.gridView1.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = StringTable.Lookup(2651);
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsFind.AlwaysVisible = true;
            this.gridView1.OptionsNavigation.UseTabKey = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.CustomDrawCell += new RowCellCustomDrawEventHandler(this.view_CustomDrawCell);
            this.gridView1.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.gridView1_CustomRowCellEdit);
            // 
            // colName
            // 
            this.colName.Caption = StringTable.Lookup(2667);
            this.colName.ColumnEdit = this.repositoryItemDownload;
            this.colName.FieldName = StringTable.Lookup(2667);
            this.colName.Name = StringTable.Lookup(2670);
            this.colName.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            this.colName.ToolTip = StringTable.Lookup(2667);
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 71;
            // 
            // repositoryItemDownload
            // 
            this.repositoryItemDownload.AutoHeight = false;
            editorButtonImageOptions1.Image = Properties.Resources.ResourceBitmap08;
            this.repositoryItemDownload.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, ToolTipAnchor.Default)});
            this.repositoryItemDownload.Name = StringTable.Lookup(2629);
            this.repositoryItemDownload.TextEditStyle = TextEditStyles.HideTextEditor;
            this.repositoryItemDownload.ButtonClick += new ButtonPressedEventHandler(this.rie_ButtonClick1);
            // 
            // colStatus
            // 
            this.colStatus.AppearanceCell.Options.UseTextOptions = true;
            this.colStatus.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.colStatus.Caption = StringTable.Lookup(2751);
            this.colStatus.FieldName = StringTable.Lookup(2720);
            this.colStatus.Name = StringTable.Lookup(2729);
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.OptionsColumn.FixedWidth = true;
            this.colStatus.OptionsColumn.ReadOnly = true;
            this.colStatus.OptionsFilter.AllowAutoFilter = false;
            this.colStatus.OptionsFilter.AllowFilter = false;
            this.colStatus.ToolTip = StringTable.Lookup(2751);
            this.colStatus.Visible = true;
            this.colStatus.VisibleIndex = 1;
            this.colStatus.Width = 125;
            // 
            // colDate
            // 
            this.colDate.AppearanceCell.Options.UseTextOptions = true;
            this.colDate.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.colDate.Caption = StringTable.Lookup(2546);
            this.colDate.DisplayFormat.FormatString = StringTable.Lookup(2704);
            this.colDate.DisplayFormat.FormatType = FormatType.DateTime;
            this.colDate.FieldName = StringTable.Lookup(2717);
            this.colDate.Name = StringTable.Lookup(2690);
            this.colDate.OptionsColumn.AllowEdit = false;
            this.colDate.OptionsColumn.FixedWidth = true;
            this.colDate.OptionsColumn.ReadOnly = true;
            this.colDate.OptionsFilter.AllowAutoFilter = false;
            this.colDate.OptionsFilter.AllowFilter = false;
            this.colDate.ToolTip = StringTable.Lookup(2546);
            this.colDate.Visible = true;
            this.colDate.VisibleIndex = 2;
            this.colDate.Width = 113;
            // 
            // colSize
            // 
            this.colSize.AppearanceCell.Options.UseTextOptions = true;
            this.colSize.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.colSize.Caption = StringTable.Lookup(2535);
            this.colSize.DisplayFormat.FormatString = StringTable.Lookup(2760);
            this.colSize.DisplayFormat.FormatType = FormatType.Numeric;
            this.colSize.FieldName = StringTable.Lookup(2765);
            this.colSize.Name = StringTable.Lookup(2742);
            this.colSize.OptionsColumn.AllowEdit = false;
            this.colSize.OptionsColumn.FixedWidth = true;
            this.colSize.OptionsColumn.ReadOnly = true;
            this.colSize.OptionsFilter.AllowAutoFilter = false;
            this.colSize.OptionsFilter.AllowFilter = false;
            this.colSize.ToolTip = StringTable.Lookup(2535);
            this.colSize.Visible = true;
            this.colSize.VisibleIndex = 3;
            this.colSize.Width = 80;
            // 
            // colProgress
            // 
            this.colProgress.Caption = StringTable.Lookup(2571);
            this.colProgress.ColumnEdit = this.repositoryItemProgressBar;
            this.colProgress.FieldName = StringTable.Lookup(2571);
            this.colProgress.Name = StringTable.Lookup(2590);
            this.colProgress.OptionsColumn.AllowEdit = false;
            this.colProgress.OptionsColumn.FixedWidth = true;
            this.colProgress.OptionsColumn.ReadOnly = true;
            this.colProgress.OptionsFilter.AllowAutoFilter = false;
            this.colProgress.OptionsFilter.AllowFilter = false;
            this.colProgress.ToolTip = StringTable.Lookup(2571);
            this.colProgress.Visible = true;
            this.colProgress.VisibleIndex = 4;
            this.colProgress.Width = 114;
            // 
            // repositoryItemProgressBar
            // 
            this.repositoryItemProgressBar.Name = StringTable.Lookup(2527);
            // 
            // colError
            // 
            this.colError.FieldName = StringTable.Lookup(2508);
            this.colError.Name = StringTable.Lookup(2488);
            this.colError.OptionsColumn.AllowEdit = false;
            this.colError.OptionsColumn.FixedWidth = true;
            this.colError.OptionsColumn.ReadOnly = true;
            this.colError.OptionsColumn.ShowCaption = false;
            this.colError.OptionsFilter.AllowAutoFilter = false;
            this.colError.OptionsFilter.AllowFilter = false;
            this.colError.ToolTip = StringTable.Lookup(2751);
            this.colError.Visible = true;
            this.colError.VisibleIndex = 5;
            this.colError.Width = 25;
            // 
            // colOper
            // 
            this.colOper.ColumnEdit = this.repositoryItemDelOper;
            this.colOper.Name = StringTable.Lookup(2683);
            this.colOper.OptionsColumn.FixedWidth = true;
            this.colOper.OptionsColumn.ShowCaption = false;
            this.colOper.OptionsFilter.AllowAutoFilter = false;
            this.colOper.OptionsFilter.AllowFilter = false;
            this.colOper.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            this.colOper.ToolTip = StringTable.Lookup(2658);
            this.colOper.Visible = true;
            this.colOper.VisibleIndex = 6;
            this.colOper.Width = 25;
            // 
            // repositoryItemDelOper
            // 
            this.repositoryItemDelOper.AutoHeight = false;
            editorButtonImageOptions2.Image = Properties.Resources.ResourceBitmap06;
            this.repositoryItemDelOper.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions2, new KeyShortcut(Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, ToolTipAnchor.Default)});
            this.repositoryItemDelOper.Name = StringTable.Lookup(2699);
            this.repositoryItemDelOper.TextEditStyle = TextEditStyles.HideTextEditor;
            this.repositoryItemDelOper.ButtonClick += new ButtonPressedEventHandler(this.rie_ButtonClick);
            // 
            // repositoryItemCancel
            // 
            this.repositoryItemCancel.AutoHeight = false;
            editorButtonImageOptions3.Image = Properties.Resources.ResourceBitmap07;
            this.repositoryItemCancel.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions3, new KeyShortcut(Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, "", null, null, ToolTipAnchor.Default)});
            this.repositoryItemCancel.Name = StringTable.Lookup(2541);
            this.repositoryItemCancel.TextEditStyle = TextEditStyles.HideTextEditor;
            this.repositoryItemCancel.ButtonClick += new ButtonPressedEventHandler(this.rie_ButtonClick1);
            // 
            // repositoryItemDelOperDisabled
            // 
            this.repositoryItemDelOperDisabled.AutoHeight = false;
            editorButtonImageOptions4.Image = Properties.Resources.ResourceBitmap06;
            this.repositoryItemDelOperDisabled.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Glyph, "", -1, false, true, false, editorButtonImageOptions4, new KeyShortcut(Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, "", null, null, ToolTipAnchor.Default)});
            this.repositoryItemDelOperDisabled.Name = StringTable.Lookup(2615);
            this.repositoryItemDelOperDisabled.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(this.gridControl_GetActiveObjectInfo);
            // 
            // ucDownloadFileFromServer
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.gridControl1);
            this.Name = StringTable.Lookup(2599);
            this.Size = new Size(553, 390);
            ((ISupportInitialize)(this.gridControl1)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemDownload)).EndInit();
            ((ISupportInitialize)(this.repositoryItemProgressBar)).EndInit();
            ((ISupportInitialize)(this.repositoryItemDelOper)).EndInit();
            ((ISupportInitialize)(this.repositoryItemCancel)).EndInit();
            ((ISupportInitialize)(this.repositoryItemDelOperDisabled)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Argument passed to the worker's StartWork for one download: the row, the server base
        /// address, the value from iMultiThreadLimit and the bCheckFilesExists flag, each stored
        /// unchanged.
        /// </summary>
        private class DownloadJob
        {
            internal DownloadItem Target;
            internal string BaseUrl;
            internal int Retries;
            internal bool Overwrite;

            internal DownloadJob(DownloadItem target, string baseUrl, int retries, bool overwrite)
            {
                Target = target;
                BaseUrl = baseUrl;
                Retries = retries;
                Overwrite = overwrite;
            }
        }
    }
}
