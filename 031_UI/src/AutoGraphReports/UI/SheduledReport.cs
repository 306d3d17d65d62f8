/*
 * Wraps a scheduled report entry so it can be validated and run by a scheduled task. The entry is
 * tied to a report in ReportsList by its stored ID, matching the full path first and the file name
 * second. RunScheduledTask first loads the template, then prepares dialogs, works out a time range
 * from the period type and the task's next run time, fills report parameters and builds the
 * report. It then exports the result through ExportReport. IsCorrect checks the entry before use
 * and stores its first failure in ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FastReport;
using FastReport.Dialog;
using AutoGraphReports;
using GarraTix;
using FastReport.Export;

namespace AutoGraphReports.UI
{

    public class SheduledReport : AutoGraphReports.SheduledReport
    {
        /// <summary>
        /// Shell access used for device lookups, refreshing parameter tables, starting the report
        /// and logging errors.
        /// </summary>
        public IZennoDor baseShellProvider;

        /// <summary>
        /// Runs a new search of ReportsList.reports on every read, so callers that use it several
        /// times scan the list each time.
        /// </summary>
        internal ReportItem MatchingReport
        {
            get
            {
                //Сначало ищем по полному пути
                ReportItem item = ReportsList.reports.FirstOrDefault(MatchesFullPath);

                // Fallback match: two different directories holding a file with the same name are
                // taken as the same report, and the first such list entry wins.
                if (item == null)//если не нашли ищем по имени из пути
                    item = ReportsList.reports.FirstOrDefault(MatchesFileName);

                return item;
            }
        }

        /// <summary>
        /// When no report matches, returns the not-found text with the same resource string placed
        /// before and after it.
        /// </summary>
        public string ReportName
        {
            get
            { return MatchingReport != null ? MatchingReport.ReportName : ResourceStrings.LookupString(24966) + AutoGraphReports.SheduledReport.str_ReportNotFound + ResourceStrings.LookupString(24966); }
        }

        /// <summary>
        /// Reading this runs the full IsCorrect check, so it also overwrites ErrorMessage.
        /// </summary>
        public bool IsAnyError
        {
            get
            {
                string message;
                return !IsCorrect(out message);
            }
        }

        /// <summary>
        /// New entries start with an empty device list and period type none, so IsCorrect reports
        /// an error until devices and shift minutes are set.
        /// </summary>
        public SheduledReport(IZennoDor _baseShellProvider) :
            base()
        {
            GuidsList = new List<Guid>();
            baseShellProvider = _baseShellProvider;
            ReportPeriodType = ReportPeriodTypes.none;
        }

        public SheduledReport(IZennoDor _baseShellProvider,
                              string reportId,
                              ReportPeriodTypes reportPeriodType,
                              int shiftTimeS,
                              int shiftTimeE,
                              BinDataTypes binDataType,
                              bool tripsSeparate,
                              int tripsSeparateIndex,
                              bool loadMaps,
                              List<Guid> guidsList,
                              ReportExportFormat exportFormat)
        {
            ReportID = reportId;
            baseShellProvider = _baseShellProvider;
            ReportPeriodType = reportPeriodType;
            ShiftTimeS = shiftTimeS;
            ShiftTimeE = shiftTimeE;
            BinDataType = binDataType;
            TripsSeparate = tripsSeparate;
            TripsSeparateIndex = tripsSeparateIndex;
            LoadMaps = loadMaps;
            GuidsList = guidsList;
            ExportFormat = exportFormat;
        }

        /// <summary>
        /// Copies every scheduling setting from another UI entry and attaches it to the given shell
        /// provider.
        /// </summary>
        public SheduledReport(IZennoDor _baseShellProvider,
                              SheduledReport _report)
        {
            ReportID = _report.ReportID;
            baseShellProvider = _baseShellProvider;
            ReportPeriodType = _report.ReportPeriodType;
            ShiftTimeS = _report.ShiftTimeS;
            ShiftTimeE = _report.ShiftTimeE;
            BinDataType = _report.BinDataType;
            TripsSeparate = _report.TripsSeparate;
            TripsSeparateIndex = _report.TripsSeparateIndex;
            LoadMaps = _report.LoadMaps;
            GuidsList = _report.GuidsList;
            ExportFormat = _report.ExportFormat;
        }

        /// <summary>
        /// Builds a UI entry from a base-class entry by copying the same fields as the constructor
        /// above.
        /// </summary>
        public SheduledReport(IZennoDor _baseShellProvider,
                              AutoGraphReports.SheduledReport _report)
        {
            ReportID = _report.ReportID;
            baseShellProvider = _baseShellProvider;
            ReportPeriodType = _report.ReportPeriodType;
            ShiftTimeS = _report.ShiftTimeS;
            ShiftTimeE = _report.ShiftTimeE;
            BinDataType = _report.BinDataType;
            TripsSeparate = _report.TripsSeparate;
            TripsSeparateIndex = _report.TripsSeparateIndex;
            LoadMaps = _report.LoadMaps;
            GuidsList = _report.GuidsList;
            ExportFormat = _report.ExportFormat;
        }

        public bool IsCorrect()
        {
            string message;
            return IsCorrect(out message);
        }

        /// <summary>
        /// Checks run in a fixed order and only the first failure is kept. The order is: report ID
        /// set, report found, not a group, devices exist, device list not empty, then a valid
        /// custom period. CheckDevices runs even when an earlier check fails. For period none the
        /// start shift must be nonzero and greater than the end shift, e.g. S=120, E=60 passes and
        /// S=60, E=120 fails.
        /// </summary>
        public bool IsCorrect(out string message)
        {
            message = "";
            string devicesError = CheckDevices();

            if (string.IsNullOrEmpty(ReportID))
                message = str_ReportNotSet;
            else if (MatchingReport == null)
                message = str_ReportNotFound;
            else if (ReportsList.GetItemByID(MatchingReport?.ReportID).IsGroup)
                message = str_ReportNotFound;
            else if (!string.IsNullOrEmpty(devicesError))
                message = devicesError;
            else if (GuidsList.Count == 0)
                message = str_ListOfTransportNotSet;
            else if (ReportPeriodType == ReportPeriodTypes.none && (ShiftTimeS == 0 || ShiftTimeS <= ShiftTimeE))
                message = str_ReportPeriodError;

            // Stores the result as a side effect, so the empty string means the last check passed.
            ErrorMessage = message;
            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Returns the not-found message if any GUID in GuidsList has no device with that Guid in
        /// the shell's device array. An empty GuidsList passes here and is caught later by the
        /// Count check.
        /// </summary>
        string CheckDevices()
        {
            var IdevicesArray = ElementsInfo.GetDevicesArray(baseShellProvider);

            if (GuidsList.Select(guid => IdevicesArray.FirstOrDefault(device => device.Guid == guid))
                   .Any(device => device == null))
            {
                return str_DevicesNotFound;
            }
            return "";
        }

        /// <summary>
        /// Keeps only the selected GUIDs found among the accessible nodes, skipping the others.
        /// Each kept node is then expanded into device GUIDs. Duplicates are kept, e.g. a device
        /// picked directly and also through its group appears twice.
        /// </summary>
        List<Guid> GetDeviceGuids()
        {
            List<Guid> idevicesArray = new List<Guid>();
            var nodes = baseShellProvider.GetAccessibleDeviceNodes();
            var allNodes =
                GuidsList
                    .Select(nodeGuid => nodes.FirstOrDefault(node => node.GUID == nodeGuid))
                    .Where(node => node != null);

            foreach (GroupOrElementInfo node in allNodes)
                idevicesArray.AddRange(CollectDeviceGuids(node));

            return idevicesArray;
        }
        /// <summary>
        /// Depth-first walk. A device node gives its own GUID, a group gives the GUIDs of all
        /// devices under it at any depth, and a group with null children or a node of any other
        /// type gives nothing.
        /// </summary>
        List<Guid> CollectDeviceGuids(GroupOrElementInfo node)
        {
            var x = new List<Guid>();
            switch (node.Type)
            {
                case GroupNodeType.Dev:
                    x.Add(node.GUID);
                    break;
                case GroupNodeType.Group:
                    if (node.Children == null)
                        break;
                    for (int i = 0; i < node.Children.Length; i++)
                    {
                        GroupOrElementInfo child = node.Children[i];
                        x.AddRange(CollectDeviceGuids(child));
                    }
                    break;
                default:
                    break;
            }
            return x;
        }

        /// <summary>
        /// Reports failure by returning the Exception instead of throwing it, and returns null on
        /// success. Only template and user-template reports load a file. Other report types skip
        /// the load but still get their parameter tables refreshed.
        /// </summary>
        Exception LoadTemplate(FastReport.Report report)
        {
            var reportItem = MatchingReport;
            if (reportItem == null)
                return new Exception(AutoGraphReports.SheduledReport.str_ReportNotFound);

            if (reportItem.reportType == ReportType.template || reportItem.reportType == ReportType.userTemplate)
            {
                if (!System.IO.File.Exists(reportItem.TemplateName))
                    return new Exception(AutoGraphReports.SheduledReport.str_ReportNotFound);

                //Грузим  шаблон
                try
                {
                    // The template text comes from FixOldDataSets, not straight from the file.
                    // FileName is set before loading so the report keeps the template's path.
                    string reportText = reportItem.FixOldDataSets();
                    report.FileName = reportItem.TemplateName;
                    report.LoadFromString(reportText);
                }
                catch (Exception ex)
                {
                    return new Exception(AutoGraphReports.SheduledReport.str_FailedToLoadTemplate + "\n\t" + reportItem.TemplateName + " " + ex.Message);
                }
            }

            //Обновляем доступные таблицы
            BasicReportGenerator.RefreshAllParametersDataTables(baseShellProvider,
                                                                report,
                                                                ReporterPanel.tripParameters,
                                                                ReporterPanel.tabularParameters,
                                                                ReporterPanel.finalParameters);

            //Заставляем сразу грузить данные, а не при редактировании
            report.AutoFillDataSet = true;
            return null;
        }

        /// <summary>
        /// Hides every dialog page. Failures while adding references,
        /// preparing or raising the event are ignored so the scheduled run continues without the
        /// dialog.
        /// </summary>
        void PrepareTemplate(Report report)
        {
            if (report == null)
                return;

            if (report.HasDialogs)
            {
                foreach (var page in report.AllObjects.OfType<DialogPage>().Select(dialog => dialog))
                {
                    page.Visible = false;
                }
                try
                {
                    //чтоб хватало доп библиотек, фиксим ссылочки
                    List<string> references = report.ReferencedAssemblies.ToList();
                    // Each reference is added only when missing, so templates that already list it
                    // do not get duplicates.
                    if (!references.Contains(ResourceStrings.LookupString(25017)))
                        references.Add(ResourceStrings.LookupString(25017));
                    if (!references.Contains(ResourceStrings.LookupString(25001)))
                        references.Add(ResourceStrings.LookupString(25001));
                    report.ReferencedAssemblies = references.ToArray();

                    //Подготавливаем отчет
                    if (report.HasDialogs)
                        report.Prepare();
                }
                catch (Exception) { };

                //вызываем событие
                try { report.InvokeEvent(ResourceStrings.LookupString(25043), new object[2]); }
                catch (Exception) { }
            }

        }

        /// <summary>
        /// Stops early, without building or exporting, when the template fails to load, no report
        /// matches, or the task has no next scheduled time. Only a template failure is logged.
        /// </summary>
        internal void RunScheduledTask(SheduleTask task)
        {

            // Грузим  шаблон
            Report report = new Report();
            Exception ex = LoadTemplate(report);
            if (ex != null)
            {
                baseShellProvider.Logger.LogError(ex.Message, ex);
                SheduleTask.AppendToLog(ex.Message, ex);
                return;
            }

            PrepareTemplate(report);

            // The match is looked up again here because LoadTemplate only returns an Exception and
            // does not hand back the item.
            ReportItem item_AG = MatchingReport;
            if (item_AG == null) { return; }

            // Period types not handled below leave both ends at DateTime.MinValue.
            DateTime beg = DateTime.MinValue, en = DateTime.MinValue;
            if (task.NextSheduledTime == null)
                return;
            // Every range is based on the calendar date of the next scheduled run, except period
            // none, which uses the full time.
            var time = task.NextSheduledTime.Value;
            var date = time.Date;
            switch (ReportPeriodType)
            {
                // Custom shift in minutes before the run time, e.g. run at 10:00 with S=120 and
                // E=60 gives 08:00 to 09:00.
                case ReportPeriodTypes.none:
                    time = task.NextSheduledTime.Value;
                    beg = time.AddMinutes(-ShiftTimeS);
                    en = time.AddMinutes(-ShiftTimeE);
                    time = task.NextSheduledTime.Value;
                    break;

                case ReportPeriodTypes.day:
                    beg = date;
                    en = date.AddDays(1);
                    break;

                case ReportPeriodTypes.week:
                    // Finds the Monday of the current week, treating Sunday as day 7. Wednesday
                    // (3) gives date-3+1, the Monday before it, and Sunday gives date-6. The end
                    // is the start of the next day, so today is included.
                    beg = date.AddDays(-(date.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)(date.DayOfWeek)) + 1);
                    en = date.AddDays(1);
                    break;

                case ReportPeriodTypes.month:
                    // Counts from the 1st of the month, e.g. on the 15th it goes back 14 days, and
                    // ends at the start of the next day.
                    beg = date.AddDays(-date.Day + 1);
                    en = date.AddDays(1);
                    break;

                case ReportPeriodTypes.lastOtchet:
                    // The whole previous calendar day.
                    beg = date.AddDays(-1);
                    en = date;
                    break;

                case ReportPeriodTypes.previousWeek:
                    // Monday of the previous week up to Monday of the current week. On a Wednesday
                    // the start is date-3-6, nine days back, and the end is date-3+1.
                    beg = date.AddDays(-(date.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)(date.DayOfWeek)) - 6);
                    en = date.AddDays(-(date.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)(date.DayOfWeek)) + 1);
                    break;

                case ReportPeriodTypes.previousMonth:
                    // day is the last day of the previous month. On 15 March of a non-leap year
                    // that is 28 February, so beg = date-28-15+1 = 1 February and en = 1 March.
                    var day = date.AddDays(-date.Day);
                    beg = date.AddDays(-day.Day - date.Day + 1);
                    en = date.AddDays(-date.Day + 1);
                    break;

                default:
                    break;
            }

            // If the template has the named text object, it shows the report name with the range
            // below it. Templates without it are left as they are.
            var reportNameObj = report.FindObject(ResourceStrings.LookupString(25030)) as TextObject;
            if (reportNameObj != null)
                reportNameObj.Text = item_AG.ReportName + Environment.NewLine + beg.ToString() + " - " + en.ToString();

            // Passes the range and the export folder to the template as report parameters before
            // the report is built.
            report.SetParameterValue(ResourceStrings.LookupString(25076), beg);
            report.SetParameterValue(ResourceStrings.LookupString(25070), en);
            report.SetParameterValue(ResourceStrings.LookupString(25062), task.CurrExportDirectory);


            // The device list is expanded from groups at this point. When trips are split, the
            // stored index is passed one lower, otherwise -1 is passed. The old binary data type
            // reads from memory and the others read from hdd5.
            ReporterPanel.StartReport(baseShellProvider,
                                    item_AG,
                                    report,
                                    new ReportTimeSpan(beg, en),
                                    null, GetDeviceGuids(),
                                    null,
                                    null,
                                    LoadMaps,
                                    TripsSeparate == true ? (TripsSeparateIndex - 1) : -1,
                                    BinDataType == BinDataTypes.old ? GarraTix.SourceType.memory : GarraTix.SourceType.hdd5,
                                    null, null, default(System.Threading.CancellationToken));


            // Подготавливаем отчет
            AutoGRAPHReports.ReportCoreGenerator.PrepareReport(report, System.Threading.CancellationToken.None);

            // Сохраняем/Экспортируем
            ExportReport(task, report, beg, en);
        }
        /// <summary>
        /// Any failure in naming, saving or exporting is caught here. It is written to both the
        /// shell logger and the task log and is not rethrown, so the task's other reports still
        /// run.
        /// </summary>
        void ExportReport(SheduleTask task, Report report, DateTime timeStart, DateTime timeEnd)
        {
            try
            {
                // The entry's position in the task's report list is placed before the file name,
                // so reports with the same name in one task get different files.
                int num = task.SReportsListUI.IndexOf(this);
                ReportItem reportItem = MatchingReport;

                // The name is appended directly to CurrExportDirectory, so that value must already
                // end with a path separator for the file to land inside the folder.
                string path = task.CurrExportDirectory + num.ToString() + ResourceStrings.LookupString(25109) + reportItem.ReportName + ResourceStrings.LookupString(25111) + timeStart.ToString(ResourceStrings.LookupString(25105)) + ResourceStrings.LookupString(25090) + timeEnd.ToString(ResourceStrings.LookupString(25105));

                ExportBase export = null;
                string names = "";

                ReportExportFormat format = ExportFormat;
                // The prepared-report format is saved natively and needs no export object, so it
                // returns before the format switch.
                if (format == ReportExportFormat.fpx)
                {
                    report.SavePrepared(path + ".fpx");
                    return;
                }

                switch (ExportFormat)
                {
                    default:
                        break;
                    case ReportExportFormat.pdf:
                        export = new FastReport.Export.Pdf.PDFExport();
                        names = ResourceStrings.LookupString(25147);
                        break;

                    case ReportExportFormat.html:
                        export = new FastReport.Export.Html.HTMLExport();
                        names = ResourceStrings.LookupString(25136);
                        break;

                    case ReportExportFormat.xml:
                        export = new FastReport.Export.Xml.XMLExport();
                        names = ResourceStrings.LookupString(25134);
                        break;

                    case ReportExportFormat.xlsx:
                        export = new FastReport.Export.OoXML.Excel2007Export();
                        names = ResourceStrings.LookupString(25131);
                        break;

                    case ReportExportFormat.docx:
                        export = new FastReport.Export.OoXML.Word2007Export();
                        names = ResourceStrings.LookupString(25121);
                        break;

                    case ReportExportFormat.jpg:
                        // Image exports write several files for a multi-page report, which is why
                        // HasMultipleFiles is set for every image format.
                        export = new FastReport.Export.Image.ImageExport();
                        export.HasMultipleFiles = true;
                        names = ResourceStrings.LookupString(25183);
                        break;

                    case ReportExportFormat.bmp:
                        export = new FastReport.Export.Image.ImageExport();
                        export.HasMultipleFiles = true;
                        names = ResourceStrings.LookupString(25172);
                        break;

                    case ReportExportFormat.gif:
                        export = new FastReport.Export.Image.ImageExport();
                        export.HasMultipleFiles = true;
                        names = ResourceStrings.LookupString(25169);
                        break;

                    case ReportExportFormat.png:
                        export = new FastReport.Export.Image.ImageExport();
                        export.HasMultipleFiles = true;
                        names = ResourceStrings.LookupString(25166);
                        break;

                    case ReportExportFormat.tiff:
                        export = new FastReport.Export.Image.ImageExport();
                        export.HasMultipleFiles = true;
                        names = ResourceStrings.LookupString(25163);
                        break;
                }
                if (ExportFormat != ReportExportFormat.fpx)
                {
                    // Turns off opening the file afterwards and the progress window so nothing
                    // blocks an unattended run. All pages are exported.
                    export.AllowOpenAfter = false;

                    export.ShowProgress = false;
                    export.PageRange = PageRange.All;
                    // Exports only when the build produced pages. Otherwise no file is written and
                    // no error is logged.
                    if (report.PreparedPages != null)
                        report.Export(export, path + names);
                }


            }
            catch (Exception ex)
            {
                baseShellProvider.Logger.LogError($"{AutoGraphReports.SheduledReport.str_ExportError}{ResourceStrings.LookupString(25111)}{ReportName}{ResourceStrings.LookupString(25153)}{AutoGraphReports.SheduledReport.str_Format}{ResourceStrings.LookupString(25212)}{ExportFormat}{ResourceStrings.LookupString(25153)}{AutoGraphReports.SheduledReport.str_Task}{ResourceStrings.LookupString(25212)}{task.TaskName}", ex);
                SheduleTask.AppendToLog($"{AutoGraphReports.SheduledReport.str_ExportError}{ResourceStrings.LookupString(25111)}{ReportName}{ResourceStrings.LookupString(25153)}{AutoGraphReports.SheduledReport.str_Format}{ResourceStrings.LookupString(25212)}{ExportFormat}{ResourceStrings.LookupString(25153)}{AutoGraphReports.SheduledReport.str_Task}{ResourceStrings.LookupString(25212)}{task.TaskName}", ex);
            }
        }

        /// <summary>
        /// Exact match on the stored ID, tried before the file-name match.
        /// </summary>
        bool MatchesFullPath(ReportItem item) { return item.ReportID == ReportID; }
        /// <summary>
        /// Compares only the last path segment, so "a/Trips.frx" and "b/Trips.frx" match.
        /// </summary>
        bool MatchesFileName(ReportItem item) { return Path.GetFileName(item.ReportID) == Path.GetFileName(ReportID); }
    }
}
