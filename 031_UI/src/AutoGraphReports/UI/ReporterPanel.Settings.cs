/*
 * Keeps the reporter panel's date range, time-span mode, focused report and saved view settings in
 * step with its editors and report tree. RestoreSettings and SaveSettings map ViewSettings fields
 * to and from the editors, the tree list and the two filter lists. A mode change runs that mode's
 * page action and then re-reads the editors into timeSpan. Focus changes in the tree are debounced
 * by a 300 ms timer, which loads a report only when the focused node id differs from the one last
 * loaded, and a static helper repoints a FastReport report's referenced assemblies to files found
 * in a folder.
 */
#pragma warning disable CA1416
using GarraTix;
using GarraTix.UI;
using AutoGraphReports;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using FastReport.Export.OoXML;

namespace AutoGraphReports.UI
{
    /// <summary>
    /// Reporter panel.
    /// </summary>
    public partial class ReporterPanel : ModuleControl
    {
        /// <summary>
        /// Each editor's EditValueChanged handler is detached while its value is written and then
        /// reattached, so filling the four editors does not run OnDateTimeChanged for each of them.
        /// Start feeds both start editors and end feeds both end editors, because
        /// ReadTimeSpanFromEditors takes only the date from the date editor and only the time of
        /// day from the time editor.
        /// </summary>
        private void SetDateRange(DateTime start, DateTime end)
        {
            this.startTime.EditValueChanged -= this.OnDateTimeChanged;
            this.startTime.EditValue = start;
            this.startTime.EditValueChanged += this.OnDateTimeChanged;
            this.startDate.EditValueChanged -= this.OnDateTimeChanged;
            this.startDate.EditValue = start;
            this.startDate.EditValueChanged += this.OnDateTimeChanged;
            this.endTime.EditValueChanged -= this.OnDateTimeChanged;
            this.endTime.EditValue = end;
            this.endTime.EditValueChanged += this.OnDateTimeChanged;
            this.endDate.EditValueChanged -= this.OnDateTimeChanged;
            this.endDate.EditValue = end;
            this.endDate.EditValueChanged += this.OnDateTimeChanged;
        }

        private void ApplyTimeSpanMode()
        {
            // The mode value is cast to int and used as an index into pageActions, and a null
            // entry is skipped. The editors are re-read in either case, so an action that moves
            // the dates through the editors is reflected in timeSpan.
            var action = this.pageActions[(int)this.modeEdit.EditValue];
            action?.Invoke();
            this.ReadTimeSpanFromEditors();
        }

        private void ReadTimeSpanFromEditors()
        {
            // For example, a date editor holding some day at 14:00 and a time editor holding 08:30
            // give that day at 08:30; the date editor's own time of day is dropped.
            this.timeSpan.startDateTime = this.startDate.DateTime.Date.Add(this.startTime.Time.TimeOfDay);
            this.timeSpan.endDateTime = this.endDate.DateTime.Date.Add(this.endTime.Time.TimeOfDay);
        }

        private void OnModeChanged(object sender, EventArgs e)
        {
            this.ApplyTimeSpanMode();
        }

        private void RestoreSettings(object sender, ControlSettingsEventArgs args)
        {
            // Only ViewSettings objects are handled; any other settings object passes through
            // without effect.
            switch (args.SettingsObject)
            {
                case ViewSettings settingFromAssemblyFactory:
                {
                    // The two option checks are bound to the view settings through the binding source.
                    this.dxErrorHelper.DataSource = settingFromAssemblyFactory;
                    this.visibleReports = settingFromAssemblyFactory.VisibleList;
                    this.elementGuid = settingFromAssemblyFactory.FocusedGuid;
                    this.modeEdit.EditValue = settingFromAssemblyFactory.Mode;
                    // The stored start and end are applied only in Custom mode, and the editors
                    // are re-read afterwards in every mode, so timeSpan matches whatever the
                    // editors hold.
                    if (settingFromAssemblyFactory.Mode == TimeSpanMode.Custom)
                    {
                        this.SetDateRange(settingFromAssemblyFactory.startDateTime, settingFromAssemblyFactory.endDateTime);
                    }

                    this.ReadTimeSpanFromEditors();

                    // The first entry of the module's common settings is cast with as, so an entry
                    // of another type reaches ApplySourceType as null.
                    var on = this.Shell.GetMySettings(SettingsType.ModuleCommonSetting, ElementType.Module, Guid.Empty, InheritType.Inherit)[0] as ModComSettings;
                    this.ApplySourceType(on, settingFromAssemblyFactory.sourceType);
                    this.lastReportId = settingFromAssemblyFactory.LastReportID;
                    this.currentIndex = settingFromAssemblyFactory.LastPageIndex;
                    // These are the same fields SaveSettings writes back, so the checked lists
                    // round-trip unchanged unless something edits them in between.
                    defaultFilterList = settingFromAssemblyFactory.tripsReportCheckedList;
                    alternateFilterList = settingFromAssemblyFactory.tabularReportCheckedList;
                    ReportsList.SetOperativeReportsVisibility(settingFromAssemblyFactory.OperativeVisibleList);
                    break;
                }
            }


        }

