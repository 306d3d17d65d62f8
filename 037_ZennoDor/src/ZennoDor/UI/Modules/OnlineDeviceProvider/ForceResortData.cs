/*
 * Shows the server devices whose settings turn on data sorting in a checkable grid, and re-sorts
 * the stored binary files of the checked ones on a background task. The Load handler builds the
 * rows and starts the first run at once. The OK button starts another run over the same bound
 * array. The close button, or a confirmed form close, sets stopEvent, which the worker polls
 * between steps. The worker first stops the loaders of an installed server-info module, then for
 * each device arranges the .bin files, calls the sort handler and writes its config, passing every
 * UI change through Invoke.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using ZennoDor.UI.Extenders;
using BINParser;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
public partial class ForceResortData : XtraForm
{
    /// <summary>
    /// Root folder that holds one folder per device, named after its serial; it must be set before
    /// a run starts, because the worker builds all paths from it.
    /// </summary>
    internal string DataFolder;
    /// <summary>
    /// Supplies element nodes, serial numbers and per-element settings; it must be assigned before
    /// the form loads.
    /// </summary>
    internal IZennoDor Shell;

    [Translatable] public string str_DataChecking = "Checking data consistency...";
    [Translatable] public string str_DataSorting = "Data sorting";
    [Translatable] public string str_SortCompleted = "Sort completed";
    [Translatable] public string str_InProgress = "Sorting in progress. Cancel work?";
    [Translatable] public string str_Stopping = "Stopping...";

    /// <summary>
    /// Stop signal shared between threads: set by the close button and by a confirmed close, reset
    /// at the start of each run, and polled by the worker with 0 or 500 ms timeouts.
    /// </summary>
    private readonly ManualResetEvent stopEvent = new(false);

    public ForceResortData()
    {
        InitializeComponent();
    }

    private void init(object sender, EventArgs e)
    {
        if (this.DesignMode) return;

        this.TranslateForm();

        // Keeps only element nodes (not groups) that have a serial and whose first returned
        // settings object has sortData on; each one becomes an FRDElement row.
        GroupOrElementInfo[] nodes = Shell.GetElementNodes(ElementType.Server, Guid.Empty, true);
        var data = nodes.Where(e => e.Type == GroupNodeType.Element)
                        .Select(e => new
                        {
                            Node = e,
                            Serial = Shell.GetSerialNumber(e.GUID),
                            Settings = (DataSortSettings)Shell.GetMySettings(SettingsType.UserApp, ElementType.Server, e.GUID, InheritType.NoInheritAndDefault)[0]
                        })
                        .Where(e => e.Serial.HasValue && e.Settings.sortData)
                        .Select(e => new FRDElement(e.Node, e.Serial.Value))
                        .ToArray();

        gridControl.DataSource = null;
        gridControl.DataSource = data;
        // Lets the grid paint its rows before the background run starts.
        Application.DoEvents();

        // LongRunning because the worker blocks on waits and file I/O. The array is the task state
        // and is also the grid's data source, so the Checked marks the worker reads are the ones
        // set in the grid.
        Task.Factory.StartNew((e) => init(e), data, TaskCreationOptions.LongRunning);
    }

    private void init(object e)
    {
        this.Invoke(() => {
            // The bar's range is the number of rows, but only checked rows move it forward.
            progressBar.Maximum = ((FRDElement[])e).Length;
            progressBar.Value = 0;
            laMessage.Text = str_DataSorting;
            progressBar.Visible = laMessage.Visible = true;
            bOk.Enabled = bCheckAll.Enabled = bUncheckAll.Enabled = false;
            bCancel.Enabled = true;
            Application.DoEvents();
        });
        // Cleared here so each run starts unsignalled.
        stopEvent.Reset();

        // Shutdown other loaders before sorting data
        var module = AppBootstrap.Settings.installedModules.FirstOrDefault(e => e.Module is IServerInfo);
        if (module is not null)
        {
            if (module.Module is IServerInfo serverInfo)
            {
                var list = serverInfo.GetLoaders();
                if (list is not null)
                {
                    IServerLoader[] loaders = list.ToArray();
                    int count = loaders.Count();
                    if (loaders.Any())
                    {
                        try { this.Invoke(() => { laMessage.Text = str_Stopping; Application.DoEvents(); }); } catch { }

                        // Interlocked keeps the decrement atomic if the stop callbacks arrive on
                        // other threads.
                        foreach (var loader in loaders)
                            loader.Stop(e => Interlocked.Decrement(ref count));

                        // Until all loaders stop
                        int pause = 20; // wait max 10 seconds
                        // Waits in 500 ms slices until every loader has reported, until 20 slices
                        // (10 s) have passed, or until stopEvent is set. For example, with 3
                        // loaders and only one callback, it waits the full limit.
                        while (count > 0 && pause-- > 0 && !stopEvent.WaitOne(500))
                            ;

                        try { this.Invoke(() => { laMessage.Text = str_DataSorting; Application.DoEvents(); }); } catch { }
                    }
                }
            }
        }

        // A stop during the loader wait skips sorting entirely, but the UI is still restored
        // below.
        if (!stopEvent.WaitOne(0))
        {
            int index = 0;

            BINParser.IDataSortHandler sortHandler = new BINParser.DataSortHandler(@"FRD");

            FRDElement[] data = (FRDElement[])e;
            foreach (FRDElement element in data.Where(e => e.Checked))
            {
                try
                {
                    // The device folder is the serial as eight uppercase hex digits, e.g. serial
                    // 4660 gives 00001234.
                    string ftp_pathId = Path.Combine(this.DataFolder, element.Serial.ToString("X8"));
                    string archive_path = Path.Combine(ftp_pathId, "FRD"); // fast retrieval data
                    bool not_ex_archive;
                    // When FRD exists but holds no .bin files, the root .bin files are moved into
                    // it. If FRD already has .bin files, the root ones are not moved and are
                    // deleted below.
                    if (!(not_ex_archive = !Directory.Exists(archive_path)))
                    {
                        if (!Directory.EnumerateFiles(archive_path, "*.bin").Any())
                        {
                            foreach (string fileName in Directory.EnumerateFiles(ftp_pathId, "*.bin"))
                                File.Move(fileName, Path.Combine(archive_path, Path.GetFileName(fileName)));
                        }
                    }
                    if (not_ex_archive)
                        Directory.CreateDirectory(archive_path);
                    // delete
                    foreach (string fileName in Directory.EnumerateFiles(ftp_pathId, "*.bin"))
                        File.Delete(fileName);

                    // The last argument is the greatest file name in FRD in descending string
                    // order, or null when FRD has no .bin files.
                    sortHandler.ResortBinariesAll(
                        element.Serial,
                        ftp_pathId,
                        archive_path,
                        Directory.EnumerateFiles(archive_path, "*.bin")
                                 .OrderByDescending(e => e).FirstOrDefault());

                    element.WriteConfig(ftp_pathId, archive_path);

                    // index is tested before it is incremented, so the grid and bar refresh after
                    // the 1st, 4th, 7th… checked device, with the bar set to the number done.
                    if (index++ % 3 == 0)
                    {
                        try
                        {
                            this.Invoke(() => {
                                gridControl.RefreshDataSource();
                                progressBar.Value = index;
                                Application.DoEvents();
                            }); }
                        catch { }
                    }
                    // A stop is honoured only between devices; a device's sort is never
                    // interrupted.
                    if (stopEvent.WaitOne(0))
                        break;
                }
                catch (Exception exc)
                {
                    // A failure on one device is logged and the loop moves on to the next.
                    GlobalSettings.LogWarn(@"Error when sort data for " + element.Serial.ToString(), exc);
                }
            }
        }

        // Invoke failures, such as a form that is already disposed, are swallowed so the task ends
        // quietly.
        try {
            this.Invoke(() => {
                progressBar.Visible = laMessage.Visible = false;
                bOk.Enabled = bCheckAll.Enabled = bUncheckAll.Enabled = true;
                bCancel.Enabled = false;
                laMessage.Text = "";
            }); }
        catch { }
    }

    /// <summary>
    /// Wired to the close button; it only signals the worker, which stops after the current device.
    /// </summary>
    private void bok_Click(object sender, EventArgs e)
    {
        stopEvent.Set();
        Thread.Sleep(0);
    }

    /// <summary>
    /// Reruns the worker over the array bound to the grid, using the current check marks.
    /// </summary>
    private void progress_Start(object sender, EventArgs e)
    {
        stopEvent.Reset();
        var data = gridControl.DataSource as FRDElement[];
        Task.Factory.StartNew((e) => init(e), data, TaskCreationOptions.LongRunning);
    }

    /// <summary>Draw rows</summary>
    private void AOTGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
        // The focused row keeps the grid's default colours; negative handles are not data rows.
        int rowHandle = e.RowHandle;
        int focusedRowHandle = gridView.FocusedRowHandle;
        if (rowHandle == focusedRowHandle) return;
        if (e.RowHandle < 0) return;

        FRDElement data = gridView.GetRow(e.RowHandle) as FRDElement;
        // Zero values in the two file-count and two data columns are drawn in silver.
        if (e.Column == colModbusFiles)
        {
            // UFiles
            if (data.UFiles == 0)
            {
                e.Appearance.ForeColor = Color.Silver;
                return;
            }
        }
        if (e.Column == colScadaFiles)
        {
            // SFiles
            if (data.SFiles == 0)
            {
                e.Appearance.ForeColor = Color.Silver;
                return;
            }
        }
        if (e.Column == colModbusData)
        {
            // UData
            if (data.UData == 0d)
            {
                e.Appearance.ForeColor = Color.Silver;
                return;
            }
        }
        if (e.Column == colScadaData)
        {
            // SData
            if (data.SData == 0d)
            {
                e.Appearance.ForeColor = Color.Silver;
                return;
            }
        }
    }

    private void OnlineDeviceProviderModLogSheet_FormClosing(object sender, FormClosingEventArgs e)
    {
        // bCancel is enabled only while a run is active, so an idle form closes without asking.
        if (!bCancel.Enabled) return;

        // Answering No keeps the form open and the run going; Yes lets the form close and signals
        // the worker to stop.
        e.Cancel = System.Windows.Forms.DialogResult.No == XtraMessageBox.Show(this.str_InProgress, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

        if (!e.Cancel)
        {
            // send stop event
            stopEvent.Set();
            Thread.Sleep(0);
        }
    }

}
}
