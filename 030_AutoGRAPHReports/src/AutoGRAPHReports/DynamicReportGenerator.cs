/*
 * Builds FastReport layouts for trip, tabular and final reports from device parameter data
 * supplied by the shell viewer. A caller first passes page geometry, the checked filter list,
 * logos and the version through SetAdditionalSettings, then calls CreateDynamicReport.
 * CreateDynamicReport clears the report, copies styles, registers one dataset named "mainDataSet"
 * and sets the timespan parameters. For each device guid it then rebuilds the page and band tree
 * through the private CreateReportForm and prepares the report, appending every pass after the
 * first. Page geometry and the header depth sit in static fields shared by all instances, and
 * docking, image sizing and extra form setup go through virtual hooks that do nothing in this
 * class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using GarraTix;
using GarraTix.Classes;
using GarraTix.ModuleProviders;
using GarraTix.ReportDynamicData;
using static AutoGraphReports.BasicReportGenerator;
using FastReport;
using FastReport.Data;
using FastReport.Format;
using FastReport.Utils;

namespace AutoGraphReports
{
    /// <summary>
    /// Reads inherited or statically imported members of BasicReportGenerator, such as
    /// styleCollection, baseShellProvider, currTimeSpan, sourceInfo, sourceType, reportProgress and
    /// cancel, which the constructor hands to the base.
    /// </summary>
    public class DynamicReportGenerator : BasicReportGenerator
    {
        #region для диалога

        /// <summary>
        /// Captions are read from resource strings once, when the type initializes, and are reused
        /// in report names, page headers, column captions and group outline expressions.
        /// </summary>
        public static string str_DynamicTripReport = ResourceStrings.GetString(32838);
        public static string str_DynamicTabularReport = ResourceStrings.GetString(32879);
        public static string str_DynamicFinalReport = ResourceStrings.GetString(32928);
        public static string str_Filter = ResourceStrings.GetString(32870);
        public static string str_SelectAll = ResourceStrings.GetString(32850);
        public static string str_ClearAll = ResourceStrings.GetString(32888);
        public static string str_Cancel = ResourceStrings.GetString(32863);
        public static string str_Trip = ResourceStrings.GetString(32947);
        public static string str_NoData = ResourceStrings.GetString(32915);
        public static string str_TripInfo = ResourceStrings.GetString(32791);
        public static string str_Model = ResourceStrings.GetString(32905);
        public static string str_Created = ResourceStrings.GetString(32953);
        public static string str_Version = ResourceStrings.GetString(32950);
        public static string str_StageDesc = ResourceStrings.GetString(32769);
        public static string str_Status = ResourceStrings.GetString(32896);

        /// <summary>
        /// Page size and margins are static, so every instance uses the values from the most recent
        /// SetAdditionalSettings call. They are multiplied by 10 before being set on the FastReport
        /// page, which takes millimeters, so they are read as centimeters.
        /// </summary>
        private static float pageWidth;
        private static float pageHeight;
        private static float leftMargin;
        private static float rightMargin;
        private static float topMargin;
        private static float bottomMargin;
        /// <summary>
        /// Checked strings that CreateReportForm turns into an OR filter on the "values" column, on
        /// every guid pass except the first.
        /// </summary>
        private List<string> reportCheckedList;
        /// <summary>
        /// Holds the largest rowCount among the bands of the latest CreateReportForm pass and
        /// starts at 1. CreateReportTextElement reads it to top-align single-row data cells when
        /// the headers span more than one row.
        /// </summary>
        private static int isDynimicReport = 1;

        #endregion //для диалога

        #region различное

        /// <summary>
        /// Logo images go into the page footer of every pass, and the version string is printed in
        /// the page header.
        /// </summary>
        private Image logoLImage;
        private Image logoRImage;
        private string productVersion;
        #endregion //различное

        /// <summary>
        /// Hands every argument to the base unchanged. Page geometry, logos and the checked list
        /// are not set here, so SetAdditionalSettings has to run before CreateDynamicReport, or the
        /// static geometry keeps zero or earlier values.
        /// </summary>
        public DynamicReportGenerator(
            IZennoDor baseShellProvider,
            AGStyleCollection styleCollection,
            ExportTrackSettings exportTrackSettings,
            ReportTimeSpan currTimeSpan = default,
            SourceInfo sourceInfo = null,
            IEnumerable<Guid> GUIDArray = null,
            IEnumerable<Guid> gfList = null,
            IEnumerable<Guid> mchpList = null,
            bool loadMaps = false,
            SourceType sourceType = SourceType.DataFile3,
            ReportProgress reportProgress = null,
            CancellationToken cancel = new CancellationToken()) : base(baseShellProvider, styleCollection, exportTrackSettings, currTimeSpan, sourceInfo, GUIDArray, gfList, mchpList, loadMaps, sourceType, reportProgress, cancel)
        {
        }

        /// <summary>
        /// Установка ширины и высоты страницы
        /// </summary>
        public void SetAdditionalSettings(float pageWidth, float pageHeight,
                            float leftMargin, float rightMargin, float topMargin, float bottomMargin,
                            List<string> reportCheckedList, object logoLImage, object logoRImage, string productVersion
            )
        {
            // These writes go to static fields, so they also change the layout of any other
            // generator instance.
            DynamicReportGenerator.pageWidth = pageWidth;
            DynamicReportGenerator.pageHeight = pageHeight;
            DynamicReportGenerator.leftMargin = leftMargin;
            DynamicReportGenerator.rightMargin = rightMargin;
            DynamicReportGenerator.topMargin = topMargin;
            DynamicReportGenerator.bottomMargin = bottomMargin;
            this.reportCheckedList = reportCheckedList;
            // The logo arguments are cast directly: null stays null and leaves the footer picture
            // empty, and a non-Image object throws InvalidCastException.
            this.logoLImage = (Image)logoLImage;
            this.logoRImage = (Image)logoRImage;
            this.productVersion = productVersion;
        }

        /// <summary>
        /// Создание динамических отчетов
        /// </summary>
        public void CreateDynamicReport(ReportItem reportItem, Report report, IEnumerable<Guid> guidArray, bool LoadMaps, int TripsSeparate,
            Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips = null)
        {
            // One timestamp is taken per call and used both in the report name and in the
            // "created" text of every page header, so all guid passes show the same time.
            DateTime beginDateTime = DateTime.Now;
            // Schedule is the fallback group for any report type the switch below does not match.
            // Such types also keep whatever name the report had after Clear.
            DevPrmsType devPrmsGroup = DevPrmsType.Schedule;
            ReportType reportType = reportItem.reportType;

            #region очистка и стили

            // Clear runs first, so styles, pages and data from an earlier run do not leak into
            // this one.
            report.Clear();
            report.ConvertNulls = false;
            // Styles are looked up by name in the shared collection and are copied into the report
            // only when a collection was supplied.
            if (styleCollection != null)
            {
                report.Styles.AddRange(new Style[] {
                styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Data_Caption.ToString())],
                styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Data.ToString())],
                styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Data_Left.ToString())],
                styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Data_Right.ToString())],
                styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Even_Data.ToString())],
                styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Even_Data_Left.ToString())],
                styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Even_Data_Right.ToString())],
                styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Report_Caption.ToString())],
                styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Group.ToString())],
                styleCollection.Styles[styleCollection.Styles.IndexOf(AGStyles.AG_Group.ToString())]
            });
            }

            #endregion //очистка и стили

            bool isFirstTrip = true;

            // Picks the device parameter group and the report name. For a trip report the name is
            // the trip caption, "_", the created caption, "_", the timestamp and ".fr3". The
            // tabular type maps to the Undefined group.
            switch (reportType)
            {
                case ReportType.InnerTripReport:
                    devPrmsGroup = DevPrmsType.Trip;
                    report.ReportInfo.Name = str_DynamicTripReport + "_" + str_Created + "_" + beginDateTime.ToString() + ".fr3";
                    break;
                case ReportType.InnerTabularReport:
                    devPrmsGroup = DevPrmsType.Undefined;
                    report.ReportInfo.Name = str_DynamicTabularReport + "_" + str_Created + "_" + beginDateTime.ToString() + ".fr3";
                    break;
                case ReportType.InnerFinalReport:
                    devPrmsGroup = DevPrmsType.Final;
                    report.ReportInfo.Name = str_DynamicFinalReport + "_" + str_Created + "_" + beginDateTime.ToString() + ".fr3";
                    break;
                default:
                    break;
            }

            // The map flag travels inside exportTrackSettings into the data storage request below.
            exportTrackSettings.NeedMaps = LoadMaps;

            #region Получаем данные и подготавливаем отчет

            // A single request fetches data for all guids at once, for the one chosen parameter
            // group, with image widths of 300 and 120.
            ReportDataStorage reportStorage =
                    baseShellProvider.Viewer.GetDataStorageForReport(
                        new DevPrmsType[] { devPrmsGroup }, null, guidArray.ToArray(), this.sourceType,
                                currTimeSpan, sourceInfo, TripsSeparate, shareTrips, exportTrackSettings,
                                ImagesSize.Width300, ImagesSize.Width120, null, null, null, null, cancel, reportProgress, true, false, null);

            // If cancellation was requested during the fetch, the method returns with the report
            // cleared, named and styled but holding no data or pages.
            if (cancel.IsCancellationRequested) return;

            // Expects the storage to hold at least one entry. Only the first entry's data list is
            // registered as "mainDataSet", and that source is then enabled so the data band built
            // later can bind to it.
            report.RegisterData(
                reportStorage.FirstOrDefault().Value.GetDataList(),
                "mainDataSet");
            ((DataSourceBase)report.GetDataSource("mainDataSet")).Enabled = true;

            // When the caller gave no timespan but the storage derived one from the data, the
            // derived start and end fill the report parameters. Otherwise the caller's timespan is
            // used, even when it is empty.
            if (currTimeSpan == ReportTimeSpan.Empty && reportStorage.timeSpanFromUDT != ReportTimeSpan.Empty)
            {
                report.SetParameterValue("Timespan_Start", reportStorage.timeSpanFromUDT.startDateTime);
                report.SetParameterValue("Timespan_End", reportStorage.timeSpanFromUDT.endDateTime);
            }
            else
            {
                report.SetParameterValue("Timespan_Start", currTimeSpan.startDateTime);
                report.SetParameterValue("Timespan_End", currTimeSpan.endDateTime);
            }

            #endregion //Получаем данные и подготавливаем отчет

            // Each guid gets its own layout pass followed by a Prepare. The band width handed to
            // GetDevPrmBands is the printable width in millimeters, minus 6 cm for trip reports to
            // leave room for the fixed stage and status columns. Example: a 21 cm page with 1 cm
            // margins on a trip report gives (21 - 1 - 1 - 6) * 10 = 130.
            foreach (Guid guid in guidArray)
            {
                CreateReportForm(report, devPrmsGroup, baseShellProvider.Viewer.GetDevPrmBands(
                        baseShellProvider.Viewer.GetDevPrmsGroupInfoArray(guid, devPrmsGroup, ImagesSize.Width120),
                        (pageWidth - leftMargin - rightMargin - ((reportType == ReportType.InnerTripReport) ? 6 : 0)) * 10f), guid, reportItem, isFirstTrip, beginDateTime);
                // Cancellation is checked after the layout is built and before the costly Prepare.
                // A return here keeps the pages prepared so far.
                if (cancel.IsCancellationRequested) return;
                try
                {
                    // The first guid calls Prepare(false), which discards earlier prepared pages.
                    // Every later guid calls Prepare(true), which appends to them, so the output
                    // builds up one section per guid.
                    bool isDego = isFirstTrip;

                    AssembliesCorrection(report);
                    report.Prepare(!isDego);
                    // An aborted prepare becomes an OperationCanceledException so that it goes
                    // through the same catch and rethrow as any other failure.
                    if (report.Aborted)
                    {
                        throw new OperationCanceledException("Trip prepare aborted");
                    }
                }
                catch (Exception e)
                {
                    // Errors are logged only when no cancellation was requested, and the exception
                    // is always rethrown to the caller.
                    if (!cancel.IsCancellationRequested)
                        baseShellProvider.Logger.LogError(e.Message + "\n\r" + e.StackTrace);
                    throw;
                }
                // Cleared only after a pass succeeds, so the next guid appends and receives the
                // checked-list filter.
                isFirstTrip = false;
            }
        }

        /// <summary>
        /// Создание области данных динамических отчетов
        /// </summary>
        private void CreateReportForm(Report report, DevPrmsType groupType, IEnumerable<AGBandInfo> prmBands, Guid guid, ReportItem reportItem, bool isFirstTrip, DateTime beginDateTime)
        {
            try
            {
                // The deepest header level among the bands, or 1 when there are none. For example,
                // bands with rowCount 1 and 2 give 2, which turns on top alignment for single-row
                // data cells.
                int maxColumnLevel = prmBands.ToList().Any() ? prmBands.ToList().Max(i => i.rowCount) : 1;
                isDynimicReport = maxColumnLevel;

                report.ScriptLanguage = Language.CSharp;
                #region создание страницы

                ReportPage reportPageMain;
                // The first pass creates the page named "mainPage". Later passes reuse page 0 and
                // rebuild its properties and bands for the next guid.
                if (isFirstTrip)
                {
                    reportPageMain = new ReportPage();
                    reportPageMain.Name = "mainPage";
                    report.Pages.Add(reportPageMain);
                }
                else {
                    reportPageMain = (ReportPage)report.Pages[0];
                }

                // Virtual hook, called on every pass before the page is set up. It does nothing in
                // this class.
                CreateReportForm(report, reportItem, isFirstTrip, reportCheckedList);

                // The page is landscape when the width exceeds the height. For example, 29.7 by 21
                // gives landscape with a paper width of 297 mm.
                reportPageMain.Landscape = pageWidth > pageHeight;
                reportPageMain.PaperWidth = pageWidth * 10;
                reportPageMain.PaperHeight = pageHeight * 10;
                reportPageMain.LeftMargin = leftMargin * 10;
                reportPageMain.RightMargin = rightMargin * 10;
                reportPageMain.TopMargin = topMargin * 10;
                reportPageMain.BottomMargin = bottomMargin * 10;
                // Clears the band collection so the group and data bands of the previous guid are
                // dropped before this guid's tree is added.
                reportPageMain.Bands.Clear();

                // Appended guid passes may continue on the last page of the previous output
                // instead of always opening a fresh page.
                reportPageMain.PrintOnPreviousPage = true;

                // Only the first pass builds the title. On later passes the reused page still
                // holds that title band, so it is hidden so it does not repeat.
                if (isFirstTrip)
                {
                    reportPageMain.ReportTitle = new ReportTitleBand();
                    reportPageMain.ReportTitle.Name = "reportTitle";
                    reportPageMain.ReportTitle.Height = Units.Centimeters * 2;
                    reportPageMain.ReportTitle.ApplyStyle(report.Styles[report.Styles.IndexOf("aGReport_Caption")]);

                    TextObject textReportTitle = new TextObject();
                    textReportTitle.Name = "txtReportTitle";
                    textReportTitle.ApplyStyle(report.Styles[report.Styles.IndexOf("AG_Report_Caption")]);
                    // The width is set to zero, so the visible width depends on SetDockStyle
                    // filling the band when a subclass overrides it.
                    textReportTitle.Bounds = new RectangleF(0, 0, 0, Units.Centimeters * 2);
                    textReportTitle.Text = reportItem.ReportName + Environment.NewLine;
                    textReportTitle.HorzAlign = HorzAlign.Center;
                    textReportTitle.VertAlign = VertAlign.Center;
                    SetDockStyle(textReportTitle, DockStyleEnum.Fill);

                    reportPageMain.ReportTitle.Objects.Add(textReportTitle);
                }
                else
                {
                    reportPageMain.ReportTitle.Visible = false;
                }

                // A new page header is created on every pass. It prints on odd and even pages and
                // also as a repeated band.
                reportPageMain.PageHeader = new PageHeaderBand();
                reportPageMain.PageHeader.Name = "pageHeader";
                reportPageMain.PageHeader.Height = Units.Centimeters * 1;
                reportPageMain.PageHeader.PrintOn = PrintOn.OddPages | PrintOn.EvenPages | PrintOn.RepeatedBand;

                TextObject txtPageHeader = new TextObject();
                txtPageHeader.Name = ResourceStrings.GetString(34260);
                txtPageHeader.Text = reportItem.ReportName + ResourceStrings.GetString(33828);
                SetDockStyle(txtPageHeader, DockStyleEnum.Left);
                txtPageHeader.HorzAlign = HorzAlign.Left;
                txtPageHeader.VertAlign = VertAlign.Center;
                txtPageHeader.Font = new Font("Arial", 7);
                txtPageHeader.AutoWidth = true;

                reportPageMain.PageHeader.Objects.Add(txtPageHeader);

                TextObject printDate = new TextObject();
                printDate.Name = "printDate";
                // Two lines: the created caption with the call's timestamp, then the version
                // caption with the product version.
                printDate.Text = str_Created + ": " + beginDateTime.ToString() + Environment.NewLine + str_Version + ": " + productVersion + Environment.NewLine;
                SetDockStyle(printDate, DockStyleEnum.Right);
                printDate.HorzAlign = HorzAlign.Right;
                printDate.VertAlign = VertAlign.Center;
                printDate.Font = new Font("Arial", 7);
                printDate.TextColor = Color.Gray;
                printDate.AutoWidth = true;

                reportPageMain.PageHeader.Objects.Add(printDate);

                // The footer can grow and shrink and stretches to the page bottom, with the left
                // logo, the right logo and the centered page counter.
                reportPageMain.PageFooter = new PageFooterBand();
                reportPageMain.PageFooter.Name = "pageFooter";
                reportPageMain.PageFooter.CanGrow = true;
                reportPageMain.PageFooter.CanShrink = true;
                reportPageMain.PageFooter.GrowToBottom = true;
                reportPageMain.PageFooter.Height = Units.Centimeters * 1;

                PictureObject logoL = new PictureObject();
                logoL.Name = "logoL";
                SetDockStyle(logoL, DockStyleEnum.Left);

                logoL.Image = logoLImage;
                SetSizeMode(logoL, SizeModeEnum.AutoSize);

                reportPageMain.PageFooter.Objects.Add(logoL);

                PictureObject logoR = new PictureObject();
                logoR.Name = "logoR";
                SetDockStyle(logoR, DockStyleEnum.Right);

                logoR.Image = logoRImage;
                SetSizeMode(logoR, SizeModeEnum.AutoSize);

                reportPageMain.PageFooter.Objects.Add(logoR);

                TextObject txtPageNumber = new TextObject();
                txtPageNumber.Name = "pageNumber";
                // FastReport fills in the current page number and the total page count in this
                // Russian "page X of Y" text.
                txtPageNumber.Text = "Страница [Page] из [TotalPages#]";
                SetDockStyle(txtPageNumber, DockStyleEnum.Fill);
                txtPageNumber.HorzAlign = HorzAlign.Center;
                txtPageNumber.VertAlign = VertAlign.Center;
                txtPageNumber.Font = new Font("Arial", 10);

                reportPageMain.PageFooter.Objects.Add(txtPageNumber);

                #endregion //создание страницы

                #region создание групп

                // The outer group breaks on the guid column read as text, giving the condition
                // [Text(["mainDataSet"].Columns["guid"])].
                GroupHeaderBand guidHeader = new GroupHeaderBand();
                guidHeader.Name = "guidHeader";
                guidHeader.ApplyStyle(report.Styles[report.Styles.IndexOf("aGReport_Caption")]);
                guidHeader.Height = Units.Centimeters * 1;
                guidHeader.Condition = "[Text(" + "[" + "\"mainDataSet\"]" + ".Columns[" + "\"guid\"])]";
                guidHeader.OutlineExpression = ResourceStrings.GetString(34213);
                guidHeader.SortOrder = SortOrder.None;
                // Every report type except the final report starts each guid group on a new page.
                // In the final report, guids follow one another on the same page.
                guidHeader.StartNewPage = reportItem.reportType != ReportType.InnerFinalReport;
                guidHeader.CanGrow = true;
                guidHeader.CanShrink = true;

                reportPageMain.Bands.Add(guidHeader);

                // A zero-height footer closes the group without printing anything.
                guidHeader.GroupFooter = new GroupFooterBand();
                guidHeader.GroupFooter.Name = ResourceStrings.GetString(34097);
                guidHeader.GroupFooter.Height = 0;

                GroupHeaderBand tripHeader = null;
                GroupHeaderBand groupHeader;
                // Non-final reports nest guid, then trip, then group, then data headers. The final
                // report skips the trip level and nests guid, then group, then data.
                if (reportItem.reportType != ReportType.InnerFinalReport)
                {
                    tripHeader = new GroupHeaderBand();
                    tripHeader.Name = ResourceStrings.GetString(34205);
                    tripHeader.ApplyStyle(report.Styles[report.Styles.IndexOf("aGReport_Caption")]);
                    tripHeader.Height = Units.Centimeters * 0.5f;
                    tripHeader.Condition = "[Text(" + "[" + "\"mainDataSet\"]" + ".Columns[" + "\"guid\"])]";
                    tripHeader.OutlineExpression = ResourceStrings.GetString(33813) + str_Trip + ResourceStrings.GetString(33909) + str_NoData + ResourceStrings.GetString(33985);
                    tripHeader.SortOrder = SortOrder.None;
                    // Keeps the trip header on the same page as its first data row.
                    tripHeader.KeepWithData = true;
                    guidHeader.AddChild(tripHeader);

                    tripHeader.GroupFooter = new GroupFooterBand();
                    tripHeader.GroupFooter.Name = ResourceStrings.GetString(33793);
                    tripHeader.GroupFooter.Height = 0;

                    groupHeader = new GroupHeaderBand();
                }
                else
                {
                    groupHeader = new GroupHeaderBand();
                }

                groupHeader.Name = "groupHeader";
                groupHeader.ApplyStyle(report.Styles[report.Styles.IndexOf("aGReport_Caption")]);
                // Repeats the column captions after a page break for trip and tabular reports.
                if (reportItem.reportType != ReportType.InnerFinalReport)
                    groupHeader.RepeatOnEveryPage = true;

                // A trip report needs 2 cm: the top 1 cm holds the notice docked at the top, and
                // the captions start at 1 cm. Other types have a 1 cm caption row.
                groupHeader.Height = (reportItem.reportType == ReportType.InnerTripReport) ? Units.Centimeters * 2 : Units.Centimeters * 1;

                // Trip data breaks on Timespan_Start, so each trip gets its own header and
                // captions. Other groups break on the guid text again.
                if (groupType == DevPrmsType.Trip)
                {
                    groupHeader.Condition = "[mainDataSet" + ".Columns[" + "\"Timespan_Start\"]]";
                    groupHeader.OutlineExpression = "\"<b>Внимание! " + str_TripInfo + " не соответствует выбранному фильтру.</b>\"";
                }
                else
                {
                    groupHeader.Condition = "[Text(" + "[" + "\"mainDataSet\"]" + ".Columns[" + "\"guid\"])]";
                }
                groupHeader.CanGrow = true;
                groupHeader.CanShrink = true;
                groupHeader.SortOrder = SortOrder.None;

                if (tripHeader != null)
                {
                    tripHeader.AddChild(groupHeader);
                }
                else
                {
                    guidHeader.AddChild(groupHeader);
                }

                groupHeader.GroupFooter = new GroupFooterBand();
                groupHeader.GroupFooter.Name = "groupHeader.GroupFooter";
                groupHeader.GroupFooter.Height = Units.Centimeters * 0.3f;

                // The data band is bound to the registered "mainDataSet" source, and its rows can
                // grow and keep their child band with them.
                DataBand dataBand = new DataBand();
                dataBand.Name = "Data1";
                dataBand.Height = Units.Centimeters * 2;
                dataBand.DataSource = report.GetDataSource("mainDataSet");
                dataBand.CanGrow = true;
                dataBand.CanShrink = true;
                dataBand.GrowToBottom = true;
                dataBand.KeepChild = true;

                // Built only on passes after the first, one Contains clause per checked item
                // joined by OR, on the "values" column read as text. Backslashes are escaped
                // before quotes so the backslashes added for quotes are not doubled. Example: a
                // and b"c give [Contains([Text(["mainDataSet"].Columns["values"]), "a")] OR
                // [Contains(..., "b\"c")]. A null item becomes an empty search string.
                string filter = string.Empty;
                if (!isFirstTrip)
                {
                    if (reportCheckedList != null)
                    {
                        foreach (var item in reportCheckedList)
                        {
                            if (!string.IsNullOrEmpty(filter))
                                filter += " OR ";
                            string escapedItem = item?.Replace("\\", "\\\\").Replace("\"", "\\\"");
                            filter += "[" + "Contains([Text([" + "\"mainDataSet\"]" + ".Columns[" + "\"values\"]), " + "\"" + escapedItem + "\")" + "]";
                        }
                        // The "1=0 OR " prefix and the resource suffix are added only when at
                        // least one clause exists. An empty or null list leaves the filter empty.
                        if (!string.IsNullOrEmpty(filter))
                        {
                            filter = "1=0 OR " + filter + ResourceStrings.GetString(33768);
                        }
                    }
                }

                // The current guid's text is placed between two resource fragments and appended
                // after any checked-list clauses, so each pass's filter refers to its own guid.
                dataBand.Filter = filter + ResourceStrings.GetString(33778) + guid.ToString() + ResourceStrings.GetString(33985);

                groupHeader.Data = dataBand;

                // Trip and final groups get a child band under each data row. It shows the
                // primaryImage column, auto-sized, in a 3 by 2 cm box.
                if (groupType == DevPrmsType.Trip || groupType == DevPrmsType.Final)
                {
                    ChildBand child = new ChildBand();
                    child.Height = Units.Centimeters * 2;
                    child.CanGrow = true;
                    child.CanShrink = true;
                    dataBand.Child = child;

                    PictureObject picModel = new PictureObject();
                    picModel.ApplyStyle(report.Styles[report.Styles.IndexOf("PrimaryImage")]);
                    picModel.Bounds = new RectangleF(0, 0, Units.Centimeters * 3, Units.Centimeters * 2);
                    picModel.DataColumn = "mainDataSet" + ".primaryImage";
                    SetSizeMode(picModel, SizeModeEnum.AutoSize);

                    child.Objects.Add(picModel);
                }

                // Picture bound to a data column named by a resource string. It sits on the guid
                // header, docked left, next to the model caption.
                PictureObject tripInfo = new PictureObject();
                tripInfo.ApplyStyle(report.Styles[report.Styles.IndexOf("AG_Report_Caption")]);
                tripInfo.Bounds = new RectangleF(0, 0, Units.Centimeters * 3, Units.Centimeters * 2);
                tripInfo.DataColumn = ResourceStrings.GetString(33328);
                SetDockStyle(tripInfo, DockStyleEnum.Left);
                SetSizeMode(tripInfo, SizeModeEnum.CenterImage);
                tripInfo.CanGrow = true;
                tripInfo.CanShrink = true;
                tripInfo.GrowToBottom = true;
                guidHeader.Objects.Add(tripInfo);

                TextObject nodataInfo = new TextObject();
                nodataInfo.Name = ResourceStrings.GetString(33290);
                nodataInfo.ApplyStyle(report.Styles[report.Styles.IndexOf("AG_Report_Caption")]);
                nodataInfo.Bounds = new RectangleF(Units.Centimeters * 3, 0, Units.Centimeters * 5, Units.Centimeters * 2);
                nodataInfo.Text = str_Model + ResourceStrings.GetString(33300);
                SetDockStyle(nodataInfo, DockStyleEnum.Fill);
                nodataInfo.HorzAlign = HorzAlign.Left;
                nodataInfo.VertAlign = VertAlign.Center;
                nodataInfo.Font = new Font("Arial", 14, FontStyle.Bold);
                nodataInfo.CanGrow = true;
                nodataInfo.CanShrink = true;
                nodataInfo.GrowToBottom = true;
                guidHeader.Objects.Add(nodataInfo);

                #region Tooltips

                // The information text exists only when the trip level was created, so it is
                // absent from final reports.
                if (tripHeader != null)
                {
                    TextObject icoI = new TextObject();
                    icoI.Name = "icoI";
                    icoI.ApplyStyle(report.Styles[report.Styles.IndexOf("MetaDataBlue")]);
                    icoI.Bounds = new RectangleF(0, 0, Units.Centimeters * 5, Units.Centimeters * 1);
                    icoI.Text = ResourceStrings.GetString(33374) + str_Trip + ResourceStrings.GetString(33909) + str_NoData + ResourceStrings.GetString(33469);
                    SetDockStyle(icoI, DockStyleEnum.Fill);
                    icoI.HorzAlign = HorzAlign.Left;
                    icoI.VertAlign = VertAlign.Center;

                    tripHeader.Objects.Add(icoI);
                }

                // Only trip groups get the top-docked notice. It fills the first 1 cm of the 2 cm
                // group header.
                if (groupType == DevPrmsType.Trip)
                {
                    TextObject nodata = new TextObject();
                    nodata.Name = "nodata";
                    nodata.ApplyStyle(report.Styles[report.Styles.IndexOf("MetaDataBlue")]);
                    nodata.Bounds = new RectangleF(0, 0, Units.Centimeters * 5, Units.Centimeters * 1);
                    nodata.Text = ResourceStrings.GetString(33421) + str_TripInfo + ResourceStrings.GetString(33520);
                    SetDockStyle(nodata, DockStyleEnum.Top);
                    nodata.HorzAlign = HorzAlign.Center;
                    nodata.VertAlign = VertAlign.Center;
                    groupHeader.Objects.Add(nodata);
                }

                #endregion

                // Two horizontal cursors: right advances with top-level captions, and left
                // advances with leaf columns, which are either the children or the band itself.
                // Example: a 40 mm parent with two 20 mm children places the children at left and
                // left + 20 mm, and both cursors end 40 mm further on.
                float left = 0;
                float right = 0;
                float column_top = 0;

                // Trip reports push the captions down 1 cm, below the notice row.
                if (reportItem.reportType == ReportType.InnerTripReport) column_top = Units.Centimeters * 1;

                // Trip reports start with a 4 cm stage column and a 2 cm status image column.
                // Together these 6 cm match the width subtracted when the bands were requested.
                if (reportItem.reportType == ReportType.InnerTripReport)
                {
                    groupHeader.Objects.Add(CreateReportTextElement(CellKind.Caption, "isStage#",
                        new RectangleF(right, column_top, Units.Centimeters * 4, Units.Centimeters * 1), str_StageDesc, true));
                    dataBand.Objects.Add(CreateReportTextElement(null, null, CellKind.Data, ResourceStrings.GetString(33050),
                        new RectangleF(right, 0, Units.Centimeters * 4, Units.Centimeters * 0.5f), ResourceStrings.GetString(33130), HAlignment.Center, true));
                    right += Units.Centimeters * 4;
                    left += Units.Centimeters * 4;

                    groupHeader.Objects.Add(CreateReportTextElement(CellKind.Caption, "isStatus#",
                        new RectangleF(right, column_top, Units.Centimeters * 2, Units.Centimeters * 1), str_Status, true));

                    PictureObject statusImage = new PictureObject();
                    statusImage.Name = "isStatus";
                    statusImage.DataColumn = ResourceStrings.GetString(33093);
                    SetSizeMode(statusImage, SizeModeEnum.CenterImage);
                    statusImage.CanGrow = true;
                    statusImage.CanShrink = true;
                    statusImage.GrowToBottom = true;
                    statusImage.Style = "PrimaryImage";
                    statusImage.EvenStyle = ResourceStrings.GetString(33080);
                    statusImage.Bounds = new RectangleF(right, 0, Units.Centimeters * 2, Units.Centimeters * 0.5f);
                    dataBand.Objects.Add(statusImage);
                    right += Units.Centimeters * 2;
                    left += Units.Centimeters * 2;
                }


                foreach (AGBandInfo item1 in prmBands)
                {
                    // A band with children gets a half-height caption on the top row, and its
                    // children get half-height captions on the row below at the left cursor.
                    if (item1.children.Any())
                    {
                        groupHeader.Objects.Add(CreateReportTextElement(CellKind.Caption, "col" + item1.name,
                            new RectangleF(right, column_top, Units.Millimeters * item1.width, Units.Centimeters * 0.5f),
                            item1.caption,
                            false
                            ));

                        right += Units.Millimeters * item1.width;

                        foreach (var child in item1.children)
                        {
                            groupHeader.Objects.Add(CreateReportTextElement(CellKind.Caption, "col" + child.name,
                                new RectangleF(left, column_top + Units.Centimeters * 0.5f, Units.Millimeters * child.width, Units.Centimeters * 0.5f),
                                child.caption,
                                                            true
                                ));
                            // A child with one column gets a 1 cm data cell. A child with two
                            // columns gets a 0.5 cm cell showing both values. Any other count adds
                            // no cell, but left still advances by the child width.
                            if (child.columns.Count == 1)
                            {
                                dataBand.Objects.Add(CreateReportTextElement(child.columns[0], null, CellKind.Data,
                                    ResourceStrings.GetString(33185) + child.columns[0].prmInfo.name,
                                    new RectangleF(left, 0, Units.Millimeters * child.width, Units.Centimeters * 1),
                                                                    getColumnText(child.columns[0]),
                                                                    child.columns[0].hAlignment
                                    ));
                            }
                            else if (child.columns.Count == 2)
                            {
                                dataBand.Objects.Add(CreateReportTextElement(child.columns[0], child.columns[1], CellKind.Data,
                                    ResourceStrings.GetString(33185) + child.columns[0].prmInfo.name,
                                    new RectangleF(left, 0, Units.Millimeters * child.width, Units.Centimeters * 0.5f),
                                                                    getColumnText(child.columns[0]),
                                                                    child.columns[0].hAlignment
                                    ));
                            }
                            left += Units.Millimeters * child.width;
                        }

                    }
                    else
                    {
                        // A band without children takes a full 1 cm caption and one data cell
                        // sized the same way as a child's cell.
                        groupHeader.Objects.Add(CreateReportTextElement(CellKind.Caption, "col" + item1.name,
                                                                        new RectangleF(right, column_top, Units.Millimeters * item1.width, Units.Centimeters * 1),
                                                                        item1.caption,
                                                                        true
                                                                        ));
                        right += Units.Millimeters * item1.width;

                        if (item1.columns.Count == 1)
                        {
                            var item2 = item1.columns[0];
                            dataBand.Objects.Add(
                                            CreateReportTextElement(item2, null, CellKind.Data,
                                                                    ResourceStrings.GetString(33185) + item2.prmInfo.name,
                                                                    new RectangleF(
                                                                            left,
                                                                            0,
                                                                            Units.Millimeters * item1.width,
                                                                            Units.Centimeters * 1),
                                                                            getColumnText(item2),
                                                                            item2.hAlignment
                                            )
                            );
                        }
                        else if (item1.columns.Count == 2)
                        {
                            var item2 = item1.columns[0];
                            var item3 = item1.columns[1];
                            dataBand.Objects.Add(
                                            CreateReportTextElement(
                                                                    item2, item3, CellKind.Data,
                                                                    ResourceStrings.GetString(33185) + item2.prmInfo.name,
                                                                    new RectangleF(
                                                                            left,
                                                                            0,
                                                                            Units.Millimeters * item1.width,
                                                                            Units.Centimeters * 0.5f),
                                                                            getColumnText(item2),
                                                                            item2.hAlignment

                                            )
                            );
                        }
                        left += Units.Millimeters * item1.width;
                    }
                }

                // The first and last data cells get left and right edge styles. With a single cell
                // the right style is applied last and wins.
                if (dataBand.Objects.Count > 0)
                {
                    ReportComponentBase firstData = (ReportComponentBase)dataBand.Objects[0];
                    firstData.Style = "aGReport_Data_Left";
                    firstData.EvenStyle = "aGReport_Even_Data_Left";
                }
                if (dataBand.Objects.Count > 0)
                {
                    ReportComponentBase lastData = (ReportComponentBase)dataBand.Objects[dataBand.Objects.Count - 1];
                    lastData.Style = "aGReport_Data_Right";
                    lastData.EvenStyle = "aGReport_Even_Data_Right";
                }

                #endregion //создание групп
            }
            catch (Exception e)
            {
                baseShellProvider.Logger.LogError(e.Message + "\n\r" + e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Builds a data expression around the field name. Boolean parameters whose format starts
        /// with "[" use one pair of resource fragments, and every other parameter uses another
        /// pair.
        /// </summary>
        private static string getColumnText(AGColumnInfo item2)
        {
            ReturnType type = item2.prmInfo.returnType;
            if (type == ReturnType.Boolean && !string.IsNullOrEmpty(item2.prmInfo.format) && item2.prmInfo.format.StartsWith("["))
            {
                return ResourceStrings.GetString(33271) + item2.fieldName + ResourceStrings.GetString(33276);
            }
            return ResourceStrings.GetString(33259) + item2.fieldName + ResourceStrings.GetString(33265);
        }

        /// <summary>
        /// Creates a picture for image-typed columns and a text object for everything else. A text
        /// cell shows both columns' expressions joined by a space only when both column infos are
        /// given. Otherwise it shows the text passed in.
        /// </summary>
        private FastReport.Base CreateReportTextElement(AGColumnInfo columnInfo, AGColumnInfo columnInfo2, CellKind kind, string strName, RectangleF rectangle, string text, HAlignment a, bool CanAutoChange = true)
        {
            FastReport.Base txt;

            // Image cells are zoomed, can grow, use the left data styles and are bound to a data
            // column built from a resource prefix and the field name.
            if (columnInfo != null && columnInfo.prmInfo.returnType == ReturnType.Image)
            {
                PictureObject image = new PictureObject();
                image.Name = strName;
                image.DataColumn = ResourceStrings.GetString(33230) + columnInfo.fieldName;
                SetSizeMode(image, SizeModeEnum.Zoom);
                image.CanGrow = true;
                image.CanShrink = true;
                image.GrowToBottom = true;
                image.Style = "aGReport_Data_Left";
                image.EvenStyle = "aGReport_Even_Data_Left";
                image.Bounds = rectangle;
                txt = image;
            }
            else
            {
                TextObject textBox = new TextObject();
                textBox.Name = strName;
                textBox.Bounds = rectangle;
                textBox.Text = (columnInfo == null || columnInfo2 == null) ? text : getColumnText(columnInfo) + " " + getColumnText(columnInfo2);
                textBox.VertAlign = VertAlign.Center;
                switch (a)
                {
                    case HAlignment.Left:
                        textBox.HorzAlign = HorzAlign.Left;
                        break;
                    case HAlignment.Center:
                        textBox.HorzAlign = HorzAlign.Center;
                        break;
                    case HAlignment.Right:
                        textBox.HorzAlign = HorzAlign.Right;
                        break;
                }
                // Formats beginning with "[" are skipped here because getColumnText builds a
                // separate expression for such boolean columns.
                CustomFormat format1 = null;
                CustomFormat format2 = null;
                if (columnInfo != null)
                {
                    if (!string.IsNullOrEmpty(columnInfo.prmInfo.format) && columnInfo.prmInfo.format.First() != '[')
                        format1 = new CustomFormat()
                        {
                            Format = columnInfo.prmInfo.format
                        };
                }
                if (columnInfo2 != null)
                {
                    if (!string.IsNullOrEmpty(columnInfo2.prmInfo.format) && columnInfo2.prmInfo.format.First() != '[')
                        format2 = new CustomFormat()
                        {
                            Format = columnInfo2.prmInfo.format
                        };
                }
                // Custom formats apply only when both sides agree, meaning both are null or both
                // have the same format string. For example, "0.00" with "0.00" sets both slots,
                // while "0.00" with "HH:mm" on two columns sets neither. A lone column with a
                // differing, non-null format still gets its format through the next branch.
                if (compareTextObjectFormats(format1, format2))
                {
                    if (format1 != null)
                        textBox.Formats[0] = format1;
                    if (format2 != null)
                        textBox.Formats.Add(format2);
                }
                else if (columnInfo2 == null)
                {
                    if (format1 != null)
                        textBox.Formats[0] = format1;
                }
                // Captions take a style named by a resource string, and their growth follows
                // CanAutoChange.
                if (kind == CellKind.Caption)
                {
                    textBox.Style = ResourceStrings.GetString(32813);
                    textBox.CanGrow = CanAutoChange;
                    textBox.CanShrink = CanAutoChange;
                    textBox.GrowToBottom = CanAutoChange;
                }
                else if (kind == CellKind.Data)
                {
                    textBox.CanShrink = true;
                    textBox.CanGrow = true;
                    textBox.GrowToBottom = true;
                    textBox.Style = "aGReport_Data_Left";
                    textBox.EvenStyle = "aGReport_Even_Data_Left";
                    // A single-column, single-row cell is top-aligned when the headers are more
                    // than one row deep, so it lines up with multi-row neighbors.
                    if (columnInfo != null && columnInfo2 == null && columnInfo.rowCount == 1 && isDynimicReport != 1)
                    {
                        textBox.VertAlign = VertAlign.Top;
                    }
                    // Null data is shown as "--".
                    textBox.NullValue = "--";
                }
                txt = textBox;
            }

            return txt;
        }

        /// <summary>
        /// Reference equality is true here only when both are null, because each CustomFormat is
        /// created fresh. Otherwise both must exist and have equal Format strings.
        /// </summary>
        private static bool compareTextObjectFormats(CustomFormat customFormat1, CustomFormat customFormat2)
        {
            if (customFormat1 == customFormat2)
                return true;
            return (customFormat1 != null && customFormat2 != null) && customFormat1.Format == customFormat2.Format;
        }


        /// <summary>
        /// Caption shortcut with no column info: the text is centered and there is no format.
        /// </summary>
        private FastReport.Base CreateReportTextElement(CellKind kind, string strName, RectangleF rectangle, string text, bool CanAutoChange = true)
        {
            return this.CreateReportTextElement(null, null, kind, strName, rectangle, text, HAlignment.Center, CanAutoChange);
        }


        #region для создания стилей в зависимости от версии отчета

        /// <summary>
        /// Extension point called on every layout pass with the current checked list. This class
        /// leaves it empty.
        /// </summary>
        protected virtual void CreateReportForm(Report report, ReportItem reportItem, bool isFirstPage, List<string> reportCheckedList)
        {
            //stub for calliing in child
        }

        /// <summary>
        /// Docking choices passed to SetDockStyle for text and picture objects.
        /// </summary>
        public enum DockStyleEnum
        {
            Fill,
            Left,
            Right,
            Top
        }

        /// <summary>
        /// Does nothing here, so without an override the objects keep only their explicit Bounds.
        /// </summary>
        protected virtual void SetDockStyle(FastReport.ReportComponentBase item, DockStyleEnum dockStyle)
        {
            //stub for call in child
        }

        /// <summary>
        /// Image sizing choices passed to SetSizeMode.
        /// </summary>
        public enum SizeModeEnum
        {
            AutoSize,
            CenterImage,
            Zoom,
        }

        /// <summary>
        /// Does nothing here, so pictures keep their default size mode unless a subclass overrides
        /// it.
        /// </summary>
        protected virtual void SetSizeMode(FastReport.PictureObject item, SizeModeEnum sizeMode)
        {
            //stub for call in child
        }

        /// <summary>
        /// Selects between caption styling and data styling in CreateReportTextElement.
        /// </summary>
        private enum CellKind
        {
            Caption,
            Data
        }
        #endregion //для создания стилей в зависимости от версии отчета
    }
}