        private void SaveSettings(object sender, ControlSettingsEventArgs args)
        {
            switch (args.SettingsObject)
            {
                case ViewSettings settingFromAssemblyFactory:
                {
                    // PostEditor commits a value still pending in the tree list's active in-place
                    // editor before the visible settings are read.
                    this.tlReportsList.PostEditor();
                    settingFromAssemblyFactory.VisibleList = ReportsList.GetVisibleSettings();
                    settingFromAssemblyFactory.FocusedGuid = this.elementGuid;
                    settingFromAssemblyFactory.Mode = (TimeSpanMode)this.modeEdit.EditValue;

                    // Matching RestoreSettings, the range is stored only in Custom mode, and in
                    // other modes the stored start and end keep their earlier values.
                    if (settingFromAssemblyFactory.Mode == TimeSpanMode.Custom)
                    {
                        settingFromAssemblyFactory.startDateTime = this.timeSpan.startDateTime;
                        settingFromAssemblyFactory.endDateTime = this.timeSpan.endDateTime;
                    }

                    settingFromAssemblyFactory.sourceType = SelectedSourceType;
                    // With no focused node, LastReportID keeps its previous value.
                    if (this.tlReportsList.FocusedNode != null)
                    {
                        settingFromAssemblyFactory.LastReportID = (string)this.tlReportsList.FocusedNode.GetValue(this.reportIdColumn);
                    }

                    settingFromAssemblyFactory.LastPageIndex = this.tabControl.SelectedTabPageIndex;
                    settingFromAssemblyFactory.tripsReportCheckedList = defaultFilterList;
                    settingFromAssemblyFactory.tabularReportCheckedList = alternateFilterList;
                    settingFromAssemblyFactory.OperativeVisibleList = ReportsList.GetOperativeListSettings();
                    break;
                }
            }
        }

        private void FocusLastReport()
        {
            // Node ids 0 to AllNodesCount - 1 are walked, and the first node whose ReportItem has
            // lastReportId is focused. Nodes without a ReportItem are skipped, and when nothing
            // matches the focus is left as it was.
            TreeListNode focusedNode = null;
            ReportItem r = null;
            int n = 0;

            for (; n < this.tlReportsList.AllNodesCount; n++)
            {
                focusedNode = this.tlReportsList.FindNodeByID(n);
                r = this.tlReportsList.GetDataRecordByNode(focusedNode) as ReportItem;

                if(r == null) continue;
                if (r.ReportID != this.lastReportId) continue;

                this.tlReportsList.FocusedNode = focusedNode;
                return;
            }
#pragma warning restore CA1416
        }

