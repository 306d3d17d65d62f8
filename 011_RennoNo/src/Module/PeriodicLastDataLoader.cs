/*
 * Triggers LastDataLoader's all-devices load on a Windows Forms timer and forwards the loader's
 * StateChanged as its own event. Setting Interval in seconds enables the timer; zero or a negative
 * value disables it. While the timer is enabled, a change in the server list cancels the pending
 * all-devices pool and requests a new load on a thread-pool thread. Manual starts and cancellation
 * go straight to the wrapped loader.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace RennoNo.Module
{
    public class PeriodicLastDataLoader : IDisposable
    {
        private const bool enableTrace = false;
        /// <summary>
        /// Being a Windows Forms timer, Tick runs on the thread whose message loop owns the timer.
        /// </summary>
        private Timer _timer;
        private readonly ServerDeviceProvider _serverDeviceProvider;
        private readonly LastDataLoader _lastDataLoader;
        protected bool Disposed;
        private int _interval;
        private EventHandler _stateChanged;

        public PeriodicLastDataLoader(ServerDeviceProvider serverDeviceProvider, LastDataLoader lastDataLoader)
        {
            if (serverDeviceProvider == null)
                throw new ArgumentNullException(nameof(serverDeviceProvider));

            if (lastDataLoader == null)
                throw new ArgumentNullException(nameof(lastDataLoader));

            _serverDeviceProvider = serverDeviceProvider;
            _serverDeviceProvider.ServerListChanged += ServerProviderOnServerListChanged;

            _lastDataLoader = lastDataLoader;
            // Forwarding the loader's event lets UI code subscribe only here. The loader has no
            // reference back to this object.
            _lastDataLoader.StateChanged += LastDataLoaderOnStateChanged;

            // The timer stays off until Interval or Enabled is set to a positive or true value.
            _timer = new Timer { Enabled = false };
            _timer.Tick += TimerOnTick;
        }
        public event EventHandler StateChanged
        {
            add
            {
                var originalEventHandler = _stateChanged;
                EventHandler comparedEventHandler;

                do
                {
                    comparedEventHandler = originalEventHandler;
                    var newEventHandler = (EventHandler)Delegate.Combine(comparedEventHandler, value);
                    originalEventHandler = System.Threading.Interlocked.CompareExchange(ref _stateChanged, newEventHandler, comparedEventHandler);
                }
                while (originalEventHandler != comparedEventHandler);
            }
            remove
            {
                var originalEventHandler = _stateChanged;
                EventHandler comparedEventHandler;

                do
                {
                    comparedEventHandler = originalEventHandler;
                    var newEventHandler = (EventHandler)Delegate.Remove(comparedEventHandler, value);
                    originalEventHandler = System.Threading.Interlocked.CompareExchange(ref _stateChanged, newEventHandler, comparedEventHandler);
                }
                while (originalEventHandler != comparedEventHandler);
            }
        }

        public bool IsTaskForAllDevicesInQueue => _lastDataLoader.IsTaskForAllDevicesInQueue;
        public bool CanCancel => _lastDataLoader.CanCancel;

        /// <summary>
        /// The value is in seconds. For example, 30 sets the timer to 30000 ms and enables it.
        /// </summary>
        public int Interval
        {
            get { return _interval; }
            set
            {
                _interval = value;

                // A value of zero or less leaves the timer's previous millisecond interval
                // unchanged and just disables it.
                if (_interval > 0)
                    _timer.Interval = _interval * 1000;

                Enabled = _interval > 0;
            }
        }

        public bool Enabled
        {
            get { return _timer.Enabled; }
            set
            {
                // Skips the write when the state would not change.
                if (_timer.Enabled == value)
                    return;

                _timer.Enabled = value;
            }
        }
        /// <summary>
        /// Reacts only while periodic loading is enabled. The cancel-and-restart runs off the
        /// calling thread.
        /// </summary>
        private void ServerProviderOnServerListChanged(object sender, EventArgs e)
        {
            if (!Enabled)
                return;

            Task.Factory.StartNew(DoCancelLoadAndStart);
        }
        /// <summary>
        /// ForceStart starts a new load only if the cancelled pool has already cleared
        /// _taskForAllDevices through its completion event. Otherwise, the next tick retries.
        /// </summary>
        private void DoCancelLoadAndStart()
        {
            _lastDataLoader.CancelTaskForAllDevices();
            ForceStart();
        }
        /// <summary>
        ///     Запустить авто-загрузку данных.
        /// </summary>
        public void ForceStart()
        {
            Debug.WriteDebug(enableTrace, nameof(ForceStart));

            // This precheck and LoadLastData's own checks mean that repeated ticks queue at most
            // one all-devices pool. LoadLastDataAsync is not awaited.
            if (!_lastDataLoader.IsTaskForAllDevicesInQueue)
                _lastDataLoader.LoadLastDataAsync();
        }

        /// <summary>
        ///     Отменить задачи.
        /// </summary>
        public void Cancel()
        {
            Debug.WriteDebug(enableTrace, nameof(Cancel));


            _lastDataLoader.Cancel();
        }

        /// <summary>
        ///     Отменить задачи. (Асинхронн.)
        /// </summary>
        /// <returns>Асинхронная задача.</returns>
        public Task CancelAsync()
        {
            Debug.WriteDebug(enableTrace, nameof(CancelAsync));

            return Task.Factory.StartNew(Cancel);
        }

        protected virtual void OnStateChanged()
        {
            _stateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Авто-загрузка данных по таймеру.
        /// </summary>
        private void TimerOnTick(object sender, EventArgs e)
        {
            Debug.WriteDebug(enableTrace, nameof(TimerOnTick));

            ForceStart();
        }

        /// <summary>
        /// Re-raises with this object as the sender instead of the loader.
        /// </summary>
        private void LastDataLoaderOnStateChanged(object sender, EventArgs e)
        {
            OnStateChanged();
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only the timer is released. The subscriptions to the server provider and the loader stay
        /// in place.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (Disposed)
                return;

            if (disposing)
            {
                _timer.Dispose();
            }

            Disposed = true;
        }
    }
}
