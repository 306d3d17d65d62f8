/*
 * Periodically refreshes the device provider's accessible device list on a background task, driven
 * by a Windows Forms timer. Setting IntervalSeconds to a positive value sets the timer period and
 * starts it, while zero or less stops it. Each tick starts a new task only when no earlier update
 * is still running, and gives it a fresh cancellation source. Dispose cancels the most recent
 * source and disposes the timer.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using RennoNo.UI.Module;
using Timer = System.Windows.Forms.Timer;

internal class BackgroundTaskRunner : IDisposable
{
    const bool Debug = false;

    private readonly ServerDeviceProvider _deviceProvider;
    private readonly Timer _timerNextAttempt;
    private int _periodicUpdateSeconds;
    private Task _updateTask;
    private CancellationTokenSource _cancelSource;
    private bool _isDisposed;

    public int IntervalSeconds
    {
        get => _periodicUpdateSeconds;
        set
        {
            _periodicUpdateSeconds = value;
            if (_periodicUpdateSeconds > 0)
            {
                // Timer.Interval is in milliseconds, so 30 seconds becomes 30000. It is assigned
                // only for positive values because the timer rejects an interval below 1.
                _timerNextAttempt.Interval = _periodicUpdateSeconds * 1000;
            }
            // A positive interval starts the timer and zero or a negative value stops it, so this
            // setter doubles as start/stop.
            IsRunning = _periodicUpdateSeconds > 0;
        }
    }

    public bool IsRunning
    {
        get => _timerNextAttempt.Enabled;
        set
        {
            if (_timerNextAttempt.Enabled == value)
            {
                return;
            }

            _timerNextAttempt.Enabled = value;
        }
    }

    public BackgroundTaskRunner(ServerDeviceProvider deviceProvider)
    {
        if (deviceProvider == null)
        {
            throw new ArgumentNullException(nameof(deviceProvider));
        }

        _deviceProvider = deviceProvider;
        _timerNextAttempt = new Timer();
        _timerNextAttempt.Tick += _timerNextAttempt_Tick;

        _timerNextAttempt.Enabled = false;
    }

    private void _timerNextAttempt_Tick(object sender, EventArgs e)
    {
        Log2.ExtendedDebugAssert(false, "---Tick");

        // A null task (never started, or cleared by the handler's finally) or a completed one lets
        // a new update start, so ticks do not stack overlapping updates.
        if (_updateTask != null && !_updateTask.IsCompleted)
        {
            return;
        }

        // Each run gets its own source; the handler reads the token from this field, and Dispose
        // cancels whichever source was created last.
        _cancelSource = new CancellationTokenSource();
        _updateTask = Task.Factory.StartNew(
            _updateDeviceList_Handler,
            _cancelSource.Token
        );
    }

    public void Dispose()
    {
        Dispose(true);
    }

    private void Dispose(bool disposing)
    {
        if (_isDisposed)
        {
            return;
        }

        if (disposing)
        {
            // The token passed to UpdateAccessibleDeviceList comes from this source, so a running
            // update is asked to stop; disposing the timer ends further ticks.
            _cancelSource?.Cancel();
            _timerNextAttempt.Dispose();
        }
        _isDisposed = true;
    }

    private void _updateDeviceList_Handler()
    {
        try
        {
            _deviceProvider.UpdateAccessibleDeviceList(_cancelSource.Token);
        }
        finally
        {
            // Runs on the background thread whether the update succeeds or throws, so the next
            // tick can start again.
            _updateTask = null;
        }
    }
}