        private void UpdateToolbarVisibility(object sender, ItemClickEventArgs e)
        {
            // The focused report's id is stored in lastReportId before the view changes, where
            // FocusLastReport can find it again.
            this.tlReportsList.PostEditor();
            
            if (this.tlReportsList.FocusedNode != null)
            {
                this.lastReportId = (string)this.tlReportsList.FocusedNode.GetValue(reportIdColumn);
            }
            
            // With FilterButton down, the menus, the buttons and three columns are hidden
            // (VisibleIndex -1) and column headers are shown. With it up, everything reappears
            // with the columns at positions 1, 2 and 3 and headers hidden. The buttons copy the
            // menu visibility just set.
            var showItems = !this.FilterButton.Down;
            this.columnsMenu.Visibility = this.optionsMenu.Visibility = showItems ? BarItemVisibility.Always : BarItemVisibility.Never;
            this.deleteButton.Visibility = this.searchButton.Visibility = this.filterButton.Visibility = this.detailsButton.Visibility = this.exportButton.Visibility = this.columnsMenu.Visibility;
            this.detailColumn.VisibleIndex = showItems ? 1 : -1;
            this.editableColumn.VisibleIndex = showItems ? 2 : -1;
            this.actionColumn.VisibleIndex = showItems ? 3 : -1;
            this.tlReportsList.OptionsView.ShowColumns = this.FilterButton.Down;
            this.tlReportsListRefresh(0);
        }

        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            this.StartRefreshTimer();
        }

        private void StartRefreshTimer()
        {
            // On the first call a 300 ms timer is created and started. Calls made while it runs
            // restart it, so a burst of focus changes yields one tick 300 ms after the last
            // change.
            if (this.refreshTimer == null)
            {
                this.refreshTimer = new Timer();

                this.refreshTimer.Interval = 300;
                this.refreshTimer.Tick += this.OnRefreshTimerTick;
                this.refreshTimer.Start();
                return;
            }

            this.refreshTimer.Stop();
            this.refreshTimer.Start();
        }

        internal void StopRefreshTimer()
        {
            // The handler is detached and the reference cleared, so the next StartRefreshTimer
            // builds a new timer.
            if (this.refreshTimer == null)
            {
                return;
            }

            this.refreshTimer.Stop();
            this.refreshTimer.Tick -= this.OnRefreshTimerTick;
            this.refreshTimer = null;
        }

        private static void RewriteReportAssemblies(FastReport.Report report, string fileName, string folder)
        {
            // Each referenced assembly starting with one of four prefixes is replaced by the file
            // name of the first match for its pattern in folder. Entries with other prefixes, no
            // match or an already equal name stay as they are. The report is saved to fileName
            // only when at least one entry changed. A failed save is ignored, leaving the changed
            // names in memory only.
            var flag = false;
            for (var n = 0; n < report.ReferencedAssemblies.Length; n++)
            {
                string text = report.ReferencedAssemblies[n];

                var text2 = string.Empty;
                if (text.StartsWith("Interop.Word"))
                {
                    text2 = FindFirstFileName(folder, "FastReport.Bars.Word*.dll");
                }
                else if (text.StartsWith("Interop.Excel"))
                {
                    text2 = FindFirstFileName(folder, "FastReport.Bars.Excel*.dll");
                }
                else if (text.StartsWith("Interop.Outlook"))
                {
                    text2 = FindFirstFileName(folder, "FastReport.Bars.Outlook*.dll");
                }
                else if (text.StartsWith("CefSharp"))
                {
                    text2 = FindFirstFileName(folder, "CefSharp.Core.dll");
                }

                if (!string.IsNullOrEmpty(text2) && report.ReferencedAssemblies[n] != text2)
                {
                    report.ReferencedAssemblies[n] = text2;
                    flag = true;
                }
            }

            if (!flag)
            {
                return;
            }

            try
            {
                report.Save(fileName);
            }
            catch
            {
            }
        }

        private static string FindFirstFileName(string folder, string pattern)
        {
            // The result is the bare file name without the folder, or an empty string when nothing
            // matches, which makes the caller keep its entry. The first match is whichever
            // Directory.GetFiles returns first, and that order is not guaranteed.
            var files = Directory.GetFiles(folder, pattern);
            return !files.Any() ? string.Empty : Path.GetFileName(files[0]);
        }

        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            // The timer is stopped and discarded first, so one debounced burst gives one tick.
            this.StopRefreshTimer();
            if (this.tlReportsList.FocusedNode == null)
            {
                return;
            }

            // Loading is skipped when the focused node is the one last loaded, so refocusing it
            // does not reload the report.
            if (this.focusedNodeId == this.tlReportsList.FocusedNode.Id)
            {
                return;
            }

            this.LoadReport();

            // focusedNodeId is updated only after LoadReport, read again from the currently
            // focused node.
            this.focusedNodeId = this.tlReportsList.FocusedNode.Id;
        }


    }
}
