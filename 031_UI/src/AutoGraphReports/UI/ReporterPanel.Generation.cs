/*
 * Builds the focused report for the devices selected in the shell viewer on a background worker,
 * then shows the prepared result. OnGenerateClick checks the focus and the selection, hides the
 * layout and starts backgroundWorker. OnReportDoWork resets the report's data and parameters and
 * calls the static StartReport, whose returned exception becomes the worker result.
 * ForwardProgress sends generator progress through the worker to OnReportProgressChanged, which
 * updates the wait panel. OnReportCompleted finishes preparation where needed, shows the report or
 * the error, and unsubscribes the progress handlers that OnReportDoWork added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using GarraTix.Classes;
using GarraTix.Extenders;
using AutoGraphReports;
using AutoGRAPHReports;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraBars;
using FastReport;
using FastReport.Dialog;

namespace AutoGraphReports.UI
{
	public partial class ReporterPanel : ModuleControl
	{
		private void OnGenerateClick(object sender, EventArgs e) {
			TreeListNode node = tlReportsList.FocusedNode;
			// Generation is skipped when no node is focused, when hasGroupOption is false, or when
			// the focused item is a group.
			if (node == null || !hasGroupOption || GetFocusedReportItem().IsGroup)
				return;

			IEnumerable<Guid> devices = GetSelectedDevices();
			if (devices == null || !devices.Any()) {
				XtraMessageBox.Show(str_ChooseElements);
				return;
			}
			// The layout is shown again by OnReportCompleted only after a successful run; on error
			// it is handed to ShowException instead.
			layoutControl.Visible = false;
			Cursor = Cursors.AppStarting;
			ShowWaitPanel(backgroundWorker);
			backgroundWorker.RunWorkerAsync();
		}

		private IEnumerable<Guid> GetSelectedDevices()
		{
				return Shell.Viewer.GetSelectedDSDevices(true);
		}

		private void OnReportDoWork(object sender, DoWorkEventArgs e) {
			// These subscriptions are undone in OnReportCompleted, where OnReportProgress is also
			// swapped for OnWaitProgress for the remaining steps.
			environmentSettings.Progress += OnReportProgress;
			environmentSettings.StartProgress += OnPanelResize;
			environmentSettings.FinishProgress += OnPanelPaint;
			ReportItem reportItem = GetFocusedReportItem();
			IEnumerable<Guid> devices = GetSelectedDevices();
			Report.ConvertNulls = false;
			// Registered data and parameter tables are reset before each run so values from the
			// previous report do not leak into this one.
			Report.Dictionary.ClearRegisteredData();
			RefreshAllParametersDataTables();
			Report.SetParameterValue("PrintedBy", outputFolder);
			Report.SetParameterValue("PrintVssErrors", true);
			Report.SetParameterValue("CourseReportStartDate", timeSpan.startDateTime);
			Report.SetParameterValue("StartDateTime", timeSpan.startDateTime);
			Report.SetParameterValue("EndDateTime", timeSpan.endDateTime);
			// StartReport catches generator failures and returns them, so e.Result is null on
			// success or the exception. With the tab header hidden, both pelrimex lists are passed
			// as null. With selectAllCheck checked, a spin value of 3 gives TripsSeparate 2;
			// unchecked gives -1.
			e.Result = StartReport(
				Shell,
				reportItem,
				Report,
				timeSpan,
				null,
				devices,
				tabControl.ShowTabHeader == DevExpress.Utils.DefaultBoolean.False ? null : CollectCheckedReportPelrimex(reportTabPage),
				tabControl.ShowTabHeader == DevExpress.Utils.DefaultBoolean.False ? null : CollectCheckedDataPelrimex(reportTabPage),
				includeHeaders.Checked,
				selectAllCheck.Checked ? (int)(decimal)durationSpin.EditValue - 1 : -1,
				SelectedSourceType,
				ForwardProgress,
				waitPanel,
				backgroundWorker.CancellationToken
				);
		}

		private void OnReportProgressChanged(object sender, ProgressChangedEventArgs e) {
			// UserState decides the display: group info scales the percentage with
			// getProgressPosition and base 1000, area info multiplies it by ten, and anything else
			// is shown as a status string with position -1.
			GroupReportProgressInfo groupInfo = e.UserState as GroupReportProgressInfo;
			if(groupInfo != null) {
				GroupOrElementInfo groupNode = groupInfo.shellProvider.GetElementNodeInfo(ElementType.Group, groupInfo.guid);
				// isClosing is set by MainAppWantClose and stops all wait panel updates once the
				// application is shutting down.
				if (waitPanel != null && !isClosing) {
					waitPanel.Progress(groupInfo.getProgressPosition(e.ProgressPercentage, 1000), groupNode.Name);
				}
				return;
			}
			AreaProgressInfo areaInfo = e.UserState as AreaProgressInfo;
			if(areaInfo != null) {
				string areaName = string.Empty;
				// An empty area GUID leaves the name empty, so progress is still shown without a
				// lookup.
				if(areaInfo.areaGuid != Guid.Empty)
					areaName = areaInfo.shellProvider.GetElementNodeInfo(ElementType.Area, areaInfo.areaGuid).Name;
				if(waitPanel != null && !isClosing)
					waitPanel.ProgressArea(e.ProgressPercentage * 10, areaName);
				return;
			}
			if(waitPanel != null && !isClosing)
				waitPanel.Progress(-1, e.UserState as string, true);
		}

		private void OnReportCompleted(object sender, RunWorkerCompletedEventArgs e) {
			environmentSettings.Progress -= OnReportProgress;
			environmentSettings.Progress += OnWaitProgress;
			ReportItem reportItem = GetFocusedReportItem();
			// Errors can come from an exception thrown on the worker, for example by a generator
			// constructor outside StartReport's try blocks, or from the exception StartReport
			// returned.
			Exception error = e.Error ?? e.Result as Exception;
			if(error == null) {
				// Tracking and QRPlot reports get one more PrepareReport pass here, and its
				// failure joins the same error path.
				if(reportItem.reportType == ReportType.Tracking || reportItem.reportType == ReportType.QRPlot)
					try {
						ReportCoreGenerator.PrepareReport(Report, backgroundWorker.CancellationToken);
					}
					catch(Exception ex) {
						error = ex;
					}
				if(error == null) {
					waitPanel.Visible = false;
					// Showing is skipped when the user broke the wait panel or the report was
					// aborted, but the layout is restored either way.
					if(!waitPanel.FlagBreak && !Report.Aborted)
						Report.ShowPrepared(false);
					layoutControl.Visible = true;
				}
			}
			if(error != null)
				waitPanel.ShowException(Shell, error, layoutControl);
			if(reportItem != null) {
				// Plot, Text and Trip reports are built dynamically into Report, so it is cleared
				// afterwards and the next run starts from an empty report.
				if(reportItem.reportType == ReportType.Plot || reportItem.reportType == ReportType.Text || reportItem.reportType == ReportType.Trip) {
					Report.Clear();
					Report.Dictionary.ClearRegisteredData();
				}
			}
			environmentSettings.StartProgress -= OnPanelResize;
			environmentSettings.FinishProgress -= OnPanelPaint;
			environmentSettings.Progress -= OnWaitProgress;
			Cursor = Cursors.Default;
		}

		private void ForwardProgress(int percentProgress, object userState) {
			// Passed to StartReport as its ReportProgress delegate, so generators report progress
			// through the worker rather than touching the panel themselves.
			backgroundWorker.ReportProgress(percentProgress, userState);
		}

		/// <summary>
		/// Пользователь закрывает программу. Нужно все выводы об ошибках подавлять.
		/// </summary>
		public void MainAppWantClose() {
			isClosing = true;
		}

		#region Microsoft.VisualStudio.CodeAnalysis (Ignore all warnings)
		#pragma warning disable
		/// <summary>
		/// Отлавливается момент редактирования ЧекБаксов
		/// При этом изменение должно отображаться в дереве отчетов и галочка может быть выставлена/сброшена/изменена
		/// </summary>
		private void OnSelectionColumnChanged(object sender, CellValueChangedEventArgs e) {
			TreeListColumn changedColumn = e.Column;
			TreeListColumn checkColumn = editableColumn;

			// Only edits in editableColumn are forwarded, and only when operativeListChanged has a
			// subscriber.
			if(operativeListChanged != null && changedColumn == checkColumn)
				operativeListChanged();
		}
		#pragma warning restore
		#endregion

		public void ReloadReport(string reportId) {
			ReportItem focusedItem = GetFocusedReportItem();
			// Reload happens only when the given ID matches the focused report; any other ID is
			// ignored.
			if(focusedItem != null && focusedItem.ReportID == reportId)
				LoadReport();
		}

		private void OnShortcutClick(object sender, ShortcutItemClickEventArgs e) {
			// Cancels the shortcut when focus is outside this panel, so it does not act on a
			// report the user is not working with.
			if(!ContainsFocus)
				e.Cancel = true;
		}

		/// <summary>
		/// Static so it can run on the worker thread without panel state; it reads and writes
		/// static fields such as the filter lists and hasReportParameters, and returns generator
		/// exceptions instead of throwing them.
		/// </summary>
		public static Exception StartReport(
			GarraTix.IZennoDor baseShellProvider,
			ReportItem reportItem,
			Report workReport,
			ReportTimeSpan currTimeSpan,
			SourceInfo sourceInfo,
			IEnumerable<Guid> GUIDArray,
			IEnumerable<Guid> gfList,
			IEnumerable<Guid> mchpList,
			bool LoadMaps,
			int TripsSeparate,
			SourceType sourceType,
			ReportProgress reportProgress,
			UCWait ucWait,
			System.Threading.CancellationToken cancel)
		{
			GarraTix.ReportDynamicData.NeedParamsForReport reportParameters = null;
			List<string> hiSettings = null;
			// Template parameters are read only when a template name is set and Optimization is
			// off; a read failure is logged and reportParameters stays null.
			if(!string.IsNullOrWhiteSpace(reportItem?.TemplateName) && !reportItem.AdditionalReportSettings.Optimization) {
				try {
					using(StreamReader sr = new StreamReader(reportItem.TemplateName)) {
						reportParameters = ReportFieldsParser.GetReportParameters(baseShellProvider, workReport, sr);
					}
				}
				catch(Exception ex) {
					baseShellProvider.Logger.LogError("Can not read Parameters from report template...", ex);
				}
			}

			if(reportParameters != null)
				hasReportParameters = true;
			else
				hasReportParameters = false;

			if(ucWait != null)
				ucWait.Report = workReport;

			// The device sequence is materialized once so both generators receive the same list.
			List<Guid> guids = GUIDArray.ToList();
			Exception result;
			switch(reportItem.reportType) {
			case ReportType.Trip:
			case ReportType.Text:
			case ReportType.Plot:
				// Trip and Text each reuse their own lazily created filter list across calls,
				// while Plot passes null hiSettings.
				if(reportItem.reportType == ReportType.Trip) {
					if(defaultFilterList == null)
						defaultFilterList = new List<string>();
					hiSettings = defaultFilterList;
				}
				else if(reportItem.reportType == ReportType.Text) {
					if(alternateFilterList == null)
						alternateFilterList = new List<string>();
					hiSettings = alternateFilterList;
				}

				try {
					DynamicReportGeneratorUI generator =  new DynamicReportGeneratorUI(
						baseShellProvider,
						reportStyles,
						exportSettings,
						currTimeSpan,
						sourceInfo,
						guids,
						gfList,
						mchpList,
						LoadMaps,
						sourceType,
						reportProgress,
						cancel
					);
					generator.SetAdditionalSettings(
						extraSettingOne, extraSettingTwo, extraSettingThree, extraSettingFour, extraSettingFive, bottomMargin, hiSettings,
						Properties.Resources.logoL, Properties.Resources.logoR,
						Application.ProductVersion
						);
					BasicReportGenerator.AssembliesCorrection(workReport);
					// Localized strings are copied onto static DynamicReportGenerator fields
					// before generation, so every dynamic report uses the panel's current texts.
					DynamicReportGenerator.str_DynamicTripReport = str_DynamicTripReport;
					DynamicReportGenerator.str_DynamicTabularReport = str_DynamicTabularReport;
					DynamicReportGenerator.str_DynamicFinalReport = str_DynamicFinalReport;
					DynamicReportGenerator.str_Filter = str_Filter;
					DynamicReportGenerator.str_SelectAll = str_SelectAll;
					DynamicReportGenerator.str_ClearAll = str_ClearAll;
					DynamicReportGenerator.str_Cancel = str_Cancel;
					DynamicReportGenerator.str_Trip = str_Trip;
					DynamicReportGenerator.str_NoData = str_NoData;
					DynamicReportGenerator.str_TripInfo = str_TripInfo;
					DynamicReportGenerator.str_Model = str_Model;
					DynamicReportGenerator.str_Created = str_Created;
					DynamicReportGenerator.str_Version = str_Version;
					DynamicReportGenerator.str_StageDesc = str_StageDesc;
					DynamicReportGenerator.str_Status = str_Status;
					
					generator.CreateDynamicReport(
						reportItem,
						workReport,
						guids,
						LoadMaps,
						TripsSeparate
					);
					result = null;
				}
				catch(Exception ex) {
					baseShellProvider.Logger.LogError(str_Error, ex);
					result = ex;
				}
				break;
			default:
				// The first dialog page matching the FilterCache predicates is hidden so it does
				// not block the preparation.
				DialogPage dialogPage = workReport.AllObjects.OfType<DialogPage>()
					.Select(FilterCache.Instance.PassThroughPage)
					.FirstOrDefault(FilterCache.Instance.HasOtherName);
				if(dialogPage != null)
					dialogPage.Visible = false;

				ReportCoreGenerator coreGenerator = new ReportCoreGenerator(
					baseShellProvider,
					reportStyles,
					exportSettings,
					currTimeSpan,
					sourceInfo,
					guids,
					gfList,
					mchpList,
					LoadMaps,
					sourceType,
					reportProgress,
					cancel
				);
				try {
					// reportParameters may be null here when the template was not read or
					// Optimization is on.
					coreGenerator.PrepareDataForReport(workReport, reportItem.ReportName, TripsSeparate, reportParameters);
					result = null;
				}
				catch(Exception ex) {
					baseShellProvider.Logger.LogError(str_Error, ex);
					result = ex;
				}
				break;
			}
			return result;
		}

		private void OpenOutputFolder(object sender, ItemClickEventArgs e) {
			// Nothing happens when the folder does not exist; UseShellExecute lets the shell open
			// the directory itself.
			if(Directory.Exists(outputFolder)) {
				// Use ProcessStartInfo class
				ProcessStartInfo startInfo = new ProcessStartInfo {
					FileName = outputFolder,
					UseShellExecute = true
				};
				Process.Start(startInfo);
			}
		}

		private void OnTripSeparateCheckChanged(object sender, EventArgs e) {
			// Keeps the spin usable only while selectAllCheck is checked, which is the only case
			// where OnReportDoWork reads its value.
			durationSpin.Enabled = selectAllCheck.Checked;
		}

		private void OnGetStateImage(object sender, GetStateImageEventArgs e) {
			ReportItem item = ReportsList.GetItemByID((string)e.Node.GetValue(reportIdColumn));
			// Unknown report IDs leave the default image.
			if(item == null)
				return;
			if(item.IsGroup) {
				// Groups get image 1 for QRPlot and 0 otherwise; single reports get 3 for QRPlot
				// and 2 otherwise.
				if(item.reportType == ReportType.QRPlot) {
					e.NodeImageIndex = 1;
					return;
				}
				e.NodeImageIndex = 0;

				return;
			}
			if (item.reportType == ReportType.QRPlot)
			{
				e.NodeImageIndex = 3;
				return;
			}
			e.NodeImageIndex = 2;
		}

		private void OnCustomColumnSort(object sender, CustomColumnSortEventArgs e) {
			ReportItem first = e.RowObject1 as ReportItem, second;
			// If either row is not a ReportItem, the default ordering stays.
			if(first == null || (second = e.RowObject2 as ReportItem) == null)
				return;

			int result;
			// Keys are compared in order: Trip before other types, non-QRPlot before QRPlot,
			// groups before items, then the name by NumCompare. Trip against Text gives 0 - 1 =
			// -1, so Trip sorts first.
			if((result = (first.reportType != ReportType.Trip ? 1 : 0) - (second.reportType != ReportType.Trip ? 1 : 0)) != 0 ||
					(result = (first.reportType == ReportType.QRPlot ? 1 : 0) - (second.reportType == ReportType.QRPlot ? 1 : 0)) != 0 ||
					(result = (first.IsGroup ? 0 : 1) - (second.IsGroup ? 0 : 1)) != 0)
				e.Result = result;
			else
				e.Result = first.ReportName.NumCompare(second.ReportName);
		}

	}
}
