/*
 * Loads the report focused in the reports tree into a FastReport Report and sets the panel's
 * export, filter, splitter and header controls from hidden parameters stored in the template. When
 * the loaded report has a dialog page with a non-default name, its controls are moved into the
 * footer panel and their events are routed back to the report. LoadReport replaces the shared
 * Report on each call and updates hasGroupOption, footerPanel and the tab control. Within it, the
 * template must be loaded before its assemblies are rewritten, and parameters are set before
 * Prepare, which runs before the dialog page's load event. Helpers collect checked GUIDs from a
 * tab page's tree and pick a cell editor for each row of the reports tree.
 */
using GarraTix;
using GarraTix.UI;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using FastReport;
using FastReport.Dialog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGraphReports;
using DevExpress.XtraTreeList.Columns;

namespace AutoGraphReports.UI
{
    public partial class ReporterPanel : ModuleControl
    {
        /// <summary>
        /// Walks the tree of controls depth first and adds each parent before its children. Because
        /// of this order, FirstOrDefault over the result finds the outermost, earliest tree list,
        /// not one nested deeper. An empty collection yields an empty list.
        /// </summary>
        private static List<Control> CollectDescendantControls(Control.ControlCollection controls)
        {
            var list = new List<Control>();
            foreach (Control c in controls)
            {
                list.Add(c);
                list.AddRange(CollectDescendantControls(c.Controls));
            }
            return (list);
        }

        /// <summary>
        /// Returns the PelriMex of checked, non-ignored rows in the first tree list on the page, but
        /// only when that tree is named "tltriptypes" in any case. Otherwise it returns null, not
        /// an empty list. Node PelriMex are assumed to be consecutive from 0 up to AllNodesCount minus
        /// 1. A row without an "ignore" property counts as not ignored. A row whose ID is not a
        /// Guid is skipped.
        /// </summary>
        private static IEnumerable<Guid> CollectCheckedReportPelrimex(XtraTabPage e)
        {
            // Only this first tree list is examined, so a matching tree that comes after another
            // tree list on the same page is never seen.
            var tabPageRootTreeList = CollectDescendantControls(e.Controls).OfType<TreeList>().FirstOrDefault();
            var currentNodeId = 0;

            if (tabPageRootTreeList != null)
            {
                // ToLower makes the match case-insensitive, so a tree named "tlTripTypes" is
                // accepted.
                if (tabPageRootTreeList.Name.ToLower() == "tltriptypes")
                {
                    List<Guid> idList = new List<Guid>();

                    // Each branch below increments currentNodeId before it continues. Without
                    // those increments the loop would not move on to the next node.
                    while (currentNodeId < tabPageRootTreeList.AllNodesCount)
                    {
                        // Record only checked nodes
                        if (!tabPageRootTreeList.FindNodeByID(currentNodeId).Checked)
                        {
                            currentNodeId++;
                            continue;
                        }

                        // The bound record is read through reflection, so any record type that
                        // exposes an ID property works here.
                        object triptypeItem = tabPageRootTreeList.GetDataRecordByNode(tabPageRootTreeList.FindNodeByID(currentNodeId));
                        PropertyInfo ignorePropery = triptypeItem.GetType().GetProperty("ignore");
                        // The ignore property must hold a bool, as the unboxing cast requires.
                        if ((ignorePropery != null) ? ((bool)ignorePropery.GetValue(triptypeItem, null)) : false)
                        {
                            currentNodeId++;
                            continue;
                        }

                        // Get Id
                        object tripTypeId = triptypeItem.GetType().GetProperty("ID").GetValue(triptypeItem, null);
                        // IDs of any other type, such as a string, are dropped from the result.
                        if (!(tripTypeId is Guid))
                        {
                            currentNodeId++;
                            continue;
                        }

                        idList.Add((Guid)tripTypeId);
                        currentNodeId++;
                    }

                    // When nothing qualifies this is an empty list, which is kept distinct from
                    // the null returned for a missing or differently named tree.
                    return (idList);
                }
            }
            return (null);
        }

