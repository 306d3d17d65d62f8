/*
 * Runs a player over one or more time spans: one offset, pos_Position, is added to each entry's
 * initDateTime to get that entry's moment, which is shown in the entry's own time zone and
 * mirrored on a 0–10000 track bar scaled by mapMaximum. Buttons, the slider and external calls
 * change the offset and then report it to the host through the ReportRequestedAtPosition and
 * ReportRequestedFromStart delegates. Playback and stepping run on a background worker that waits
 * at least 40 ms between ticks and shares one IntervalTimer, playerState, with the UI thread. UI
 * actions made while it runs either rebase that object through ResetPlayerAnchor, or park a target
 * offset in it and cancel the worker, so that Bgw_RunWorkerCompleted applies the offset, reports
 * it and can restart the worker. mapMaximum and the enabled state of the controls are set only by
 * ShowTripInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.ViewersPlayer;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using ViewersPlayerModule = ZennoDor.Modules.ViewersPlayer.ViewersPlayer;

namespace ZennoDor.UI.Modules.ViewersPlayer
{
    public partial class ViewersPlayerPanel : ModuleControl
    {
        /// <summary>
        /// Host passed as the first argument of every delegate call below; RangeModeItem_ItemClick
        /// also reads zero and current moments from its Viewers.
        /// </summary>
        internal IZennoDor Shell;
        /// <summary>
        /// Invoked with the zero offset whenever the zero point changes. The three delegates are
        /// called without null checks, so they must be assigned before the panel is used.
        /// </summary>
        internal Action<IZennoDor, TimeSpan, Guid, bool, bool, Tuple<Guid, ReportTimeSpanAndType>> ReportRequestedFromStart;
        /// <summary>
        /// Invoked with pos_Position after user-driven moves and after the worker finishes with a
        /// report pending; the Guid is Guid.Empty except from RangeModeItem_ItemClick, and the
        /// first bool is trip.Checked.
        /// </summary>
        internal Action<IZennoDor, TimeSpan, Guid, bool, bool, Tuple<Guid, ReportTimeSpanAndType>> ReportRequestedAtPosition;
        /// <summary>
        /// Invoked first whenever a range or multi-span item is clicked, before positions are
        /// derived again.
        /// </summary>
        internal Action<IZennoDor> CloseRequested;

        /// <summary>
        /// Set by Play and cleared only by the completion handler of a playing worker, not by
        /// StopWorker itself.
        /// </summary>
        private bool isPlaying;
        /// <summary>
        /// Not None only while a step button is held; the Ensure methods ignore external requests
        /// during that time.
        /// </summary>
        private StepDirection stepDirection;
        /// <summary>
        /// The IntervalTimer handed to the running worker; UI-thread handlers write into it while
        /// the worker reads it, and each StartWorker replaces it.
        /// </summary>
        private IntervalTimer playerState;
        /// <summary>
        /// Entries keyed by Guid; null values are allowed and give a no-time-span line in the span
        /// label and an empty line in the position labels.
        /// </summary>
        private Dictionary<Guid, ReportTimeSpanAndZone> reportTimeSpanAndZones;
        /// <summary>
        /// Zero-point offset from each entry's initDateTime; TimeSpan.Zero also hides the zero
        /// label.
        /// </summary>
        private TimeSpan pos_Zero;
        /// <summary>
        /// Current offset from each entry's initDateTime, the value reported to the host.
        /// </summary>
        private TimeSpan pos_Position;
        /// <summary>
        /// Offset that maps to the track bar's Maximum; zero when there are no spans, which keeps
        /// the bar at 0.
        /// </summary>
        private TimeSpan mapMaximum;

        /// <summary>
        /// Texts used in the play/pause tooltip and in the three labels.
        /// </summary>
        [Translatable] public string str_Play = "Play";
        [Translatable] public string str_Pause = "Pause";
        [Translatable] public string str_from = "from";
        [Translatable] public string str_to = "to";
        [Translatable] public string str_pos = "Position";
        [Translatable] public string str_zero = "Zero";
        [Translatable] public string str_NoTripsSelector = "There's no terminal selector";
        [Translatable] public string str_NoTimeSpan = "There's no time span";

        /// <summary>
        /// Playback speed in percent; the setter clamps to the module's speedmin..speedmax, so
        /// out-of-range settings or typed values are pulled into range.
        /// </summary>
        private int speed
        {
            get
            {
                return speedValue;
            }
            set
            {
                if (value < ViewersPlayerModule.speedmin)
                    value = ViewersPlayerModule.speedmin;
                else if (value > ViewersPlayerModule.speedmax)
                    value = ViewersPlayerModule.speedmax;
                speedValue = value;
            }
        }
        private int speedValue = 60;

        public ViewersPlayerPanel()
        {
            InitializeComponent();
        }

        public void updatePlayPauseButton()
        {
            if (isPlaying)
            {
                buttonPlayPause.ImageOptions.SvgImage = Properties.Resources.xel;
                buttonPlayPause.ToolTip = str_Pause;
            }
            else
            {
                buttonPlayPause.ImageOptions.SvgImage = Properties.Resources.xem;
                buttonPlayPause.ToolTip = str_Play;
            }
        }

        /// <summary>
        /// Runs once, since the handler detaches itself at the end. Fills the speed combo with one
        /// "N%" item per module speed, sizes the drop-down to show all of them, then applies
        /// whatever span dictionary was stored before loading.
        /// </summary>
        private void ViewersPlayerPanel_Load(object sender, EventArgs e)
        {
            updatePlayPauseButton();
            ((RepositoryItemComboBox)barEditItem1.Edit).Items.AddRange(ViewersPlayerModule.speeds.Select(z => z.ToString() + "%").ToArray());

            ((RepositoryItemComboBox)barEditItem1.Edit).DropDownRows = ViewersPlayerModule.speeds.Length;

            barEditItem1.EditValue = speed.ToString() + "%";

            ShowTripInfo(reportTimeSpanAndZones);
            Load -= ViewersPlayerPanel_Load;
        }

        /// <summary>
        /// Takes the number from the module regex's first group and stores it through the clamping
        /// setter, then writes the clamped value back into the editor.
        /// </summary>
        private void BarEditItem1_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // No match gives an empty group and int.Parse throws; the empty catch leaves speed
                // unchanged in that case.
                speed = int.Parse(ViewersPlayerModule.regex.Match(barEditItem1.EditValue.ToString()).Groups[1].Value);
                // Detached around the write-back so the handler does not run again on its own
                // change.
                barEditItem1.EditValueChanged -= BarEditItem1_EditValueChanged;
                barEditItem1.EditValue = speed.ToString() + " " + "%";
                barEditItem1.EditValueChanged += BarEditItem1_EditValueChanged;
            }
            catch { }
            // A running worker is rebased so the new speed counts from the current offset.
            if (bgw.IsBusy) ResetPlayerAnchor();
        }

        /// <summary>
        /// Lets only digits, Backspace and 'x' or 'X' into the speed box; any other key is replaced
        /// by '\0' and marked handled.
        /// </summary>
        private void RepositoryItemComboBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            bool b = Char.IsDigit(e.KeyChar);
            if (!b)
            {
                if (e.KeyChar != (char)System.Windows.Forms.Keys.Back)
                {
                    if (Char.ToLower(e.KeyChar) != 'x')
                    {
                        e.KeyChar = '\0';
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// If a worker is already running, for example for a held step button, it is switched to
        /// playing through Enabled, because RunWorkerAsync cannot be called while the worker is
        /// busy.
        /// </summary>
        private void Play()
        {
            isPlaying = true;
            updatePlayPauseButton();
            stepDirection = StepDirection.None;
            if (!bgw.IsBusy)
                StartWorker(true);
            else
                playerState.Enabled = true;
        }

        /// <summary>
        /// Pausing only requests cancellation; the icon flips back to Play when
        /// Bgw_RunWorkerCompleted clears isPlaying.
        /// </summary>
        private void BtnPlayPause_Click(object sender, EventArgs e)
        {
            if (isPlaying)
                StopWorker();
            else
                Play();
        }

        /// <summary>
        /// External start request, ignored while already playing or while a step button is held.
        /// </summary>
        internal void EnsurePlaybackStarted()
        {
            if (!isPlaying && stepDirection == StepDirection.None)
                Play();
        }

        /// <summary>
        /// External stop request, ignored while not playing or while a step button is held.
        /// </summary>
        internal void EnsurePlaybackStopped()
        {
            if (isPlaying && stepDirection == StepDirection.None)
                StopWorker();
        }

        private void StartWorker(bool play)
        {
            // The new IntervalTimer takes the play flag, the start offset and mapMaximum, and the
            // same object is stored in playerState and passed to the worker.
            bgw.RunWorkerAsync(playerState = new IntervalTimer(play, pos_Position, mapMaximum));
        }

        internal void StopWorker()
        {
            // Cancellation is cooperative: Bgw_DoWork sees it after its current sleep and tick,
            // and the follow-up work happens in Bgw_RunWorkerCompleted.
            bgw.CancelAsync();
        }

        /// <summary>
        /// buttonStepBackward steps backward, any other sender forward. While a worker runs only
        /// the anchor is rebased, so the new direction starts from the current offset; when idle
        /// and not playing, a non-playing worker is started and MouseUp cancels it.
        /// </summary>
        private void StepButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            stepDirection = sender != buttonStepBackward ? StepDirection.Forward : StepDirection.Backward;
            if (bgw.IsBusy)
            {
                ResetPlayerAnchor();
                return;
            }
            if (isPlaying) return;
            StartWorker(false);
        }

        /// <summary>
        /// Releasing ends stepping; during playback the worker keeps running and is rebased,
        /// otherwise it is cancelled.
        /// </summary>
        private void StepButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            stepDirection = StepDirection.None;
            if (bgw.IsBusy) ResetPlayerAnchor();
            if (!isPlaying) StopWorker();
        }

        /// <summary>
        /// buttonToStart targets offset zero, buttonToEnd targets mapMaximum. When idle, the move
        /// and report happen at once; otherwise the target and IsRunning are parked in playerState
        /// and the worker is cancelled, so the completion handler sets the position and forces a
        /// report.
        /// </summary>
        private void EdgeButton_Click(object sender, EventArgs e)
        {
            TimeSpan target = sender == buttonToStart ? TimeSpan.Zero : mapMaximum;
            if (!bgw.IsBusy)
            {
                SetPosition(target);
                ReportRequestedAtPosition(Shell, pos_Position, Guid.Empty, trip.Checked, false, null);
                return;
            }
            playerState.OptionalDuration = target;
            playerState.IsRunning = true;
            StopWorker();
        }

        /// <summary>
        /// Each pass waits RetryCount milliseconds but never less than 40, then raises
        /// ProgressChanged with the shared state. The cancellation check comes after that, so one
        /// more tick is still raised after a cancel. IsCancelled is set after every uncancelled
        /// tick, and the loop ends on cancel or once IsLocked is true. e.Cancel is never set, so
        /// the completion handler gets the state through e.Result.
        /// </summary>
        private void Bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorkerWithToken worker = (BackgroundWorkerWithToken)sender;
            IntervalTimer state = (IntervalTimer)e.Argument;
            do
            {
                int delay = state.RetryCount;
                if (delay < 40) delay = 40;
                System.Threading.Thread.Sleep(delay);
                worker.ReportProgress(0, state);
                if (worker.CancellationToken.IsCancellationRequested) break;
                state.IsCancelled = true;
            }
            while (!state.IsLocked);
            e.Result = state;
        }

        /// <summary>
        /// Runs on the UI thread after the worker ends. A playing state stops playback unless
        /// IsCompleted asks for a restart. A parked OptionalDuration becomes the position and is
        /// reported if IsRunning was set; a report also happens if any tick ran uncancelled. With
        /// IsCompleted a new worker starts in the same play mode from the new offset; for example,
        /// RequestPlaybackAt with select true during playback jumps and keeps playing.
        /// </summary>
        private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IntervalTimer state = (IntervalTimer)e.Result;
            if (state.Enabled && !state.IsCompleted)
            {
                isPlaying = false;
                updatePlayPauseButton();
            }
            bool report = state.IsCancelled;
            if (state.OptionalDuration.HasValue)
            {
                SetPosition(state.OptionalDuration.Value);
                if (state.IsRunning) report = true;
            }
            if (report)
                ReportRequestedAtPosition(Shell, pos_Position, Guid.Empty, trip.Checked, false, null);
            if (state.IsCompleted)
                StartWorker(state.Enabled);
        }

        /// <summary>
        /// Among entries whose current span at this offset, taken from
        /// GetRecalculatedTimeSpanAndTypes, has more than minSeconds left, picks the one that
        /// started most recently and moves position back to that start. Example: both entries start
        /// at 08:00 and the offset is 10 min; span A 08:05–08:30 has run 5 min and span B
        /// 08:07–08:40 has run 3 min, so B wins and position becomes 7 min. Returns null and leaves
        /// position unchanged when nothing qualifies; Guid.Empty marks that no entry was chosen.
        /// </summary>
        private Tuple<Guid, ReportTimeSpanAndType> FindSpanStart(int minSeconds, ref TimeSpan position)
        {
            Dictionary<Guid, ReportTimeSpanAndType> current = GetRecalculatedTimeSpanAndTypes(position);
            TimeSpan best = TimeSpan.MaxValue;
            Guid bestKey = Guid.Empty;
            ReportTimeSpanAndType bestSpan = null;
            foreach (var rtszPair_app in reportTimeSpanAndZones.Where(z => z.Value != null))
            {
                if (current.TryGetValue(rtszPair_app.Key, out ReportTimeSpanAndType span))
                {
                    DateTime moment = rtszPair_app.Value.initDateTime.Add(position);
                    TimeSpan remaining = span.span.endDateTime - moment;
                    // A span ending within minSeconds of the moment is skipped.
                    if (!(remaining.TotalSeconds > minSeconds)) continue;
                    TimeSpan elapsed = moment - span.span.startDateTime;
                    if (best > elapsed)
                    {
                        best = elapsed;
                        bestKey = rtszPair_app.Key;
                        bestSpan = span;
                    }
                }
            }
            if (bestKey != Guid.Empty)
            {
                position = position - best;
                return new Tuple<Guid, ReportTimeSpanAndType>(bestKey, bestSpan);
            }
            return null;
        }

        /// <summary>
        /// Mirror of FindSpanStart: among current spans that have run longer than minSeconds, picks
        /// the one that ends soonest and moves position forward to that end. With the same two
        /// spans at offset 10 min and minSeconds below 180, A has 20 min left and B has 30 min, so
        /// A wins and position becomes 30 min.
        /// </summary>
        private Tuple<Guid, ReportTimeSpanAndType> FindSpanEnd(int minSeconds, ref TimeSpan position)
        {
            Dictionary<Guid, ReportTimeSpanAndType> current = GetRecalculatedTimeSpanAndTypes(position);
            TimeSpan best = TimeSpan.MaxValue;
            Guid bestKey = Guid.Empty;
            ReportTimeSpanAndType bestSpan = null;
            foreach (var rtszPair_app in reportTimeSpanAndZones.Where(z => z.Value != null))
            {
                if (current.TryGetValue(rtszPair_app.Key, out ReportTimeSpanAndType span))
                {
                    DateTime moment = rtszPair_app.Value.initDateTime.Add(position);
                    TimeSpan elapsed = moment - span.span.startDateTime;
                    if (!(elapsed.TotalSeconds > minSeconds)) continue;
                    TimeSpan remaining = span.span.endDateTime - moment;
                    if (best > remaining)
                    {
                        best = remaining;
                        bestKey = rtszPair_app.Key;
                        bestSpan = span;
                    }
                }
            }
            if (bestKey != Guid.Empty)
            {
                position = position + best;
                return new Tuple<Guid, ReportTimeSpanAndType>(bestKey, bestSpan);
            }
            return null;
        }

        /// <summary>
        /// Copies the panel state into a ViewSettings object; other settings types are ignored. If
        /// neither item of a group is checked, that setting keeps its previous value.
        /// </summary>
        private void ViewersPlayerPanel_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ViewSettings settings)
            {
                settings.skipParks = skipParks.Checked;
                settings.autoRepeat = autoRepeatButton.Checked;
                settings.speed = speed;

                if (trip.Checked) settings.playerRange = TimeSpanType.trip;
                else if (abrasionCycle.Checked) settings.playerRange = TimeSpanType.abrasionCycle;

                if (classic.Checked) settings.multiTimeSpanMode = MultiTimeSpanMode.classic;
                else if (synchronized.Checked) settings.multiTimeSpanMode = MultiTimeSpanMode.synchronized;
            }
        }

        /// <summary>
        /// Restores from ViewSettings, with speed passing through the clamping setter. The range
        /// and multi-span items are chosen with PerformClick, which goes through the click path, so
        /// RangeModeItem_ItemClick runs, calls CloseRequested and may report positions.
        /// </summary>
        private void ViewersPlayerPanel_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ViewSettings settings)
            {
                skipParks.Checked = settings.skipParks;
                autoRepeatButton.Checked = settings.autoRepeat;
                speed = settings.speed;

                switch (settings.playerRange)
                {
                    case TimeSpanType.trip:
                        trip.PerformClick();
                        break;
                    case TimeSpanType.abrasionCycle:
                        abrasionCycle.PerformClick();
                        break;
                }

                switch (settings.multiTimeSpanMode)
                {
                    case MultiTimeSpanMode.classic:
                        classic.PerformClick();
                        break;
                    case MultiTimeSpanMode.synchronized:
                        synchronized.PerformClick();
                        break;
                }
            }
        }

        /// <summary>
        /// When the other item is unchecked these fall back to trip and classic.
        /// </summary>
        internal TimeSpanType PlayerRange => abrasionCycle.Checked ? TimeSpanType.abrasionCycle : TimeSpanType.trip;
        internal MultiTimeSpanMode MultiSpanMode => synchronized.Checked ? MultiTimeSpanMode.synchronized : MultiTimeSpanMode.classic;

        /// <summary>
        /// Stores the dictionary and rebuilds everything derived from it: the span label,
        /// mapMaximum, both position labels and the enabled state. Each entry adds one line, either
        /// "from … to …" in its own zone or the no-time-span text for a null value. The controls
        /// are enabled only when at least one entry has a span, and otherwise a running worker is
        /// cancelled. A non-null empty dictionary leaves the label text null and mapMaximum zero.
        /// </summary>
        internal void ShowTripInfo(Dictionary<Guid, ReportTimeSpanAndZone> reportTimeSpanAndZones_in)
        {
            reportTimeSpanAndZones = reportTimeSpanAndZones_in;
            Boolean isEnbl = false;
            if (reportTimeSpanAndZones_in != null)
            {
                string text = null;
                foreach (KeyValuePair<Guid, ReportTimeSpanAndZone> reportTimeSpanAndZone in reportTimeSpanAndZones_in)
                {
                    if (text != null) text += Environment.NewLine;
                    if (reportTimeSpanAndZone.Value != null)
                    {
                        text +=
                             str_from + " " + TimeZoneInfo.ConvertTimeFromUtc(reportTimeSpanAndZone.Value.span.startDateTime, reportTimeSpanAndZone.Value.zone) + " " +
                             str_to + " " + TimeZoneInfo.ConvertTimeFromUtc(reportTimeSpanAndZone.Value.span.endDateTime, reportTimeSpanAndZone.Value.zone);
                        isEnbl = true;
                    }
                    else
                        text += str_NoTimeSpan;
                }
                labelControl1.Text = text;
                // Classic mode uses the longest single span; synchronized mode uses the latest end
                // minus the earliest initDateTime. Example: entry A with init 08:00 and span
                // 08:05–08:30 and entry B with init 09:00 and span 09:10–09:50 give 40 min in
                // classic mode and 110 min in synchronized mode.
                TimeSpan maximum =
                    (reportTimeSpanAndZones_in.Any(z => z.Value != null) ?
                        !synchronized.Checked ?
                            reportTimeSpanAndZones_in.Where(z => z.Value != null).Select(z => z.Value.span.endDateTime - z.Value.span.startDateTime).Max()
                            : reportTimeSpanAndZones_in.Where(z => z.Value != null).Select(z => z.Value.span.endDateTime).Max() - reportTimeSpanAndZones_in.Where(z => z.Value != null).Select(z => z.Value.initDateTime).Min()
                        : TimeSpan.Zero);
                mapMaximum = maximum;
            }
            else
            {
                labelControl1.Text = str_NoTripsSelector;
                mapMaximum = TimeSpan.Zero;
            }
            trackBarControl1.Enabled = panelControl1.Enabled = isEnbl;
            UpdateZeroText();
            UpdatePositionText();
            if (!isEnbl && bgw.IsBusy)
                StopWorker();
        }

        /// <summary>
        /// Zero offset is currentUDT minus the entry's initDateTime. DateTime.MinValue or MaxValue,
        /// a null dictionary, or a missing or null entry give TimeSpan.Zero, which blanks the zero
        /// label. The position is not moved, and mapMaximum is not recomputed for the new
        /// dictionary.
        /// </summary>
        internal void SetStartPosition(DateTime currentUDT, Dictionary<Guid, ReportTimeSpanAndZone> reportTimeSpanAndZones_in, Guid tripIndex, Boolean select)
        {
            reportTimeSpanAndZones = reportTimeSpanAndZones_in;
            TimeSpan playerPosition_in = TimeSpan.Zero;
            if ((reportTimeSpanAndZones_in != null) && (currentUDT != DateTime.MinValue) && (currentUDT != DateTime.MaxValue))
            {
                reportTimeSpanAndZones_in.TryGetValue(tripIndex, out ReportTimeSpanAndZone reportTimeSpanAndZone);
                if (reportTimeSpanAndZone != null) playerPosition_in = currentUDT - reportTimeSpanAndZone.initDateTime;
            }
            pos_Zero = playerPosition_in;
            UpdateZeroText();
        }

        /// <summary>
        /// Derives the offset the same way as SetStartPosition, but for the current position. When
        /// idle, it is applied at once without a report. While the worker runs, it is parked with
        /// IsCompleted = select and the worker is cancelled, so the completion handler applies it
        /// and restarts the worker only when select is true.
        /// </summary>
        internal void RequestPlaybackAt(DateTime currentUDT, Dictionary<Guid, ReportTimeSpanAndZone> reportTimeSpanAndZones_in, Guid tripIndex, Boolean select)
        {
            reportTimeSpanAndZones = reportTimeSpanAndZones_in;
            TimeSpan playerPosition_in = TimeSpan.Zero;
            if ((reportTimeSpanAndZones_in != null) && (currentUDT != DateTime.MinValue) && (currentUDT != DateTime.MaxValue))
            {
                reportTimeSpanAndZones_in.TryGetValue(tripIndex, out ReportTimeSpanAndZone reportTimeSpanAndZone);
                if (reportTimeSpanAndZone != null) playerPosition_in = currentUDT - reportTimeSpanAndZone.initDateTime;
            }
            if (!bgw.IsBusy)
            {
                SetPosition(playerPosition_in);
                return;
            }
            playerState.OptionalDuration = playerPosition_in;
            playerState.IsCompleted = select;
            StopWorker();
        }

        private void SetPosition(TimeSpan pos)
        {
            pos_Position = pos;
            // Scales the offset to slider units: with Maximum 10000, 30 min of a 120 min
            // mapMaximum gives 2500, rounded half away from zero.
            Int32 val = (mapMaximum != TimeSpan.Zero) ? (Int32)Math.Round((Double)trackBarControl1.Properties.Maximum * pos_Position.TotalMilliseconds / mapMaximum.TotalMilliseconds, MidpointRounding.AwayFromZero) : 0;
            if (trackBarControl1.Value != val)
            {
                // Detached so a programmatic move neither reports to the host nor rebases the
                // worker.
                trackBarControl1.EditValueChanged -= TrackBarControlPosition_EditValueChanged;
                trackBarControl1.Value = val;
                trackBarControl1.EditValueChanged += TrackBarControlPosition_EditValueChanged;
            }
            UpdatePositionText();
        }

        private void TrackBarControlPosition_EditValueChanged(object sender, EventArgs e)
        {
            // Inverse of SetPosition: 2500 of 10000 with a 120 min mapMaximum gives 30 min. A user
            // drag reports the new offset and rebases a running worker.
            pos_Position = TimeSpan.FromMilliseconds(trackBarControl1.Value * mapMaximum.TotalMilliseconds / trackBarControl1.Properties.Maximum);
            UpdatePositionText();
            ReportRequestedAtPosition(Shell, pos_Position, Guid.Empty, trip.Checked, false, null);
            if (bgw.IsBusy)
                ResetPlayerAnchor();
        }

        /// <summary>
        /// Records the current wall-clock time and offset in the shared state. It is called after
        /// each manual change made while the worker runs: slider, speed, zero jump, step press or
        /// release.
        /// </summary>
        private void ResetPlayerAnchor()
        {
            playerState.StartTime = DateTime.Now;
            playerState.Interval = pos_Position;
        }

        /// <summary>
        /// One line per entry: initDateTime plus pos_Position, clamped into the entry's span and
        /// tagged "(start)" or "(end)" when clamped, shown in the entry's zone. Null entries add an
        /// empty line, so there is still one line per entry as in labelControl1.
        /// </summary>
        private void UpdatePositionText()
        {
            if (reportTimeSpanAndZones == null)
            {
                labelControl2.Text = String.Empty;
                return;
            }
            string sve = null;
            foreach (var rtszPair_app in reportTimeSpanAndZones)
            {
                if (sve != null) sve += Environment.NewLine;
                if (rtszPair_app.Value != null)
                {
                    DateTime k_app = rtszPair_app.Value.initDateTime.Add(pos_Position);
                    string ss = null;
                    if (k_app < rtszPair_app.Value.span.startDateTime) { k_app = rtszPair_app.Value.span.startDateTime; ss = "(start)"; } else
                    if (k_app > rtszPair_app.Value.span.endDateTime) { k_app = rtszPair_app.Value.span.endDateTime; ss = "(end)"; }
                    sve += string.Format("{0}\t{1}\t{2}", str_pos, TimeZoneInfo.ConvertTimeFromUtc(k_app, rtszPair_app.Value.zone), ss);
                }
                else sve += String.Empty;
            }
            labelControl2.Text = sve;
        }

        private void UpdateZeroText()
        {
            // Same layout as the position label but for pos_Zero; an offset of exactly zero counts
            // as no zero point and clears the label.
            if (reportTimeSpanAndZones == null || pos_Zero == TimeSpan.Zero)
            {
                labelControl3.Text = String.Empty;
                return;
            }
            string svs = null;
            foreach (var rtszPair_app in reportTimeSpanAndZones)
            {
                if (svs != null)
                    svs += Environment.NewLine;
                if (rtszPair_app.Value != null)
                {
                    DateTime k_app = rtszPair_app.Value.initDateTime.Add(pos_Zero);
                    string ss = null;
                    if (k_app < rtszPair_app.Value.span.startDateTime) { k_app = rtszPair_app.Value.span.startDateTime; ss = "(start)"; } else
                    if (k_app > rtszPair_app.Value.span.endDateTime) { k_app = rtszPair_app.Value.span.endDateTime; ss = "(end)"; }
                    svs += string.Format("{0}\t{1}\t{2}", str_zero, TimeZoneInfo.ConvertTimeFromUtc(k_app, rtszPair_app.Value.zone), ss);
                }
                else svs += String.Empty;
            }
            labelControl3.Text = svs;
        }

        /// <summary>
        /// The parameter is an offset added to each entry's initDateTime. Each non-null entry's
        /// moment is looked up in noTripSpans (type trip), then blindSpans (blind), then parkSpans
        /// (control). The first hit wins, and entries with no hit are left out.
        /// reportTimeSpanAndZones must not be null.
        /// </summary>
        private Dictionary<Guid, ReportTimeSpanAndType> GetRecalculatedTimeSpanAndTypes(TimeSpan mapNewMaximum)
        {
            Dictionary<Guid, ReportTimeSpanAndType> reportTimeSpanAndTypeRecalculated = new Dictionary<Guid, ReportTimeSpanAndType>();
            foreach (var rtszPair_app in reportTimeSpanAndZones.Where(z => z.Value != null))
            {
                ReportTimeSpanType t = ReportTimeSpanType.trip;
                ReportTimeSpan s = ReportTimeSpan.Empty;
                DateTime dt = rtszPair_app.Value.initDateTime.Add(mapNewMaximum);
                if ((s = getReportTimeSpan(rtszPair_app.Value.noTripSpans, dt)) == ReportTimeSpan.Empty)
                {
                    t = ReportTimeSpanType.blind;
                    if ((s = getReportTimeSpan(rtszPair_app.Value.blindSpans, dt)) == ReportTimeSpan.Empty)
                    {
                        t = ReportTimeSpanType.control;
                        if ((s = getReportTimeSpan(rtszPair_app.Value.parkSpans, dt)) == ReportTimeSpan.Empty) continue;
                    }
                }
                reportTimeSpanAndTypeRecalculated.Add(rtszPair_app.Key, new ReportTimeSpanAndType(t, s, rtszPair_app.Value.zone));
            }
            return reportTimeSpanAndTypeRecalculated;
        }

        /// <summary>
        /// Binary search for the last span whose start is at or before the moment, so the array
        /// must be sorted by startDateTime. That span is returned only if it also contains the
        /// moment, otherwise Empty. Example: with spans 1–3, 5–8 and 10–12, moment 6 narrows to 5–8
        /// and returns it; moment 9 narrows to the same span and returns Empty.
        /// </summary>
        private static ReportTimeSpan getReportTimeSpan(ReportTimeSpan[] reportTimeSpans_in, DateTime dateTime_in)
        {
            if (reportTimeSpans_in == null || reportTimeSpans_in.Length == 0)
                return ReportTimeSpan.Empty;
            else
            {
                int k = 0;
                int m = reportTimeSpans_in.Length - 1;
                while (k < m)
                {
                    // Shift binds more loosely than addition, so this is (k + m + 1) / 2; rounding
                    // up makes k = q advance and the loop end.
                    int q = k + m + 1 >> 1;
                    if (dateTime_in >= reportTimeSpans_in[q].startDateTime) k = q; else m = q - 1;
                }
                ReportTimeSpan r = reportTimeSpans_in[k];
                if ((r.startDateTime > dateTime_in) || (dateTime_in > r.endDateTime)) return ReportTimeSpan.Empty;
                return r;
            }
        }

        /// <summary>
        /// The current offset becomes the zero point and is reported through
        /// ReportRequestedFromStart.
        /// </summary>
        private void BarButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            pos_Zero = pos_Position;
            UpdateZeroText();
            ReportRequestedFromStart(Shell, pos_Zero, Guid.Empty, trip.Checked, false, null);
        }

        /// <summary>
        /// Moves to the zero offset, reports it and rebases a running worker.
        /// </summary>
        private void BarButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetPosition(pos_Zero);
            ReportRequestedAtPosition(Shell, pos_Position, Guid.Empty, trip.Checked, false, null);
            if (bgw.IsBusy)
                ResetPlayerAnchor();
            if (pos_Zero != pos_Position)
            {
                pos_Zero = pos_Position;
                UpdateZeroText();
                ReportRequestedFromStart(Shell, pos_Zero, Guid.Empty, trip.Checked, false, null);
            }
        }

        /// <summary>
        /// Signals CloseRequested, then acts on the first entry with a non-empty span that has a
        /// valid zero or current moment. A valid zero moment sets the zero point and reports it
        /// from start; otherwise a valid current moment moves the position and reports it. Entries
        /// whose moments are both MinValue or MaxValue are skipped.
        /// </summary>
        private void RangeModeItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            CloseRequested(Shell);
            if (reportTimeSpanAndZones != null)
            {
                foreach (var rtszPair_app in reportTimeSpanAndZones.Where(z => z.Value != null && z.Value.span != ReportTimeSpan.Empty))
                {
                    DateTime zeroUDT = Shell.Viewers.GetZeroUDT(rtszPair_app.Key);
                    if (zeroUDT != DateTime.MinValue && zeroUDT != DateTime.MaxValue)
                    {
                        SetStartPosition(zeroUDT, reportTimeSpanAndZones, rtszPair_app.Key, true);
                        ReportRequestedFromStart(Shell, pos_Zero, rtszPair_app.Key, trip.Checked, false, null);
                        return;
                    }
                    DateTime currentUDT = Shell.Viewers.GetCurrentUDT(rtszPair_app.Key);
                    if (currentUDT == DateTime.MinValue || currentUDT == DateTime.MaxValue) continue;
                    RequestPlaybackAt(currentUDT, reportTimeSpanAndZones, rtszPair_app.Key, true);
                    ReportRequestedAtPosition(Shell, pos_Position, rtszPair_app.Key, trip.Checked, false, null);
                    return;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The code relies on these values: the track bar Maximum of 10000 used
        /// for scaling, MaxLength 4 on the speed box, progress and cancellation support on the
        /// worker, GroupIndex 1 for trip/abrasionCycle and 2 for classic/synchronized, and the
        /// slider and button panel starting disabled until ShowTripInfo finds a span.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.trackBarControl1 = new DevExpress.XtraEditors.TrackBarControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.skipParks = new DevExpress.XtraBars.BarCheckItem();
            this.autoRepeatButton = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.trip = new DevExpress.XtraBars.BarCheckItem();
            this.abrasionCycle = new DevExpress.XtraBars.BarCheckItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.classic = new DevExpress.XtraBars.BarCheckItem();
            this.synchronized = new DevExpress.XtraBars.BarCheckItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.bgw = new GarraTix.UI.BackgroundWorkerWithToken();
            this.buttonToStart = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.buttonToEnd = new DevExpress.XtraEditors.SimpleButton();
            this.buttonStepForward = new DevExpress.XtraEditors.SimpleButton();
            this.buttonPlayPause = new DevExpress.XtraEditors.SimpleButton();
            this.buttonStepBackward = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // trackBarControl1
            // 
            this.trackBarControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.trackBarControl1.EditValue = null;
            this.trackBarControl1.Enabled = false;
            this.trackBarControl1.Location = new System.Drawing.Point(0, 24);
            this.trackBarControl1.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarControl1.Name = "trackBarControl1";
            this.trackBarControl1.Properties.AutoSize = false;
            this.trackBarControl1.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarControl1.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarControl1.Properties.LargeChange = 6;
            this.trackBarControl1.Properties.Maximum = 10000;
            this.trackBarControl1.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarControl1.Size = new System.Drawing.Size(543, 32);
            this.trackBarControl1.TabIndex = 1;
            this.trackBarControl1.EditValueChanged += new System.EventHandler(this.TrackBarControlPosition_EditValueChanged);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this.panelControl2;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barEditItem1,
            this.barButtonItem1,
            this.barButtonItem3,
            this.skipParks,
            this.autoRepeatButton,
            this.barSubItem1,
            this.barSubItem2,
            this.trip,
            this.abrasionCycle,
            this.barSubItem3,
            this.classic,
            this.synchronized});
            this.barManager1.MaxItemId = 19;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1});
            // 
            // bar1
            // 
            this.bar1.BarName = "Player";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.skipParks, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.autoRepeatButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Player";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Edit = this.repositoryItemComboBox1;
            this.barEditItem1.EditWidth = 75;
            this.barEditItem1.Hint = "Speed";
            this.barEditItem1.Id = 11;
            this.barEditItem1.Name = "barEditItem1";
            this.barEditItem1.EditValueChanged += new System.EventHandler(this.BarEditItem1_EditValueChanged);
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoComplete = false;
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.MaxLength = 4;
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            this.repositoryItemComboBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RepositoryItemComboBox1_KeyPress);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Hint = "Set zero point";
            this.barButtonItem1.Id = 7;
            this.barButtonItem1.ImageOptions.SvgImage = Properties.Resources.xio;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem1_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Hint = "Go to zero point";
            this.barButtonItem3.Id = 8;
            this.barButtonItem3.ImageOptions.SvgImage = Properties.Resources.xat;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarButtonItem3_ItemClick);
            // 
            // skipParks
            // 
            this.skipParks.Hint = "Skip parkings";
            this.skipParks.Id = 9;
            this.skipParks.ImageOptions.SvgImage = Properties.Resources.xit;
            this.skipParks.Name = "skipParks";
            // 
            // autoRepeatButton
            // 
            this.autoRepeatButton.Hint = "Auto repeat";
            this.autoRepeatButton.Id = 10;
            this.autoRepeatButton.ImageOptions.SvgImage = Properties.Resources.wyf;
            this.autoRepeatButton.Name = "autoRepeatButton";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Hint = "Options";
            this.barSubItem1.Id = 12;
            this.barSubItem1.ImageOptions.SvgImage = Properties.Resources.wzj;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3)});
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barSubItem2
            // 
            this.barSubItem2.Caption = "Range";
            this.barSubItem2.Id = 16;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.trip),
            new DevExpress.XtraBars.LinkPersistInfo(this.abrasionCycle)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // trip
            // 
            this.trip.Caption = "Trip";
            this.trip.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.trip.GroupIndex = 1;
            this.trip.Id = 17;
            this.trip.ImageOptions.Image = Properties.Resources.xlc;
            this.trip.Name = "trip";
            this.trip.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RangeModeItem_ItemClick);
            // 
            // abrasionCycle
            // 
            this.abrasionCycle.Caption = "Abrasion cycle";
            this.abrasionCycle.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.abrasionCycle.GroupIndex = 1;
            this.abrasionCycle.Id = 18;
            this.abrasionCycle.ImageOptions.Image = Properties.Resources.wyw;
            this.abrasionCycle.Name = "abrasionCycle";
            this.abrasionCycle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RangeModeItem_ItemClick);
            // 
            // barSubItem3
            // 
            this.barSubItem3.Caption = "Multiple spans";
            this.barSubItem3.Id = 14;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.classic),
            new DevExpress.XtraBars.LinkPersistInfo(this.synchronized)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // classic
            // 
            this.classic.Caption = "Classic";
            this.classic.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.classic.GroupIndex = 2;
            this.classic.Id = 13;
            this.classic.ImageOptions.Image = Properties.Resources.xjs;
            this.classic.Name = "classic";
            this.classic.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RangeModeItem_ItemClick);
            // 
            // synchronized
            // 
            this.synchronized.Caption = "Synchronized";
            this.synchronized.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.synchronized.GroupIndex = 2;
            this.synchronized.Id = 15;
            this.synchronized.ImageOptions.Image = Properties.Resources.xir;
            this.synchronized.Name = "synchronized";
            this.synchronized.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RangeModeItem_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(418, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 24);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(418, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(418, 24);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 0);
            // 
            // panelControl2
            // 
            this.panelControl2.AutoSize = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.barDockControlLeft);
            this.panelControl2.Controls.Add(this.barDockControlRight);
            this.panelControl2.Controls.Add(this.barDockControlBottom);
            this.panelControl2.Controls.Add(this.barDockControlTop);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(125, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(418, 24);
            this.panelControl2.TabIndex = 6;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl1.Location = new System.Drawing.Point(0, 56);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.labelControl1.Size = new System.Drawing.Size(272, 52);
            this.labelControl1.TabIndex = 2;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl2.Location = new System.Drawing.Point(272, 56);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(172, 52);
            this.labelControl2.TabIndex = 3;
            // 
            // bgw
            // 
            this.bgw.WorkerReportsProgress = true;
            this.bgw.WorkerSupportsCancellation = true;
            this.bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Bgw_DoWork);
            this.bgw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Bgw_ProgressChanged);
            this.bgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Bgw_RunWorkerCompleted);
            // 
            // buttonToStart
            // 
            this.buttonToStart.AllowFocus = false;
            this.buttonToStart.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonToStart.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonToStart.ImageOptions.SvgImage = Properties.Resources.xas;
            this.buttonToStart.Location = new System.Drawing.Point(0, 0);
            this.buttonToStart.Name = "buttonToStart";
            this.buttonToStart.Size = new System.Drawing.Size(25, 24);
            this.buttonToStart.TabIndex = 0;
            this.buttonToStart.ToolTip = "To start";
            this.buttonToStart.Click += new System.EventHandler(this.EdgeButton_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.AutoSize = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Controls.Add(this.buttonToEnd);
            this.panelControl1.Controls.Add(this.buttonStepForward);
            this.panelControl1.Controls.Add(this.buttonPlayPause);
            this.panelControl1.Controls.Add(this.buttonStepBackward);
            this.panelControl1.Controls.Add(this.buttonToStart);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Enabled = false;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(543, 24);
            this.panelControl1.TabIndex = 0;
            // 
            // buttonToEnd
            // 
            this.buttonToEnd.AllowFocus = false;
            this.buttonToEnd.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonToEnd.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonToEnd.ImageOptions.SvgImage = Properties.Resources.xar;
            this.buttonToEnd.Location = new System.Drawing.Point(100, 0);
            this.buttonToEnd.Name = "buttonToEnd";
            this.buttonToEnd.Size = new System.Drawing.Size(25, 24);
            this.buttonToEnd.TabIndex = 5;
            this.buttonToEnd.ToolTip = "To end";
            this.buttonToEnd.Click += new System.EventHandler(this.EdgeButton_Click);
            // 
            // buttonStepForward
            // 
            this.buttonStepForward.AllowFocus = false;
            this.buttonStepForward.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonStepForward.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonStepForward.ImageOptions.SvgImage = Properties.Resources.xam;
            this.buttonStepForward.Location = new System.Drawing.Point(75, 0);
            this.buttonStepForward.Name = "buttonStepForward";
            this.buttonStepForward.Size = new System.Drawing.Size(25, 24);
            this.buttonStepForward.TabIndex = 4;
            this.buttonStepForward.ToolTip = "Step forward";
            this.buttonStepForward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StepButton_MouseDown);
            this.buttonStepForward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StepButton_MouseUp);
            // 
            // buttonPlayPause
            // 
            this.buttonPlayPause.AllowFocus = false;
            this.buttonPlayPause.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonPlayPause.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonPlayPause.Location = new System.Drawing.Point(50, 0);
            this.buttonPlayPause.Name = "buttonPlayPause";
            this.buttonPlayPause.Size = new System.Drawing.Size(25, 24);
            this.buttonPlayPause.TabIndex = 2;
            this.buttonPlayPause.Click += new System.EventHandler(this.BtnPlayPause_Click);
            // 
            // buttonStepBackward
            // 
            this.buttonStepBackward.AllowFocus = false;
            this.buttonStepBackward.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonStepBackward.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonStepBackward.ImageOptions.SvgImage = Properties.Resources.xfe;
            this.buttonStepBackward.Location = new System.Drawing.Point(25, 0);
            this.buttonStepBackward.Name = "buttonStepBackward";
            this.buttonStepBackward.Size = new System.Drawing.Size(25, 24);
            this.buttonStepBackward.TabIndex = 1;
            this.buttonStepBackward.ToolTip = "Step backward";
            this.buttonStepBackward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StepButton_MouseDown);
            this.buttonStepBackward.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StepButton_MouseUp);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl3.Location = new System.Drawing.Point(444, 56);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(99, 52);
            this.labelControl3.TabIndex = 4;
            // 
            // ViewersPlayerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.trackBarControl1);
            this.Controls.Add(this.panelControl1);
            this.Name = "ViewersPlayerPanel";
            this.ShowInFullScreen = true;
            this.Size = new System.Drawing.Size(543, 108);
            this.Text = "Player";
            this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.ViewersPlayerPanel_SetControlSettings);
            this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.ViewersPlayerPanel_GetControlSettings);
            this.Load += new System.EventHandler(this.ViewersPlayerPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Position slider in units 0..10000, scaled to mapMaximum.
        /// </summary>
        private DevExpress.XtraEditors.TrackBarControl trackBarControl1;
        private DevExpress.XtraBars.Bar bar1;
        /// <summary>
        /// Speed editor holding "N%" or "N %" text.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarCheckItem skipParks;
        private DevExpress.XtraBars.BarCheckItem autoRepeatButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarManager barManager1;
        /// <summary>
        /// Lists each entry's span.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Shows the current moment of each entry.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl2;
        /// <summary>
        /// Runs Bgw_DoWork with progress reports and cancellation.
        /// </summary>
        private GarraTix.UI.BackgroundWorkerWithToken bgw;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton buttonToStart;
        /// <summary>
        /// Holds the transport buttons and is enabled together with the slider.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton buttonToEnd;
        private DevExpress.XtraEditors.SimpleButton buttonStepForward;
        private DevExpress.XtraEditors.SimpleButton buttonPlayPause;
        private DevExpress.XtraEditors.SimpleButton buttonStepBackward;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        /// <summary>
        /// trip and abrasionCycle form one radio group; the checked item sets PlayerRange and the
        /// trip flag sent with every report.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem trip;
        private DevExpress.XtraBars.BarCheckItem abrasionCycle;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        /// <summary>
        /// classic and synchronized form the other group; synchronized changes how mapMaximum is
        /// computed.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem classic;
        private DevExpress.XtraBars.BarCheckItem synchronized;
        /// <summary>
        /// Shows the zero point of each entry.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl3;
    }
}
