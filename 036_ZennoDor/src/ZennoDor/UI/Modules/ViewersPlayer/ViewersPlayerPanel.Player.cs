/*
 * Moves a playback position across the time spans of several data viewers. A background worker
 * waits at least 40 ms between ticks. On each tick the progress handler works out the position
 * from the real time elapsed times the speed multiplier, then moves the track bar, refreshes the
 * labels and raises PositionChanged. The ScheduleState in playState is shared by the worker loop
 * and the UI handlers. Seek actions store a target in it and cancel the worker; the completion
 * handler then applies that target, notifies and may restart playback. SetViewers, SetPlaybackTime
 * and SetOffsetFromTime supply the viewer time data that sets the range, the zero point and the
 * labels.
 */
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using ZennoDor.Modules.ViewersPlayer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Threading;
using System.ComponentModel;

namespace ZennoDor.UI.Modules.ViewersPlayer
{
    public partial class ViewersPlayerPanel : ModuleControl
    {
        internal IZennoDor Shell;  //< reference to the ShellUI

        /// <summary>
        /// Called with .Invoke and no null check, so it must be assigned before the zero-point or
        /// interval-type items are clicked.
        /// </summary>
        internal Action<IZennoDor, TimeSpan, Guid, bool, bool, Tuple<Guid, ReportTimeSpanAndType>> SeekRequested;

        /// <summary>
        /// Must be assigned before any handler fires, because it is called with .Invoke and no null
        /// check. The Guid is Guid.Empty everywhere except truckItemClick, which passes the viewer
        /// key. The first bool is truckDown.Checked, and the second is true only when the call
        /// comes from a playback tick.
        /// </summary>
        internal Action<IZennoDor, TimeSpan, Guid, bool, bool, Tuple<Guid, ReportTimeSpanAndType>> PositionChanged;

        internal Action<IZennoDor> ShowSettings;

        private bool isPlaying;

        /// <summary>
        /// Speed multiplier for playback: a value of 60 makes one real second move the position by
        /// 60 seconds.
        /// </summary>
        int speedValue = 60;

        /// <summary>
        /// Unidirectional forward play or bidirectional play mode of current player
        /// </summary>
        private StepDirection stepDirection;

        /// <summary>
        /// The state of the worker run in progress, replaced on each play call and changed by the
        /// UI handlers while the worker runs.
        /// </summary>
        private ScheduleState playState;

        /// <summary>
        /// positionTS and positionZeroTS are offsets from each viewer's initDateTime; maximumMS is
        /// the length the track bar covers, as set by SetViewers.
        /// </summary>
        private TimeSpan positionZeroTS;
        private TimeSpan positionTS;
        private TimeSpan maximumMS;

        public ViewersPlayerPanel()
        {
            InitializeComponent();
        }

        internal TimeSpanType PlayerRange
        {
            get
            {
                // The result is Track unless truckUp is checked, so it is also Track when neither
                // item is checked.
                if (!truckUp.Checked)
                    return TimeSpanType.Track;
                return TimeSpanType.Truck;
            }
        }

        internal MultiTimeSpanMode MultiMode
        {
            get
            {
                // The result is AllRoses unless PowerView is checked.
                if (!PowerView.Checked)
                    return MultiTimeSpanMode.AllRoses;
                return MultiTimeSpanMode.PowerView;
            }
        }

        public void updatePlayPauseButton()
        {
            if (isPlaying)
            {
                playPauseButton.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.Pause;
                playPauseButton.ToolTip = str_Pause;
            }
            else
            {
                playPauseButton.ImageOptions.SvgImage = ZennoDor.UI.Properties.Resources.Play_1;
                playPauseButton.ToolTip = str_Play;
            }
        }

