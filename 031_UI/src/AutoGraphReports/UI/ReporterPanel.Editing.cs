/*
 * Handles the editing side of the report tree: opening the report designer, cloning, adding groups
 * and reports, deleting, coloring tree cells, refreshing parameter dictionaries and showing a wait
 * overlay. Most handlers follow one path. They read the focused node of tlReportsList through
 * GetFocusedReportItem, show a translated dialog, and write the change through ReportsList
 * (AddNewItem, AddCloneItem or DeleteRecByList). Before an add, focus moves to the first root
 * node. Afterwards the new node is found with FindNodeByKeyID and focused. The shared Report
 * object carries designer state between DesignSelectedReport, AddGroupOrReport and
 * RefreshAllParametersDataTables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using FastReport;
using DevExpress.Utils;


namespace AutoGraphReports.UI
{
    public partial class ReporterPanel : ModuleControl
    {
        #region DevExpress callback methods definition
        private void HandleDesignButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                // The button and the Ctrl+Alt+D shortcut both end here, so designer exceptions are
                // logged rather than passed to DevExpress.
                DesignSelectedReport();
            }
            catch (Exception ex)
            {
                Shell.Logger.LogError(Resource1.str_Exception, ex);
            }
        }

        private void HandleDesignKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // All three conditions must hold: Control and Alt held together with the D key.
                if (e.Control && e.Alt && e.KeyCode == Keys.D)
                {
                    DesignSelectedReport();
                }
            }
            catch (Exception ex)
            {
                Shell.Logger.LogError(Resource1.e_AGCALC_SETTINGS_PANEL_KEY_DOWN + "", ex);
            }
        }

        private void DesignSelectedReport()
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode selectedNode = tlReportsList.FocusedNode;
            if (selectedNode == null) return;
            ReportItem item = GetFocusedReportItem();
            // Only detail and summary reports open the designer; groups and other report types
            // return silently.
            if (item.reportType != ReportType.DetailReport && item.reportType != ReportType.SummaryReport) return;
            // FileName is set first so that RewriteReportAssemblies and the designer work against
            // the selected template.
            Report.FileName = item.TemplateName;

            RewriteReportAssemblies(Report, item.TemplateName, Shell.ShellFolder);
            Report.ConvertNulls = false;
            // The designer session gets preview values: outputFolder goes into the i_UserName
            // parameter, debug printing is switched on, and the current time span supplies the
            // start and end dates.
            Report.SetParameterValue(Crs.i_UserName, outputFolder);
            Report.SetParameterValue(Crs.i_PrintDebug, true);
            Report.SetParameterValue(Crs.i_DateSalesSetStarts, timeSpan.startDateTime);
            Report.SetParameterValue(Crs.i_ExchangeDate, timeSpan.endDateTime);

            // The list is copied so the two required assemblies are appended only when missing;
            // each name appears at most once, even if the designer is opened repeatedly.
            List<string> refAssemblies = Report.ReferencedAssemblies.ToList();

            if (!refAssemblies.Contains(Crs.fr_Scripts))
            {
                refAssemblies.Add(Crs.fr_Scripts);
            }
            if (!refAssemblies.Contains(Crs.fr_Agreports))
            {
                refAssemblies.Add(Crs.fr_Agreports);
            }
            Report.ReferencedAssemblies = refAssemblies.ToArray();


            // FastReport's Design(true) opens the designer modally and returns true when the
            // report was modified, so subscribers are notified and the report reloaded only after
            // real changes.
            if (Report.Design(true))
            {
                // The delegate is copied to a local before the null check, so an unsubscribe
                // between the check and the call cannot cause a null invocation.
                ReportTemplateWasChangedDelegate localReportTemplateWasChanged = reportTemplateChanged;
                if (localReportTemplateWasChanged != null)
                    localReportTemplateWasChanged(this, item.ReportID);
                LoadReport();
            }
        }

        private void CloneReport(object sender, ButtonPressedEventArgs e)
        {
            string errorMessage;
            DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode = tlReportsList.FocusedNode;
            if (focusedNode == null) return;
            ReportItem item = GetFocusedReportItem();
            if (item == null) return;
            AddNewReport dlg = new AddNewReport(item);
            //Translate form
            Shell.TranslateForm(dlg);
            dlg.ShowDialog();
            // Cancelling the dialog leaves the tree untouched.
            if (!dlg.IsOK) return;

            if (tlReportsList.Nodes.Count > 0)
                tlReportsList.FocusedNode = tlReportsList.Nodes[0];
            // A clone of a group goes inside that group; a clone of a report goes beside it under
            // the same parent. item was captured before the focus change, so the parent is taken
            // from the original node.
            string newItemID = ReportsList.AddCloneItem(item, (item.IsGroup) ? item.ReportID : item.ParentID, dlg.ReportName, false, out errorMessage);

            // An empty or null ID signals failure, and ReportsList's message is shown instead.
            if (string.IsNullOrEmpty(newItemID))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(errorMessage);
                return;
            }
            tlReportsList.SetFocusedNode(tlReportsList.FindNodeByKeyID(newItemID));

        }
        private void AddGroupOrReport(object sender, ItemClickEventArgs e)
        {

            DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode = tlReportsList.FocusedNode;
            if (focusedNode == null) return;
            ReportItem item = GetFocusedReportItem();

            // The focused item is handed to the dialog itself. The dialog result is not checked
            // here, so focus returns to the same item whether or not it was confirmed.
            if (item.IsGroup)
            {
                AddNewGroup dlg = new AddNewGroup(item);
                Shell.TranslateForm(dlg);
                dlg.ShowDialog();
            }
            else
            {
                AddNewReport dlg = new AddNewReport(item, Report);
                Shell.TranslateForm(dlg);
                dlg.ShowDialog();
                // Splitter layout is reapplied from the item's settings after the report dialog
                // closes.
                ApplySplitterSettings(item.AdditionalReportSettings);
            }



            tlReportsList.SetFocusedNode(tlReportsList.FindNodeByKeyID(item.ReportID));
        }

        private void AddGroup(object sender, ItemClickEventArgs e)
        {
            string newItem;
            string errorMsg;
            // This stays empty when nothing is focused, and that empty parent ID is what gets
            // passed to AddNewItem.
            string prntID = string.Empty;

            ReportItem crnt = GetFocusedReportItem();
            if (crnt != null)
                prntID = crnt.IsGroup ? crnt.ReportID : crnt.ParentID;
            AddNewGroup groupDlg = new AddNewGroup();
            Shell.TranslateForm(groupDlg);
            groupDlg.ShowDialog();
            if (!groupDlg.IsOK) return;

            if (tlReportsList.Nodes.Count > 0)
                tlReportsList.FocusedNode = tlReportsList.Nodes[0];

            // AddGroup passes true where AddReport passes false.
            newItem = ReportsList.AddNewItem(prntID, groupDlg._Name, true, out errorMsg);

            if (string.IsNullOrEmpty(newItem))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(errorMsg);
                return;
            }
            tlReportsList.SetFocusedNode(tlReportsList.FindNodeByKeyID(newItem));
        }

        private void AddReport(object sender, ItemClickEventArgs e)
        {
            string errorMessage = string.Empty;

            DevExpress.XtraTreeList.Nodes.TreeListNode focusedNode = tlReportsList.FocusedNode;
            if (focusedNode == null) return;
            AddNewReport reportDlg = new AddNewReport();
            Shell.TranslateForm(reportDlg);

            reportDlg.ShowDialog();
            if (!reportDlg.IsOK) return;
            // The current item must be read before focus moves to the first root node below; read
            // afterwards, it would be that root node's item.
            ReportItem crnt = GetFocusedReportItem();
            if (tlReportsList.Nodes.Count > 0)
                tlReportsList.FocusedNode = tlReportsList.Nodes[0];
            if (crnt == null) return;
            // As with cloning, a focused group becomes the parent, while a focused report
            // contributes its own parent.
            string prntID = (crnt.IsGroup) ? crnt.ReportID : crnt.ParentID;

            string newItem = ReportsList.AddNewItem(prntID, reportDlg.ReportName, false, out errorMessage);
            if (string.IsNullOrEmpty(newItem))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(errorMessage);
                return;
            }
            tlReportsList.SetFocusedNode(tlReportsList.FindNodeByKeyID(newItem));

        }
            private void ColorReportCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            ReportItem item = ReportsList.GetItemByID((string)e.Node.GetValue(reportIdColumn));

            // Only the name column is recolored; any other column, or a node whose ID is not in
            // ReportsList, keeps its default appearance.
            if (item == null || e.Column != nameColumn) return;

            if (e.Node == tlReportsList.FocusedNode)
            {
                // The focused node uses brighter colors: summary reports get focusedColor, and
                // Empty, Text and Graphic items get highlightOrangeColor. Types not listed, such
                // as DetailReport, keep the default color in both branches.
                switch (item.reportType)
                {
                    case ReportType.SummaryReport:
                        e.Appearance.ForeColor = focusedColor;
                        break;
                    case ReportType.Empty:
                    case ReportType.Text:
                    case ReportType.Graphic:
                        e.Appearance.ForeColor = highlightOrangeColor;
                        break;
                }
            }
            else
            {
                switch (item.reportType)
                {
                    case ReportType.SummaryReport:
                        e.Appearance.ForeColor = groupColor;
                        break;
                    case ReportType.Empty:
                    case ReportType.Text:
                    case ReportType.Graphic:
                        e.Appearance.ForeColor = templateColor;
                        break;
                        
                }
            }
        }

        private void DeleteSelectedReports(object sender, ItemClickEventArgs e)
        {
            // Answering No stops here; any other result proceeds with deletion.
            if (DevExpress.XtraEditors.XtraMessageBox.Show(str_SureConfirmation, str_Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
           
            TreeListSelection nodesForRemoving = tlReportsList.Selection;

            List<ReportItem> deletingList = new List<ReportItem>();
            foreach (var node in nodesForRemoving)
            {
                ReportItem currentItem = ReportsList.GetItemByID((string)node.GetValue(reportIdColumn));
                if (currentItem != null)
                {
                    // A group is queued on its own; no child items are gathered for it here.
                    if(currentItem.IsGroup)
                        deletingList.Add(currentItem);
                    else
                    {
                        // A summary report brings its children along. With a summary report S that
                        // has children A and B, the list becomes A, B, S.
                        if(currentItem.reportType == ReportType.SummaryReport)
                            deletingList.AddRange(ReportsList.GetChildList(currentItem));
                        deletingList.Add(currentItem);
                    }
                }
            }
            // Distinct removes pelrimex queued twice, for example when a child and its summary report
            // are both selected.
            ReportsList.DeleteRecByList(deletingList.Select(x => x.ReportID).Distinct().ToList());
            // After deletion, focus goes to the first visible node, if any remain.
            if (tlReportsList.Nodes.Count > 0)
                tlReportsList.FocusedNode = tlReportsList.GetNodeByVisibleIndex(0);
            
        }
 #endregion

   

      
 
        #region Data parameters
        
        /// <summary>
        /// Re-populate hash tables with all types of data parameters
        /// </summary>
        public void RefreshAllParametersDataTables()
        {
            // All three dictionaries are refetched on every call, even when no report is loaded;
            // they are only pushed into a report when Report exists.
            tripParameters = Shell.Viewer.GetParametersDictionary(Shell, DevPrmsType.TripleBase);
            tabularParameters = Shell.Viewer.GetParametersDictionary(Shell, DevPrmsType.Tabular);
            finalParameters = Shell.Viewer.GetParametersDictionary(Shell, DevPrmsType.FinalCalcs);

            if (Report != null)
            {
                BasicReportGenerator.RefreshAllParametersDataTables(Shell, Report, tripParameters, tabularParameters, finalParameters);
            }

        }

      

        #endregion

        #region Call graphical wait control
        private void ShowWaitPanel(BackgroundWorkerWithToken e)
        {
            // Each call creates a new UCWait rather than reusing waitPanel.
            waitPanel = new UCWait();
            Shell.TranslateForm(waitPanel); //Translate messages on wait panel
            // The worker is handed over so the panel can follow or cancel the running background
            // job.
            waitPanel.backgroundWorker = e;
            waitPanel.Dock = DockStyle.Fill;
            this.Controls.Add(waitPanel);
            // Fill docking plus BringToFront lets the panel cover the other child controls;
            // Refresh paints it at once, before the background work starts.
            waitPanel.BringToFront();
            waitPanel.Visible = true;
            waitPanel.Refresh();
        }




        #endregion
    }
}
