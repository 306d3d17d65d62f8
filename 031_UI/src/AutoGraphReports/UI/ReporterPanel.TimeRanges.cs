/*
 * Partial of the reports panel holding its skin colouring, its report-tree refresh and the
 * time-range presets. ApplySkinColors derives four highlight colours from the active skin.
 * tlReportsListRefresh rebinds the tree to the report list and carries each node's visible,
 * expanded and selected state through the ReportItem objects. The Apply*Range methods each compute
 * a pair of DateTime values from the current clock and hand them to SetDateRange. The week presets
 * take the first weekday from the neutral culture matching the shell language, falling back to
 * Sunday.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using System.Xml.XPath;

using GarraTix.Extenders;
using GarraTix;
using GarraTix.UI;

using FastReport.Utils;

using DevExpress.Skins;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using FastReport;
using DevExpress.XtraEditors.Controls;

namespace AutoGraphReports.UI
{
    /// <summary>
    /// Панель с отчетами
    /// </summary>
    public partial class ReporterPanel : GarraTix.ModuleControl
    {

        /// <summary>
        /// Picks two base colours from the skin and derives four fields from them with mixedColor,
        /// using Green or Orange and a factor of 40.
        /// </summary>
        private void ApplySkinColors(DevExpress.LookAndFeel.UserLookAndFeel slookAndFeel)
        {
            Skin currentSkin = CommonSkins.GetSkin(slookAndFeel);
            Color m;
            Color c;
            c = currentSkin.Colors[CommonColors.HighlightText];
            m = GridSkins.GetSkin(slookAndFeel)[GridSkins.SkinGridRow].Color.ForeColor;
            // The grid row fore colour is kept only when it is white; any other value is replaced
            // by the skin's window text colour.
            if (m != Color.White)
            {
                m = currentSkin.Colors[CommonColors.WindowText];
            }
            
            groupColor = m.mixedColor(Color.Green, 40);
            focusedColor = c.mixedColor(Color.Green, 40);
            templateColor = m.mixedColor(Color.Orange, 40);
            highlightOrangeColor = c.mixedColor(Color.Orange, 40);


           
        }


        /// <summary>
        /// With type 0 the tree's current node state is copied into the report items before
        /// rebinding; with any other type that stored state is copied back onto the rebuilt nodes.
        /// A call with 0 and a later call with a non-zero type therefore keep the tree's layout.
        /// Nodes are matched by ReportID, and reports without a node are skipped.
        /// </summary>
        public void tlReportsListRefresh(int type)
        {
            try
            {
                if (type == 0)
                {
                    foreach(ReportItem ri in ReportsList.reports)
                    {
                        TreeListNode n = tlReportsList.FindNodeByKeyID(ri.ReportID);
                        if (n != null)
                        {
                            ri.NodeVisibile = n.Visible;
                            ri.NodeExpanded = n.Expanded;
                            ri.NodeSelected = n.Selected;
                        }
                    }
                }
                tlReportsList.DataSource = null;
                tlReportsList.BeginUpdate();
                // While FilterButton is not down, reports whose group has this IUID are left out
                // of the binding.
                tlReportsList.DataSource = !FilterButton.Down ? ReportsList.reports.Where(w => w.ItmRepGroup.ItmRepIUID != "b725db859b004eac4bdf7089168bc35e_5") //исключаем дата-сервис-группу
                                                                               .ToList() : ReportsList.reports;
                if (type != 0)
                {
                    foreach (ReportItem ri in ReportsList.reports)
                    {
                        TreeListNode n = tlReportsList.FindNodeByKeyID(ri.ReportID);
                        if (n != null)
                        {
                            n.Visible = ri.NodeVisibile;
                            n.Expanded = ri.NodeExpanded;
                            n.Selected = ri.NodeSelected;
                        }
                    }
                }

                // Runs after the state has been restored, so the menu and the focus work on the
                // rebuilt tree.
                RebuildReportsMenu();
                FocusLastReport();

            }
            finally
            {
             tlReportsList.EndUpdate();
            }

        }

        /// <summary>
        /// Returns the first neutral culture whose two-letter ISO name equals lang. The comparison
        /// is ordinal and case-sensitive, and the result is null when no culture matches.
        /// </summary>
        public static System.Globalization.CultureInfo getCultureInfoByTwoLetter(string lang)
        {
            return System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.NeutralCultures).FirstOrDefault(c => c.TwoLetterISOLanguageName.Equals(lang));
        }

        /// <summary>
        /// At 14:37 it passes 14:00 today and 00:00 tomorrow to SetDateRange.
        /// </summary>
        private void ApplyCurrentDayRange()
        {
            DateTime st;
            DateTime ended = DateTime.Now;

            ended = new DateTime(ended.Year, ended.Month, ended.Day, ended.Hour, 0, 0);
            st = ended.Date;
            SetDateRange(ended, st.AddDays(1));
        }

        private void ApplyTodayRange()
        {
            DateTime today = DateTime.Today;
            today = new DateTime(today.Year, today.Month, today.Day, 0, 0, 0, 0);
            DateTime tomorrow = today.AddDays(1);
            SetDateRange(today, tomorrow);
        }

        /// <summary>
        /// Passes midnight of yesterday and midnight of today.
        /// </summary>
        private void ApplyYesterdayRange()
        {

            DateTime today = DateTime.Today;
            today = new DateTime(today.Year, today.Month, today.Day, 0, 0, 0); ;
            SetDateRange(today.AddDays(-1), today);
        }
        private void ApplyWeekRange()
        {
            System.DayOfWeek firstWeekday = DayOfWeek.Sunday;
            System.Globalization.CultureInfo currentCulture = getCultureInfoByTwoLetter(Shell.TwoLetterLang);
            if (currentCulture != null)
            {
                firstWeekday = currentCulture.DateTimeFormat.FirstDayOfWeek;
            }
            DateTime today = DateTime.Today;
            // Days since the week began, wrapped into 0..6. With Monday first, a Sunday gives 0 -
            // 1 = -1, then 6, so the range starts six days back on Monday.
            int current_weekday = (int)today.DayOfWeek - (int)firstWeekday;
            if (current_weekday < 0) current_weekday += 7;
            DateTime first_day = today.AddDays(-current_weekday);
            DateTime last_day = today.AddDays(1);

            SetDateRange(first_day, last_day);
        }

        /// <summary>
        /// At 14:37:12 it passes 13:37:12 today and midnight tomorrow, with the milliseconds
        /// dropped.
        /// </summary>
        private void ApplyLastHourRange()
        {
            DateTime ed = DateTime.Now;
            ed = new DateTime(ed.Year, ed.Month, ed.Day, ed.Hour, ed.Minute, ed.Second, 0);  
            DateTime st = ed.AddHours(-1);
            SetDateRange(st, ed.Date.AddDays(1));
        }

        /// <summary>
        /// At 14:37 it passes 13:00 and 14:00.
        /// </summary>
        private void ApplyPastHourRange()
        {
            DateTime ed = DateTime.Now;
            ed = new DateTime(ed.Year, ed.Month, ed.Day, ed.Hour, 0, 0, 0);
            SetDateRange(ed.AddHours(-1), ed);
        }

        private void ApplyLastSevenDaysRange()
        {
            DateTime sevenDaysAgo = DateTime.Now;
            sevenDaysAgo = new DateTime(sevenDaysAgo.Year, sevenDaysAgo.Month, sevenDaysAgo.Day, 0, 0, 0, 0);
            // Six days back plus today make seven whole days ending at midnight tomorrow.
            DateTime timesetTime = sevenDaysAgo.AddDays(-6);
            DateTime tomorrowDate = sevenDaysAgo.AddDays(1);

            SetDateRange(timesetTime, tomorrowDate);
        }


        private void ApplyLastMonthRange()
        {
            DateTime currentDate1 = DateTime.Now;
            DateTime tomorrow = currentDate1.AddDays(1);

            DateTime currentDate = DateTime.Now;
            DateTime lastMonthEnd = currentDate.Date;
            // AddMonths clamps to the month's length: on the 31st of a month that follows a 30-day
            // month, the start is the 30th at 00:00.
            DateTime lastMonthStart = lastMonthEnd.AddMonths(-1);
            SetDateRange(lastMonthStart, tomorrow);
        }

        /// <summary>
        /// Passes the moment exactly 24 hours ago, without milliseconds, and midnight tomorrow.
        /// </summary>
        private void ApplyLastDayRange()
        {
            DateTime currentDate = DateTime.Now;
            currentDate = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day, currentDate.Hour, currentDate.Minute, currentDate.Second, 0);
            DateTime startOfPeriod = currentDate.AddDays(-1);

            SetDateRange(startOfPeriod, currentDate.Date.AddDays(1));
        }

        private void ApplyPreviousWeekRange()
        {
            System.DayOfWeek firstWeekday = DayOfWeek.Sunday;
            System.Globalization.CultureInfo currentCulture = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.NeutralCultures).FirstOrDefault(IsSameLanguage);
            if (currentCulture != null)
            {
                firstWeekday = currentCulture.DateTimeFormat.FirstDayOfWeek;
            }
            DateTime today = DateTime.Today.Date;
            int current_weekday = (int)today.DayOfWeek - (int)firstWeekday;
            if (current_weekday < 0) current_weekday += 7;

            // With Monday first, on a Wednesday current_weekday is 2, so it passes the Monday nine
            // days back and this Monday, both at 00:00.
            SetDateRange(today.AddDays(-current_weekday - 7), today.AddDays(-current_weekday));
        }
    }
}