        /// <summary>
        /// Загружаем в выпадающий список доступные скорости с проигрыванием на выбор пользователя (от резервного исторического до как идут пакеты)
        /// </summary>
        void OnLoadSpeedValues(object sender, EventArgs e)
        {
            // Each entry is shown with an " ms" suffix, and DropDownRows below is set to the
            // number of speeds so the whole list shows without scrolling.
            repositoryItemTimeType.Items.AddRange(ZennoDor.Modules.ViewersPlayer.ViewersPlayer.speeds.Select(v => v.ToString() + " ms").ToArray());
            timeSpanType.EditValue = speed.ToString() + " ms";
            SetViewers(viewersData);
            // The handler detaches itself so the list is filled only once, even if Load is raised
            // again.
            this.Load -= OnLoadSpeedValues;
            repositoryItemTimeType.DropDownRows = ZennoDor.Modules.ViewersPlayer.ViewersPlayer.speeds.Length;
            updatePlayPauseButton();
        }

        /// <summary>
        /// Процедура контроля ввода для выпадающего списка со скоростями проигрывания трака.
        /// </summary>
        void repositoryItemTimeType_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only digits, Backspace and 'x' or 'X' get through; any other key is cleared and
            // marked handled.
            if (!char.IsDigit(e.KeyChar))
            {
                if (e.KeyChar != (char)System.Windows.Forms.Keys.Back)
                {
                    if (char.ToLower(e.KeyChar) != 'x')
                    {
                        e.KeyChar = '\0';
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// При клике мышью по нажатию на проигрывание запускаем воспроизведение с выбранными параметрами
        /// </summary>
        void playPauseButton_Click(object sender, EventArgs e)
        {
            if (isPlaying)
            {
                StopPlayback();
            }
            else
            {
                StartPlayback();
            }
        }

        /// <summary>
        /// Пауза воспроизведения. Открытый и вспомогательный
        /// </summary>
        internal void PausePlayback()
        {
            // Does nothing while a step button is held, so a press-and-hold step is not cut off.
            if (isPlaying && stepDirection == StepDirection.None)
            {
                StopPlayback();
            }
        }

        /// <summary>
        /// Воспроизведение. Открытый и вспомогательный
        /// </summary>
        internal void ResumePlayback()
        {
            if (!isPlaying && stepDirection == StepDirection.None)
            {
                StartPlayback();
            }
        }

        /// <summary>
        /// Реальный запуск процесса воспроизведения
        /// </summary>
        void play(bool isPlayback)
        {
            // A new state is built from the current position each time, so any Timeout or IsReady
            // flags left on the old state are dropped.
            playWorker.RunWorkerAsync(playState = new ScheduleState(isPlayback, positionTS, maximumMS));
        }

        /// <summary>
        /// Завершение процесса воспроизведения
        /// </summary>
        internal void StopPlayback()
        {
            // This only asks the worker to cancel. The loop sees the request after its next
            // ReportProgress, so one more tick can run before the completion handler.
            playWorker.CancelAsync();
        }

        void jumpButton_Click(object sender, EventArgs e)
        {
            // backwardButton goes to the start of the range; the other button goes to maximumMS.
            TimeSpan target = sender == backwardButton ? TimeSpan.Zero : maximumMS;
            if (!playWorker.IsBusy)
            {
                ResetTS(target);
                PositionChanged.Invoke(Shell, positionTS, Guid.Empty, truckDown.Checked, false, null);
                return;
            }
            // While the worker runs, the target is handed to the completion handler. IsActive
            // makes it raise PositionChanged even if no tick has run.
            playState.Timeout = target;
            playState.IsActive = true;
            StopPlayback();
        }

        void forwardButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Holding a step button plays at six times the speed, forward or backward.
            stepDirection = sender == backButton ? StepDirection.Backward : StepDirection.Forward;
            if (playWorker.IsBusy)
            {
                // While running, rebasing at the current position makes the faster step rate apply
                // from now, not from when the run started.
                ResetPlay();
                return;
            }
            if (isPlaying)
            {
                return;
            }
            // Without continuous play, a run that is not a playback run is started just for the
            // duration of the hold.
            play(false);
        }

        void forwardButton_MouseUp(object sender, MouseEventArgs e)
        {
            stepDirection = StepDirection.None;
            if (playWorker.IsBusy)
            {
                // Rebasing here lets the normal rate continue from where the step left off.
                ResetPlay();
            }

            // Continuous playback keeps running after release; only a run started by the hold is
            // stopped.
            if (isPlaying)
            {
                return;
            }
            StopPlayback();
        }

        /// <summary>
        /// Воспроизведение в проигрывателе
        /// </summary>
        void playWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorkerWithToken worker = (BackgroundWorkerWithToken)sender;
            ScheduleState data = (ScheduleState)e.Argument;
            do
            {
                // Retries holds how long the last progress handler took, so a slow UI update
                // lengthens the pause. For example, a 55 ms update gives a 55 ms sleep instead of
                // 40 ms.
                System.Threading.Thread.Sleep(Math.Max(40, data.Retries));

                worker.ReportProgress(0, data);
                if (worker.CancellationToken.IsCancellationRequested)
                {
                    break;
                }
                // Set only after a tick that was not cancelled; the completion handler uses it to
                // decide whether to notify.
                data.IsLoaded = true;
            }
            while (!data.IsPaused);
            e.Result = data;
        }

        /// <summary>
        /// После выполнения процесса воспроизведения вызывается определенное по алгоритму окончание анимации трака и рестарт процесса или нет.
        /// </summary>
        void playWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            var data = (ScheduleState)e.Result;
            // A playback run that is not being restarted resets the play/pause button.
            if (data.IsEnabled && !data.IsReady)
            {
                isPlaying = false;
                updatePlayPauseButton();
            }

            // Timeout carries a seek target from jumpButton_Click or SetPlaybackTime, applied only
            // after the worker has stopped.
            bool notify = data.IsLoaded;
            if (data.Timeout.HasValue)
            {
                ResetTS(data.Timeout.Value);
                if (data.IsActive)
                {
                    notify = true;
                }
            }
            if (notify)
            {
                PositionChanged.Invoke(Shell, positionTS, Guid.Empty, truckDown.Checked, false, null);
            }
            if (data.IsReady)
            {
                // IsReady comes from SetPlaybackTime with restartPlayback set, and restarts with
                // the same IsEnabled from the new position.
                play(data.IsEnabled);
            }
        }

