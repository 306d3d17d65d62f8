/*
 * A panel that lets the user pick a report from a tree lookup, builds it in the background and
 * shows the result in a FastReport preview. The shell's settings events restore and save the
 * selected report ID and the option checkboxes. Every option change, a new report source or the
 * panel becoming visible calls btnPrepareAsync. If a build is already running, btnPrepareAsync
 * cancels it and sets TaskStop, and the completion handler then starts a fresh build. The report
 * source fields are written by SetReportSource and reset by ClearReportSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Drawing;
using FastReport;
using FastReport.Dialog;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using AutoGraphReports.UI;
namespace AutoGraphReports.UI;

public partial class OperativeReportPanel : ModuleControl
{
    /// <summary>
    /// Raised after the template designer closes, carrying the ID of the report that was edited.
    /// </summary>
    public event ReportTemplateWasChangedDelegate ReportTemplateWasChanged;

    /// <summary>
    /// Used to ask whether the panel is visible before building, and to save and restore the active
    /// panel around showing a prepared report.
    /// </summary>
    internal GarraTix.UI.IZennoDor shell;

    /// <summary>
    /// Set on load as both caption and tooltip of lookup button 1, the Ellipsis button.
    /// </summary>
    [Translatable]
    public static string str_EditTemplate;
    [Translatable]
    public static string str_Clear;
    [Translatable]
    public static string str_ReportNotFound;
    [Translatable]
    public static string str_FailedToLoadTemplate;

    #region Parametry kolorów

    /// <summary>
    /// The Report pair colours the focused node and the Group pair colours all other nodes,
    /// whatever the item's IsGroup value; FastRep items get green and Builtin, PTab and MRGV items
    /// get orange.
    /// </summary>
    Color ColorGroupFG = Color.Green;
    Color ColorReportFG = Color.Green;
    Color ColorDefaultGroupFG = Color.Orange;
    Color ColorDefaultReportFG = Color.Orange;

    #endregion

    /// <summary>
    /// Report source state: written together by SetReportSource and reset together by
    /// ClearReportSource.
    /// </summary>
    private Guid rptid = Guid.Empty;
    private SourceInfo rpsrc = null;
    private ReportTimeSpan rpTime = ReportTimeSpan.Empty;
    private bool rpIsGroupReport = false;
    /// <summary>
    /// Visible operative report IDs taken from the restored settings and passed to ReportsList.
    /// </summary>
    private List<string> LastVisibleRptList = null;
    /// <summary>
    /// Set when a rebuild is requested while the worker is busy; the completion handler then skips
    /// showing the stale result, clears the flag and starts again.
    /// </summary>
    private bool TaskStop = false;

    #region Konstruktory
    public OperativeReportPanel()
        : base()
    {
        InitializeComponent();
    }
    #endregion

    /// <summary>
    /// Button indices follow InitializeComponent: 0 is Combo, 1 is Ellipsis, 2 is Delete. The
    /// ReportsList subscription keeps the lookup in step with later changes to the list.
    /// </summary>
    private void ucRPTControlPanel_Load(object sender, EventArgs e)
    {
        lueReportName.Properties.Buttons[1].ToolTip = lueReportName.Properties.Buttons[1].Caption = str_EditTemplate;
        lueReportName.Properties.Buttons[2].ToolTip = lueReportName.Properties.Buttons[2].Caption = str_Clear;
        ReportsList.OnChangeReportsList += RefreshReportsList;
        lueReportName.Properties.TreeList.CustomDrawNodeCell += lueReportName_CustomDrawNodeCell;
        lueReportName.Properties.TreeList.GetStateImage += lueReportName_CustomDrawNodeImages;
        lueReportName.Properties.TreeList.CustomColumnSort += treeListLookUpEdit1TreeList_CustomColumnSort;
    }

    /// <summary>
    /// Orders items by four keys in turn: Builtin before any other type, then non-FastRep before
    /// FastRep, then groups before single reports, then NumCompare on names. Example: two FastRep
    /// items where only the first is a group give 1-1=0, then 1-1=0, then 0-1=-1, so the group
    /// sorts first. If either row is not a ReportItem, e.Result is left unchanged.
    /// </summary>
    private void treeListLookUpEdit1TreeList_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
    {
        ReportItem item1 = e.RowObject1 as ReportItem;
        ReportItem item2 = e.RowObject2 as ReportItem;
        if (item1 == null || item2 == null)
            return;
        int res = (item1.reportType != ReportType.Builtin ? 1 : 0) - (item2.reportType != ReportType.Builtin ? 1 : 0);
        if (res == 0)
            res = (item1.reportType == ReportType.FastRep ? 1 : 0) - (item2.reportType == ReportType.FastRep ? 1 : 0);
        if (res == 0)
            res = (item1.IsGroup ? 0 : 1) - (item2.IsGroup ? 0 : 1);
        if (res == 0)
            res = item1.ReportName.NumCompare(item2.ReportName);
        e.Result = res;
    }

    /// <summary>
    /// Wired to GetControlSettings to restore state from ViewSettings. Each control's change
    /// handler is detached while its value is set, so that restoring does not start several builds.
    /// numPrintTrip.Enabled is set by hand because chkPrintTrip_CheckedChanged did not run.
    /// </summary>
    private void lueReportName_CustomControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
    {
        if (!(e.SettingsObject is ViewSettings stgs))
            return;
        LastVisibleRptList = stgs.OperativeVisibleList;
        ReportsList.SetOperativeReportsVisibility(LastVisibleRptList);
        lueReportName.EditValueChanged -= lueReportName_EditValueChanged;
        lueReportName.EditValue = stgs.LastOperativeReportID;
        lueReportName.EditValueChanged += lueReportName_EditValueChanged;
        chkPrintTrip.CheckedChanged -= chkPrintTrip_CheckedChanged;
        chkPrintTrip.Checked = stgs.OperativeTripsSeparate;
        chkPrintTrip.CheckedChanged += chkPrintTrip_CheckedChanged;
        numPrintTrip.Enabled = chkPrintTrip.Checked;
        numPrintTrip.EditValueChanged -= numPrintTrip_EditValueChanged;
        // SpinEdit holds its value as a boxed decimal, and the save path unboxes it as decimal
        // before casting to int, so it must stay decimal here.
        numPrintTrip.EditValue = (decimal)stgs.OperativeTripsSeparateIndex;
        numPrintTrip.EditValueChanged += numPrintTrip_EditValueChanged;
        chkMaps.CheckedChanged -= chkMaps_CheckedChanged;
        chkMaps.Checked = stgs.OperativeLoadMaps;
        chkMaps.CheckedChanged += chkMaps_CheckedChanged;
        RefreshReportsList();
    }

    /// <summary>
    /// Wired to SetControlSettings. It writes the current selection and options back into
    /// ViewSettings.
    /// </summary>
    private void ucRPTControlPanel_SetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
    {
        if (!(e.SettingsObject is ViewSettings stgs))
            return;
        stgs.LastOperativeReportID = lueReportName.EditValue as string;
        stgs.OperativeTripsSeparate = chkPrintTrip.Checked;
        stgs.OperativeTripsSeparateIndex = (int)(decimal)numPrintTrip.EditValue;
        stgs.OperativeLoadMaps = chkMaps.Checked;
    }

    /// <summary>
    /// Shows only operative reports, or the whole list if none are marked operative. Setting
    /// DataSource to null first forces the lookup to rebind. If no item carries the previously
    /// selected ID, the selection and the preview are cleared; otherwise the ID is assigned again.
    /// </summary>
    public void RefreshReportsList(int type = 0)
    {
        string selecteditem = string.Empty;
        if (lueReportName.EditValue != null)
            selecteditem = (string)lueReportName.EditValue;
        List<ReportItem> precheck = ReportsList.reports.Where(x => x.IsOperativeReport).ToList();
        if (precheck.Count == 0)
            precheck = ReportsList.reports;
        lueReportName.Properties.DataSource = null;
        lueReportName.Properties.DataSource = precheck;
        if (precheck.FirstOrDefault(x => x.ReportID == selecteditem) == null)
        {
            lueReportName.EditValue = null;
            ClearPreview();
        }
        else if (!string.IsNullOrEmpty(selecteditem))
            lueReportName.EditValue = selecteditem;
    }

    /// <summary>
    /// The item is found by the node's ReportID cell, and only cells in the name column are
    /// recoloured.
    /// </summary>
    private void lueReportName_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
    {
        TreeList tl = sender as TreeList;
        ReportItem item = ReportsList.GetItemByID((string)e.Node.GetValue(colReportID));
        if (item == null || e.Column != colReportName)
            return;
        if (e.Node == tl.FocusedNode)
        {
            if (item.reportType == ReportType.FastRep)
                e.Appearance.ForeColor = ColorReportFG;
            else if (item.reportType == ReportType.Builtin || item.reportType == ReportType.PTab || item.reportType == ReportType.MRGV)
                e.Appearance.ForeColor = ColorDefaultReportFG;
        }
        else
        {
            if (item.reportType == ReportType.FastRep)
                e.Appearance.ForeColor = ColorGroupFG;
            else if (item.reportType == ReportType.Builtin || item.reportType == ReportType.PTab || item.reportType == ReportType.MRGV)
                e.Appearance.ForeColor = ColorDefaultGroupFG;
        }
    }

    /// <summary>
    /// The indices match the order of svgImageCollection: 0 group, 1 groupFastReport, 2 report, 3
    /// reportFastReport.
    /// </summary>
    private void lueReportName_CustomDrawNodeImages(object sender, GetStateImageEventArgs e)
    {
        ReportItem item = ReportsList.GetItemByID((string)e.Node.GetValue(colReportID));
        if (item == null)
            return;
        if (item.IsGroup)
        {
            if (item.reportType == ReportType.FastRep)
                e.NodeImageIndex = 1;
            else
                e.NodeImageIndex = 0;
        }
        else if (item.reportType == ReportType.FastRep)
        {
            e.NodeImageIndex = 3;
        }
        else e.NodeImageIndex = 2;
    }

    public void ReloadReport(string ReportID)
    {
        // Only a report that is currently selected is rebuilt; reloads for other PelriMex are ignored.
        if (lueReportName.EditValue != null && (string)lueReportName.EditValue == ReportID)
        {
            btnPrepareAsync();
        }
    }

    /// <summary>
    /// A null settings object leaves the preview bars and the edit-template button as they are.
    /// </summary>
    public void SetBarSettings(ModComSettings settings)
    {
        if (settings == null)
            return;
        FRReportControl.ToolbarVisible = settings.ShowMenuBar;
        FRReportControl.StatusbarVisible = settings.ShowToolBar;
        lueReportName.Properties.Buttons[1].Visible = settings.ShowEditTemplateButton;
    }
    /// <summary>
    /// Stores the source and builds at once only if the shell reports the panel as visible.
    /// Otherwise the build waits for OnControlPanelVisibleChanged.
    /// </summary>
    internal void SetReportSource(Guid RptID, SourceInfo info, ReportTimeSpan TimeSpan)
    {
        rptid = RptID;
        rpsrc = info;
        rpTime = TimeSpan;
        rpIsGroupReport = true;
        if (shell.GetPanelVisibility(1, true))
            btnPrepareAsync();
    }


    /// <summary>
    /// Resets every source field to its empty value and blanks the preview, without starting a
    /// build.
    /// </summary>
    internal void ClearReportSource()
    {
        rptid = Guid.Empty;
        rpsrc = null;
        rpTime = ReportTimeSpan.Empty;
        rpIsGroupReport = false;
        ClearPreview();
    }

    /// <summary>
    /// Hides the outline as well, so no tree from the previous report stays on screen.
    /// </summary>
    private void ClearPreview()
    {
        FRReportControl.Clear();
        FRReportControl.OutlineVisible = false;
    }

    /// <summary>
    /// Runs on the worker thread.
    /// </summary>
    private void btnPrepare_DoWork(object sender, DoWorkEventArgs e)
    {
        materialPrepare();
    }
    /// <summary>
    /// Passes progress to the worker so that ProgressChanged is raised on the UI thread.
    /// </summary>
    void btnPrepare_ReportProgress(int progress_value, object userState)
    {
        btnPrepare.ReportProgress(progress_value, userState);
    }

    /// <summary>
    /// GroupReportProgressInfo maps the percentage onto 0..1000, which matches progressBarControl's
    /// Maximum of 1000. Any other userState resets the bar to 0.
    /// </summary>
    private void btnPrepare_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        GroupReportProgressInfo info = e.UserState as GroupReportProgressInfo;
        progressBarControl.Position = (info != null ? info.getProgressPosition(e.ProgressPercentage, 1000) : 0);
    }

    /// <summary>
    /// Runs on the UI thread. The report is prepared with the worker's cancellation token and is
    /// shown only if it was not aborted and no restart is pending. The cursor, progress bar and
    /// ShowProgress flag are always reset, and a pending restart then builds again with the latest
    /// settings.
    /// </summary>
    private void btnPrepare_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        FastReport.Report report = currReport;
        CancellationToken cancelToken = btnPrepare.CancellationToken;
        AutoGRAPHReports.ReportCoreGenerator.PrepareReport(report, cancelToken);
        if (!currReport.Aborted && !TaskStop)
        {
            if (currReport.PreparedPages != null)
            {
                shell.SaveActivePanel();
                currReport.Preview = FRReportControl;
                currReport.ShowPrepared();
                FRReportControl.ZoomPageWidth();
                shell.RestoreActivePanel();
            }
        }
        stgsDeskReport.ReportSettings.ShowProgress = true;
        this.Cursor = Cursors.Default;
        progressBarControl.Position = 0;
        progressBarControl.Visible = false;
        if (TaskStop)
        {
            TaskStop = false;
            btnPrepareAsync();
        }
    }

    private void ucRPTControlPanel_OnControlPanelVisibleChanged(object sender, EventArgs e)
    {
        if (shell.GetPanelVisibility(1, true))
            btnPrepareAsync();
    }


    /// <summary>
    /// Hides only the first dialog page, because the loop breaks after one. It then makes sure the
    /// script references include System.Windows.Forms.dll and System.dll, prepares the report and
    /// invokes OnStartReport with two null arguments; exceptions from both steps are ignored.
    /// </summary>
    private void PrepareReport(FastReport.Report rpt)
    {
        if (rpt != null && rpt.HasDialogs)
        {
            foreach (var item in rpt.AllObjects.OfType<DialogPage>().Select(x => x))
            {
                item.Visible = false;
                break;
            }
            try
            {
                List<string> references = rpt.ReferencedAssemblies.ToList();
                if (!references.Contains("System.Windows.Forms.dll"))
                {
                    references.Add("System.Windows.Forms.dll");
                }
                if (!references.Contains("System.dll"))
                {
                    references.Add("System.dll");
                }
                rpt.ReferencedAssemblies = references.ToArray();
                if (rpt.HasDialogs)
                    rpt.Prepare();
            } catch (Exception ex)
            {

            }
            try
            {
                rpt.InvokeEvent("OnStartReport", new object[2]);
            } catch (Exception ex) { }
        }
    }

    /// <summary>
    /// While busy, this cancels the worker, aborts a running report and sets TaskStop, then returns
    /// without starting anything; the completion handler starts the next build. When idle, it shows
    /// the wait cursor and the progress bar and starts the worker.
    /// </summary>
    private void btnPrepareAsync()
    {
        if (btnPrepare.IsBusy)
        {
            btnPrepare.CancelAsync();
            if (currReport != null && currReport.IsRunning)
                currReport.Abort();
            TaskStop = true;
            return;
        }
        TaskStop = false;
        this.Cursor = Cursors.WaitCursor;
        progressBarControl.Position = 0;
        progressBarControl.Visible = true;
        btnPrepare.RunWorkerAsync();
    }

    /// <summary>
    /// Each option handler below rebuilds the report so the preview matches the new setting.
    /// </summary>
    private void numPrintTrip_EditValueChanged(object sender, EventArgs e)
    {
        btnPrepareAsync();
    }

    private void chkPrintTrip_CheckedChanged(object sender, EventArgs e)
    {
        numPrintTrip.Enabled = chkPrintTrip.Checked;
        btnPrepareAsync();
    }

    private void chkMaps_CheckedChanged(object sender, EventArgs e)
    {
        btnPrepareAsync();
    }

    private void lueReportName_EditValueChanged(object sender, EventArgs e)
    {
        btnPrepareAsync();
    }

    /// <summary>
    /// The Ellipsis button opens the designer only for a selected FastRep item that is not a group,
    /// and only when LoadReportTemplate returns null. Once the designer returns, the change event
    /// is raised and the report is rebuilt. The Delete button sets EditValue to null, which raises
    /// EditValueChanged, and then blanks the preview.
    /// </summary>
    private void lueReportName_ButtonPressed(object sender, ButtonPressedEventArgs e)
    {
        if (e.Button.Kind == ButtonPredefines.Combo)
            return;
        if (e.Button.Kind == ButtonPredefines.Ellipsis)
        {
            FastReport.Report rptStnds = new FastReport.Report();
            string edi = lueReportName.EditValue as string;
            if (!string.IsNullOrEmpty(edi))
            {
                ReportItem cs = ReportsList.GetItemByID(edi);
                if (cs != null && !cs.IsGroup)
                {
                    if (cs.reportType != ReportType.FastRep)
                        return;
                    if (LoadReportTemplate(rptStnds, edi) == null)
                    {
                        rptStnds.SetParameterValue("EditorMode", true);
                    } else return;
                } else return;
                rptStnds.SetParameterValue("StartDate", rpTime.startDateTime);
                rptStnds.SetParameterValue("EndDate", rpTime.endDateTime);
                List<string> references = rptStnds.ReferencedAssemblies.ToList();
                if (!references.Contains("System.Windows.Forms.dll"))
                {
                    references.Add("System.Windows.Forms.dll");
                }

                if (!references.Contains("System.dll"))
                {
                    references.Add("System.dll");
                }
                rptStnds.ReferencedAssemblies = references.ToArray();
                // Passing true opens the designer modally, so the lines below run only after it
                // closes.
                rptStnds.Design(true);
                if (ReportTemplateWasChanged != null)
                    ReportTemplateWasChanged(this, cs.ReportID);
                btnPrepareAsync();
            }
        }
        else if (e.Button.Kind == ButtonPredefines.Delete)
        {
            lueReportName.EditValue = null;
            ClearPreview();
        }
    }
    /// <summary>
    /// components owns the SVG image collection created with it in InitializeComponent.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires events. GetControlSettings is handled by
    /// lueReportName_CustomControlSettings and SetControlSettings by
    /// ucRPTControlPanel_SetControlSettings.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperativeReportPanel));
        DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
        FastReport.Design.DesignerSettings designerSettings1 = new FastReport.Design.DesignerSettings();
        FastReport.Design.DesignerRestrictions designerRestrictions1 = new FastReport.Design.DesignerRestrictions();
        FastReport.Export.Email.EmailSettings emailSettings1 = new FastReport.Export.Email.EmailSettings();
        FastReport.PreviewSettings previewSettings1 = new FastReport.PreviewSettings();
        FastReport.ReportSettings reportSettings1 = new FastReport.ReportSettings();
        this.FRReportControl = new FastReport.Preview.PreviewControl();
        this.currReport = new FastReport.Report();
        this.cpControlPanel = new DevExpress.XtraEditors.PanelControl();
        this.numPrintTrip = new DevExpress.XtraEditors.SpinEdit();
        this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
        this.chkMaps = new DevExpress.XtraEditors.CheckEdit();
        this.chkPrintTrip = new DevExpress.XtraEditors.CheckEdit();
        this.lblReportName = new DevExpress.XtraEditors.LabelControl();
        this.lueReportName = new DevExpress.XtraEditors.TreeListLookUpEdit();
        this.treeListLookUpEdit1TreeList = new DevExpress.XtraTreeList.TreeList();
        this.colReportID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.colReportName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.svgImageCollection = new DevExpress.Utils.SvgImageCollection(this.components);
        this.btnPrepare = new GarraTix.UI.BackgroundWorkerWithToken();
        this.stgsDeskReport = new FastReport.EnvironmentSettings();
        ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.currReport)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cpControlPanel)).BeginInit();
        this.cpControlPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numPrintTrip.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkMaps.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkPrintTrip.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lueReportName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection)).BeginInit();
        this.SuspendLayout();
        // 
        // FRReportControl
        // 
        this.FRReportControl.BackColor = System.Drawing.SystemColors.AppWorkspace;
        this.FRReportControl.Buttons = ((FastReport.PreviewButtons)((((((((((FastReport.PreviewButtons.Print | FastReport.PreviewButtons.Open)
            | FastReport.PreviewButtons.Save)
            | FastReport.PreviewButtons.Email)
            | FastReport.PreviewButtons.Find)
            | FastReport.PreviewButtons.Zoom)
            | FastReport.PreviewButtons.PageSetup)
            | FastReport.PreviewButtons.Watermark)
            | FastReport.PreviewButtons.Navigator))));
        this.FRReportControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.FRReportControl.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.FRReportControl.Location = new System.Drawing.Point(0, 60);
        this.FRReportControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.FRReportControl.Name = "FRReportControl";
        this.FRReportControl.PageOffset = new System.Drawing.Point(10, 10);
        this.FRReportControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.FRReportControl.SaveInitialDirectory = null;
        this.FRReportControl.Size = new System.Drawing.Size(590, 408);
        this.FRReportControl.TabIndex = 0;
        this.FRReportControl.UIStyle = FastReport.Utils.UIStyle.Office2007Silver;
        // 
        // currReport
        // 
        this.currReport.NeedRefresh = false;
        this.currReport.ReportResourceString = resources.GetString("currReport.ReportResourceString");
        this.currReport.Tag = null;
        // 
        // cpControlPanel
        // 
        this.cpControlPanel.Controls.Add(this.numPrintTrip);
        this.cpControlPanel.Controls.Add(this.progressBarControl);
        this.cpControlPanel.Controls.Add(this.chkMaps);
        this.cpControlPanel.Controls.Add(this.chkPrintTrip);
        this.cpControlPanel.Controls.Add(this.lblReportName);
        this.cpControlPanel.Controls.Add(this.lueReportName);
        this.cpControlPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.cpControlPanel.Location = new System.Drawing.Point(0, 0);
        this.cpControlPanel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.cpControlPanel.Name = "cpControlPanel";
        this.cpControlPanel.Size = new System.Drawing.Size(590, 60);
        this.cpControlPanel.TabIndex = 1;
        // 
        // numPrintTrip
        // 
        this.numPrintTrip.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
        this.numPrintTrip.Enabled = false;
        this.numPrintTrip.Location = new System.Drawing.Point(253, 32);
        this.numPrintTrip.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.numPrintTrip.Name = "numPrintTrip";
        this.numPrintTrip.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.numPrintTrip.Properties.IsFloatValue = false;
        this.numPrintTrip.Properties.Mask.EditMask = "d";
        this.numPrintTrip.Properties.MaxValue = new decimal(new int[] { 10, 0, 0, 0 });
        this.numPrintTrip.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        this.numPrintTrip.Properties.NullText = "1";
        this.numPrintTrip.Size = new System.Drawing.Size(79, 20);
        this.numPrintTrip.TabIndex = 20;
        this.numPrintTrip.EditValueChanged += new System.EventHandler(this.numPrintTrip_EditValueChanged);
        // 
        // progressBarControl
        // 
        this.progressBarControl.Location = new System.Drawing.Point(340, 7);
        this.progressBarControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.progressBarControl.Name = "progressBarControl";
        this.progressBarControl.Properties.Maximum = 1000;
        this.progressBarControl.Size = new System.Drawing.Size(152, 21);
        this.progressBarControl.TabIndex = 19;
        // 
        // chkMaps
        // 
        this.chkMaps.Location = new System.Drawing.Point(340, 32);
        this.chkMaps.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.chkMaps.Name = "chkMaps";
        this.chkMaps.Properties.Caption = "Load maps";
        this.chkMaps.Size = new System.Drawing.Size(160, 20);
        this.chkMaps.TabIndex = 18;
        this.chkMaps.CheckedChanged += new System.EventHandler(this.chkMaps_CheckedChanged);
        // 
        // chkPrintTrip
        // 
        this.chkPrintTrip.Location = new System.Drawing.Point(6, 32);
        this.chkPrintTrip.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.chkPrintTrip.Name = "chkPrintTrip";
        this.chkPrintTrip.Properties.Caption = "Separate trips";
        this.chkPrintTrip.Size = new System.Drawing.Size(240, 20);
        this.chkPrintTrip.TabIndex = 17;
        this.chkPrintTrip.CheckedChanged += new System.EventHandler(this.chkPrintTrip_CheckedChanged);
        // 
        // lblReportName
        // 
        this.lblReportName.Location = new System.Drawing.Point(6, 9);
        this.lblReportName.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.lblReportName.Name = "lblReportName";
        this.lblReportName.Size = new System.Drawing.Size(37, 13);
        this.lblReportName.TabIndex = 1;
        this.lblReportName.Text = "Report:";
        // 
        // lueReportName
        // 
        this.lueReportName.Location = new System.Drawing.Point(80, 6);
        this.lueReportName.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.lueReportName.Name = "lueReportName";
        this.lueReportName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, false, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "Edit template", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "Clear", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
        this.lueReportName.Properties.DisplayMember = "ReportName";
        this.lueReportName.Properties.KeyMember = "ReportID";
        this.lueReportName.Properties.NullText = "";
        this.lueReportName.Properties.ShowFooter = false;
        this.lueReportName.Properties.TreeList = this.treeListLookUpEdit1TreeList;
        this.lueReportName.Properties.ValueMember = "ReportID";
        this.lueReportName.Size = new System.Drawing.Size(252, 20);
        this.lueReportName.TabIndex = 0;
        this.lueReportName.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lueReportName_ButtonPressed);
        this.lueReportName.EditValueChanged += new System.EventHandler(this.lueReportName_EditValueChanged);
        // 
        // treeListLookUpEdit1TreeList
        // 
        this.treeListLookUpEdit1TreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colReportID,
            this.colReportName});
        this.treeListLookUpEdit1TreeList.KeyFieldName = "ReportID";
        this.treeListLookUpEdit1TreeList.Location = new System.Drawing.Point(0, 0);
        this.treeListLookUpEdit1TreeList.MinWidth = 23;
        this.treeListLookUpEdit1TreeList.Name = "treeListLookUpEdit1TreeList";
        this.treeListLookUpEdit1TreeList.OptionsBehavior.AutoChangeParent = false;
        this.treeListLookUpEdit1TreeList.OptionsBehavior.AutoPopulateColumns = false;
        this.treeListLookUpEdit1TreeList.OptionsBehavior.Editable = false;
        this.treeListLookUpEdit1TreeList.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
        this.treeListLookUpEdit1TreeList.OptionsBehavior.ReadOnly = true;
        this.treeListLookUpEdit1TreeList.OptionsCustomization.AllowBandMoving = false;
        this.treeListLookUpEdit1TreeList.OptionsCustomization.AllowBandResizing = false;
        this.treeListLookUpEdit1TreeList.OptionsCustomization.AllowColumnMoving = false;
        this.treeListLookUpEdit1TreeList.OptionsCustomization.AllowColumnResizing = false;
        this.treeListLookUpEdit1TreeList.OptionsCustomization.AllowQuickHideColumns = false;
        this.treeListLookUpEdit1TreeList.OptionsCustomization.ShowBandsInCustomizationForm = false;
        this.treeListLookUpEdit1TreeList.OptionsLayout.AddNewColumns = false;
        this.treeListLookUpEdit1TreeList.OptionsMenu.EnableColumnMenu = false;
        this.treeListLookUpEdit1TreeList.OptionsMenu.EnableFooterMenu = false;
        this.treeListLookUpEdit1TreeList.OptionsMenu.ShowAutoFilterRowItem = false;
        this.treeListLookUpEdit1TreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.treeListLookUpEdit1TreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
        this.treeListLookUpEdit1TreeList.OptionsView.ShowColumns = false;
        this.treeListLookUpEdit1TreeList.OptionsView.ShowHorzLines = false;
        this.treeListLookUpEdit1TreeList.OptionsView.ShowIndentAsRowStyle = true;
        this.treeListLookUpEdit1TreeList.OptionsView.ShowIndicator = false;
        this.treeListLookUpEdit1TreeList.OptionsView.ShowVertLines = false;
        this.treeListLookUpEdit1TreeList.Size = new System.Drawing.Size(400, 200);
        this.treeListLookUpEdit1TreeList.StateImageList = this.svgImageCollection;
        this.treeListLookUpEdit1TreeList.TabIndex = 0;
        this.treeListLookUpEdit1TreeList.TreeLevelWidth = 21;
        // 
        // colReportID
        // 
        this.colReportID.Caption = "ReportID";
        this.colReportID.FieldName = "ReportID";
        this.colReportID.Name = "colReportID";
        // 
        // colReportName
        // 
        this.colReportName.Caption = "ReportName";
        this.colReportName.FieldName = "ReportName";
        this.colReportName.MinWidth = 23;
        this.colReportName.Name = "colReportName";
        this.colReportName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        this.colReportName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
        this.colReportName.Visible = true;
        this.colReportName.VisibleIndex = 0;
        this.colReportName.Width = 87;
        // 
        // svgImageCollection
        // 
        this.svgImageCollection.Add("group", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.group"))));
        this.svgImageCollection.Add("groupFastReport", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.groupFastReport"))));
        this.svgImageCollection.Add("report", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.report"))));
        this.svgImageCollection.Add("reportFastReport", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollection.reportFastReport"))));
        // 
        // btnPrepare
        // 
        this.btnPrepare.WorkerReportsProgress = true;
        this.btnPrepare.WorkerSupportsCancellation = true;
        this.btnPrepare.DoWork += new System.ComponentModel.DoWorkEventHandler(this.btnPrepare_DoWork);
        this.btnPrepare.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.btnPrepare_ProgressChanged);
        this.btnPrepare.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.btnPrepare_RunWorkerCompleted);
        // 
        // stgsDeskReport
        // 
        designerSettings1.ApplicationConnection = null;
        designerSettings1.DefaultFont = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        designerSettings1.Icon = null;
        designerSettings1.Restrictions = designerRestrictions1;
        designerSettings1.ShowInTaskbar = true;
        designerSettings1.Text = "";
        this.stgsDeskReport.DesignerSettings = designerSettings1;
        emailSettings1.Address = "";
        emailSettings1.Host = "";
        emailSettings1.MessageTemplate = "";
        emailSettings1.Name = "";
        emailSettings1.Password = "";
        emailSettings1.UserName = "";
        this.stgsDeskReport.EmailSettings = emailSettings1;
        previewSettings1.Buttons = ((FastReport.PreviewButtons)((((((((((((FastReport.PreviewButtons.Print | FastReport.PreviewButtons.Open)
            | FastReport.PreviewButtons.Save)
            | FastReport.PreviewButtons.Email)
            | FastReport.PreviewButtons.Find)
            | FastReport.PreviewButtons.Zoom)
            | FastReport.PreviewButtons.Outline)
            | FastReport.PreviewButtons.Edit)
            | FastReport.PreviewButtons.Watermark)
            | FastReport.PreviewButtons.Navigator)
            | FastReport.PreviewButtons.Close))));
        previewSettings1.Icon = ((System.Drawing.Icon)(resources.GetObject("stgsDeskReport.PreviewSettings.Icon")));
        previewSettings1.SaveInitialDirectory = null;
        previewSettings1.ShowInTaskbar = true;
        previewSettings1.Text = "";
        this.stgsDeskReport.PreviewSettings = previewSettings1;
        reportSettings1.ImageLocationRoot = null;
        this.stgsDeskReport.ReportSettings = reportSettings1;
        this.stgsDeskReport.UIStyle = FastReport.Utils.UIStyle.Office2007Silver;
        // 
        // OperativeReportPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.Controls.Add(this.FRReportControl);
        this.Controls.Add(this.cpControlPanel);
        this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.Name = "OperativeReportPanel";
        this.Size = new System.Drawing.Size(590, 468);
        this.Text = "Operative reports";
        this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ucRPTControlPanel_SetControlSettings);
        this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.lueReportName_CustomControlSettings);
        this.OnControlPanelVisibleChanged += new GarraTix.OnControlPanelVisibleChangedEventHandler(this.ucRPTControlPanel_OnControlPanelVisibleChanged);
        this.Load += new System.EventHandler(this.ucRPTControlPanel_Load);
        ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.currReport)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cpControlPanel)).EndInit();
        this.cpControlPanel.ResumeLayout(false);
        this.cpControlPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.numPrintTrip.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkMaps.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkPrintTrip.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lueReportName.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.treeListLookUpEdit1TreeList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection)).EndInit();
        this.ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components;
    private FastReport.Preview.PreviewControl FRReportControl;
    /// <summary>
    /// The one report instance that is prepared by the worker, shown in FRReportControl and aborted
    /// on restart.
    /// </summary>
    private FastReport.Report currReport;
    private DevExpress.XtraEditors.PanelControl cpControlPanel;
    private DevExpress.XtraEditors.LabelControl lblReportName;
    private DevExpress.XtraEditors.TreeListLookUpEdit lueReportName;
    private DevExpress.XtraTreeList.TreeList treeListLookUpEdit1TreeList;
    private DevExpress.XtraTreeList.Columns.TreeListColumn colReportName;
    private DevExpress.XtraEditors.CheckEdit chkMaps;
    private DevExpress.XtraEditors.CheckEdit chkPrintTrip;
    /// <summary>
    /// A background worker with a cancellation token, not a button; it drives DoWork,
    /// ProgressChanged and RunWorkerCompleted.
    /// </summary>
    private GarraTix.UI.BackgroundWorkerWithToken btnPrepare;
    private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
    private FastReport.EnvironmentSettings stgsDeskReport;
    /// <summary>
    /// Whole numbers from 1 to 10, stored as decimal.
    /// </summary>
    private DevExpress.XtraEditors.SpinEdit numPrintTrip;
    private DevExpress.XtraTreeList.Columns.TreeListColumn colReportID;
    private DevExpress.Utils.SvgImageCollection svgImageCollection;
}