        /// <summary>
        /// Same rule as CollectCheckedReportPelrimex, applied to a tree named "tlmaps".
        /// </summary>
        private static IEnumerable<Guid> CollectCheckedDataPelrimex(XtraTabPage e)
        {
            var tabPageRootTreeList = CollectDescendantControls(e.Controls).OfType<TreeList>().FirstOrDefault();
            var currentNodeId = 0;

            if (tabPageRootTreeList != null)
            {
                // The only difference from the trip-type version is this tree name.
                if (tabPageRootTreeList.Name.ToLower() == "tlmaps")
                {
                    List<Guid> idList = new List<Guid>();

                    while (currentNodeId < tabPageRootTreeList.AllNodesCount)
                    {
                        // Record only checked nodes
                        if (!tabPageRootTreeList.FindNodeByID(currentNodeId).Checked)
                        {
                            currentNodeId++;
                            continue;
                        }

                        object triptypeItem = tabPageRootTreeList.GetDataRecordByNode(tabPageRootTreeList.FindNodeByID(currentNodeId));
                        PropertyInfo ignorePropery = triptypeItem.GetType().GetProperty("ignore");
                        if ((ignorePropery != null) ? ((bool)ignorePropery.GetValue(triptypeItem, null)) : false)
                        {
                            currentNodeId++;
                            continue;
                        }

                        // Get Id
                        object tripTypeId = triptypeItem.GetType().GetProperty("ID").GetValue(triptypeItem, null);
                        if (!(tripTypeId is Guid))
                        {
                            currentNodeId++;
                            continue;
                        }

                        idList.Add((Guid)tripTypeId);
                        currentNodeId++;
                    }

                    return (idList);
                }
            }
            return (null);
        }