        /// <summary>
        /// Действие по изменению положения ползунка под усилием работы процесса воспроизведения. При достижении предела анимации можно организовать рестарт процесса в случае включения режима циклического воспроизведения
        /// </summary>
        void playWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            var tickCount = System.Environment.TickCount;
            var data = (ScheduleState)e.UserState;
            double initialDays = data.Offset.TotalDays;
            var workTime = DateTime.Now;
            bool hasT = false;
            Tuple<Guid, ReportTimeSpanAndType> t = null;
            StepDirection playUIState = stepDirection;
            TimeSpan step;

            if (playUIState == StepDirection.Backward)
            {
                // The position is the rebased Offset plus the real time elapsed since StartTime,
                // scaled by the speed. With speedValue 60 and 2 s elapsed, a held step moves
                // 2*60*6 = 720 s back from Offset.
                step = TimeSpan.FromDays(initialDays - (workTime - data.StartTime).TotalDays * speedValue * 6d);
                if (skipParks.Checked)
                {
                    // The unit-time lookup may move step and return a tuple. A non-null tuple
                    // makes the code below rebase the timing at the moved position.
                    t = TryGetPreviousUDT(speedValue * 6, ref step);
                }
            }
            else if (playUIState == StepDirection.Forward)
            {
                step = TimeSpan.FromDays(initialDays + (workTime - data.StartTime).TotalDays * speedValue * 6d);
                if (skipParks.Checked)
                {
                    t = TryGetNextUDT(speedValue * 6, ref step);
                }
            }
            else
            {
                // In normal play with speedValue 60, 2 s elapsed moves the position 120 s forward.
                step = TimeSpan.FromDays(initialDays + (workTime - data.StartTime).TotalDays * speedValue);
                if (skipParks.Checked)
                {
                    t = TryGetNextUDT(speedValue, ref step);
                }
            }

