using System;
using System.Windows.Forms;

namespace RennoNo.UI.Module
{
  /// <summary>
  /// При появлении сервера/устройства начинает загружать последние данные на включённых через определённый период.
  /// Предусмотрена возможность отмены загрузки последних данных.
  /// </summary>
  public class PeriodicLastDataLoader : IDisposable
  {
    private const bool IsDebugMode = false;
    /// <summary>
    /// Основной рабочий таймер.
    /// </summary>
    private System.Windows.Forms.Timer timer;

    /// <summary>
    /// Предоставляет информацию о Серверах и локальном сервере.
    /// </summary>
    private readonly ServerDeviceProvider serverDeviceProvider;

    /// <summary>
    /// Загрузчик последних данных.
    /// </summary>
    private readonly LastDataLoader lastDataLoader;

    /// <summary>
    /// Хранит текущий интервал основного рабочего таймера в секундах.
    /// </summary>
    private int interval;

    /// <summary>
    /// Событие на изменение состояния загрузчика.
    /// </summary>
    private EventHandler stateChanged;

    /// <summary>
    /// Событие на изменение состояния загрузчика.
    /// </summary>
    public event EventHandler StateChanged
    {
      add => stateChanged += value;
      remove => stateChanged -= value;
    }

    /// <summary>
    /// Возвращает признак того, что задача загрузки для всех устройств уже стоит в очереди.
    /// </summary>
    public bool IsTaskForAllDevicesInQueue => lastDataLoader.IsTaskForAllDevicesInQueue;

    /// <summary>
    /// Возвращает признак того, что загрузку можно отменить.
    /// </summary>
    public bool CanCancel => lastDataLoader.CanCancel;

    /// <summary>
    /// Возвращает/задаёт интервал автоматической загрузки последних данных в секундах. В случае, если значение меньше или равно 0, автоматическая загрузка последних данных выключена.
    /// </summary>
    public int Interval
    {
      get => interval; set
      {
        interval = value;
        // For values of 0 or less the timer keeps its previous interval and is only disabled. For
        // example, 30 seconds becomes 30000 milliseconds.
        if (interval > 0)
          timer.Interval = interval * 1000;
        Enabled = interval > 0;
      }
    }

    /// <summary>
    /// Возвращает/задаёт состояние загрузчика.
    /// </summary>
    public bool Enabled
    {
      get => timer.Enabled;
      set
      {
        if (timer.Enabled == value)
          return;
        timer.Enabled = value;
      }
    }

    /// <summary>
    /// Создаёт новый экземпляр класса <see cref="PeriodicLastDataLoader" />.
    /// </summary>
    /// <param name="serverDeviceProvider">Предоставляет информацию о Серверах и локальном сервере.</param>
    /// <param name="lastDataLoader">Загрузчик последних данных.</param>
    /// <exception cref="ArgumentNullException"></exception>
    public PeriodicLastDataLoader(ServerDeviceProvider serverDeviceProvider, LastDataLoader lastDataLoader)
    {
      // Both arguments are checked before any subscription is made, so a failed construction
      // leaves no handlers attached.
      if (serverDeviceProvider == null)
        throw new ArgumentNullException(nameof(serverDeviceProvider));

      if (lastDataLoader == null)
        throw new ArgumentNullException(nameof(lastDataLoader));

      this.serverDeviceProvider = serverDeviceProvider;
      serverDeviceProvider.ServerListChanged += ServerChangedHandler;

      this.lastDataLoader = lastDataLoader;
      // The loader's state changes are raised again with this object as the sender.
      lastDataLoader.StateChanged += Self_StateChanged;

      // The timer starts disabled because IsDebugMode is false. Only setting Interval or Enabled
      // turns it on.
      timer = new System.Windows.Forms.Timer { Enabled = IsDebugMode };
      timer.Tick += Timer_Tick;
    }

    /// <summary>
    /// Обработчик события: список серверов изменился.
    /// </summary>
    private void ServerChangedHandler(object? sender, EventArgs e)
    {
      if (!Enabled)
        return;
      // Cancelling and restarting runs on the thread pool so the event raiser is not blocked;
      // nothing happens while the timer is disabled.
      System.Threading.Tasks.Task.Factory.StartNew(new Action(ServerChangedHandler));
    }

    /// <summary>
    /// Принудительный старт.
    /// </summary>
    public void ForceStart()
    {
      Log2.WriteLine(IsDebugMode, ResourceStrings.GetString(38173));
      // A tick or forced start while the all-devices task is still queued is dropped, so loads
      // never stack up.
      if (lastDataLoader.IsTaskForAllDevicesInQueue)
        return;
      lastDataLoader.LoadLastDataAsync();
    }

    /// <summary>
    /// Отменяет загрузку последних данных.
    /// </summary>
    public void Cancel()
    {
      Log2.WriteLine(IsDebugMode, ResourceStrings.GetString(38387));
      lastDataLoader.Cancel();
    }

    /// <summary>
    /// Асинхронно отменяет загрузку последних данных.
    /// </summary>
    public System.Threading.Tasks.Task CancelAsync()
    {
      Log2.WriteLine(IsDebugMode, ResourceStrings.GetString(38365));
      // The returned task completes when the loader's Cancel call has returned.
      return System.Threading.Tasks.Task.Factory.StartNew(Cancel);
    }

    /// <summary>
    /// Порождает событие <see cref="E:StateChanged" />.
    /// </summary>
    protected virtual void OnStateChanged() => stateChanged?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// Обработчик события: сработал основной рабочий таймер.
    /// </summary>
    private void Timer_Tick(object? sender, EventArgs e)
    {
      Log2.WriteLine(IsDebugMode, ResourceStrings.GetString(38322)); // При debug профиле любой таймер может быть выключен.
      ForceStart();
    }

    /// <summary>
    /// Обработчик события: cостояние загрузчика изменено.
    /// </summary>
    private void Self_StateChanged(object sender, EventArgs e) => OnStateChanged();

    /// <inheritdoc />
    public void Dispose()
    {
      Dispose(disposing: true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Флаг: Dispose уже был вызван.
    /// </summary>
    protected bool Disposed;

    /// <summary>
    /// Освобождает ресурсы, используемые объектом.
    /// </summary>
    /// <param name="disposing">Значение <see langword="true" />, чтобы освободить управляемые ресурсы.</param>
    protected virtual void Dispose(bool disposing)
    {
      // Repeated calls do nothing.
      if (Disposed) return;
      if (disposing)
        timer.Dispose();
      Disposed = true;
    }

    /// <summary>
    /// Обработчик события: список серверов изменился.
    /// </summary>
    private void ServerChangedHandler()
    {
      // The all-devices task is cancelled first, otherwise ForceStart would see it still queued
      // and skip the reload for the new server list.
      lastDataLoader.CancelTaskForAllDevices();
      ForceStart();
    }
  }
}
