/*
 * Watches the configured data directories for changed .txt files whose paths carry a device serial
 * and a 14-digit stamp, filters them by serial range, stamp and size, and queues accepted ones as
 * FileWatcherEvent items. A background handler thread drains that queue, pauses while the database
 * monitor's ReadingWaiter is unset, looks up each serial's rules and forwards devices with tabular
 * or final rules to checkQueue as EventSource items. checkQueue is also passed to HandlerFinalData
 * and HandlerSchedule, and consumers read it through Dequeue. Start creates the thread and helpers
 * before enabling the watchers; Stop sets the shared stop event and stops both queues.
 */
using AutoGRAPHMonitor;
using Config;
using DryIoc;
using NLog;
using Shared;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using BrariNo;

namespace WebMapRSNET
{
  internal class FileWatcher : IFileWatcher, IStartStop
  {
    private const string LOG_STARTED = "{0}: Started";
    private const string LOG_RESULT_OK = "OK";
    private const string LOG_RESULT_IGNORED_OLD = "IGNORED, OLD";
    private const string LOG_STOPPED = "{0}: Stopped";
    private const string ID = "MonitorWorker[FW]";
    private const string LOG_ENQUEUED = "{0}: Enqueue {1}, {2}: {3}";
    private const string LOG_DONT_HAVE_RULES = "{0}: {1} don't have rules, skip";
    private const string LOG_HAVE_RULES = "{0}: {1} have {2} [tab]rules & {3} [fin]rules, handling";
    private const string LOG_DIR_ACCESS_ERROR = "{0}: Directory {1} access error: {2}";
    private const string LOG_DIR_NOT_EXISTS = "{0}: Directory {1} not exists";
    private const string LOG_DIRS_ABSENT = "{0}: No directories for watching";
    private readonly ILogger logger;
    /// <summary>
    /// Filled by watcher callbacks and drained only by the handler thread.
    /// </summary>
    private readonly BlockingQueue<FileWatcherEvent> eventQueue = new BlockingQueue<FileWatcherEvent>(true);
    /// <summary>
    /// Output queue shared with HandlerFinalData and HandlerSchedule and read by Dequeue.
    /// </summary>
    private readonly BlockingQueue<EventSource> checkQueue = new BlockingQueue<EventSource>(true);
    /// <summary>
    /// Shared stop signal: it ends the handler loop and is passed to both helper handlers.
    /// </summary>
    private readonly ManualResetEvent evSTOP = new ManualResetEvent(false);
    private readonly FileSystemWatcher[] watchers;
    private readonly IResolver resolver;
    /// <summary>
    /// Both values are configured in seconds and are used only to construct HandlerFinalData.
    /// </summary>
    private readonly TimeSpan finalThrowPeriod = TimeSpan.Zero;
    private readonly TimeSpan finalThrowOlder = TimeSpan.Zero;
    private readonly bool allowSorted;
    /// <summary>
    /// Size limit in bytes; a file of 30000000 bytes or more is skipped.
    /// </summary>
    private const int MAX_FILE_LENGTH = 30000000;
    private HandlerFinalData checkFinalData;
    private HandlerSchedule checkSchedule;
    /// <summary>
    /// Matches a path separator (backslash, or slash under Mono), 4 digits, the 7-digit serial, then a
    /// 14-digit stamp followed by '.' or '_'. For "\0001_9000001_00000000000000.txt", group 2 gives
    /// serial 9000001 and group 3 the 14-digit stamp.
    /// </summary>
    private static readonly Regex rxDEVICE_ID = new Regex(@"[\\/](\d{4})_(\d{7})_(\d{14})[._]", RegexOptions.Compiled);
    internal FileWatcher(IResolver resolver, ConfigSection settings)
    {
      logger = LogManager.GetLogger(ID) ?? LogManager.CreateNullLogger();
      this.resolver = resolver;
      finalThrowPeriod = TimeSpan.FromSeconds(settings.General.FinalThrowPeriod);
      finalThrowOlder = TimeSpan.FromSeconds(settings.General.FinalThrowOlder);
      allowSorted = settings.General.AllowSorted;
      string[] dirs = getDataDirectories(settings.General.DataDirectory);
      watchers = new FileSystemWatcher[dirs.Length];
      for (int i = 0; i < dirs.Length; i++)
      {
        // Each watcher covers one directory and its subdirectories but only subscribes to Changed,
        // and it raises nothing until Start enables it.
        watchers[i] = new FileSystemWatcher(dirs[i], "*.txt")
        {
          InternalBufferSize = 65000,
          IncludeSubdirectories = true
        };
        watchers[i].Changed += watcherFileChanged;
      }
    }
    private string[] getDataDirectories(string configValue)
    {
      var list = new List<string>();
      // A null setting becomes an empty string, and empty entries such as the one after a trailing
      // ';' are dropped.
      foreach (string s in (configValue ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
      {
        try
        {
          if (!Directory.Exists(s))
            logger.Warn(LOG_DIR_NOT_EXISTS, ID, s);
          else
            list.Add(s);
        }
        catch (Exception e)
        {
          // A failing entry is logged and skipped, so one bad path does not block the remaining
          // directories.
          logger.Warn(LOG_DIR_ACCESS_ERROR, ID, s, e.Message);
          logger.Debug(LOG_DIR_ACCESS_ERROR, ID, s, e.StackTrace);
        }
      }
      // An empty result is still returned, which leaves the watcher array empty.
      if (!list.Any())
        logger.Warn(LOG_DIRS_ABSENT, ID);
      return list.ToArray();
    }
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private bool isSerialAllowed(int serial)
    {
      // Both bounds are inclusive, so 9000001 is rejected unless AllowSorted is set, while 9990001
      // passes.
      if (9000000 <= serial && serial <= 9990000 && !allowSorted)
        return false;
      return true;
    }
    private bool isFileAllowed(string name, int serial)
    {
      // The stamp must equal Converters.StartOfWeek(now) formatted as yyyyMMddHHmmss exactly, and
      // any other stamp is logged as old.
      var isFresh = string.Compare(name, Converters.StartOfWeek(DateTime.Now).ToString("yyyyMMddHHmmss"), StringComparison.InvariantCulture) == 0;
      if (isFresh)
        logger.Trace(LOG_ENQUEUED, ID, serial, name, LOG_RESULT_OK);
      else
        logger.Debug(LOG_ENQUEUED, ID, serial, name, LOG_RESULT_IGNORED_OLD);
      return isFresh;
    }
    /// <summary>
    /// Runs on the watcher's thread, so every failure is caught and logged here instead of
    /// escaping.
    /// </summary>
    private void watcherFileChanged(object sender, FileSystemEventArgs e)
    {
      try
      {
        Match match = rxDEVICE_ID.Match(e.FullPath.ToLowerInvariant());
        if (!match.Success || !int.TryParse(match.Groups[2].Value, out var serial) || !isSerialAllowed(serial))
          return;
        // убираем ненужные файлы
        if (!isFileAllowed(match.Groups[3].Value, serial))
          return;
        var fi = new FileInfo(e.FullPath);
        // FileInfo.Length throws if the file has vanished, which lands in the catch below.
        if (fi.Length >= MAX_FILE_LENGTH)
        {
          logger.Warn("{0}: Large file '{1}' size: {2}, skipped", ID, e.FullPath, fi.Length);
          return;
        }
        eventQueue.Enqueue(new FileWatcherEvent(serial, e.FullPath));
      }
      catch (Exception ex)
      {
        ex = ex.InnerException ?? ex;
        logger.Error(ex.Message);
        logger.Error(ex.StackTrace);
      }
    }
    private void handler()
    {
      logger.Info(LOG_STARTED, ID);
      IDatabaseMonitor dbManager = DryIoc.Resolver.Resolve<IDatabaseMonitor>(resolver);
      while (!evSTOP.WaitOne(0))
      {
        try
        {
          // A timeout of 60 seconds does not stop processing; only index 0, the stop event, ends
          // the loop.
          if (!dbManager.ReadingWaiter.WaitOne(0))
          {
            logger.Info("{0}: DB outdated, wait", ID);
            var waits = new[] { evSTOP, dbManager.ReadingWaiter };
            if (WaitHandle.WaitAny(waits, 60000) == 0)
            {
              logger.Info("{0}: STOPPED while waiting DB", ID);
              break;
            }
            logger.Info("{0}: WAIT OVER", ID);
          }
          FileWatcherEvent item = eventQueue.Dequeue(-1);
          // A null item ends the loop, just as the stop event does.
          if (item == null)
            break;
          ItemContainer ic = dbManager.GetRules(item.ID);
          if (ic == null)
          {
            logger.Trace(LOG_DONT_HAVE_RULES, ID, item.ID);
            continue;
          }
          int tab = ic.RulesTabular.Count;
          int fin = ic.RulesFinal.Count;
          if (tab == 0 && fin == 0)
          {
            logger.Trace(LOG_DONT_HAVE_RULES, ID, item.ID);
            continue;
          }
          logger.Debug(LOG_HAVE_RULES, ID, item.ID, tab, fin);
          ic.LastRequested = DateTime.Now;
          // Devices with no rules never reach checkQueue; accepted ones get LastRequested stamped
          // first.
          checkQueue.Enqueue(new EventSource(ic, null, false));
        }
        catch (Exception ex)
        {
          logger.Error("{0}: Handler: {1}", ID, ex.Message);
        }
      }
      logger.Info("{0}: Stopped", ID);
    }
    public void Start()
    {
      evSTOP.Reset();
      logger.Info(LOG_STARTED, ID);
      // Clearing before the watchers are enabled ensures that no fresh event is discarded.
      eventQueue.Clear();
      checkQueue.Clear();
      new Thread(handler).Start();
      checkFinalData = new HandlerFinalData(resolver, evSTOP, logger, checkQueue, finalThrowPeriod, finalThrowOlder);
      checkSchedule = new HandlerSchedule(resolver, evSTOP, logger, checkQueue);
      // Enabled last, so events arrive only after the handler thread and helpers exist.
      foreach (var w in watchers)
      {
        if (w != null)
          w.EnableRaisingEvents = true;
      }
    }
    public void Stop()
    {
      evSTOP.Set();
      foreach (var w in watchers)
      {
        if (w != null)
          w.EnableRaisingEvents = false;
      }
      // Yields the time slice so other threads can see the stop event before the queues are
      // stopped.
      Thread.Sleep(0);
      checkQueue.Stop();
      eventQueue.Stop();
      logger.Info(LOG_STOPPED, ID);
    }
    public EventSource Dequeue()
    {
      // Blocks with an infinite timeout until an item is available.
      return checkQueue.Dequeue(-1);
    }
  }
}