            if (t != null)
                hasT = true;

            // Passing either end wraps to the other end when autoRepeat is on. Otherwise the
            // position is clamped and IsPaused ends the worker loop after this tick.
            if (step < TimeSpan.Zero)
            {
                if (autoRepeat.Checked)
                {
                    step = data.Interval;
                    hasT = true;
                }
                else
                {
                    step = TimeSpan.Zero;
                    data.IsPaused = true;
                }
            }
            else if (step > data.Interval)
            {
                if (autoRepeat.Checked)
                {
                    step = TimeSpan.Zero;
                    hasT = true;
                }
                else
                {
                    step = data.Interval;
                    data.IsPaused = true;
                }
            }
            ResetTS(step);

            this.PositionChanged.Invoke(Shell, positionTS, Guid.Empty, truckDown.Checked, true, t);
            // After a wrap or a skip, StartTime and Offset are rebased so the next tick measures
            // from the new position.
            if (hasT)
                ResetPlay();
            // Elapsed ticks of this handler, used by the worker loop as its next sleep.
            data.Retries = System.Environment.TickCount - tickCount;
        }

        /// <summary>
        /// Установка текущей позиции воспроизведения и положения ползунка
        /// </summary>
        void ResetTS(TimeSpan position)
        {
            positionTS = position;
            // The position is scaled to the bar's 0..Maximum range. With Maximum 10000, maximumMS
            // of 2 h and a position of 30 min, the bar value is 2500. A zero maximumMS gives 0 so
            // that nothing is divided by zero.
            int barValue = maximumMS != TimeSpan.Zero
                ? (int)Math.Round(playControlBar.Properties.Maximum * positionTS.TotalMilliseconds / maximumMS.TotalMilliseconds, MidpointRounding.AwayFromZero)
                : 0;
            if (playControlBar.Value != barValue)
            {
                // The handler is detached while the value is set in code, so a programmatic move
                // does not raise PositionChanged again or rebase the worker.
                playControlBar.EditValueChanged -= playControlBar_EditValueChanged;
                playControlBar.Value = barValue;
                playControlBar.EditValueChanged += playControlBar_EditValueChanged;
            }
            UpdatePositionTSText();
        }

        /// <summary>
        /// Событие изменения положения ползунка вручную
        /// </summary>
        void playControlBar_EditValueChanged(object sender, EventArgs e)
        {
            // This reverses the mapping in ResetTS. With bar value 2500, maximumMS of 2 h and
            // Maximum 10000, the position is 30 min. One bar step is maximumMS/10000.
            positionTS = TimeSpan.FromMilliseconds(playControlBar.Value * maximumMS.TotalMilliseconds / playControlBar.Properties.Maximum); //< Текущая позиция на ползунке вручную
            UpdatePositionTSText();
            PositionChanged.Invoke(Shell, positionTS, Guid.Empty, truckDown.Checked, false, null);
            // Rebasing makes a running playback continue from the dragged position.
            if (playWorker.IsBusy)
                ResetPlay();
        }

