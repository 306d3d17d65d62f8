/*
 * Moves a playback offset across a set of trip time spans keyed by Guid, shows it on a trackbar
 * and three labels, and reports each change through externally supplied callbacks. Each trip's
 * shown position is its initDateTime plus the shared offset `value`, which runs from zero to
 * `end`; setTimeBounds sets `end` and the span dictionary. The BackgroundWorker only sleeps and
 * reports progress. The ProgressChanged handler computes the new offset from the wall time elapsed
 * since the last rebase stored in the shared BWData, multiplied by the speed. Handlers that move
 * the position or change speed during a run either rebase that BWData, or leave a pending value in
 * it and cancel; the completion handler then applies that value and may start a new run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.Modules.ViewersPlayer {
	public partial class ViewersPlayerPanel : ModuleControl {

		/// <summary>
		/// The Translatable fields below supply the play/pause tooltips and the prefixes and
		/// placeholders written into the three position labels.
		/// </summary>
		[Translatable]
		public string str_Play = "Play";
		[Translatable]
		public string str_Pause = "Pause";
		[Translatable]
		public string str_from = "from";
		[Translatable]
		public string str_to = "to";
		[Translatable]
		public string str_pos = "pos=";
		[Translatable]
		public string str_zero = "zero=";
		[Translatable]
		public string str_NoTripsSelector = "[No trips selector]";
		[Translatable]
		public string str_NoTimeSpan = "[No time span]";

		/// <summary>
		/// Passed as the first argument to every external callback, and queried in
		/// goCurrentPosition for the current zero and play positions.
		/// </summary>
		internal IZennoDor shell;

		/// <summary>
		/// Raised when the zero mark changes. The arguments are the shell, the offset, a trip id
		/// (Guid.Empty except from goCurrentPosition), whether time-of-day format is checked, a
		/// flag that is true only from a progress tick, and a trip tuple that is non-null only when
		/// trip following jumped.
		/// </summary>
		internal Action<IZennoDor, TimeSpan, Guid, bool, bool, Tuple<Guid, ReportTimeSpanAndType>> externalTimeChanged;
		/// <summary>
		/// Raised on every change of the play position, with `value` as the offset.
		/// </summary>
		internal Action<IZennoDor, TimeSpan, Guid, bool, bool, Tuple<Guid, ReportTimeSpanAndType>> externalTimePlayChanged;
		/// <summary>
		/// Invoked first in goCurrentPosition, before any position is recomputed.
		/// </summary>
		internal Action<IZennoDor> externalClose;

		/// <summary>
		/// Speed multiplier: each millisecond of wall time advances the offset by this many
		/// milliseconds, or six times as many while a rewind or forward button is held.
		/// </summary>
		private int deltaValue = 60;
		/// <summary>
		/// Play mode flag, toggled by btnStart. When a play run ends without restarting, it is
		/// cleared in the completion handler rather than at the moment of stopping.
		/// </summary>
		private bool started = false;
		/// <summary>
		/// None unless a rewind or forward button is held down; tryStart/tryStopPozitionTimer do
		/// nothing while it is set.
		/// </summary>
		private SwitchMode switchMode;
		/// <summary>
		/// The BWData object handed to the current worker run, replaced by each startTimer. UI
		/// handlers mutate it to rebase the run or to pass a pending position to the completion
		/// handler, and only touch it while the worker is busy.
		/// </summary>
		private BWData wdata;
		/// <summary>
		/// Span data per trip id; a null value means the trip has no time span and yields a
		/// placeholder or an empty label line.
		/// </summary>
		private Dictionary<Guid, ReportTimeSpanAndZone> tripsSelectorTimeSpans;
		/// <summary>
		/// Offset of the zero mark. Exactly Zero means no mark: limitTimeTexts then empties its
		/// label.
		/// </summary>
		private TimeSpan zeroTimeSpan;
		/// <summary>
		/// Current offset, applied to every trip as initDateTime + value.
		/// </summary>
		private TimeSpan value;
		/// <summary>
		/// Upper bound of the offset, computed in setTimeBounds; Zero pins the trackbar at 0.
		/// </summary>
		private TimeSpan end;

		public ViewersPlayerPanel() {
			InitializeComponent();
		}

		/// <summary>
		/// Clamps any assigned speed into DeltaValues.Min..Max, so an out-of-range value from
		/// loaded settings is pulled into range.
		/// </summary>
		private int delta {
			get { return this.deltaValue; }
			set {
				if ( value < (int) DeltaValues.Min ) value = (int) DeltaValues.Min;
				else if ( value > (int) DeltaValues.Max ) value = (int) DeltaValues.Max;
				this.deltaValue = value;
			}
		}

		/// <summary>
		/// Shows the pause image while playing, because the next click will pause; otherwise it
		/// shows play.
		/// </summary>
		public void updatePlayPauseButton() {
			if ( this.started ) {
				btnStart.Image = Properties.Resources.pause;
				btnStart.ToolTip = str_Pause;
				return;
			}
			btnStart.Image = Properties.Resources.play;
			btnStart.ToolTip = str_Play;
		}

		/// <summary>
		/// One-time setup on the first VisibleChanged: fills the speed list from DeltaValues.Values
		/// with the period suffix, selects the current speed and computes the time bounds.
		/// </summary>
		private void deltaComboBox_pozOpened(object sender, EventArgs e) {
			updatePlayPauseButton();
			ComboBoxItemCollection items = ( (RepositoryItemComboBox) cboDelta.Edit ).Items;
			object[] targets = ( from i in DeltaValues.Values select i.ToString() + " " + Properties.Resources.period_constant ).ToArray();
			items.AddRange( targets );
			( (RepositoryItemComboBox) cboDelta.Edit ).DropDownRows = DeltaValues.Values.Length;
			cboDelta.EditValue = delta + " " + Properties.Resources.period_constant;
			this.setTimeBounds( tripsSelectorTimeSpans );
			// Unsubscribing keeps later visibility changes from appending the same items again.
			this.VisibleChanged -= deltaComboBox_pozOpened;
		}

		/// <summary>
		/// Key filter for the speed editor: digits, Backspace and 'x'/'X' pass; any other key is
		/// cleared and marked handled.
		/// </summary>
		private void deltaComboBox_pozOpened(object sender, KeyPressEventArgs e) {
			if ( char.IsDigit( e.KeyChar )  ) return;
			if ( e.KeyChar == ( (Char) Keys.Back ) ) return;
			if ( char.ToLower( e.KeyChar ) == 'x' ) return;
			e.KeyChar = '\0';
			e.Handled = true;
		}

		/// <summary>
		/// Maps the chosen text back to a speed through its index in Items, which were built in the
		/// same order as DeltaValues.Values. Text that matches no item gives index -1, the array
		/// access throws, and the empty catch leaves the speed unchanged.
		/// </summary>
		private void deltaComboBox_pozClosed(object sender, EventArgs e) {
			try {
				delta = DeltaValues.Values[ ( (RepositoryItemComboBox) cboDelta.Edit ).Items.IndexOf( cboDelta.EditValue ) ];
				// The handler is detached while the text is rewritten in canonical form, so the
				// rewrite does not re-enter this method.
				cboDelta.EditValueChanged -= deltaComboBox_pozClosed;
				cboDelta.EditValue = delta + " " + Properties.Resources.period_constant;
				cboDelta.EditValueChanged += deltaComboBox_pozClosed;
			} catch { }
			// Rebasing makes the new speed apply only to time elapsed from now, so the position
			// does not jump.
			if ( worker.IsBusy ) refreshBWData();
		}

		/// <summary>
		/// If no run is active, a play run starts. If a scrub-only run is active, only its started
		/// flag is set, so the completion handler treats it as play.
		/// </summary>
		private void startPozitionTimer() {
			started = true;
			updatePlayPauseButton();
			switchMode = SwitchMode.None;
			if ( !worker.IsBusy ) {
				startTimer( true );
			}
			else {
				wdata.started = true;
			}
		}

		/// <summary>
		/// Pausing only cancels the worker; `started` stays true until the run completes.
		/// </summary>
		private void btnStart_Click(object sender, EventArgs e) {
			if ( started) {
				stopPozitionTimer();
				return;
			}
			startPozitionTimer();
		}
		/// <summary>
		/// Does nothing if already playing or while a scrub button is held.
		/// </summary>
		internal void tryStartPozitionTimer() {
			if ( started || switchMode != SwitchMode.None ) return;
			startPozitionTimer();
		}

		internal void tryStopPozitionTimer() {
			if ( !started || switchMode != SwitchMode.None ) return;
			stopPozitionTimer();
		}

		/// <summary>
		/// Snapshots the offset and bound into a fresh BWData. RunWorkerAsync fails on a busy
		/// worker, so every caller reaches this only when the worker is idle, including from the
		/// completion handler.
		/// </summary>
		private void startTimer(bool started) {
			worker.RunWorkerAsync( wdata = new BWData( started, value, end ) );
		}

		/// <summary>
		/// Only requests cancellation. The loop notices after its next sleep and report, and the
		/// final state is handled in worker_PozionChanged.
		/// </summary>
		internal void stopPozitionTimer() {
			worker.CancelAsync();
		}

		/// <summary>
		/// MouseDown on rewind/forward. During a run it rebases so the sixfold scrub speed counts
		/// from now. When idle and not playing, it starts a run with started=false, which MouseUp
		/// cancels again.
		/// </summary>
		private void leftRightLabel_Click(object sender, MouseEventArgs e) {
			switchMode = ( sender == btnLeft ) ? SwitchMode.RightToLeft : SwitchMode.LeftToRight;
			if ( worker.IsBusy ) {
				refreshBWData();
				return;
			}
			if ( started ) return;
			startTimer( false );
		}

		/// <summary>
		/// MouseUp returns to normal speed and rebases; a run that exists only for scrubbing is
		/// cancelled.
		/// </summary>
		private void leftRightLabel_LostFocus(object sender, MouseEventArgs e) {
			switchMode = SwitchMode.None;
			if ( worker.IsBusy ) {
				refreshBWData();
			}
			if ( started ) return;
			stopPozitionTimer();
		}

		/// <summary>
		/// Shared by btnStop (jump to zero) and btnEnd (jump to `end`). When idle, the jump and
		/// notification happen at once. During a run, the target goes into wdata and the run is
		/// cancelled; the completion handler applies it and forces the notification, and since
		/// switchToStart is not set, play stops.
		/// </summary>
		private void btnStop_Click(object sender, EventArgs e) {
			TimeSpan zero = ( sender == btnStop ) ? TimeSpan.Zero : end;
			if ( !worker.IsBusy ) {
				setViewerTime( zero );
				externalTimePlayChanged( shell, value, Guid.Empty, rb24Hour.Checked, false, null );
				return;
			}
			wdata.externalValue = zero;
			wdata.needExternalsend = true;
			stopPozitionTimer();
		}

		/// <summary>
		/// Sleeps for the duration of the last ProgressChanged handler, but at least 40 ms, then
		/// reports the same BWData. For example, a 15 ms handler gives a 40 ms sleep and a 120 ms
		/// handler gives 120 ms, so ticks never outpace the UI. It exits on cancellation or when a
		/// tick sets needExit.
		/// </summary>
		private void worker_DoWork(object sender, DoWorkEventArgs e) {
			BackgroundWorker workerA = (BackgroundWorker) sender;
			BWData wdata = (BWData) e.Argument;
			do {
				int speed = wdata.Speed;
				if ( speed < 40 ) speed = 40;
				System.Threading.Thread.Sleep( speed );
				workerA.ReportProgress( 0, wdata );
				if ( workerA.CancellationPending ) break;
				// Set once any tick passes without cancellation, so the completion handler sends a
				// final position notification.
				wdata.needSendExternal = true;
			} while ( !wdata.needExit );
			e.Result = wdata;
		}

		/// <summary>
		/// Completion of a run. A play run that is not restarting clears `started`. Any pending
		/// position is applied, and one notification is sent if a tick or a jump asked for it. With
		/// switchToStart, a new run starts from the updated `value` with the same play flag.
		/// </summary>
		private void worker_PozionChanged(object sender, RunWorkerCompletedEventArgs e) {
			BWData wdataA = (BWData) e.Result;
			if ( wdataA.started ) {
				if ( !wdataA.switchToStart ) {
					started = false;
					updatePlayPauseButton();
				}
			}
			bool needExternal = wdataA.needSendExternal;
			if ( wdataA.externalValue.HasValue ) {
				setViewerTime( wdataA.externalValue.Value );
				if ( wdataA.needExternalsend ) needExternal = true;
			}
			if ( needExternal ) externalTimePlayChanged( shell, value, Guid.Empty, rb24Hour.Checked, false, null );
			if ( wdataA.switchToStart ) {
				startTimer( wdataA.started );
			}
		}

		/// <summary>
		/// Used while rewinding. It considers each trip whose span at `time` has more than `limit`
		/// ms left before its end, and picks the one whose point is closest to its span start. It
		/// adds that distance to `time`. Example: span 10:00–10:30, point 10:05, limit 360 gives
		/// time += 5 min. It returns null and leaves time unchanged if no trip qualifies.
		/// </summary>
		private Tuple<Guid, ReportTimeSpanAndType> getTripChanged(int limit, ref TimeSpan time) {
			Dictionary<Guid, ReportTimeSpanAndType> tripsAtTime = getTripsAtTime( time );
			TimeSpan minShift = TimeSpan.MaxValue;
			Guid tripId = Guid.Empty;
			ReportTimeSpanAndType tripSpan = null;
			foreach ( KeyValuePair<Guid, ReportTimeSpanAndZone> span in tripsSelectorTimeSpans.Where( s => s.Value != null ) ) {
				ReportTimeSpanAndType rtz;
				if ( !tripsAtTime.TryGetValue( span.Key, out rtz ) ) continue;
				DateTime current = span.Value.initDateTime.Add( time );
				TimeSpan rest = rtz.span.endDateTime.Subtract( current );
				if ( (int) rest.TotalMilliseconds <= limit ) continue;
				TimeSpan shift = current.Subtract( rtz.span.startDateTime );
				if ( shift < minShift ) {
					minShift = shift;
					tripId = span.Key;
					tripSpan = rtz;
				}
			}
			if ( tripId != Guid.Empty ) {
				time = time.Add( minShift );
				return new Tuple<Guid, ReportTimeSpanAndType>( tripId, tripSpan );
			}
			return null;
		}

		/// <summary>
		/// Used during play and fast forward. It considers each trip whose span at `time` has more
		/// than `limit` ms already passed since its start, and picks the one with the least time
		/// left to its end. It subtracts that remainder from `time`. Example: span 10:00–10:30,
		/// point 10:20, limit 60 gives time -= 10 min.
		/// </summary>
		private Tuple<Guid, ReportTimeSpanAndType> getTripChangedR(int limit, ref TimeSpan time) {
			Dictionary<Guid, ReportTimeSpanAndType> tripsAtTime = getTripsAtTime( time );
			TimeSpan minShift = TimeSpan.MaxValue;
			Guid tripId = Guid.Empty;
			ReportTimeSpanAndType tripSpan = null;
			foreach ( KeyValuePair<Guid, ReportTimeSpanAndZone> span in tripsSelectorTimeSpans.Where( s => s.Value != null ) ) {
				ReportTimeSpanAndType rtz;
				if ( !tripsAtTime.TryGetValue( span.Key, out rtz ) ) continue;
				DateTime current = span.Value.initDateTime.Add( time );
				TimeSpan passed = current.Subtract( rtz.span.startDateTime );
				if ( (int) passed.TotalMilliseconds <= limit ) continue;
				TimeSpan shift = rtz.span.endDateTime.Subtract( current );
				if ( shift < minShift ) {
					minShift = shift;
					tripId = span.Key;
					tripSpan = rtz;
				}
			}
			if ( tripId != Guid.Empty ) {
				time = time.Subtract( minShift );
				return new Tuple<Guid, ReportTimeSpanAndType>( tripId, tripSpan );
			}
			return null;
		}

		/// <summary>
		/// The new offset is the rebased value plus or minus the elapsed time multiplied by the
		/// speed. Example: base 10 s, 500 ms elapsed, delta 60 gives 10 000 + 500×60 = 40 000 ms
		/// during play, or 10 000 + 500×360 = 190 000 ms when fast forwarding. Because each tick
		/// computes from the base rather than adding to the last tick, uneven tick timing does not
		/// accumulate.
		/// </summary>
		private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			int startTicks = Environment.TickCount;
			BWData wdata = (BWData) e.UserState;
			double startValue = wdata.value.TotalMilliseconds;
			DateTime now = DateTime.UtcNow;
			bool changeExternal = false;
			TimeSpan newValue;
			Tuple<Guid, ReportTimeSpanAndType> newTripSelector = null;
			switch ( switchMode ) {
				case SwitchMode.RightToLeft:
					newValue = TimeSpan.FromMilliseconds( startValue - now.Subtract( wdata.valueStart ).TotalMilliseconds * delta * 6 );
					if ( rbTrip.Checked ) newTripSelector = getTripChanged( delta * 6, ref newValue );
					break;
				case SwitchMode.LeftToRight:
					newValue = TimeSpan.FromMilliseconds( startValue + now.Subtract( wdata.valueStart ).TotalMilliseconds * delta * 6 );
					if ( rbTrip.Checked ) newTripSelector = getTripChangedR( delta * 6, ref newValue );
					break;
				default:
					newValue = TimeSpan.FromMilliseconds( startValue + now.Subtract( wdata.valueStart ).TotalMilliseconds * delta );
					if ( rbTrip.Checked ) newTripSelector = getTripChangedR( delta, ref newValue );
					break;
			}
			// A trip jump or a wrap breaks continuity with the old base, so the run is rebased
			// after the position is set.
			if ( newTripSelector != null ) changeExternal = true;
			// Past either bound, looping wraps to the opposite end. Without looping, the offset is
			// clamped and needExit ends the worker loop after this tick.
			if ( newValue < TimeSpan.Zero ) {
				if ( rbLoop.Checked ) {
					newValue = wdata.end;
					changeExternal = true;
				}
				else {
					newValue = TimeSpan.Zero;
					wdata.needExit = true;
				}
			}
			else if ( newValue > wdata.end ) {
				if ( rbLoop.Checked ) {
					newValue = TimeSpan.Zero;
					changeExternal = true;
				}
				else {
					newValue = wdata.end;
					wdata.needExit = true;
				}
			}
			setViewerTime( newValue );
			externalTimePlayChanged( shell, value, Guid.Empty, rb24Hour.Checked, true, newTripSelector );
			if ( changeExternal ) refreshBWData();
			// The time this handler took, in milliseconds, becomes the worker's next sleep.
			wdata.Speed = (int) ( Environment.TickCount - startTicks );
		}

		/// <summary>
		/// Writes the toggles, speed and radio choices. If neither item in a radio group is
		/// checked, that setting keeps its previous value.
		/// </summary>
		private void viewsSettings_Saving(object sender, ControlSettingsEventArgs e) {
			ViewSettings view = e.Settings as ViewSettings;
			if ( view == null ) return;
			view.followNewTrip = rbTrip.Checked;
			view.looping = rbLoop.Checked;
			view.delta = delta;
			if ( rb24Hour.Checked ) view.timeSpan = TimeSpanType.TimeOfDay;
			else if ( rbSeconds.Checked ) view.timeSpan = TimeSpanType.Seconds;
			if ( rbAll.Checked ) view.multiTimeSpanMode = MultiTimeSpanMode.All;
			else if ( rbSelected.Checked ) view.multiTimeSpanMode = MultiTimeSpanMode.Selected;
		}

		/// <summary>
		/// Radio choices are applied with PerformClick, which raises the item click and so runs
		/// goCurrentPosition as a user click would. The speed goes through the clamping property.
		/// </summary>
		private void viewsSettings_Loading(object sender, ControlSettingsEventArgs e) {
			ViewSettings view = e.Settings as ViewSettings;
			if ( view == null ) return;
			rbTrip.Checked = view.followNewTrip;
			rbLoop.Checked = view.looping;
			this.delta = view.delta;
			switch ( view.timeSpan ) {
				case TimeSpanType.TimeOfDay: rb24Hour.PerformClick();
					break;
				case TimeSpanType.Seconds: rbSeconds.PerformClick();
					break;
			}
			switch ( view.multiTimeSpanMode ) {
				case MultiTimeSpanMode.All: rbAll.PerformClick();
					break;
				case MultiTimeSpanMode.Selected: rbSelected.PerformClick();
					break;
			}
		}

		/// <summary>
		/// Seconds only when rbSeconds is checked; otherwise, including when neither is checked,
		/// TimeOfDay.
		/// </summary>
		internal TimeSpanType timeSpanType {
			get {
				return rbSeconds.Checked ? TimeSpanType.Seconds : TimeSpanType.TimeOfDay;
			}
		}

		/// <summary>
		/// Selected only when rbSelected is checked; otherwise All.
		/// </summary>
		internal MultiTimeSpanMode multiTimeSpanMode {
			get {
				return rbSelected.Checked ? MultiTimeSpanMode.Selected : MultiTimeSpanMode.All;
			}
		}

		/// <summary>
		/// Stores the spans and writes one "from … to …" line per trip, or a placeholder. In
		/// Selected mode, `end` spans from the earliest initDateTime to the latest span end; in All
		/// mode it is the longest single span. Example: spans 10:00–10:30 and 11:00–11:45 with
		/// inits 10:00 and 11:00 give 1 h 45 min (Selected) or 45 min (All). Without any real span,
		/// the controls hide and a running worker is cancelled.
		/// </summary>
		internal void setTimeBounds(Dictionary<Guid, ReportTimeSpanAndZone> newTripsSelector) {
			this.tripsSelectorTimeSpans = newTripsSelector;
			bool visible = false;
			string str;
			if ( newTripsSelector != null ) {
				str = null;
				foreach ( KeyValuePair<Guid, ReportTimeSpanAndZone> span in newTripsSelector ) {
					if ( str != null ) str += Environment.NewLine;
					if ( span.Value != null ) {
						str += String.Format( "{0} {1} {2} {3}", str_from, span.Value.span.startDateTime.getFormattedTime( span.Value.zone ), str_to, span.Value.span.endDateTime.getFormattedTime( span.Value.zone ) );
						visible = true;
					}
					else str += str_NoTimeSpan;
				}
				lblTripsSelector.Text = str;
				IEnumerable<KeyValuePair<Guid, ReportTimeSpanAndZone>> spans = newTripsSelector.Where( t => t.Value != null );
				if ( spans.Any() ) {
					if ( rbSelected.Checked ) this.end = spans.Max( t => t.Value.span.endDateTime ).Subtract( spans.Min( t => t.Value.initDateTime ) );
					else this.end = spans.Max( t => t.Value.span.endDateTime.Subtract( t.Value.span.startDateTime ) );
				}
				else this.end = TimeSpan.Zero;
			}
			else {
				lblTripsSelector.Text = str_NoTripsSelector;
				this.end = TimeSpan.Zero;
			}
			panelButtons.Visible = tpos.Visible = visible;
			limitTimeTexts();
			fillTextTime();
			if ( !visible ) {
				if ( worker.IsBusy ) stopPozitionTimer();
			}
		}

		/// <summary>
		/// Sets the zero mark to dt minus the given trip's initDateTime (init 10:00, dt 10:12 gives
		/// 12 min). It falls back to Zero when spans are null, dt is Min/MaxValue, or the trip is
		/// absent, since TryGetValue then yields null.
		/// </summary>
		internal void setTripChanged(DateTime dt, Dictionary<Guid,ReportTimeSpanAndZone> newTripsSelector, Guid start_trip_id, bool biased) {
			this.tripsSelectorTimeSpans = newTripsSelector;
			TimeSpan d = TimeSpan.Zero;
			ReportTimeSpanAndZone rptz;
			if ( newTripsSelector != null ) {
				if ( dt != DateTime.MinValue ) {
					if ( dt !=  DateTime.MaxValue ) {
						newTripsSelector.TryGetValue( start_trip_id, out rptz );
						if ( rptz != null ) {
							d = dt.Subtract( rptz.initDateTime );
						}
					}
				}
			}
			this.zeroTimeSpan = d;
			limitTimeTexts();
		}

		/// <summary>
		/// Computes the offset the same way as setTripChanged, but for the play position. When idle
		/// it applies the offset at once. During a run it stores the offset as pending and cancels;
		/// biased=true makes the completion handler restart the run from it.
		/// </summary>
		internal void setTripChangedExternal(DateTime dt, Dictionary<Guid, ReportTimeSpanAndZone> newTripsSelector, Guid start_trip_id, bool biased) {
			this.tripsSelectorTimeSpans = newTripsSelector;
			TimeSpan d = TimeSpan.Zero;
			ReportTimeSpanAndZone rptz;
			if ( newTripsSelector != null ) {
				if ( dt != DateTime.MinValue ) {
					if ( dt != DateTime.MaxValue ) {
						bool isFoundOne = newTripsSelector.TryGetValue( start_trip_id, out rptz );
						if ( rptz != null ) {
							d = dt.Subtract( rptz.initDateTime );
						}
					}
				}
			}
			if ( !worker.IsBusy ) { 
				setViewerTime( d );
			}
			else {
				wdata.externalValue = d;
				wdata.switchToStart = biased;
				stopPozitionTimer();
			}
		}

		/// <summary>
		/// Maps the offset onto the trackbar: round(10000 × value / end), e.g. 90 s of 360 s gives
		/// 2500; end of Zero gives 0. The ValueChanged handler is detached meanwhile, so a
		/// programmatic move does not recompute `value` from the rounded position and send a second
		/// notification.
		/// </summary>
		private void setViewerTime(TimeSpan time) {
			value = time;
			int val = ( end != TimeSpan.Zero ) ? (int) Math.Round( tpos.Properties.Maximum * value.TotalMilliseconds / end.TotalMilliseconds, MidpointRounding.AwayFromZero ) : 0;
			if ( tpos.Value != val ) {
				tpos.ValueChanged -= trackPos_ValueChanged;
				tpos.Value = val;
				tpos.ValueChanged += trackPos_ValueChanged;
			}
			fillTextTime();
		}

		/// <summary>
		/// Inverse mapping for user drags, with a resolution of end/10000 (e.g. 2500 with end 360 s
		/// gives 90 s). It then notifies and rebases any running worker.
		/// </summary>
		private void trackPos_ValueChanged(object sender, EventArgs e) {
			value = TimeSpan.FromMilliseconds( tpos.Value * end.TotalMilliseconds / tpos.Properties.Maximum );
			fillTextTime();
			externalTimePlayChanged( shell, value, Guid.Empty, rb24Hour.Checked, false, null );
			if ( worker.IsBusy ) {
				refreshBWData();
			}
		}

		/// <summary>
		/// Makes the current offset and the current time the new base for the tick calculation.
		/// Whenever `value` or the speed changes outside a tick, this must run, or the next tick
		/// recomputes from the old base and snaps back.
		/// </summary>
		private void refreshBWData() {
			wdata.valueStart = DateTime.UtcNow;
			wdata.value = value;
		}

		/// <summary>
		/// Writes one "pos=" line per dictionary entry, in the same order as lblTripsSelector. Each
		/// trip's point is clamped into its span and marked with the start or end suffix when
		/// clamped; null spans give empty lines.
		/// </summary>
		private void fillTextTime() {
			if ( tripsSelectorTimeSpans != null ) {
				string str = null;
				foreach ( KeyValuePair<Guid, ReportTimeSpanAndZone> span in tripsSelectorTimeSpans ) {
					if ( str != null ) str += Environment.NewLine;
					if ( span.Value != null ) {
						DateTime dt = span.Value.initDateTime.Add( value );
						string strA = null;
						if ( dt < span.Value.span.startDateTime ) {
							dt = span.Value.span.startDateTime;
							strA = Properties.Resources.TimeLimitedStart;
						} else if ( dt > span.Value.span.endDateTime ) {
							dt = span.Value.span.endDateTime;
							strA = Properties.Resources.TimeLimitedEnd;
						}
						str += str_pos + dt.getFormattedTime( span.Value.zone ) + strA;
					} else str += string.Empty;
				}
				lblPosition.Text = str;
			} else lblPosition.Text = string.Empty;
		}

		/// <summary>
		/// For each trip with a span, looks up the range containing initDateTime+timeAt in
		/// noTripSpans, then blindSpans, then parkSpans; the first array that matches sets the
		/// recorded type. Trips with no hit are omitted.
		/// </summary>
		private Dictionary<Guid, ReportTimeSpanAndType> getTripsAtTime(TimeSpan timeAt) {
			Dictionary<Guid, ReportTimeSpanAndType> result = new Dictionary<Guid, ReportTimeSpanAndType>();
			foreach ( KeyValuePair<Guid, ReportTimeSpanAndZone> span in tripsSelectorTimeSpans.Where( s => s.Value != null ) ) {
				DateTime dateTime = span.Value.initDateTime.Add( timeAt );
				ReportTimeSpanType rtst = ReportTimeSpanType.Normal;
				ReportTimeSpan rspan = getRangeTripsAtTime( span.Value.noTripSpans, dateTime );
				if ( rspan == ReportTimeSpan.Empty ) {
					rtst = ReportTimeSpanType.NoTrip;
					rspan = getRangeTripsAtTime( span.Value.blindSpans, dateTime );
					if ( rspan == ReportTimeSpan.Empty ) {
						rtst = ReportTimeSpanType.BlindArea;
						rspan = getRangeTripsAtTime( span.Value.parkSpans, dateTime );
						if ( rspan == ReportTimeSpan.Empty ) continue;
					}
				}
				result.Add( span.Key, new ReportTimeSpanAndType( rtst, rspan, span.Value.zone ) );
			}
			return result;
		}

		/// <summary>
		/// Binary search for the last range whose start is at or before dt; the arrays must be
		/// sorted by start. The upper midpoint keeps the loop moving when the two indices are
		/// adjacent. Example: starts 1:00, 2:00, 3:00 and dt 2:30 end at index 1. Containment is
		/// then checked inclusively at both ends.
		/// </summary>
		private static ReportTimeSpan getRangeTripsAtTime(ReportTimeSpan[] spans, DateTime dt) {
			if ( spans == null || spans.Length == 0 ) return ReportTimeSpan.Empty;
			int index1 = 0;
			int index2 = spans.Length - 1;
			while ( index1 < index2 ) {
				int index3 = ( index1 + index2 + 1 ) >> 1;
				ReportTimeSpan rtsA = spans[index3];
				if ( dt < rtsA.startDateTime ) {
					index2 = index3 - 1;
				}
				else {
					index1 = index3;
				}
			}
			ReportTimeSpan rts = spans[index1];
			if ( rts.startDateTime > dt ) return ReportTimeSpan.Empty;
			if ( dt > rts.endDateTime ) return ReportTimeSpan.Empty;
			return rts;
		}

		/// <summary>
		/// Mirrors fillTextTime for the zero mark with the "zero=" prefix. The label is empty when
		/// there are no spans or the mark is exactly Zero, so a mark at offset 0 is not shown.
		/// </summary>
		private void limitTimeTexts() {
			TimeSpan timeSpan = zeroTimeSpan;
			Dictionary<Guid, ReportTimeSpanAndZone> newTripsSelector = this.tripsSelectorTimeSpans;
			if ( newTripsSelector != null ) {
				if ( timeSpan != TimeSpan.Zero ) {
					string str = null;
					foreach ( KeyValuePair<Guid, ReportTimeSpanAndZone> span in newTripsSelector ) {
						if ( str != null ) str += Environment.NewLine;
						if ( span.Value != null ) {
							DateTime dt = span.Value.initDateTime.Add( timeSpan );
							string strA = null;
							if ( dt < span.Value.span.startDateTime ) {
								dt = span.Value.span.startDateTime;
								strA = Properties.Resources.TimeLimitedStart;
							}
							else if ( dt > span.Value.span.endDateTime ) {
								dt = span.Value.span.endDateTime;
								strA = Properties.Resources.TimeLimitedEnd;
							}
							str += str_zero + dt.getFormattedTime( span.Value.zone ) + strA;
						}
						else str += string.Empty;
					}
					lblZeroPosition.Text = str;
					return;
				}
			}
			lblZeroPosition.Text = string.Empty;
		}

		/// <summary>
		/// Sets the mark at the current position and reports it through externalTimeChanged.
		/// </summary>
		private void btnMarkFromHere_Click(object sender, ItemClickEventArgs e) {
			this.zeroTimeSpan = value;
			limitTimeTexts();
			externalTimeChanged( shell, zeroTimeSpan, Guid.Empty, rb24Hour.Checked, false, null );
		}

		/// <summary>
		/// Jumps to the mark, notifies, and rebases a running worker so the next tick continues
		/// from the mark.
		/// </summary>
		private void markToHere_Click(object sender, ItemClickEventArgs e) {
			setViewerTime( zeroTimeSpan );
			externalTimePlayChanged( shell, value, Guid.Empty, rb24Hour.Checked, false, null );
			if ( worker.IsBusy ) refreshBWData();
			if ( zeroTimeSpan != value ) {
				zeroTimeSpan = value;
				limitTimeTexts();
				externalTimeChanged( shell, zeroTimeSpan, Guid.Empty, rb24Hour.Checked, false, null );
			}
		}

		/// <summary>
		/// Runs on the time-format and time-span radio clicks. For the first trip with a non-empty
		/// span that the shell's current time places, it restores the zero mark if one exists;
		/// otherwise it restores the play position (restarting play via biased=true if running),
		/// then notifies and stops. Trips with neither position are skipped.
		/// </summary>
		private void goCurrentPosition(object sender, ItemClickEventArgs e) {
			externalClose( shell );
			if ( tripsSelectorTimeSpans != null ) {
				foreach ( KeyValuePair<Guid, ReportTimeSpanAndZone> span in tripsSelectorTimeSpans.Where( s => s.Value != null && s.Value.span != ReportTimeSpan.Empty ) ) {
					DateTime zero_off = shell.getCurrentTime().getZeroPositionAt( span.Key );
					if ( zero_off != DateTime.MinValue && zero_off != DateTime.MaxValue ) {
						setTripChanged( zero_off, tripsSelectorTimeSpans, span.Key, true );
						externalTimeChanged( shell, zeroTimeSpan, span.Key, rb24Hour.Checked, false, null );
						return;
					}
					DateTime span_off = shell.getCurrentTime().getPositionAt( span.Key );
					if ( span_off != DateTime.MinValue ) {
						if ( span_off != DateTime.MaxValue ) {
							setTripChangedExternal( span_off, tripsSelectorTimeSpans, span.Key, true );
							externalTimePlayChanged( shell, value, span.Key, rb24Hour.Checked, false, null );
							return;
						}
					}
				}
			}
		}
	}
}
