/*
 * Draws and fills the panel's activity visuals: a custom grid-cell paint that shows each day's
 * activity totals as coloured bars, a pie chart of total hours per activity, and the Gantt chart's
 * axis setup, axis labels and hover hints. The refresh handler gathers activity items either from
 * every day in the grid or from the focused day only, then passes them to ShowData and
 * FillPieChart. The bars and the pie slices both take their colours from ActivityPalette, indexed
 * by the activity type's integer value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using Tacho;
using Tachograph;

namespace TeltaTix.UI
{
    public partial class MainPanel : ModuleControl
    {
        /// <summary>
        /// Paints only ActivityColumn cells. The cell width stands for the 86400 seconds of a day,
        /// so each activity's duration becomes a proportional width. Segments are laid left to
        /// right in ActivityTypes order. For example, in a 240 px cell, 6 h of driving (21600 s)
        /// gives 240 / 86400 * 21600 = 60 px.
        /// </summary>
        private void DrawActivityBars(object sender, RowCellCustomDrawEventArgs e)
        {
            if (!ReferenceEquals(e.Column, ActivityColumn))
                return;

            var day = DayGridView.GetRow(e.RowHandle) as DFileItemDay;
            if (day == null)
                return;

            const int nSecondsInDay = 86400;
            var nSecondWidth = e.Bounds.Width / (double)nSecondsInDay;

            // Only non-null totals are added, and activities missing from the dictionary are
            // skipped in the loop below.
            var dic = new Dictionary<TA_ActivityType, TimeSpan>();
            if(day.StateAvail != null)
                dic.Add(TA_ActivityType.Availability, day.StateAvail.Value);
            if(day.StateRest != null)
                dic.Add(TA_ActivityType.Rest, day.StateRest.Value);
            if (day.StateDriving != null)
                dic.Add(TA_ActivityType.Driving, day.StateDriving.Value);
            if (day.StateWork != null)
                dic.Add(TA_ActivityType.Work, day.StateWork.Value);

            int nLeft = 0;
            foreach (var CurrentActivityType in ActivityTypes)
            {
                if (!dic.ContainsKey(CurrentActivityType))
                    continue;
                // The cast truncates, so short durations can get zero width and the dropped
                // fractions add up, which can leave the row ending before the right edge.
                var nWidth = (int)(nSecondWidth * dic[CurrentActivityType].TotalSeconds);
                Rectangle rect = new Rectangle(e.Bounds.Left + nLeft, e.Bounds.Top, nWidth, e.Bounds.Height);
                // A negative width is neither drawn nor added to nLeft.
                if (nWidth >= 0)
                {
                    // Both points share one x, so the gradient runs vertically from Color at the
                    // top to Color2 at the bottom.
                    LinearGradientBrush brush = new LinearGradientBrush(new Point(nLeft, e.Bounds.Top), new Point(nLeft, e.Bounds.Bottom),
                        ActivityPalette[(int)CurrentActivityType].Color, ActivityPalette[(int)CurrentActivityType].Color2);
                    e.Graphics.FillRectangle(brush, rect);
                    nLeft += nWidth;
                }
            }
            // Set even when nothing was drawn, which suppresses the grid's default cell content.
            e.Handled = true;
        }

        /// <summary>
        /// Clearing the series first means null input leaves an empty chart. Items are grouped by
        /// activity with their hours summed. Each slice is labelled by the activity acronym and
        /// coloured through the BackgroundColor member, and values are shown as whole percentages.
        /// </summary>
        private void FillPieChart(CalculatedDriverActivityItem[] arrCalculatedDriverActivity)
        {
            PieChart.Series.Clear();

            if (arrCalculatedDriverActivity == null)
                return;

            var arrActivityLegends = arrCalculatedDriverActivity.GroupBy(m => m.Activity).Select(j => new { Activity = StringUtils.GetActivityTypeUIACRONYM(j.Key), Duration = j.Sum(l => l.Duration.TotalHours), BackgroundColor = ActivityPalette[(int)j.Key].Color, FontColor = ActivityPalette[(int)j.Key].Color2 }).ToArray();

            var serie = new Series("Legend3", ViewType.Pie);

            serie.ArgumentDataMember = "Activity";
            serie.ValueScaleType = ScaleType.Numerical;
            serie.ValueDataMembers.AddRange(new string[] {
                "Duration"});

            var pieSeriesView2 = serie.View as PieSeriesView;
            serie.LegendPointOptions.PointView = PointView.Argument;
            serie.ColorDataMember = "BackgroundColor";
            serie.PointOptions.ValueNumericOptions.Format = NumericFormat.Percent;
            serie.PointOptions.ValueNumericOptions.Precision = 0;
            PieChart.Series.Add(serie);

            if(pieSeriesView2 != null)
                pieSeriesView2.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Gradient;

            PieChart.DataSource = arrActivityLegends;
        }

        /// <summary>
        /// AxisY is the date-time axis and AxisX the numeric row axis, with one grid line per 1.0.
        /// With hourAxisVisible, major lines fall on days and minor lines are hidden. Otherwise
        /// major lines fall on hours, with 5 minor divisions between them.
        /// </summary>
        private void ConfigureGanttAxes(GanttDiagram ganttDiagram, DateTime startDateTime, DateTime endDateTime,
            bool hourAxisVisible)
        {
            if (!hourAxisVisible)
                ganttDiagram.AxisY.MinorCount = 5;
            ganttDiagram.AxisY.GridLines.MinorVisible = !hourAxisVisible;

            ganttDiagram.AxisY.GridLines.Visible = true;
            ganttDiagram.AxisY.DateTimeScaleOptions.AutoGrid = false;
            ganttDiagram.AxisY.DateTimeScaleOptions.GridAlignment =
                hourAxisVisible
                    ? DateTimeGridAlignment.Day
                    : DateTimeGridAlignment.Hour;
            ganttDiagram.AxisX.GridLines.Visible = true;
            ganttDiagram.AxisX.GridLines.MinorVisible = false;
            ganttDiagram.AxisX.NumericScaleOptions.AutoGrid = false;
            ganttDiagram.AxisX.NumericScaleOptions.GridAlignment =
                NumericGridAlignment.CustomInterval;
            ganttDiagram.AxisX.NumericScaleOptions.CustomGridAlignment = 1.0;

            ganttDiagram.AxisY.WholeRange.SideMarginsValue = 0;

            // Any exception from setting the range is swallowed, so the axis keeps whatever range
            // it had before.
            try
            {
                ganttDiagram.AxisY.WholeRange.SetMinMaxValues(startDateTime, endDateTime);
                ganttDiagram.AxisY.VisualRange.SetMinMaxValues(startDateTime, endDateTime);
            }
            catch { }

            // The chained assignment turns off automatic side margins on all four ranges.
            ganttDiagram.AxisX.VisualRange.AutoSideMargins =
                ganttDiagram.AxisX.WholeRange.AutoSideMargins =
                    ganttDiagram.AxisY.VisualRange.AutoSideMargins =
                        ganttDiagram.AxisY.WholeRange.AutoSideMargins = false;

            ganttDiagram.EnableAxisYZooming = ganttDiagram.EnableAxisYScrolling = true;
            ganttDiagram.Margins.All = 0;

        }

        /// <summary>
        /// Only DateTime labels on the Y axis are changed. Midnight ticks show day and abbreviated
        /// month, so each day boundary names its date. All other ticks show hours and minutes.
        /// </summary>
        private void FormatTimeAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
        {
            var axisY = e.Item.Axis as AxisY;
            if (axisY == null)
                return;
            if (!(e.Item.AxisValue is DateTime))
                return;

            var dateTime = (DateTime)e.Item.AxisValue;
            AxisLabelItemBase item = e.Item;
            if (dateTime.Hour == 0 && dateTime.Minute == 0)
                item.Text = dateTime.ToString("dd. MMM");
            else
                item.Text = dateTime.ToString("HH:mm");
        }

        private void ShowActivityHint(object sender, HotTrackEventArgs e)
        {
            // Cancels the chart's own hot-tracking, since the hint is handled here instead.
            e.Cancel = true;
            if (e.HitInfo.InSeries && e.HitInfo.SeriesPoint != null)
            {
                try
                {
                    // The cast throws if Tag holds another type. The empty catch below absorbs
                    // that, and any hint already shown stays as it is.
                    var calculatedDriverActivityItem = (CalculatedDriverActivityItem)e.HitInfo.SeriesPoint.Tag;
                    if (calculatedDriverActivityItem != null)
                    {
                        var sbInfo = new StringBuilder();
                        sbInfo.AppendFormat("{0}: {1}\r\n", str_StartDate, calculatedDriverActivityItem.DT.ToString("G"));

                        DateTime dt = calculatedDriverActivityItem.DT;
                        // The end time is the start time plus the duration.
                        sbInfo.AppendFormat("{0}: {1}\r\n", str_EndDate, dt.Add(calculatedDriverActivityItem.Duration).ToString("G"));

                        sbInfo.AppendFormat("{0}: {1}\r\n", str_Duration, FormatDuration(
                            calculatedDriverActivityItem.Duration.TotalSeconds, true));
                        // The title is the point's argument plus the start's day.month. The hit
                        // point is converted to screen coordinates for placement.
                        ChartToolTip.ShowHint(sbInfo.ToString(),
                            e.HitInfo.SeriesPoint.Argument + " - " + dt.ToString("dd.MM"),
                            GanttChart.PointToScreen(e.HitInfo.HitPoint));
                    }
                    else
                        ChartToolTip.HideHint();
                }
                catch
                {
                }
            }
            else
                ChartToolTip.HideHint();
        }

        /// <summary>
        /// oTotalTime must box a double, because the unboxing cast throws for any other type. Spans
        /// shorter than one day in either direction print as hh:mm:ss, with the minus added by hand
        /// because the custom format drops the sign. Longer spans print days, the optional
        /// separator, then hh:mm. For example, 90000 s gives "1", the separator, then "01:00".
        /// </summary>
        private string FormatDuration(object oTotalTime, bool getFormatting)
        {
            var TotalTime = TimeSpan.FromSeconds((double)oTotalTime);
            string testFormat = getFormatting ? NanoUtils.dayLong + str_Days + NanoUtils.dayLong : "";

            if (TotalTime.TotalDays > -1 && TotalTime.TotalDays < 1)
            {
                return (TotalTime >= TimeSpan.Zero ? "" : "-") +
                       TotalTime.ToString(@"hh\:mm\:ss");
            }

            return string.Format("{0}{1}{2}", TotalTime.Days, testFormat,
                TotalTime.ToString("hh\\:mm"));
        }

        private void OnRefreshClick(object sender, ItemClickEventArgs e)
        {
            // Nothing happens unless the grid is bound to a DFileItemDay array.
            var arrDays = DayGrid.DataSource as DFileItemDay[];
            if (arrDays == null)
                return;

            // With the toggle down, all days' items are flattened into one array. Otherwise only
            // the focused day's items are used, and a missing focused row returns without
            // refreshing.
            var arrCheckedCalculatedDriverActivity = FileToggleItem.Down
                ? arrDays.SelectMany(j => j.From.Items).ToArray()
                : (DayGridView.GetFocusedRow() as DFileItemDay)?.From.Items;
            if (arrCheckedCalculatedDriverActivity == null)
                return;

            ShowData(arrCheckedCalculatedDriverActivity, FileToggleItem.Down);
            FillPieChart(arrCheckedCalculatedDriverActivity);
        }

        private void OnToggleChanged(object sender, EventArgs e)
        {
            // Passes the selected file, which is null when EditValue is not a DFileInfo, together
            // with the toggle state.
            ShowFiles(FileSelectorItem.EditValue as DFileInfo, FileToggleItem.Down);
        }
    }
}