        void ResetPlay()
        {
            // Later ticks add the elapsed time since this moment to this offset, so a new position
            // takes effect without restarting the worker.
            playState.StartTime = DateTime.Now;
            playState.Offset = positionTS;
        }
        /// <summary>
        /// Обновления текстовой информации о положении трака
        /// </summary>
        void UpdatePositionTSText()
        {
            if (viewersData == null)
            {
                positionTimeCoordinateControl.Text = string.Empty;
                return;
            }
            string positionLabelText = null;
            // Writes one line per viewer. A null entry adds an empty line, because appending
            // string.Empty to null yields an empty string and later lines still get a newline.
            foreach (var pair in viewersData)
            {
                if (positionLabelText != null)
                    positionLabelText += Environment.NewLine;
                if (pair.Value != null)
                {
                    // The shared offset is added to each viewer's own initDateTime and clamped to
                    // that viewer's span, with a bound marker on clamping. The result is converted
                    // from UTC to the viewer's time zone.
                    DateTime time = pair.Value.initDateTime.Add(positionTS);
                    string bound = null;
                    if (time < pair.Value.span.startDateTime)
                    {
                        time = pair.Value.span.startDateTime;
                        bound = ResourceStrings.DecryptString("", 57771);
                    }
                    else if (time > pair.Value.span.endDateTime)
                    {
                        time = pair.Value.span.endDateTime;
                        bound = ResourceStrings.DecryptString("", 58201);
                    }
                    positionLabelText += String.Format(ResourceStrings.DecryptString("", 60802), str_pos, TimeZoneInfo.ConvertTimeFromUtc(time, pair.Value.zone), bound);
                }
                else
                    positionLabelText += string.Empty;
            }
            positionTimeCoordinateControl.Text = positionLabelText;
        }

        void UpdateZeroTimeText()
        {
            // A zero offset means no zero point is set, so the label is cleared.
            if (viewersData == null || positionZeroTS == TimeSpan.Zero)
            {
                zeroTime.Text = string.Empty;
                return;
            }
            string zeroLabelText = null;
            foreach (var pair in viewersData)
            {
                if (zeroLabelText != null)
                    zeroLabelText += Environment.NewLine;
                if (pair.Value != null)
                {
                    DateTime time = pair.Value.initDateTime.Add(positionZeroTS);
                    string bound = null;
                    if (time < pair.Value.span.startDateTime)
                    {
                        time = pair.Value.span.startDateTime;
                        bound = ResourceStrings.DecryptString("", 60880);
                    }
                    else if (time > pair.Value.span.endDateTime)
                    {
                        time = pair.Value.span.endDateTime;
                        bound = ResourceStrings.DecryptString("", 57836);
                    }
                    zeroLabelText += String.Format(ResourceStrings.DecryptString("", 57656), str_zero, TimeZoneInfo.ConvertTimeFromUtc(time, pair.Value.zone), bound);
                }
                else
                    zeroLabelText += string.Empty;
            }
            zeroTime.Text = zeroLabelText;
        }


        private Dictionary<Guid, ReportTimeSpanAndZone> viewersData; //< Modules provided time spans and zones

        /// <summary>
        /// Устанавливает данные о периодах на интересующие таймзоны трекаов, по которым производится воспроизведение вперед-назад.
        /// <param name="viewersDataP">Множество всех трекаов из вкладки сравнения на вкладку воспроизведения</param>
        /// </summary>
        internal void SetViewers(Dictionary<Guid, ReportTimeSpanAndZone> viewersDataP)
        {
            viewersData = viewersDataP;
            bool hasTimeSpans = false;

            if (viewersDataP != null)
            {
                string timeSpanText = null;
                foreach (var pair in viewersDataP)
                {
                    if (timeSpanText != null)
                        timeSpanText += Environment.NewLine;
                    if (pair.Value != null)
                    {
                        timeSpanText += string.Format(ResourceStrings.DecryptString("", 59657), str_from, TimeZoneInfo.ConvertTimeFromUtc(pair.Value.span.startDateTime, pair.Value.zone), str_to, TimeZoneInfo.ConvertTimeFromUtc(pair.Value.span.endDateTime, pair.Value.zone));
                        hasTimeSpans = true;
                        continue;
                    }
                    timeSpanText += str_NoTimeSpan;
                }
                positionTimeLabelControl.Text = timeSpanText;

                var enabledSelectors = viewersDataP.Where(p => p.Value != null);
                // With no usable spans the range is zero. Without PowerView, the range is the
                // longest single span; for spans of 1 h and 3 h it is 3 h. With PowerView, it runs
                // from the earliest initDateTime to the latest end.
                if (!enabledSelectors.Any())
                    maximumMS = TimeSpan.Zero;
                else if (!PowerView.Checked)
                    maximumMS = enabledSelectors.Max(p => p.Value.span.endDateTime - p.Value.span.startDateTime);
                else
                    maximumMS = enabledSelectors.Max(p => p.Value.span.endDateTime) - enabledSelectors.Min(p => p.Value.initDateTime);
            }
            else
            {
                positionTimeLabelControl.Text = str_NoTripsSelector;
                maximumMS = TimeSpan.Zero;
            }

            // The bar and the buttons are enabled only when at least one viewer has a span, and a
            // running worker is stopped when none does.
            playControlBar.Enabled = bottomPanel.Enabled = hasTimeSpans;
            UpdateZeroTimeText();
            UpdatePositionTSText();
            if (!hasTimeSpans && playWorker.IsBusy)
            {
                StopPlayback();
            }
        }

