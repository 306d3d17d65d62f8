/*
 * Runs Execute on a schedule by polling with a one-shot timer. Each poll calls Reschedule, which
 * asks the period setting for the next run time after the context's last run. If that time is less
 * than 5 s away or already past, Reschedule stamps the last run as now and executes. It then
 * restarts the timer for 60 s when the next run is more than a minute off, otherwise for 5 s.
 * Setting IsRunning to true or assigning PeriodSetting triggers Reschedule at once, so Execute can
 * run on the caller's thread. Later polls arrive from the timer's Elapsed event.
 */
using System;
using System.Timers;
using Timer = System.Timers.Timer;
using RennoNo.Module.Settings;

/// <summary>
/// Периодическая задача, запускаемая по таймеру согласно настройке периода.
/// </summary>
internal abstract class PeriodicTimerTask : PeriodicTaskBase
{
  protected const int ShortPollInterval = 5000;
  protected const int LongPollInterval = 60000;
  protected readonly TaskRunContext context;
  private bool isRunning;
  private IPeriodSetting periodSetting;
  private readonly Timer timer;

  public abstract void Execute();

  public bool IsRunning
  {
    get => this.isRunning;
    set
    {
      this.isRunning = value;
      if (this.isRunning)
      {
        this.Reschedule();
        return;
      }
      this.timer.Stop();
    }
  }

  public IPeriodSetting PeriodSetting
  {
    get => this.periodSetting;
    set
    {
      this.periodSetting = value;
      this.Reschedule();
    }
  }

  protected PeriodicTimerTask(TaskRunContext context)
  {
    if (context == null)
      throw new ArgumentNullException(nameof (context));
    this.context = context;
    // AutoReset is false, so the timer fires once per Start. Reschedule starts it again only while
    // IsRunning is true and a setting exists.
    this.timer = new Timer()
    {
      Enabled = false,
      AutoReset = false
    };
    this.timer.Elapsed += new ElapsedEventHandler(this.OnTimerElapsed);
  }

  private void OnTimerElapsed(object sender, ElapsedEventArgs e) => this.Reschedule();

  protected virtual void Reschedule()
  {
    if (!this.IsRunning)
      return;
    if (this.periodSetting == null)
      return;
    // The delay is measured from the last run before it is updated. For example, with the next run
    // at 10:00:03 and the time now 10:00:00, the delay is 3 s and the task runs.
    TimeSpan delay = this.periodSetting.CalcNextRunDateTime(this.context.LastRunDateTime) - DateTime.Now;
    try
    {
      if (delay < TimeSpan.FromMilliseconds(ShortPollInterval))
      {
        this.context.LastRunDateTime = DateTime.Now;
        this.Execute();
      }
    }
    finally
    {
      // This uses the delay measured before Execute: 3 s gives a 5000 ms poll and 2 min gives
      // 60000 ms. Because this code is in finally, the timer restarts even if Execute throws.
      bool longDelay = delay > TimeSpan.FromMilliseconds(LongPollInterval);
      int interval = longDelay ? LongPollInterval : ShortPollInterval;
      this.timer.Interval = interval;
      this.timer.Start();
    }
  }
}
