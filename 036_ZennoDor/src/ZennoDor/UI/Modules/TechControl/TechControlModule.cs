/*
 * Connects a tech-control viewer panel to the shell and recalculates device mileages in the
 * background. GetModuleControls creates the calculator and the panel. OnSchemeLoaded creates two
 * timers and then either schedules a periodic run or starts one at once, and InvalidSources and
 * OnOptionsChanged restart or stop that work when the scheme, devices or settings change.
 * RecalculateMileages cancels any earlier run and chains one task per device, so devices are
 * calculated one after another off the UI thread while panel updates run on the caller's
 * synchronization context. Close cancels the run and disposes both timers.
 */
using GarraTix.UI.ModuleProviders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.TechControl;

namespace ZennoDor.UI.Modules.TechControl
{
    public sealed class TechControlModule : ZennoDor.Modules.TechControl.TechControlModule, GarraTix.UI.IViewer, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule, GarraTix.IViewer, GarraTix.ITechControl
    {
        /// <summary>
        /// One-shot timer that starts the next periodic recalculation. It is created disabled (-1
        /// due time) in OnSchemeLoaded and armed only by ScheduleNextUpdate.
        /// </summary>
        private Timer _updateTimer;

        /// <summary>
        /// While a recalculation runs, this timer calls OnMileagesUpdated at once and then every 60
        /// seconds, until the finishing continuation disables it.
        /// </summary>
        private Timer _mileagesRefreshTimer;

        /// <summary>
        /// Stays null until GetModuleControls is asked for the Viewer controls, so every use checks
        /// it first.
        /// </summary>
        private TechControlPanel _panel;

        /// <summary>
        /// Hidden panels are skipped by UpdatePanelData, so the data is refreshed here when the
        /// panel becomes visible again.
        /// </summary>
        private void OnPanelVisibleChanged(object sender, EventArgs e)
        {
            if (((ModuleControl)sender).Visible)
            {
                UpdatePanelData();
            }
        }

        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }

        /// <summary>
        /// Each Viewer request builds a new calculator and panel and hands the panel
        /// RecalculateMileages as its recalculation callback. Module-common requests for the Module
        /// element get the two option sheets, and every other combination gets null.
        /// </summary>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (type == SettingsType.Viewer)
            {
                _tc = new TechControl(baseShellProvider);
                _panel = new TechControlPanel(baseShellProvider, _tc, new Action<bool>(RecalculateMileages));
                _panel.OnMileageUpdatedAction = new Action(OnMileagesUpdated);
                return new ModuleControl[1] { _panel };
            }
            if (type == SettingsType.ModuleCommon)
            {
                if (element == ElementType.Module)
                {
                    return new ModuleControl[2]
                    {
                        new TechControlModComOptSheet(),
                        new TechControlObjectsTemplatesMocComOptSheet()
                    };
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Always reports no current selection.
        /// </summary>
        Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider)
        {
            return Guid.Empty;
        }

        Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider)
        {
            return Guid.Empty;
        }