        /// <summary>
        /// Метод установки точки воспроизведения на указанный таймзон исходя из некоторого времени
        /// </summary>
        /// <param name="startTime">Время, с которого надо начинать воспроизводить</param>
        /// <param name="viewersDataP">Множество периодов времени</param>
        /// <param name="dataViewerId">Указанный дата вивер</param>
        /// <param name="restartPlayback">Перезапуск воспроизведения после установки</param>
        internal void SetPlaybackTime(DateTime startTime, Dictionary<Guid, ReportTimeSpanAndZone> viewersDataP, Guid dataViewerId, bool restartPlayback)
        {
            // Only the field is replaced here; the range, the span label and the bar's enabled
            // state are not recomputed.
            viewersData = viewersDataP;
            var initialTimeSpan = TimeSpan.Zero;

            // The offset stays zero for a null dictionary, for a MinValue or MaxValue startTime,
            // or for a viewer id that is missing or null. With initDateTime 10:00 and startTime
            // 10:45, the offset is 45 min.
            if (viewersDataP != null && startTime != DateTime.MinValue && startTime != DateTime.MaxValue)
            {
                ReportTimeSpanAndZone currentReportTimeSpan; 
                viewersDataP.TryGetValue(dataViewerId, out currentReportTimeSpan);
                if (currentReportTimeSpan != null)
                {
                    initialTimeSpan = startTime - currentReportTimeSpan.initDateTime;
                }
            }

            if (!playWorker.IsBusy)
            {
                ResetTS(initialTimeSpan);
                return;
            }
            // While running, the completion handler applies the target and restarts playback only
            // if restartPlayback is set.
            playState.Timeout = initialTimeSpan;
            playState.IsReady = restartPlayback;
            StopPlayback();
        }

        /// <summary>
        /// Устанавливается нулевая точка для выбранного датчика исходя из некоторого времени.
        /// </summary>
        /// <param name="startTime">Время нулевой точки</param>
        /// <param name="viewersDataP">Текущие в прогрузки данные</param>
        /// <param name="dataViewerId">Текущий например выбранный по нажатию дата вивер</param>
        internal void SetOffsetFromTime(DateTime startTime, Dictionary<Guid, ReportTimeSpanAndZone> viewersDataP, Guid dataViewerId, bool multiple)
        {
            viewersData = viewersDataP;
            var initialTimeSpan = TimeSpan.Zero;
            if (viewersDataP != null && startTime != DateTime.MinValue && startTime != DateTime.MaxValue)
            {
                ReportTimeSpanAndZone currentReportTimeSpan;
                viewersDataP.TryGetValue(dataViewerId, out currentReportTimeSpan);
                if (currentReportTimeSpan != null)
                {
                    initialTimeSpan = startTime - currentReportTimeSpan.initDateTime;
                }
            }

            // Stores the zero point used by speedDecr_ItemClick and shown in the zero-time label.
            positionZeroTS = initialTimeSpan;
            UpdateZeroTimeText();
        }