        /// <summary>
        /// The three flags start false. If no report is focused, export and filter stay disabled,
        /// the tab header is hidden and the first tab is selected.
        /// </summary>
        public void LoadReport()
        {
            var isAdditionalSettingsEnabled = false;
            var isExportEnabled = false;
            var isFilterEnabled = false;

            bool isHandled = false;
            Stopwatch s = Stopwatch.StartNew();

            // Null when no node is focused or its ID has no matching item.
            var currentReportItem = GetFocusedReportItem();
            if ((currentReportItem != null))
            {
                // Each call replaces the shared Report, so handlers bound by an earlier call keep
                // their reference to the old instance.
                Report = new Report();

                // A report without a template loads nothing. Export and filter are enabled only
                // for a non-group tabular item. Additional settings stay disabled, so the three
                // option controls are re-enabled further down.
                if (string.IsNullOrEmpty(currentReportItem.TemplateName))
                {
                    if (!currentReportItem.IsGroup && currentReportItem.reportType == ReportType.Tabular)
                    {
                        isExportEnabled = true;
                        isFilterEnabled = true;
                    }
                    hasGroupOption = true;
                }
                else
                {
                    // Reset to the default cursor after every branch inside this else block.
                    this.Cursor = Cursors.WaitCursor;

                    isExportEnabled = currentReportItem.reportType == ReportType.Tabular;
                    isFilterEnabled = currentReportItem.reportType == ReportType.Tabular;

                    // Other report types load no template and leave the new Report empty.
                    if (currentReportItem.reportType == ReportType.Map || currentReportItem.reportType == ReportType.Tabular)
                    {
                        try
                        {
                            // Serialized format
                            var reportCorrected = currentReportItem.FixOldDataSets();
                            // The file name is set before loading so the report carries its
                            // template path.
                            Report.FileName = currentReportItem.TemplateName;
                            Report.LoadFromString(reportCorrected);
                            hasGroupOption = true;
                        }
                        catch (FormatException)
                        {
                            // Binary format                     
                            try
                            {
                                // Loads from the template path itself rather than from the
                                // corrected text.
                                Report.Load(currentReportItem.TemplateName);
                                hasGroupOption = true;
                            }
                            catch (Exception)
                            {
                                // This is a bad report
                                Report.Clear();
                                // A report that fails both loads is cleared. With hasGroupOption
                                // false, the assembly rewrite and dialog handling are skipped, but
                                // the parameter refresh and settings steps still run.
                                hasGroupOption = false;
                            }
                        }
                        catch (Exception)
                        {
                            // Any failure other than a format error also clears the report and
                            // skips the dialog handling.
                            Report.Clear();
                            hasGroupOption = false;
                        }

                        // Refresh the datatable associated with tables        
                        AutoGraphReports.BasicReportGenerator.RefreshAllParametersDataTables(Shell, Report, tripParameters, tabularParameters, finalParameters);


                        // Assemblies are rewritten only for a template that loaded successfully.
                        if (hasGroupOption)
                        {
                            // Loaded assemblies need to be amended in release mode
                            RewriteReportAssemblies(Report, currentReportItem.TemplateName, Shell.ShellFolder);
                            BasicReportGenerator.AssembliesCorrection(Report);
                        }
                        // Check for additional hidden parameters
                        var optimisationValue = true;
                        // Hidden settings are read from parameter expression text. A missing
                        // parameter keeps the default, but a parameter that is present and
                        // unparsable yields false, because TryParse sets its output to false on
                        // failure.
                        var optimizationValueParameter = Report.GetParameter(AdditionalReportSettings.OptimizationParameterName);
                        if (optimizationValueParameter != null)
                        {
                            Boolean.TryParse(optimizationValueParameter.Expression, out optimisationValue);
                        }

                        // A value of -1 marks the setting as unset. As with the optimisation flag,
                        // an unparsable expression gives 0, not -1, which locks the splitter
                        // controls.
                        var fixedTripSplitterIndex = -1;
                        optimizationValueParameter = Report.GetParameter(AdditionalReportSettings.FixedTripSplitterIndexParameterName);
                        if (optimizationValueParameter != null)
                        {
                            Int32.TryParse(optimizationValueParameter.Expression, out fixedTripSplitterIndex);
                        }

                        // Same scheme as the splitter index: -1 leaves the header option free, and
                        // an unparsable value becomes 0.
                        var fixedLoadMaps = -1;
                        optimizationValueParameter = Report.GetParameter(AdditionalReportSettings.FixedLoadMapsParameterName);
                        if (optimizationValueParameter != null)
                        {
                            Int32.TryParse(optimizationValueParameter.Expression, out fixedLoadMaps);
                        }

                        var reportAdditionalSettings = new AdditionalReportSettings(optimisationValue, fixedTripSplitterIndex, fixedLoadMaps);
                        // Must run before the flag below is set. Setting the flag stops the
                        // generic re-enable near the end from overriding the locks applied here.
                        this.ApplySplitterSettings(reportAdditionalSettings);

                        isAdditionalSettingsEnabled = true;
                        // The item keeps these settings so that later operations on it can read
                        // them.
                        currentReportItem.AdditionalReportSettings = reportAdditionalSettings;

                        if (hasGroupOption)
                        {
                            if (Report.HasDialogs)
                            {
                                // The footer is cleared only for a loaded report that has dialogs.
                                // In every other case, controls from an earlier report remain in
                                // it.
                                footerPanel.Controls.Clear();
                                // Picks the first dialog page that FilterCache accepts as having a
                                // non-default name. The Select is an identity projection.
                                var tabInformationPage = Report.AllObjects.OfType<DialogPage>().Select(page => page).FirstOrDefault(FilterCache.Instance.HasNonDefaultName);
                                if (tabInformationPage != null)
                                {
                                    isHandled = true;
                                    // An empty page caption falls back to
                                    // str_AdditionalFormCaption.
                                    reportTabPage.Text = string.IsNullOrEmpty(tabInformationPage.Text) ? str_AdditionalFormCaption : tabInformationPage.Text;
                                    tabInformationPage.Visible = false;

                                    try
                                    {
                                        // Both names here come from the resource string table.
                                        Report.SetParameterValue(ResourceStrings.LookupString(22345), outputFolder);
                                        Report.SetParameterValue(ResourceStrings.LookupString(22389), false);
                                        Report.SetParameterValue("StartDateTime", timeSpan.startDateTime);
                                        Report.SetParameterValue("EndDateTime", timeSpan.endDateTime);
                                        // Progress display is turned off only around Prepare and
                                        // the page's load event, which is invoked with two null
                                        // arguments. Any exception is swallowed, and the controls
                                        // are still moved to the footer.
                                        environmentSettings.ReportSettings.ShowProgress = false;
                                        Report.Prepare();
                                        Report.InvokeEvent(tabInformationPage.LoadEvent, new object[2]);
                                        environmentSettings.ReportSettings.ShowProgress = true;
                                    }
                                    catch
                                    { }

                                    // Controls named page1 or foreground, in any case, are left
                                    // out of the footer.
                                    foreach (DialogControl dialogControl in tabInformationPage.Controls)
                                    {
                                        if (dialogControl.Name.ToLower() != "page1")
                                        {
                                            if (dialogControl.Name.ToLower() != "foreground")
                                            {
                                                // Binding happens before the control is added, so
                                                // its name, tag and event routing are already in
                                                // place when it appears in the footer.
                                                BindDialogControl(dialogControl);
                                                this.footerPanel.Controls.Add(dialogControl.Control);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    this.Cursor = Cursors.Default;
                }
            }

            // Both buttons are set on every call, including when nothing is focused.
            exportButton.Enabled = isExportEnabled;
            filterButton.Enabled = isFilterEnabled;

            if (!isAdditionalSettingsEnabled)
            {
                // Only reached when no template settings were applied. This frees all three
                // controls for the user.
                selectAllCheck.Enabled = durationSpin.Enabled = includeHeaders.Enabled = true;
            }

            // The tab header is shown only when a dialog page was moved into the footer.
            tabControl.ShowTabHeader = isHandled ? DefaultBoolean.True : DefaultBoolean.False;

            // The handler is detached while the index changes in code, so OnTabPageChanged does
            // not run for this change. It is attached again after the log line.
            this.tabControl.SelectedPageChanged -= OnTabPageChanged;
            this.tabControl.SelectedTabPageIndex = isHandled ? currentIndex : 0;

            // Logs the time elapsed since the start of LoadReport.
            this.Shell.Logger.LogDebug("LoadReport_Time: " + s.Elapsed);
            this.tabControl.SelectedPageChanged += OnTabPageChanged;
        }

        /// <summary>
        /// Maps the hidden settings onto the option controls. A negative value unlocks the controls
        /// and leaves their values untouched. Zero locks them off. A positive value locks them on.
        /// For example, a FixedTripSplitterIndex of 3 checks selectAll, disables both controls and
        /// sets durationSpin to 3.
        /// </summary>
        void ApplySplitterSettings(AdditionalReportSettings reportAdditionalSettings)
        {
            var splitterIndex = reportAdditionalSettings.FixedTripSplitterIndex;
            switch (splitterIndex)
            {
                case var test when test < 0:
                    this.selectAllCheck.Enabled = this.durationSpin.Enabled = true;
                    break;
                case var test when test == 0:
                    this.selectAllCheck.Enabled = this.durationSpin.Enabled = false;
                    this.selectAllCheck.Checked = false;
                    // With splitting forced off, the spin is reset to 1.
                    durationSpin.EditValue = 1;
                    break;
                default:
                    this.selectAllCheck.Checked = true;
                    this.selectAllCheck.Enabled = this.durationSpin.Enabled = false;
                    // The spin's edit value is given as a decimal.
                    durationSpin.EditValue = (decimal)reportAdditionalSettings.FixedTripSplitterIndex;
                    break;
            }

            // The same three-way rule applies to includeHeaders, with FixedLoadMaps as the input.
            switch (reportAdditionalSettings.FixedLoadMaps)
            {
                case var test when test < 0:
                    this.includeHeaders.Enabled = true;
                    break;
                case var test when test == 0:
                    this.includeHeaders.Enabled = false;
                    this.includeHeaders.Checked = false;
                    break;
                default:
                    this.includeHeaders.Enabled = false;
                    this.includeHeaders.Checked = true;
                    break;
            }
            return;
        }

        /// <summary>
        /// Gives the WinForms control its dialog name and a Tag pointing back to the dialog
        /// control. It then routes each public event to an EventExecutor bound to the current
        /// Report, and repeats this for nested child controls.
        /// </summary>
        void BindDialogControl(FastReport.Dialog.DialogControl e)
        {

            // Update it's name
            e.Control.Name = e.Name;
            e.Control.Tag = e;

            foreach (var eventInformation in GetPublicEvents(e.Control))
            {
                try
                {
                    var eventType = eventInformation.EventHandlerType;

                    Delegate eventDelegate;

                    // The delegate's Invoke signature gives the event's argument types.
                    var invokeMethod = eventType.GetMethod("Invoke", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);

                    var parameters = (invokeMethod == null ? null : invokeMethod.GetParameters());
                    // The executor is closed over the second parameter's type. For example, Click
                    // of type EventHandler has Invoke(object, EventArgs), which gives
                    // EventExecutor<EventArgs>. It receives the Report, the event info and the
                    // dialog control.
                    var executor = Activator.CreateInstance(typeof(EventExecutor<>).MakeGenericType(parameters[1].ParameterType), new object[] { Report, eventInformation, e });
                    // Binds the executor's OnAction method as the handler. Events whose delegate
                    // cannot be built this way throw, are skipped by the empty catch, and stay
                    // unbound.
                    eventDelegate = Delegate.CreateDelegate(eventType, executor, "OnAction");

                    //Add the handler to the event.
                    eventInformation.AddEventHandler(e.Control, eventDelegate);
                }
                catch
                {
                    // Do nothing
                }

            }

            // Child controls of a container are bound recursively, so events on nested controls
            // are routed too.
            if (e is FastReport.Dialog.ParentControl)
            {
                foreach (DialogControl control in ((e as FastReport.Dialog.ParentControl).Controls))
                {
                    BindDialogControl(control);
                }
            }
            return;
        }

        private static IEnumerable<EventInfo> GetPublicEvents(object instance)
        {
            var type = instance.GetType();
            // Static events are included along with instance events.
            return type.GetEvents(BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance);
        }

        private ReportItem GetFocusedReportItem()
        {
            // The focused node's value in reportIdColumn must be a string, as the cast requires.
            return (tlReportsList.FocusedNode == null ? null : ReportsList.GetItemByID((string)tlReportsList.FocusedNode.GetValue(reportIdColumn)));
        }

        /// <summary>
        /// Group rows in the detail and editable columns get the plain item, and report rows get a
        /// check editor. In the action column, map reports get the clone button and tabular reports
        /// get the edit-template button. Other non-group types keep the default editor, while
        /// groups and unknown PelriMex get the plain item.
        /// </summary>
        private void SetCustomCellEditor(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
        {
            // When the row's item cannot be found, the editor is left unchanged.
            if (e.Column == detailColumn || e.Column == editableColumn)
            {
                var currentReportItem = ReportsList.GetItemByID((string)e.Node.GetValue(reportIdColumn));
                if (currentReportItem != null)
                {
                    e.RepositoryItem = currentReportItem.IsGroup ? this.repositoryItem : this.repositoryCheckEdit;
                }

            }
            if (e.Column == actionColumn)
            {
                ReportItem currentReportItem;
                currentReportItem = ReportsList.GetItemByID((string)e.Node.GetValue(reportIdColumn));
                // Only a found non-group item can reach the switch. Groups and unknown IDs fall
                // through to the plain item below.
                if ((currentReportItem != null) && (!currentReportItem.IsGroup))
                {
                    var reportType = currentReportItem.reportType;
                    switch (reportType)
                    {
                        case ReportType.Map:
                            e.RepositoryItem = this.cloneButtonEdit;
                            break;
                        case ReportType.Tabular:
                            e.RepositoryItem = this.editTemplateButtonEdit;
                            break;
                        default:
                            break;
                    }
                    // Returning here keeps the default editor for report types other than map and
                    // tabular, instead of replacing it with the plain item.
                    return;
                }
                e.RepositoryItem = this.repositoryItem;
            }
        }
    }
}