        void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shellProvider, int fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates, ReportTimeSpanAndType skipTSandType)
        {
        }

        void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shellProvider, int fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates, ReportTimeSpanAndType skipTSandType)
        {
        }

        public override void Initialize(GarraTix.IZennoDor shellProvider)
        {
        }

        /// <summary>
        /// Nulling the refresh timer makes the null checks in OnMileagesRefreshTimer and in the
        /// finishing continuation skip it. The update timer is disposed but keeps its reference.
        /// </summary>
        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            base.Close(shellProvider);
            CancellationTokenSource cts = _cts;
            if (cts != null)
            {
                cts.Cancel();
            }
            Timer timer = _updateTimer;
            if (timer != null)
            {
                timer.Dispose();
            }
            Timer timer2 = _mileagesRefreshTimer;
            if (timer2 != null)
            {
                timer2.Dispose();
            }
            _mileagesRefreshTimer = null;
        }

        /// <summary>
        /// If the module is disabled or has no settings, the panel is cleared even before the
        /// scheme has loaded. Otherwise nothing happens until OnSchemeLoaded has set
        /// _isSchemeLoaded.
        /// </summary>
        public override void InvalidSources(GarraTix.IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            base.InvalidSources(shellProvider, changeType, senderGuid);
            ModComSettings settings = GetSettings(shellProvider);
            if (settings == null || !settings.Enabled)
            {
                TechControlPanel obj = _panel;
                if (obj != null)
                {
                    obj.ClearData();
                }
                return;
            }
            if (!_isSchemeLoaded)
            {
                return;
            }
            switch (changeType)
            {
                default:
                    return;
                case SourceChangeType.DeviceAdded:
                case SourceChangeType.DeviceRemoved:
                    UpdatePanelData();
                    break;
                case SourceChangeType.SchemeLoaded:
                case SourceChangeType.SchemeChanged:
                case SourceChangeType.DeviceSettingsChanged:
                    // In periodic mode the update timer drives recalculation, so these changes
                    // start a run only when periodic updates are off.
                    if (!settings.PeriodicUpdate)
                    {
                        RecalculateMileages(true);
                    }
                    break;
                // Mileage invalidation events are accepted but cause no work here.
                case SourceChangeType.MileagesInvalidated:
                case SourceChangeType.AfterMileagesInvalidated:
                    break;
            }
        }

        private void UpdatePanelData()
        {
            // Dereferences _shell, which is set in OnSchemeLoaded, so this must not run before the
            // scheme has loaded.
            Guid currentDSGroupOrDevice = ((IViewerProvider)_shell.Viewer).GetCurrentDSGroupOrDevice();
            if (_panel == null)
            {
                return;
            }
            if (((GarraTix.UI.IZennoDor)_shell).GetPanelVisibility(0, true))
            {
                _panel.UpdateData(currentDSGroupOrDevice);
            }
        }

        private void MarkUpdated()
        {
            if (_panel != null)
            {
                _panel.LastUpdateDateTime = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Must be called on a thread with a synchronization context, because the UI continuations
        /// use TaskScheduler.FromCurrentSynchronizationContext. The parameter is passed to
        /// GetDevicesToCalculate.
        /// </summary>
        private void RecalculateMileages(bool pIncludeWholeGroupHierarchy = true)
        {
            // Cancelling the previous token makes that run's pending continuations end as
            // canceled, so its finishing steps never run after this run starts.
            if (_cts != null)
            {
                _cts.Cancel();
            }
            _cts = new CancellationTokenSource();
            CancellationToken token = _cts.Token;
            // Dropping Pending and Calculating entries clears out devices left over from the
            // cancelled run. NoSettings and Calculated entries stay until their device is
            // processed again.
            Guid[] array = _deviceCalcStatus.Where((KeyValuePair<Guid, InspectionCalcStatus> e) => e.Value == InspectionCalcStatus.Pending || e.Value == InspectionCalcStatus.Calculating).Select((KeyValuePair<Guid, InspectionCalcStatus> e) => e.Key).ToArray();
            foreach (Guid key in array)
            {
                _deviceCalcStatus.TryRemove(key, out _);
            }
            Guid[] devices = GetDevicesToCalculate(pIncludeWholeGroupHierarchy);
            // The uncompleted source task holds back the whole chain until SetResult below, so the
            // per-device continuations are all attached before any of them starts.
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
            Task<bool> task = tcs.Task;
            for (int i = 0; i < devices.Length; i++)
            {
                Guid pGuid = devices[i];
                if (!SettingsExists(pGuid))
                {
                    _deviceCalcStatus[pGuid] = InspectionCalcStatus.NoSettings;
                    continue;
                }
                _deviceCalcStatus[pGuid] = InspectionCalcStatus.Pending;
                // Each device's calculation continues from the previous device's task, so devices
                // run strictly in order on the thread pool. A canceled or faulted step cancels
                // every later step, because each one is OnlyOnRanToCompletion.
                task = task.ContinueWith(delegate(Task<bool> _)
                {
                    _deviceCalcStatus[pGuid] = InspectionCalcStatus.Calculating;
                    return CalculateDevice(pGuid, token);
                }, token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.Default);
                // This side branch runs on the UI context and does not extend the chain. A device
                // is marked Calculated even when CalculateDevice returned false, but the panel is
                // refreshed only on success and only if the device is the one currently shown.
                task.ContinueWith(delegate(Task<bool> t)
                {
                    _deviceCalcStatus[pGuid] = InspectionCalcStatus.Calculated;
                    if (!t.Result)
                    {
                        return;
                    }
                    Guid currentDSGroupOrDevice = ((IViewerProvider)_shell.Viewer).GetCurrentDSGroupOrDevice();
                    if (pGuid == currentDSGroupOrDevice)
                    {
                        UpdatePanelData();
                    }
                }, token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
            Timer obj = _mileagesRefreshTimer;
            if (obj != null)
            {
                // Fires the refresh timer at once. OnMileagesRefreshTimer then re-arms it every 60
                // seconds.
                obj.Change(0, -1);
            }
            // Starts the chain. The false seed result is ignored by the first calculation step.
            tcs.SetResult(result: false);
            // Runs after the last device, or straight after the seed when there are no devices. It
            // stamps the panel's update time, stops the refresh timer and publishes the final
            // mileages.
            Task finished = task.ContinueWith(delegate(Task<bool> _)
            {
                MarkUpdated();
                if (_mileagesRefreshTimer != null)
                {
                    _mileagesRefreshTimer.Change(-1, -1);
                }
                OnMileagesUpdated();
            }, token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            ModComSettings settings = GetSettings(_shell);
            // In periodic mode the next run is scheduled only after this run finishes, so runs
            // never overlap through the timer.
            if (settings != null && settings.PeriodicUpdate)
            {
                finished.ContinueWith(delegate
                {
                    ScheduleNextUpdate();
                }, token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        /// <summary>
        /// With no current selection, every device is returned. With pIncludeWholeGroupHierarchy
        /// false, a selected device returns only itself, a selected group returns the GUIDs of its
        /// direct child nodes, and unknown node info falls back to all devices.
        /// </summary>
        private Guid[] GetDevicesToCalculate(bool pIncludeWholeGroupHierarchy)
        {
            Guid[] source = _shell.GetElementGuids(ElementType.Device).Keys.ToArray();
            if (source.Length == 0)
            {
                return new Guid[0];
            }
            Guid currentDSGroupOrDevice = ((IViewerProvider)_shell.Viewer).GetCurrentDSGroupOrDevice();
            if (currentDSGroupOrDevice == Guid.Empty)
            {
                return source.ToArray();
            }
            if (!pIncludeWholeGroupHierarchy)
            {
                GroupOrElementInfo elementNodeInfo = _shell.GetElementNodeInfo(ElementType.Device, currentDSGroupOrDevice);
                if (elementNodeInfo == null)
                {
                    return source.ToArray();
                }
                if (elementNodeInfo.Type == GroupNodeType.Device)
                {
                    return new Guid[1] { currentDSGroupOrDevice };
                }
                GroupOrElementInfo[] elementNodes = _shell.GetElementNodes(ElementType.Device, currentDSGroupOrDevice, recursive: false);
                return elementNodes.Select((GroupOrElementInfo e) => e.GUID).ToArray();
            }
            // The selection is placed first and every other device follows in its original order,
            // so the shown element is calculated first. For example, devices {A,B,C} with B
            // selected give {B,A,C}.
            Guid[] array = new Guid[source.Length];
            array[0] = currentDSGroupOrDevice;
            int num = 1;
            foreach (Guid device in source)
            {
                if (device != currentDSGroupOrDevice)
                {
                    array[num] = device;
                    num++;
                }
            }
            return array;
        }

        /// <summary>
        /// Both timers start disabled, with Timeout.Infinite for both the due time and the period.
        /// The first run then either waits for ScheduleNextUpdate in periodic mode or starts at
        /// once.
        /// </summary>
        public override void OnSchemeLoaded(GarraTix.IZennoDor shell)
        {
            _isSchemeLoaded = true;
            _shell = shell;
            _updateTimer = new Timer(OnUpdateTimer, null, -1, -1);
            _mileagesRefreshTimer = new Timer(OnMileagesRefreshTimer, null, -1, -1);
            if (_panel != null)
            {
                _panel.OnControlPanelVisibleChanged += OnPanelVisibleChanged;
            }
            UpdatePanelData();
            ModComSettings val = GetSettings(shell);
            if (val == null || !val.Enabled)
            {
                return;
            }
            if (val.PeriodicUpdate)
            {
                ScheduleNextUpdate();
                return;
            }
            RecalculateMileages(true);
        }

        private void OnUpdateTimer(object _)
        {
            // System.Threading.Timer callbacks run on a thread-pool thread, so the recalculation
            // goes through the shell's InvokeMethod instead of being called directly here.
            _shell.InvokeMethod(new Action<bool>(RecalculateMileages), new object[1] { true });
        }

        public override void OnOptionsChanged(GarraTix.IZennoDor shell)
        {
            ModComSettings val = GetSettings(shell);
            if (val != null && _panel != null)
            {
                // The calculate button follows the Enabled setting even before the scheme has
                // loaded.
                _panel.calculateDropDownButton.Enabled = val.Enabled;
            }
            if (!_isSchemeLoaded)
            {
                return;
            }
            OnMileagesUpdated();
            // Disabling cancels the running chain, stops the update timer and clears the panel,
            // but leaves the refresh timer as it is.
            if (val == null || !val.Enabled)
            {
                if (_cts != null)
                {
                    _cts.Cancel();
                }
                Timer timer2 = _updateTimer;
                if (timer2 != null)
                {
                    timer2.Change(-1, -1);
                }
                TechControlPanel obj = _panel;
                if (obj != null)
                {
                    obj.ClearData();
                }
                return;
            }
            if (val.PeriodicUpdate)
            {
                ScheduleNextUpdate();
            }
            else
            {
                Timer timer = _updateTimer;
                if (timer != null)
                {
                    timer.Change(-1, -1);
                }
                RecalculateMileages(true);
            }
            UpdatePanelData();
        }

        private void OnMileagesRefreshTimer(object _)
        {
            _shell.InvokeMethod(new Action(OnMileagesUpdated));
            Timer obj = _mileagesRefreshTimer;
            if (obj == null)
            {
                return;
            }
            // Re-arms as one-shot rather than using a period, so a null timer after Close stops
            // the cycle.
            obj.Change(60000, -1);
        }

        /// <summary>
        /// Does nothing without a timer, settings, a positive UpdatePeriod or a panel.
        /// </summary>
        private void ScheduleNextUpdate()
        {
            Timer obj = _updateTimer;
            if (obj == null)
            {
                return;
            }
            ModComSettings val = GetSettings(_shell);
            if (val == null)
            {
                return;
            }
            if (val.UpdatePeriod <= TimeSpan.Zero)
            {
                return;
            }
            if (_panel == null)
            {
                return;
            }
            // The wait is measured from the panel's last completed update. For example, a
            // 30-minute period with the last update 10 minutes ago waits 20 minutes (1,200,000
            // ms), and an overdue update fires immediately.
            TimeSpan timeSpan = DateTime.UtcNow - _panel.LastUpdateDateTime;
            TimeSpan result = val.UpdatePeriod - timeSpan;
            TimeSpan val2 = result > TimeSpan.Zero ? result : TimeSpan.Zero;
            _updateTimer.Change((int)val2.TotalMilliseconds, -1);
        }

        /// <summary>
        /// Cancellation is checked outside the try block, so it ends the chain step as canceled.
        /// Any exception from the calculation is logged with the device GUID and turned into false,
        /// so the chain goes on to the next device.
        /// </summary>
        private bool CalculateDevice(Guid pDeviceGuid, CancellationToken pCToken)
        {
            pCToken.ThrowIfCancellationRequested();
            try
            {
                // The progress and busy-state callbacks go to the panel and are invoked from the
                // thread-pool thread that runs this step.
                return ((TechControl)_tc).CalculateMileages(pDeviceGuid, pCToken, new Action<int, Guid>(_panel.ReportProgress), new Action<bool, Guid>(_panel.SetBusyState));
            }
            catch (Exception ex)
            {
                _shell.Logger.LogError(global::ResourceStrings.DecryptString("", 58556) + pDeviceGuid.ToString(), ex, Array.Empty<object>());
                return false;
            }
        }
    }
}