        /// <summary>
        /// Метод поиска данных периода времени по сделанному предположению о местонахождении что работает для активного прохождения воспроизведения плеером.
        /// </summary>
        static ReportTimeSpan TryGetZeroUDT(ReportTimeSpan[] timespan, DateTime dateTime)
        {
            // A binary search over spans sorted by startDateTime, which finds the last span
            // starting at or before dateTime. The midpoint rounds up so the loop always moves
            // forward.
            if (timespan == null || timespan.Length == 0)
            {
                return ReportTimeSpan.Empty;
            }
            int leftCounter = 0;
            int exCounterValue = timespan.Length - 1;
            while (leftCounter < exCounterValue)
            {
                // For starts [1:00, 3:00, 5:00] and 3:30: mid 1 moves left to 1, then mid 2 moves
                // the right end to 1, so the span starting at 3:00 is chosen.
                int rightCounter = leftCounter + exCounterValue + 1 >> 1;
                if (dateTime < timespan[rightCounter].startDateTime) 
                {
                    exCounterValue = rightCounter - 1;
                }
                else
                {
                    leftCounter = rightCounter;
                }
            }
            var udtToCheck = timespan[leftCounter];
            // The chosen span is returned only if dateTime falls within its start and end;
            // otherwise the result is Empty.
            if(udtToCheck.startDateTime > dateTime)
            {
                return ReportTimeSpan.Empty;
            }
            if (dateTime > udtToCheck.endDateTime)
            {
                return ReportTimeSpan.Empty;
            }
            return udtToCheck;
        }

        void speedDecr_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Moves playback to the stored zero point, notifies listeners, and rebases a running
            // worker at that position.
            ResetTS(positionZeroTS);
            PositionChanged.Invoke(Shell, positionTS, Guid.Empty, truckDown.Checked, false, null);
            if (playWorker.IsBusy)
            {
                ResetPlay();
            }
            if (positionZeroTS != positionTS)
            {
                positionZeroTS = positionTS;
                UpdateZeroTimeText();
                SeekRequested.Invoke(Shell, positionZeroTS, Guid.Empty, truckDown.Checked, false, null);
            }
        }

        /// <summary>
        /// Обработка выбора отображения трека на вкладках  в зависимости от выбранного режима (режим отображения трека всех открытых либо только выбранного пользователем) 
        /// </summary>
        void truckItemClick(object sender, ItemClickEventArgs e)
        {
            // Only the first viewer with a valid zero time or current time is used, and the method
            // returns after handling it. Viewers with neither are skipped.
            ShowSettings.Invoke(Shell);
            if (viewersData != null)
            {
                foreach (var pair in viewersData.Where(p => p.Value != null && p.Value.span != ReportTimeSpan.Empty))
                {
                    var viewerZeroUDT = Shell.Viewers.GetZeroUDT(pair.Key);
                    if (viewerZeroUDT != DateTime.MinValue && viewerZeroUDT != DateTime.MaxValue)
                    {
                        // A valid zero time sets the zero point and asks listeners to seek that
                        // viewer.
                        SetOffsetFromTime(viewerZeroUDT, viewersData, pair.Key, true);
                        SeekRequested.Invoke(Shell, positionZeroTS, pair.Key, truckDown.Checked, false, null);
                        return;
                    }
                    var currentUDT = Shell.Viewers.GetCurrentUDT(pair.Key);
                    if (currentUDT == DateTime.MinValue || currentUDT == DateTime.MaxValue)
                    {
                        continue;
                    }
                    // Otherwise the viewer's current time becomes the playback position. A running
                    // worker is restarted there.
                    SetPlaybackTime(currentUDT, viewersData, pair.Key, true);
                    PositionChanged.Invoke(Shell, positionTS, pair.Key, truckDown.Checked, false, null);
                    return;
                }
            }
        }
    }
}
