/*
 * Lets the user pick a report template from a tree lookup and builds it with FastReport for one
 * object, source and time span, showing the prepared pages in an embedded preview. UpdateSource,
 * the lookup, both check boxes and panel visibility changes all lead to RebuildReport.
 * RebuildReport starts the BackgroundWorker, whose DoWork runs BuildReport. If the worker is busy,
 * RebuildReport aborts the running report and sets restartPending, and RunWorkerCompleted then
 * starts a fresh build. Selection and check box states are exchanged with a ViewSettings object
 * through the base class settings events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarraTix;
using FastReport.Preview;
using FastReport.Design;
using System.IO;
using FastReport;
using FastReport.Export.Email;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace AutoGraphReports
{
    public class OperativeReportPanel : GarraTix.ModuleControl
    {
        internal IZennoDor shell;
        private Guid objectId;
        private SourceInfo sourceInfo;
        private ReportTimeSpan period;
        /// <summary>
        /// Set by UpdateSource and cleared by ResetSource; BuildReport does nothing until it is
        /// true.
        /// </summary>
        private bool sourceAssigned;
        private List<string> visibleList;
        /// <summary>
        /// Set when a rebuild is asked for while the worker is busy. RunWorkerCompleted reads it to
        /// skip showing the stale result and to start again, and BuildReport hands it to
        /// StartReport as a lambda.
        /// </summary>
        private bool restartPending;
        private IContainer components;
        private PreviewControl preview;
        /// <summary>
        /// Replaced by a new Report on every BuildReport, so RunWorkerCompleted always sees the
        /// report from the latest run.
        /// </summary>
        private Report report;
        private DevExpress.XtraEditors.PanelControl panelControl;
        private DevExpress.XtraEditors.LabelControl reportLabel;
        private DevExpress.XtraEditors.TreeListLookUpEdit reportsLookUpEdit;
        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn titleColumn;
        private DevExpress.XtraEditors.CheckEdit loadMapsCheckEdit;
        private DevExpress.XtraEditors.CheckEdit tripsSeparatelyCheckEdit;

        public OperativeReportPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Raised with the report id after the template designer closes.
        /// </summary>
        public event ReportTemplateWasChangedDelegate ReportTemplateWasChanged;

        private void OperativeReportPanel_Load(object sender, EventArgs e)
		{
			// Puts the translatable text on both the caption and the tooltip of the editor's first
			// button.
			this.reportsLookUpEdit.Properties.Buttons[0].Caption = (this.reportsLookUpEdit.Properties.Buttons[0].ToolTip = OperativeReportPanel.str_EditTemplate);
		}

        /// <summary>
        /// Handles the base GetControlSettings event. Each handler is detached while its saved
        /// value is written back, so restoring the settings does not start up to three rebuilds;
        /// the single RefreshReportsList call at the end reconciles the selection instead.
        /// </summary>
        private void ApplyControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings viewSettings = e.SettingsObject as ViewSettings;
            if (viewSettings == null)
            {
                return;
            }
            this.visibleList = viewSettings.OperativeVisibleList;
            ReportsList.SetOperativeReportsVisibility(this.visibleList);
            this.reportsLookUpEdit.EditValueChanged -= new EventHandler(this.reportsLookUpEdit_EditValueChanged);
            this.reportsLookUpEdit.EditValue = viewSettings.LastOperativeReportID;
            this.reportsLookUpEdit.EditValueChanged += new EventHandler(this.reportsLookUpEdit_EditValueChanged);
            this.tripsSeparatelyCheckEdit.CheckedChanged -= new EventHandler(this.tripsSeparatelyCheckEdit_CheckedChanged);
            this.tripsSeparatelyCheckEdit.Checked = viewSettings.OperativeTripsSeparate;
            this.tripsSeparatelyCheckEdit.CheckedChanged += new EventHandler(this.tripsSeparatelyCheckEdit_CheckedChanged);
            this.loadMapsCheckEdit.CheckedChanged -= new EventHandler(this.loadMapsCheckEdit_CheckedChanged);
            this.loadMapsCheckEdit.Checked = viewSettings.OperativeLoadMaps;
            this.loadMapsCheckEdit.CheckedChanged += new EventHandler(this.loadMapsCheckEdit_CheckedChanged);
            this.RefreshReportsList();
        }

        /// <summary>
        /// Handles SetControlSettings. A null selection leaves the previously stored
        /// LastOperativeReportID untouched.
        /// </summary>
        private void StoreControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings viewSettings = e.SettingsObject as ViewSettings;
            if (viewSettings == null)
            {
                return;
            }
            if (this.reportsLookUpEdit.EditValue != null)
            {
                viewSettings.LastOperativeReportID = (string)this.reportsLookUpEdit.EditValue;
            }
            viewSettings.OperativeTripsSeparate = this.tripsSeparatelyCheckEdit.Checked;
            viewSettings.OperativeLoadMaps = this.loadMapsCheckEdit.Checked;
        }

        public void RefreshReportsList()
        {
            string reportId = string.Empty;
            if (this.reportsLookUpEdit.EditValue != null)
            {
                reportId = (string)this.reportsLookUpEdit.EditValue;
            }
            // Only operative reports are offered. If none are flagged, the full list is bound
            // instead, so the lookup is never left empty while reports exist.
            List<ReportItem> source = (from e in ReportsList.reports
                                       where e.IsOperativeReport
                                       select e).ToList<ReportItem>();
            if (source.Count == 0)
            {
                source = ReportsList.reports;
            }
            this.reportsLookUpEdit.Properties.DataSource = source;
            ReportItem reportItem = source.FirstOrDefault((ReportItem e) => e.ReportID == reportId);
            // An id missing from the new source, including the empty id from a null selection,
            // clears both the selection and the preview.
            if (reportItem == null)
            {
                this.reportsLookUpEdit.EditValue = null;
                this.ClearPreview();
                return;
            }
            if (!string.IsNullOrEmpty(reportId))
            {
                this.reportsLookUpEdit.EditValue = reportId;
            }
        }

        /// <summary>
        /// Rebuilds only when the changed report is the one currently selected; a change to any
        /// other id is ignored.
        /// </summary>
        public void ReloadReport(string ReportID)
        {
            if (this.reportsLookUpEdit.EditValue != null && ReportID == (string)this.reportsLookUpEdit.EditValue)
            {
                this.RebuildReport();
            }
        }

        public void SetBarSettings(ModComSettings settings)
        {
            // A null settings object leaves the bars as they are.
            if (settings == null)
            {
                return;
            }
            this.preview.ToolbarVisible = settings.ShowMenuBar;
            this.preview.StatusbarVisible = settings.ShowToolBar;
        }

        /// <summary>
        /// Rebuilds only when the id, source or period differs from the stored one. For example, if
        /// a new source arrives with the same id and period, it is stored and the report is
        /// rebuilt. The panel is marked as assigned even when nothing changed.
        /// </summary>
        internal void UpdateSource(Guid id, SourceInfo source, ReportTimeSpan period)
        {
            bool changeDetected = false;
            if (this.objectId != id)
            {
                this.objectId = id;
                changeDetected = true;
            };
            if (this.sourceInfo != source)
            {
                this.sourceInfo = source;
                changeDetected = true;
            };
            if (this.period != period)
            {
                this.period = period;
                changeDetected = true;
            };
            this.sourceAssigned = true;
            if (changeDetected)
            {
                this.RebuildReport();
            }
        }

        private void reportWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.BuildReport();
        }

        private void reportWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            GroupReportProgressInfo groupReportProgressInfo = e.UserState as GroupReportProgressInfo;
            // The worker's progress is rescaled onto 0 to 1000, which matches the progress bar
            // maximum. Progress without a GroupReportProgressInfo resets the bar to 0.
            this.progressBarControl.Position = ((groupReportProgressInfo == null) ? 0 : groupReportProgressInfo.getProgressPosition(e.ProgressPercentage, 1000));
        }

        private void reportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Shows the result only if it was not aborted, no newer request is waiting and pages
            // were prepared.
            if (!this.report.Aborted && !this.restartPending && this.report.PreparedPages != null)
            {
                this.report.Preview = this.preview;
                this.report.ShowPrepared();
                this.preview.ZoomPageWidth();
            }
            // Restores the FastReport progress display that BuildReport switched off.
            this.environmentSettings.ReportSettings.ShowProgress = true;
            this.Cursor = Cursors.Default;
            this.progressBarControl.Position = 0;
            this.progressBarControl.Visible = false;
            // The restart comes last, so the UI is reset first and the worker is no longer busy
            // when RebuildReport checks it.
            if (this.restartPending)
            {
                this.restartPending = false;
                this.RebuildReport();
            }
        }

        private void RebuildReport()
        {
            // A busy worker is cancelled and its report aborted instead of being queued. For
            // example, if the user toggles both check boxes quickly, the second toggle aborts the
            // first build and sets the flag, and the completion handler starts one new build.
            if (this.reportWorker.IsBusy)
            {
                this.reportWorker.CancelAsync();
                if (this.report != null && this.report.IsRunning)
                {
                    this.report.Abort();
                }
                this.restartPending = true;
                return;
            }
            this.restartPending = false;
            this.Cursor = Cursors.WaitCursor;
            this.progressBarControl.Position = 0;
            this.progressBarControl.Visible = true;
            this.reportWorker.RunWorkerAsync();
        }

        internal void ResetSource()
        {
            // After this reset, an UpdateSource call with Guid.Empty, a null source and an empty
            // period finds no change and does not rebuild.
            this.objectId = Guid.Empty;
            this.sourceInfo = null;
            this.period = ReportTimeSpan.Empty;
            this.sourceAssigned = false;
            this.ClearPreview();
        }

        private void ClearPreview()
        {
            this.preview.Clear();
            this.preview.OutlineVisible = false;
        }

        /// <summary>
        /// Callback given to StartReport. It forwards progress through the worker so that
        /// ProgressChanged updates the bar on the UI thread.
        /// </summary>
        private void OnReportProgress(int progress, object userState)
        {
            this.reportWorker.ReportProgress(progress, userState);
        }

        /// <summary>
        /// Translatable UI strings. Two of them get their defaults in the static constructor.
        /// </summary>
        [Translatable]
        public static string str_EditTemplate = "Edit template";

        [Translatable]
        public static string str_ReportNotFound;

        [Translatable]
        public static string str_FailedToLoadTemplate;

        /// <summary>
        /// Runs inside DoWork. A fresh Report is created each time, and FastReport's own progress
        /// display is turned off while the panel's bar shows progress.
        /// </summary>
        internal void BuildReport()
        {
            this.report = new Report();
            this.report.Preview = this.preview;
            this.environmentSettings.ReportSettings.ShowProgress = false;
            // Each early return skips StartReport: a hidden panel, no assigned source, no
            // selection, a template that fails to load, or an id missing from the list.
            if (!this.shell.GetPanelVisibility(ModuleType.Operative, true))
            {
                return;
            }
            if (!this.sourceAssigned)
            {
                return;
            }
            if (this.reportsLookUpEdit.EditValue == null)
            {
                return;
            }
            string text = this.reportsLookUpEdit.EditValue as string;
            // Load failures come back as a returned Exception, which is logged rather than thrown.
            Exception ex = this.LoadReportTemplate(this.report, text);
            if (ex != null)
            {
                this.shell.Logger.LogError(ex.Message, ex, new object[0]);
                return;
            }
            this.HideDialogPages(this.report);
            ReportItem reportItem = ReportsList.reports.FirstOrDefault((ReportItem e) => e.ReportID == text);
            if (reportItem == null)
            {
                return;
            }
            this.report.SetParameterValue("StartDate", this.period.startDateTime);
            this.report.SetParameterValue("EndDate", this.period.endDateTime);
            // A checked "trips separately" box passes 0, and an unchecked one passes -1. The
            // restartPending lambda lets StartReport see that a newer build is waiting.
            ReporterPanel.StartReport(this.shell, reportItem, this.report, this.period, this.sourceInfo, new Guid[]
			{
				this.objectId
			}, null, null, this.loadMapsCheckEdit.Checked, this.tripsSeparatelyCheckEdit.Checked ? 0 : -1, SourceType.Operative, new ReportProgress(this.OnReportProgress), null, () => this.restartPending, this.reportWorker);
        }

        static OperativeReportPanel()
        {
            OperativeReportPanel.str_FailedToLoadTemplate = "Failed to load template";
            OperativeReportPanel.str_ReportNotFound = "Requested report not found";
        }

        private void PanelVisibilityChanged(object sender, EventArgs e)
        {
            // Rebuilds only when the panel becomes visible; BuildReport also returns early while
            // it is hidden.
            if (this.shell.GetPanelVisibility(ModuleType.Operative, true))
            {
                this.RebuildReport();
            }
        }

        /// <summary>
        /// Returns an Exception instead of throwing, with null meaning success. Only base and user
        /// report types are loaded from a file. Other types keep the report as passed in, but still
        /// get their parameter tables refreshed and AutoFillDataSet set.
        /// </summary>
        private Exception LoadReportTemplate(Report report, string reportId)
        {
            ReportItem reportItem = ReportsList.reports.FirstOrDefault((ReportItem e) => e.ReportID == reportId);
            if (reportItem == null)
            {
                return new Exception(OperativeReportPanel.str_ReportNotFound);
            }
            if (reportItem.reportType == ReportType.BaseReport || reportItem.reportType == ReportType.UserReport)
            {
                // A missing template file is reported the same way as an unknown id.
                if (!File.Exists(reportItem.TemplateName))
                {
                    return new Exception(OperativeReportPanel.str_ReportNotFound);
                }
                try
                {
                    report.Load(reportItem.TemplateName);
                }
                catch (Exception ex)
                {
                    return new Exception(OperativeReportPanel.str_FailedToLoadTemplate + " \"" + reportItem.TemplateName + "\": " + ex.Message);
                }
            }
            ReporterPanel.RefreshAllParametersDataTables(this.shell, report);
            report.AutoFillDataSet = true;
            return null;
        }

        /// <summary>
        /// The loop stops after the first dialog page, so only that page is hidden. Prepare then
        /// runs the report while it still has dialogs, and DialogOnHideEvent is invoked with two
        /// null arguments. Errors from either step are ignored, and the caller goes on to set
        /// parameters and start the report.
        /// </summary>
        private void HideDialogPages(Report report)
        {
            if (report != null && report.HasDialogs)
            {
                foreach (FastReport.Dialog.DialogPage dialogPage in (from e in report.AllObjects.OfType<FastReport.Dialog.DialogPage>()
                                                                     select e))
                {
                    dialogPage.Visible = false;
                    break;
                }
                try
                {
                    if (report.HasDialogs)
                    {
                        report.Prepare();
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    report.InvokeEvent("DialogOnHideEvent", new object[2]);
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        /// The selection and both check boxes each rebuild the report as soon as they change.
        /// </summary>
        private void reportsLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.RebuildReport();
        }

        private void tripsSeparatelyCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.RebuildReport();
        }

        private void loadMapsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.RebuildReport();
        }

        /// <summary>
        /// The Combo button keeps its default dropdown behaviour. The OK button opens the designer
        /// only for a non-group user report whose template loads. The Delete button clears the
        /// selection and the preview.
        /// </summary>
        private void reportsLookUpEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Combo)
            {
                return;
            }
            if (e.Button.Kind == ButtonPredefines.OK)
            {
                Report report = new Report();
                string text = this.reportsLookUpEdit.EditValue as string;
                if (string.IsNullOrEmpty(text))
                {
                    return;
                }
                ReportItem itemByID = ReportsList.GetItemByID(text);
                if (itemByID != null && !itemByID.IsGroup && itemByID.reportType == ReportType.UserReport && this.LoadReportTemplate(report, text) == null)
                {
                    // DesigningReport is set to true so the template can tell a design session
                    // from a normal build. The current period is passed so the designer shows the
                    // same date range.
                    report.SetParameterValue("DesigningReport", true);
                    report.SetParameterValue("StartDate", this.period.startDateTime);
                    report.SetParameterValue("EndDate", this.period.endDateTime);
                    // The designer opens modally. Whatever it returns, the change event is raised
                    // and the report is rebuilt from the template file.
                    bool flag = report.Design(true);
                    if (this.ReportTemplateWasChanged != null)
                    {
                        this.ReportTemplateWasChanged(this, itemByID.ReportID);
                    }
                    this.RebuildReport();
                    return;
                }
            }
            else if (e.Button.Kind == ButtonPredefines.Delete)
            {
                this.reportsLookUpEdit.EditValue = null;
                this.ClearPreview();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Progress bar Maximum is 1000 to match the scale used in reportWorker_ProgressChanged.
        /// The base GetControlSettings event is wired to ApplyControlSettings, and
        /// SetControlSettings to StoreControlSettings.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(OperativeReportPanel));
            EditorButtonImageOptions editButtonImageOptions = new EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject editButtonAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject editButtonAppearanceHovered = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject editButtonAppearancePressed = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject editButtonAppearanceDisabled = new DevExpress.Utils.SerializableAppearanceObject();
            EditorButtonImageOptions deleteButtonImageOptions = new EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject deleteButtonAppearance = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject deleteButtonAppearanceHovered = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject deleteButtonAppearancePressed = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject deleteButtonAppearanceDisabled = new DevExpress.Utils.SerializableAppearanceObject();
            DesignerSettings designerSettings = new DesignerSettings();
            DesignerRestrictions designerRestrictions = new DesignerRestrictions();
            EmailSettings emailSettings = new EmailSettings();
            PreviewSettings previewSettings = new PreviewSettings();
            ReportSettings reportSettings = new ReportSettings();
            this.preview = new PreviewControl();
            this.report = new Report();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.loadMapsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.tripsSeparatelyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.reportLabel = new DevExpress.XtraEditors.LabelControl();
            this.reportsLookUpEdit = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.titleColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.reportWorker = new System.ComponentModel.BackgroundWorker();
            this.environmentSettings = new EnvironmentSettings();
            ((ISupportInitialize)this.bs).BeginInit();
            this.report.BeginInit();
            this.panelControl.BeginInit();
            this.panelControl.SuspendLayout();
            this.progressBarControl.Properties.BeginInit();
            this.loadMapsCheckEdit.Properties.BeginInit();
            this.tripsSeparatelyCheckEdit.Properties.BeginInit();
            this.reportsLookUpEdit.Properties.BeginInit();
            this.treeList.BeginInit();
            base.SuspendLayout();
            this.preview.BackColor = SystemColors.AppWorkspace;
            this.preview.Buttons = PreviewButtons.Print | PreviewButtons.Open | PreviewButtons.Save | PreviewButtons.Email | PreviewButtons.Find | PreviewButtons.Zoom | PreviewButtons.PageSetup | PreviewButtons.Watermark | PreviewButtons.Navigator;
            this.preview.Dock = DockStyle.Fill;
            this.preview.Font = new System.Drawing.Font("Tahoma", 8f);
            this.preview.Location = new System.Drawing.Point(0, 49);
            this.preview.Name = "preview";
            this.preview.PageOffset = new System.Drawing.Point(10, 10);
            this.preview.RightToLeft = RightToLeft.No;
            this.preview.SaveInitialDirectory = null;
            this.preview.Size = new System.Drawing.Size(506, 357);
            this.preview.TabIndex = 0;
            this.preview.UIStyle = FastReport.Utils.UIStyle.Office2007Silver;
            this.report.NeedRefresh = false;
            this.report.ReportResourceString = componentResourceManager.GetString("reportResourceString");
            this.panelControl.Controls.Add(this.progressBarControl);
            this.panelControl.Controls.Add(this.loadMapsCheckEdit);
            this.panelControl.Controls.Add(this.tripsSeparatelyCheckEdit);
            this.panelControl.Controls.Add(this.reportLabel);
            this.panelControl.Controls.Add(this.reportsLookUpEdit);
            this.panelControl.Dock = DockStyle.Top;
            this.panelControl.Location = new System.Drawing.Point(0, 0);
            this.panelControl.Name = "panelControl1";
            this.panelControl.Size = new System.Drawing.Size(506, 49);
            this.panelControl.TabIndex = 1;
            this.progressBarControl.Location = new System.Drawing.Point(291, 6);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.Maximum = 1000;
            this.progressBarControl.Size = new System.Drawing.Size(130, 18);
            this.progressBarControl.TabIndex = 19;
            this.loadMapsCheckEdit.Location = new System.Drawing.Point(148, 26);
            this.loadMapsCheckEdit.Name = "checkEditGrfu";
            this.loadMapsCheckEdit.Properties.Caption = "Load maps";
            this.loadMapsCheckEdit.Size = new System.Drawing.Size(137, 19);
            this.loadMapsCheckEdit.TabIndex = 18;
            this.loadMapsCheckEdit.CheckedChanged += new EventHandler(this.loadMapsCheckEdit_CheckedChanged);
            this.tripsSeparatelyCheckEdit.Location = new System.Drawing.Point(5, 26);
            this.tripsSeparatelyCheckEdit.Name = "checkEditGrte";
            this.tripsSeparatelyCheckEdit.Properties.Caption = "Trips separately";
            this.tripsSeparatelyCheckEdit.Size = new System.Drawing.Size(137, 19);
            this.tripsSeparatelyCheckEdit.TabIndex = 17;
            this.tripsSeparatelyCheckEdit.CheckedChanged += new EventHandler(this.tripsSeparatelyCheckEdit_CheckedChanged);
            this.reportLabel.Location = new System.Drawing.Point(5, 8);
            this.reportLabel.Name = "labelControl1";
            this.reportLabel.Size = new System.Drawing.Size(37, 13);
            this.reportLabel.TabIndex = 1;
            this.reportLabel.Text = "Report:";
            this.reportsLookUpEdit.Location = new System.Drawing.Point(69, 5);
            this.reportsLookUpEdit.Name = "reportsLookUpEdit";
            this.reportsLookUpEdit.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo),
				new EditorButton(ButtonPredefines.OK, "", -1, true, true, false, editButtonImageOptions, new DevExpress.Utils.KeyShortcut(Keys.None), editButtonAppearance, editButtonAppearanceHovered, editButtonAppearancePressed, editButtonAppearanceDisabled, "Edit template", null, null, DevExpress.Utils.ToolTipAnchor.Default),
				new EditorButton(ButtonPredefines.Delete, "", -1, true, true, false, deleteButtonImageOptions, new DevExpress.Utils.KeyShortcut(Keys.None), deleteButtonAppearance, deleteButtonAppearanceHovered, deleteButtonAppearancePressed, deleteButtonAppearanceDisabled, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)
			});
            this.reportsLookUpEdit.Properties.DisplayMember = "Title";
            this.reportsLookUpEdit.Properties.KeyMember = "ReportID";
            this.reportsLookUpEdit.Properties.NullText = "";
            this.reportsLookUpEdit.Properties.ShowFooter = false;
            this.reportsLookUpEdit.Properties.TreeList = this.treeList;
            this.reportsLookUpEdit.Properties.ValueMember = "ReportID";
            this.reportsLookUpEdit.Size = new System.Drawing.Size(216, 20);
            this.reportsLookUpEdit.TabIndex = 0;
            this.reportsLookUpEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.reportsLookUpEdit_ButtonPressed);
            this.reportsLookUpEdit.EditValueChanged += new EventHandler(this.reportsLookUpEdit_EditValueChanged);
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[]
			{
				this.titleColumn
			});
            this.treeList.KeyFieldName = "ReportID";
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.AutoChangeParent = false;
            this.treeList.OptionsBehavior.AutoPopulateColumns = false;
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.treeList.OptionsBehavior.ReadOnly = true;
            this.treeList.OptionsCustomization.AllowBandMoving = false;
            this.treeList.OptionsCustomization.AllowBandResizing = false;
            this.treeList.OptionsCustomization.AllowColumnMoving = false;
            this.treeList.OptionsCustomization.AllowColumnResizing = false;
            this.treeList.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeList.OptionsCustomization.ShowBandsInCustomizationForm = false;
            this.treeList.OptionsLayout.AddNewColumns = false;
            this.treeList.OptionsMenu.EnableColumnMenu = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeList.OptionsView.ShowColumns = false;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndentAsRowStyle = true;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.Size = new System.Drawing.Size(400, 200);
            this.treeList.TabIndex = 0;
            this.titleColumn.Caption = "Reports";
            this.titleColumn.FieldName = "Title";
            this.titleColumn.Name = "treeList1";
            this.titleColumn.Visible = true;
            this.titleColumn.VisibleIndex = 0;
            this.reportWorker.WorkerReportsProgress = true;
            this.reportWorker.WorkerSupportsCancellation = true;
            this.reportWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.reportWorker_DoWork);
            this.reportWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.reportWorker_ProgressChanged);
            this.reportWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.reportWorker_RunWorkerCompleted);
            designerSettings.ApplicationConnection = null;
            designerSettings.DefaultFont = new System.Drawing.Font("Tahoma", 10f);
            designerSettings.Icon = null;
            designerSettings.Restrictions = designerRestrictions;
            designerSettings.ShowInTaskbar = true;
            designerSettings.Text = "";
            this.environmentSettings.DesignerSettings = designerSettings;
            emailSettings.Address = "";
            emailSettings.Host = "";
            emailSettings.MessageTemplate = "";
            emailSettings.Name = "";
            emailSettings.Password = "";
            emailSettings.UserName = "";
            this.environmentSettings.EmailSettings = emailSettings;
            previewSettings.Buttons = PreviewButtons.Print | PreviewButtons.Open | PreviewButtons.Save | PreviewButtons.Email | PreviewButtons.Find | PreviewButtons.Zoom | PreviewButtons.Outline | PreviewButtons.Edit | PreviewButtons.Watermark | PreviewButtons.Navigator | PreviewButtons.Close;
            previewSettings.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("previewSettings1.Icon");
            previewSettings.SaveInitialDirectory = null;
            previewSettings.ShowInTaskbar = true;
            previewSettings.Text = "";
            this.environmentSettings.PreviewSettings = previewSettings;
            reportSettings.ImageLocationRoot = null;
            this.environmentSettings.ReportSettings = reportSettings;
            this.environmentSettings.UIStyle = FastReport.Utils.UIStyle.Office2007Silver;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.preview);
            base.Controls.Add(this.panelControl);
            base.Name = "OperativeReportPanel";
            base.Size = new System.Drawing.Size(506, 406);
            this.Text = "Operative reports";
            base.SetControlSettings += new ControlSettingsEventHandler(this.StoreControlSettings);
            base.GetControlSettings += new ControlSettingsEventHandler(this.ApplyControlSettings);
            base.OnControlPanelVisibleChanged += new OnControlPanelVisibleChangedEventHandler(this.PanelVisibilityChanged);
            base.Load += new EventHandler(this.OperativeReportPanel_Load);
            ((ISupportInitialize)this.bs).EndInit();
            this.report.EndInit();
            this.panelControl.EndInit();
            this.panelControl.ResumeLayout(false);
            this.panelControl.PerformLayout();
            this.progressBarControl.Properties.EndInit();
            this.loadMapsCheckEdit.Properties.EndInit();
            this.tripsSeparatelyCheckEdit.Properties.EndInit();
            this.reportsLookUpEdit.Properties.EndInit();
            this.treeList.EndInit();
            base.ResumeLayout(false);
        }

        // Progress
        private BackgroundWorker reportWorker;

        // Controls
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        /// <summary>
        /// Its ReportSettings.ShowProgress is switched off by BuildReport and back on by
        /// RunWorkerCompleted.
        /// </summary>
        private EnvironmentSettings environmentSettings;
    }
}
