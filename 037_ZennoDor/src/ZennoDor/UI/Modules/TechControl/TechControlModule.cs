/*
 * Runs a mileage calculation for units and keeps a control panel in step with it. The shell first
 * obtains the panel through GetModuleControls. OnSchemeLoaded then stores the shell, creates two
 * disarmed timers and starts a calculation, either once or through a one-shot timer that is
 * re-armed after each run. Each run cancels the previous one through the shared _cts. It chains
 * per-device CalculateMileages calls one after another on the thread pool, tracks each device in
 * _deviceCalcStatus and refreshes the panel on the captured synchronization context. Options
 * changes, source invalidations and panel visibility re-enter the same path, and Close cancels the
 * run and disposes the timers.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.TechControl;

namespace ZennoDor.UI.Modules.TechControl
{
    public sealed class TechControlModule : ZennoDor.Modules.TechControl.TechControlModule, GarraTix.UI.IAutoGRAPHModule, GarraTix.UI.IViewer
    {
        /// <summary>
        /// One-shot timer that refreshes the panel while a calculation runs. It fires at once when
        /// a run starts, then re-arms itself every 60000 ms until the run finishes.
        /// </summary>
        private Timer _mileageUpdatedDebounceTimer;
        /// <summary>
        /// One-shot timer for periodic recalculation. ResetTimer arms it, and when PeriodicUpdate
        /// is on, the end of each run re-arms it.
        /// </summary>
        private Timer _timer;
        private TechControlPanel _tcControlPanel;

        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.UI.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }

        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider,
            SettingsType type,
            ElementType element,
            ModuleControlsFlags flags,
            object modComSettingsObject,
            object modIndSettingsObject,
            object grpComSettingsObject,
            object elmComSettingsObject)
        {
            switch (type)
            {
                // Module-wide option sheets are returned only when the request is not tied to a
                // particular element type.
                case SettingsType.ModCom when element == ElementType.Ignore:
                    return new ModuleControl[]
                    {
                        new TechControlModComOptSheet(),
                        new TechControlObjectsTemplatesMocComOptSheet()
                    };

                case SettingsType.ControlPanel:
                    // Each ControlPanel request builds a new TechControl and panel. The panel is
                    // wired to the bool overload of OnControlPanelVisibleChanged, so the panel can
                    // start a recalculation.
                    this._tc = new TechControl(baseShellProvider);
                    this._tcControlPanel = new TechControlPanel(baseShellProvider, this._tc, new Action<bool>(this.OnControlPanelVisibleChanged));
                    this._tcControlPanel.OnMileageUpdatedAction = new Action(this.OnMileagesUpdated);
                    return new ModuleControl[] { this._tcControlPanel };
            }

            // Any other settings type gets null, meaning the module supplies no controls for it.
            return null;
        }

        /// <summary>
        /// The module keeps no selection of its own, so both selection queries return Guid.Empty.
        /// </summary>
        Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider)
        {
            return Guid.Empty;
        }

        Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider)
        {
            return Guid.Empty;
        }

        void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shellProvider,
            int fileID,
            DateTime udt,
            PositionType type,
            bool playerSync,
            bool canPassUpdates,
            ReportTimeSpanAndType skipTSandType)
        {
        }

        void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shellProvider,
            int fileID,
            DateTime udt,
            PositionType type,
            bool playerSync,
            bool canPassUpdates,
            ReportTimeSpanAndType skipTSandType)
        {
        }

        public override void Initialize(GarraTix.IZennoDor shellProvider)
        {
        }

        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            // Cancelling the token stops pending continuations of the running chain. Nulling the
            // debounce timer makes the later ?.Change calls do nothing.
            base.Close(shellProvider);

            this._cts?.Cancel();
            this._timer?.Dispose();
            this._mileageUpdatedDebounceTimer?.Dispose();
            this._mileageUpdatedDebounceTimer = null;
        }

        public override void InvalidSources(
            GarraTix.IZennoDor shellProvider,
            SourceChangeType changeType,
            Guid senderGuid)
        {
            base.InvalidSources(shellProvider, changeType, senderGuid);

            var modComSettings = GetSettings(shellProvider);
            // With the module disabled or its settings absent, the panel is emptied whatever kind
            // of change arrived.
            if (modComSettings == null || !modComSettings.Enabled)
            {
                this._tcControlPanel?.ClearData();
                return;
            }
            if (!this._isSchemeLoaded)
                return;

            switch (changeType)
            {
                // Unit or dimension changes only affect how results are shown, so the panel is
                // redrawn without recalculating.
                case SourceChangeType.PropertyUnits:
                case SourceChangeType.PropertyDimension:
                    this.OnControlPanelVisibleChanged();
                    break;
                case SourceChangeType.Rate:
                case SourceChangeType.Standards:
                case SourceChangeType.Thresholds:
                    // With periodic updates on, changed rates, standards or thresholds are left to
                    // the next timer-driven run rather than starting one now.
                    if (modComSettings.PeriodicUpdate)
                        break;

                    this.OnControlPanelVisibleChanged(true);
                    break;
            }
        }

        private void OnControlPanelVisibleChanged()
        {
            // Calling this with no arguments resolves to this parameterless overload, because C#
            // prefers a candidate that needs no default arguments. It only redraws the panel for
            // the current selection and never starts a calculation.
            var dsGroupOrDevice = ((IViewerProvider)this._shell.Viewer).GetCurrentDSGroupOrDevice();

            // Skips the redraw when no panel has been created or when the shell's visibility check
            // for it returns false.
            if (this._tcControlPanel == null || !((GarraTix.UI.IZennoDor)this._shell).GetPanelVisibility(0, true))
                return;

            this._tcControlPanel.UpdateData(dsGroupOrDevice);
        }

        private void ResetLastUpdateTimeForCurrent()
        {
            if (this._tcControlPanel == null)
                return;
            // Stamps the finish time of a run. ResetTimer measures the next periodic delay from
            // this moment.
            this._tcControlPanel.LastUpdateDateTime = DateTime.UtcNow;
        }

        private void OnControlPanelVisibleChanged(bool isRestartPeriodic = true)
        {
            // отменяем текущий расчет
            this._cts?.Cancel();
            this._cts = new CancellationTokenSource();
            var ct = this._cts.Token;

            // Entries still marked as executing belong to the cancelled run. Removing them keeps
            // those devices from looking busy in the new run.
            foreach (var deviceId in _deviceCalcStatus.Where(p => p.Value == InspectionCalcStatus.Executing || p.Value == InspectionCalcStatus.ExecutingImportant).Select(p => p.Key).ToArray())
                this._deviceCalcStatus.TryRemove(deviceId, out InspectionCalcStatus _);
            var newCalculationPelrimex = this.GetDeviceToCalcPelrimex(isRestartPeriodic);

            // The chain hangs off this uncompleted source, so no calculation starts until every
            // continuation is attached and SetResult is called below.
            var sfTask = new TaskCompletionSource<bool>();
            var prepTask = sfTask.Task;
            foreach (var calcId in newCalculationPelrimex)
            {
                if (this.SettingsExists(calcId))
                {
                    this._deviceCalcStatus[calcId] = InspectionCalcStatus.Executing;
                    // Each device's calculation continues from the previous one, so devices run
                    // strictly one after another. With OnlyOnRanToCompletion, a cancelled step
                    // also cancels every later step.
                    prepTask = prepTask.ContinueWith(task =>
                    {
                        this._deviceCalcStatus[calcId] = InspectionCalcStatus.ExecutingImportant;
                        return this.CalculateMileages(calcId, ct);
                    }, ct, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.Default);
                    // Side branch on the UI context: it marks the device done. Only when the
                    // calculation returned true and the device is still selected does it redraw
                    // the panel.
                    prepTask.ContinueWith(task =>
                    {
                        this._deviceCalcStatus[calcId] = InspectionCalcStatus.Executed;
                        if (!task.Result)
                            return;
                        var dsGroupOrDevice = ((IViewerProvider)this._shell.Viewer).GetCurrentDSGroupOrDevice();
                        if (calcId != dsGroupOrDevice)
                            return;
                        this.OnControlPanelVisibleChanged();
                    }, ct, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
                }
                else
                    this._deviceCalcStatus[calcId] = InspectionCalcStatus.InitialValueLoaded;
            }

            // Due time 0 fires MileageUpdated right away, which then repeats every 60 s. For
            // example, a 150 s run refreshes the panel at 0, 60 and 120 s, plus once more at the
            // end.
            this._mileageUpdatedDebounceTimer?.Change(0, Timeout.Infinite);
            sfTask.SetResult(false);

            // Runs only if the whole chain completed. It stamps the update time, stops the
            // debounce timer and does a final refresh.
            var finishTask = prepTask.ContinueWith(task =>
            {
                this.ResetLastUpdateTimeForCurrent();
                this._mileageUpdatedDebounceTimer?.Change(Timeout.Infinite, Timeout.Infinite);
                this.OnMileagesUpdated();
            }, ct, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());

            var modComSettings = GetSettings(this._shell);
            if (modComSettings != null && modComSettings.PeriodicUpdate)
                finishTask.ContinueWith(task => this.ResetTimer(), ct, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Returns the devices to calculate. A periodic restart covers every unit with the current
        /// one first, while any other call covers only the selection.
        /// </summary>
        private Guid[] GetDeviceToCalcPelrimex(bool isRestartPeriodic)
        {
            var allUnitPelrimex = this._shell.GetElementGuids(ElementType.Unit).Keys.ToArray();
            if (!allUnitPelrimex.Any())
                return new Guid[0];

            // текущий гуид устройства
            var dsGroupOrDevice = ((IViewerProvider)this._shell.Viewer).GetCurrentDSGroupOrDevice();

            // ничего не выбрано
            if (dsGroupOrDevice == Guid.Empty)
                return allUnitPelrimex.ToArray();

            // Example: a selected unit gives just that unit, and a selected group gives its member
            // units.
            if (!isRestartPeriodic)
            {
                var groupOrElementInfo = this._shell.GetElementNodeInfo(ElementType.Unit, dsGroupOrDevice);
                if (groupOrElementInfo == null)
                    return allUnitPelrimex.ToArray();

                // выбран unit
                if (groupOrElementInfo.Type == GroupNodeType.GroupElement)
                    return new[] { dsGroupOrDevice };

                // выбрана группа - устройства группы
                return this._shell.GetElementNodes(ElementType.Unit, dsGroupOrDevice, false).Select(info => info.GUID).ToArray();
            }

            // текущий элемент первым, затем остальные
            var result = new Guid[allUnitPelrimex.Length];
            // Example: units [A, B, C] with B selected give [B, A, C], so the device on screen is
            // calculated first.
            result[0] = dsGroupOrDevice;

            int idx = 1;
            foreach (var unitId in allUnitPelrimex)
            {
                if (unitId == dsGroupOrDevice)
                    continue;

                result[idx] = unitId;
                idx++;
            }

            return result;
        }

        public override void OnSchemeLoaded(GarraTix.IZennoDor shell)
        {
            this._shell = shell;
            // Both timers are created disarmed (Timeout.Infinite) and are started only by explicit
            // Change calls.
            this._mileageUpdatedDebounceTimer = new Timer(this.MileageUpdated, null, Timeout.Infinite, Timeout.Infinite);
            this._timer = new Timer(this.OnControlPanelVisibleChanged, null, Timeout.Infinite, Timeout.Infinite);
            this._isSchemeLoaded = true;

            if (this._tcControlPanel != null)
                this._tcControlPanel.OnControlPanelVisibleChanged += this.OnControlPanelVisibleChanged;

            // This first redraw happens before the enabled check, so the panel reflects the
            // current selection even when the module is disabled.
            this.OnControlPanelVisibleChanged();

            var options = GetSettings(shell);
            if (options == null || !options.Enabled)
                return;

            // при периодическом обновлении - запуск по таймеру, иначе разовый расчет
            if (options.PeriodicUpdate)
                ResetTimer();
            else
                this.OnControlPanelVisibleChanged(true);
        }

        /// <summary>
        /// Timer callback overload. It hands the periodic restart to the shell's InvokeMethod
        /// rather than calling the bool overload from the timer thread.
        /// </summary>
        private void OnControlPanelVisibleChanged(object state)
        {
            this._shell.InvokeMethod(() => this.OnControlPanelVisibleChanged(true));
        }

        public override void OnOptionsChanged(GarraTix.IZennoDor shell)
        {
            var modComSettings = GetSettings(shell);
            if (modComSettings != null && this._tcControlPanel != null)
                this._tcControlPanel.runCalculationDropDown.Enabled = modComSettings.Enabled;

            if (!this._isSchemeLoaded)
                return;

            this.OnMileagesUpdated();

            if (modComSettings != null && modComSettings.Enabled)
            {
                if (modComSettings.PeriodicUpdate)
                    this.ResetTimer();
                else
                {
                    // Switching to one-off mode disarms any pending periodic run before
                    // recalculating immediately.
                    this._timer?.Change(Timeout.Infinite, Timeout.Infinite);
                    this.OnControlPanelVisibleChanged(true);
                }
            }
            else
            {
                // Disabling cancels the running chain, stops the periodic timer and empties the
                // panel.
                this._cts?.Cancel();
                this._timer?.Change(Timeout.Infinite, Timeout.Infinite);
                this._tcControlPanel?.ClearData();
                return;
            }

            this.OnControlPanelVisibleChanged();
        }

        private void MileageUpdated(object state)
        {
            this._shell.InvokeMethod(this.OnMileagesUpdated);
            // Re-arms as a single shot rather than a period, so a stopped or disposed timer is not
            // restarted by the framework.
            this._mileageUpdatedDebounceTimer?.Change(60000, Timeout.Infinite);
        }

        private void ResetTimer()
        {
            if (this._timer == null)
                return;

            // проверяем условия запуска
            var modComSettings = GetSettings(this._shell);
            if (modComSettings == null)
                return;

            // A zero or negative period turns periodic recalculation off.
            if (modComSettings.UpdatePeriod <= TimeSpan.Zero)
                return;

            // если панель закрыта то не требуетупдейта
            if (this._tcControlPanel == null)
                return;

            // если данные устарели - запускаем сразу, если нет - то рассчитанное кол-во ms ожидания
            var usedTime = DateTime.UtcNow - this._tcControlPanel.LastUpdateDateTime;
            // Example: a 10-minute period and a last update 3 minutes ago give a 7-minute wait. A
            // last update 12 minutes ago gives -2 minutes, which is clamped to 0 so the run starts
            // at once.
            var waitTime = modComSettings.UpdatePeriod - usedTime;
            var dueTime = (waitTime > TimeSpan.Zero) ? waitTime : TimeSpan.Zero;
            this._timer.Change((int)dueTime.TotalMilliseconds, Timeout.Infinite);
        }

        private bool CalculateMileages(Guid calcId, CancellationToken ct)
        {
            // Placed outside the try, so cancellation escapes as a cancelled task and stops the
            // chain instead of being logged as an error.
            ct.ThrowIfCancellationRequested();

            try
            {
                return ((TechControl)this._tc).CalculateMileages(
                    calcId,
                    ct,
                    this._tcControlPanel.ReportProgress,
                    this._tcControlPanel.SetBusyState);
            }
            catch (Exception ex)
            {
                this._shell.Logger.LogError("Error calculating TC mileage for " + calcId.ToString(), ex);
                // A failed device yields false, which skips the panel redraw for it without
                // breaking the chain for the remaining devices.
                return false;
            }
        }

        private void OnControlPanelVisibleChanged(object sender, EventArgs e)
        {
            // The panel is redrawn only when it becomes visible. Hiding it changes nothing.
            if (((ModuleControl)sender).Visible)
                this.OnControlPanelVisibleChanged();
        }
    }
}
