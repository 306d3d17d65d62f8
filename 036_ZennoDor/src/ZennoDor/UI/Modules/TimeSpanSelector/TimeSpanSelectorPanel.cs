/*
 * Lets the user pick a reporting period and tells the host to refresh when that period changes.
 * The period is either a preset tied to the clock or a free period typed into date and time
 * editors. Choosing a preset runs the matching entry of actions, which writes the bounds into the
 * editors through CHANGE_CONTENT(start, end). UPDATE_DATETIME_EDITS then rebuilds reportTimeSpan
 * from those editors. Each time the span moves, CHANGE_CONTENT(delay) starts or restarts one
 * shared timer, whose tick asks the host's selector to refresh once. Handlers are detached around
 * programmatic writes so that the editors and the combo do not re-trigger each other.
 */
using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using ZennoDor.Extenders;
using ZennoDor.Classes;
using ZennoDor.Modules.TimeSpanSelector;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DryIoc;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.TimeSpanSelector
{
    public partial class TimeSpanSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Items bound to the combo in the Load handler. Each pairs a TimeSpanMode, which is the
        /// combo's value, with the text shown in the drop-down.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] timeSpanComboBoxItems =
        {
            new LookUpEditItem(TimeSpanMode.Last24Hours, "Последние 24 часа"),
            new LookUpEditItem(TimeSpanMode.CurrentDay, "Текущий день"),
            new LookUpEditItem(TimeSpanMode.CurrentWeek, "Текущая неделя"),
            new LookUpEditItem(TimeSpanMode.CurrentMonth, "Текущий месяц"),
            new LookUpEditItem(TimeSpanMode.LastDay, "Предшествующий день"),
            new LookUpEditItem(TimeSpanMode.LastWeek, "Предшествующая неделя"),
            new LookUpEditItem(TimeSpanMode.LastMonth, "Предшествующий месяц"),
            new LookUpEditItem(TimeSpanMode.Period, "Период"),
            new LookUpEditItem(TimeSpanMode.Last30Minutes, "Последние 30 минут"),
            new LookUpEditItem(TimeSpanMode.Last20Minutes, "Последние 20 минут"),
            new LookUpEditItem(TimeSpanMode.Last10Minutes, "Последние 10 минут"),
            new LookUpEditItem(TimeSpanMode.Last5Minutes, "Последние 5 минут"),
            new LookUpEditItem(TimeSpanMode.CurrentHour, "Последняя 1 минута")
        };

        /// <summary>
        /// Host used by the timer tick. It is cast to GarraTix.UI.IZennoDor to reach its
        /// TimeSpanSelector.
        /// </summary>
        internal GarraTix.IZennoDor ShellHost;

        /// <summary>
        /// Preset actions indexed by the numeric value of the selected TimeSpanMode, so their order
        /// must follow that enum's values. A null slot means the mode computes nothing and the
        /// editors keep what they hold.
        /// </summary>
        private Action[] actions;

        /// <summary>
        /// Key that Copy and Paste share, and that the menu checks before enabling Paste.
        /// </summary>
        private string copyKey = "TimeSpanSelectorCopy";

        /// <summary>
        /// Span last built from the editors. Only UPDATE_DATETIME_EDITS assigns it, so editor
        /// changes count only after that call.
        /// </summary>
        private ReportTimeSpan reportTimeSpan;

        /// <summary>
        /// The single pending refresh timer. It is null when no refresh is scheduled.
        /// </summary>
        private Timer autoUpdateTimer;

        internal void StopRefreshTimer()
        {
            // Stopping, unhooking and nulling the timer means the next CHANGE_CONTENT(delay)
            // creates a new timer with its own interval.
            if (autoUpdateTimer != null)
            {
                autoUpdateTimer.Stop();
                autoUpdateTimer.Tick -= new EventHandler(autoUpdateTimer_Tick);
                autoUpdateTimer = null;
            }
        }

        private void autoUpdateTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer one-shot: a burst of changes ends in a single refresh
            // request.
            StopRefreshTimer();
            ((GarraTix.UI.IZennoDor)ShellHost).TimeSpanSelector.InvalidSources(SourceChangeType.RefreshUserInterface);
        }

        private void Copy_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Stores the mode as an int together with the current bounds, so a pasted free period
            // can restore its exact dates.
            CopyPaste<GarraTix.Classes.TimeSpanSelectorCopyItem>.Copy(new GarraTix.Classes.TimeSpanSelectorCopyItem((int)(TimeSpanMode)timeSpanComboBox.EditValue, reportTimeSpan.startDateTime, reportTimeSpan.endDateTime), copyKey);
        }

        private void Paste_ItemClick(object sender, ItemClickEventArgs e)
        {
            GarraTix.Classes.TimeSpanSelectorCopyItem result = CopyPaste<GarraTix.Classes.TimeSpanSelectorCopyItem>.Paste(copyKey);
            if (result != null)
            {
                // Setting the combo value raises its change handler, which runs the preset for
                // that mode against the current clock.
                timeSpanComboBox.EditValue = (TimeSpanMode)result.TimeSpanMode;
                // Only mode value 0 carries its own bounds. Other modes are recomputed from the
                // clock, so the copied dates are ignored.
                if (result.TimeSpanMode == 0)
                {
                    CHANGE_CONTENT(result.StartDateTime, result.EndDateTime);
                }
                UPDATE_DATETIME_EDITS();
            }
        }

        private void MainMenu_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Paste is greyed out unless data of the expected format is stored under copyKey.
            Paste.Enabled = CopyPaste<GarraTix.Classes.TimeSpanSelectorCopyItem>.CheckDataFormat(copyKey);
        }

        public TimeSpanSelectorPanel()
        {
            InitializeComponent();
            // The preset actions are built only at run time, not in the designer.
            if (!base.DesignMode)
            {
                actions = new Action[]
                {
                    null,
                    new Action(SET_CURRENT_HOUR),
                    new Action(SET_CURRENT_DAY),
                    new Action(SET_CURRENT_WEEK),
                    new Action(SET_CURRENT_MONTH),
                    new Action(SET_LAST_30MINUTES),
                    new Action(SET_LAST_24HOURS),
                    new Action(SET_LAST_20MINUTES),
                    new Action(SET_LAST_10MINUTES),
                    new Action(SET_LAST_5MINUTES),
                    new Action(SET_LAST_DAY),
                    new Action(SET_LAST_WEEK),
                    new Action(SET_LAST_MONTH)
                };
            }
        }

        private void TimeSpanSelectorPanel_Load(object sender, EventArgs e)
        {
            timeSpanComboBox.Properties.DataSource = timeSpanComboBoxItems;
            // Shows every item at once. With 13 items the drop-down lists 13 rows without
            // scrolling.
            timeSpanComboBox.Properties.DropDownRows = timeSpanComboBoxItems.Length;
            // Unsubscribing makes the data binding run only on the first Load.
            this.Load -= new EventHandler(TimeSpanSelectorPanel_Load);
        }

        private void TimeSpanSelectorPanel_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings viewSettings = e.SettingsObject as ViewSettings;
            if (viewSettings != null)
            {
                // Saves the selected mode into the settings object. Dates are saved only for
                // Period, because other modes are rebuilt from the clock when read back.
                viewSettings.mode = (ZennoDor.Modules.TimeSpanSelector.TimeSpanMode)timeSpanComboBox.EditValue;
                if ((TimeSpanMode)viewSettings.mode == TimeSpanMode.Period)
                {
                    viewSettings.startDateTime = reportTimeSpan.startDateTime;
                    viewSettings.endDateTime = reportTimeSpan.endDateTime;
                }
            }
        }

        private void TimeSpanSelectorPanel_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings viewSettings = e.SettingsObject as ViewSettings;
            if (viewSettings != null)
            {
                // Restoring the mode runs its preset through the combo's change handler. For
                // Period the saved bounds are then written over the editors.
                timeSpanComboBox.EditValue = (TimeSpanMode)viewSettings.mode;
                if ((TimeSpanMode)viewSettings.mode == TimeSpanMode.Period)
                {
                    this.CHANGE_CONTENT(viewSettings.startDateTime, viewSettings.endDateTime);
                }
                UPDATE_DATETIME_EDITS();
            }
        }

        private void SET_CURRENT_HOUR()
        {
            // Start is the top of the current hour and end is the next midnight. For example,
            // 14:37 gives 14:00 today to 00:00 tomorrow.
            DateTime now = DateTime.Now;
            now = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0, 0);
            this.CHANGE_CONTENT(now, now.Date.AddDays(1.0));
        }

        private void SET_LAST_24HOURS()
        {
            DateTime now = DateTime.Now;
            // Drops milliseconds. For example, 14:37:12.5 gives 14:37:12 yesterday to 00:00
            // tomorrow.
            now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, 0);
            this.CHANGE_CONTENT(now.AddDays(-1.0), now.Date.AddDays(1.0));
        }

        private void SET_CURRENT_DAY()
        {
            DateTime dateTime = DateTime.Today;
            this.CHANGE_CONTENT(dateTime, dateTime.AddDays(1.0));
        }

        private void SET_CURRENT_WEEK()
        {
            DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
            // The week start comes from the culture of the app's resolved locale. It falls back to
            // Sunday when no culture matches.
            CultureInfo cultureInfo = StringExtenders.getCultureInfoByTwoLetter(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
            if (cultureInfo != null)
            {
                firstDayOfWeek = cultureInfo.DateTimeFormat.FirstDayOfWeek;
            }
            DateTime dateTime = DateTime.Today;
            // num counts the days back to the week start, wrapped into 0–6. For a Monday start,
            // Wednesday gives 2, and Sunday gives -1, which becomes 6.
            int num = dateTime.DayOfWeek - firstDayOfWeek;
            if (num < 0)
            {
                num += 7;
            }
            this.CHANGE_CONTENT(dateTime.AddDays(-(double)num), dateTime.AddDays(1.0));
        }

        private void SET_CURRENT_MONTH()
        {
            DateTime dateTime = DateTime.Today;
            dateTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 0, 0, 0, 0);
            // Moving back Day-1 days lands on the 1st. For example, the 17th moves back 16 days.
            // The end is tomorrow's midnight.
            this.CHANGE_CONTENT(dateTime.AddDays(-dateTime.Day + 1), dateTime.AddDays(1.0));
        }

        private void SET_LAST_DAY()
        {
            DateTime dateTime = DateTime.Today;
            this.CHANGE_CONTENT(dateTime.AddDays(-1.0), dateTime);
        }

        private void SET_LAST_WEEK()
        {
            DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
            CultureInfo cultureInfo = StringExtenders.getCultureInfoByTwoLetter(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
            if (cultureInfo != null)
            {
                firstDayOfWeek = cultureInfo.DateTimeFormat.FirstDayOfWeek;
            }
            DateTime dateTime = DateTime.Today;
            int num = dateTime.DayOfWeek - firstDayOfWeek;
            if (num < 0)
            {
                num += 7;
            }
            // The previous full week ends where the current week starts. For a Monday start on a
            // Wednesday, num is 2, giving today-9 to today-2.
            this.CHANGE_CONTENT(dateTime.AddDays(-(double)(num + 7)), dateTime.AddDays(-(double)num));
        }

        private void SET_LAST_MONTH()
        {
            DateTime dateTime = DateTime.Today;
            dateTime = new DateTime(dateTime.Year, dateTime.Month, 1, 0, 0, 0, 0);
            // AddMonths also crosses the year boundary. January 1st becomes December 1st of the
            // previous year, and the range runs up to this month's 1st.
            this.CHANGE_CONTENT(dateTime.AddMonths(-1), dateTime);
        }

        private void UPDATE_DATETIME_EDITS()
        {
            // Combines the date part of each date editor with the time of day of its time editor.
            // Both editors of a pair receive the same DateTime in CHANGE_CONTENT(start, end).
            reportTimeSpan = new ReportTimeSpan(startDate.DateTime.Date.Add(startTime.Time.TimeOfDay), endDate.DateTime.Date.Add(endTime.Time.TimeOfDay));
        }

        private bool AutoInvokeCHANGE_CONTENT()
        {
            // Reruns the preset so relative modes follow the clock, rebuilds the span, and reports
            // whether it compares unequal to the previous one. A null combo value or a null action
            // slot skips the preset.
            ReportTimeSpan original = reportTimeSpan;
            if (timeSpanComboBox.EditValue != null && actions[(int)timeSpanComboBox.EditValue] != null)
            {
                actions[(int)timeSpanComboBox.EditValue]();
            }
            UPDATE_DATETIME_EDITS();
            return original != reportTimeSpan;
        }

        internal ReportTimeSpan TimeSpan
        {
            get
            {
                // Reading this property has side effects. It recomputes the preset, and when the
                // span moved it schedules a refresh 1 ms out.
                if (AutoInvokeCHANGE_CONTENT())
                {
                    CHANGE_CONTENT(1);
                }
                return reportTimeSpan;
            }
            set
            {
                ReportTimeSpan t = reportTimeSpan;
                // The bounds go into the editors with their handlers detached, and the combo
                // switches to Period with its own handler detached. Without that, the switch would
                // rerun a preset over the given bounds.
                CHANGE_CONTENT(value.startDateTime, value.endDateTime);
                UPDATE_DATETIME_EDITS();
                timeSpanComboBox.EditValueChanged -= new EventHandler(AutoInvokeCHANGE_CONTENT);
                timeSpanComboBox.EditValue = TimeSpanMode.Period;
                timeSpanComboBox.EditValueChanged += new EventHandler(AutoInvokeCHANGE_CONTENT);
                // A refresh is scheduled only when the new span differs from the previous one.
                if (t != reportTimeSpan)
                {
                    CHANGE_CONTENT(1);
                }
            }
        }

        private void AutoInvokeCHANGE_CONTENT(object sender, EventArgs e)
        {
            // Runs when the combo value changes, by user or code. A moved span schedules a refresh
            // after 1 ms.
            if (AutoInvokeCHANGE_CONTENT() == true)
            {
                CHANGE_CONTENT(1);
            }
        }

        private void SET_LAST_30MINUTES() => SET_LAST_MINUTES(30);

        private void SET_LAST_20MINUTES() => SET_LAST_MINUTES(20);

        private void SET_LAST_10MINUTES() => SET_LAST_MINUTES(10);

        private void SET_LAST_5MINUTES() => SET_LAST_MINUTES(5);

        // the last minutes up to now, to the end of the day as the last 24 hours are
        private void SET_LAST_MINUTES(int minutes)
        {
            DateTime now = DateTime.Now;
            now = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, 0);
            // For example, 30 minutes at 14:37:12 gives 14:07:12 today to 00:00 tomorrow.
            this.CHANGE_CONTENT(now.AddMinutes(-minutes), now.Date.AddDays(1.0));
        }

        // shows the period in the date and time editors, without taking it for the user's own period
        private void CHANGE_CONTENT(DateTime start, DateTime end)
        {
            // While detached, each of the four assignments below would otherwise switch the mode
            // to Period and rebuild the span from half-updated editors.
            foreach (var edit in new DevExpress.XtraEditors.BaseEdit[] { startDate, startTime, endDate, endTime })
                edit.EditValueChanged -= new EventHandler(timeSpanComboBox_EditValueChanged);
            startDate.EditValue = start;
            startTime.EditValue = start;
            endDate.EditValue = end;
            endTime.EditValue = end;
            foreach (var edit in new DevExpress.XtraEditors.BaseEdit[] { startDate, startTime, endDate, endTime })
                edit.EditValueChanged += new EventHandler(timeSpanComboBox_EditValueChanged);
        }

        // the user edited a bound of the period: it becomes a period of its own
        private void timeSpanComboBox_EditValueChanged(object sender, EventArgs e)
        {
            // The combo handler is detached so that switching to Period does not rerun a preset
            // over the user's values.
            timeSpanComboBox.EditValueChanged -= new EventHandler(AutoInvokeCHANGE_CONTENT);
            timeSpanComboBox.EditValue = TimeSpanMode.Period;
            timeSpanComboBox.EditValueChanged += new EventHandler(AutoInvokeCHANGE_CONTENT);
            if (AutoInvokeCHANGE_CONTENT())
                CHANGE_CONTENT(1);
        }

        // the spin buttons move the period by its own length, later (up) or earlier (down)
        private void timeSpanComboBox_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonPredefines kind = e.Button.Kind;
            if (kind != ButtonPredefines.SpinUp && kind != ButtonPredefines.SpinDown)
                return;
            // Refreshes a relative preset to the current clock before shifting it. For example, on
            // the 17th, current day spun down gives 16th 00:00 to 17th 00:00.
            AutoInvokeCHANGE_CONTENT();
            System.TimeSpan span = reportTimeSpan.endDateTime - reportTimeSpan.startDateTime;
            if (kind == ButtonPredefines.SpinUp)
                CHANGE_CONTENT(reportTimeSpan.endDateTime, reportTimeSpan.endDateTime + span);
            else
                CHANGE_CONTENT(reportTimeSpan.startDateTime - span, reportTimeSpan.startDateTime);
            UPDATE_DATETIME_EDITS();
            timeSpanComboBox.EditValueChanged -= new EventHandler(AutoInvokeCHANGE_CONTENT);
            timeSpanComboBox.EditValue = TimeSpanMode.Period;
            timeSpanComboBox.EditValueChanged += new EventHandler(AutoInvokeCHANGE_CONTENT);
            // The 200 ms delay is restarted by each click, so rapid clicks produce one refresh
            // after the last click.
            CHANGE_CONTENT(200);
        }

        private void CHANGE_CONTENT(int delay = 1)
        {
            // An existing timer only restarts its countdown and keeps its old interval, so delay
            // applies only when a new timer is created.
            if (autoUpdateTimer != null)
            {
                autoUpdateTimer.Stop();
                autoUpdateTimer.Start();
            }
            else
            {
                autoUpdateTimer = new Timer();
                autoUpdateTimer.Interval = delay;
                autoUpdateTimer.Tick += new EventHandler(autoUpdateTimer_Tick);
                autoUpdateTimer.Start();
            }
        }
    }
}
