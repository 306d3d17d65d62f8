/*
 * Supplies the data holders for rule notifications and two background producers that feed one
 * shared blocking queue of EventSource items for rule checking. HandlerPeriodicBase holds the
 * state both producers share: the resolver, the stop event, the logger and the queue. Each handler
 * starts its own background thread from its constructor, and each ends when evSTOP is signalled.
 * HandlerFinalData sweeps rules at a fixed period and enqueues final-only checks for stale rules.
 * HandlerSchedule runs every minute and enqueues rules whose schedule restriction changed since
 * the previous minute. NotifyContainer serializes a switch point's content and the previous
 * sliding values for logging.
 */
using GarraTix;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPHMonitor;
using DBLayer;
using NLog;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Map.Extensions.Services;
using DryIoc;

namespace WebMapRSNET {
  /// <summary>
  /// Equality uses only FileName, compared ignoring case, so two events with different IDs but the
  /// same file are equal.
  /// </summary>
  class FileWatcherEvent {
    internal readonly int ID;
    readonly string FileName;
    internal FileWatcherEvent(int ID, string FileName) {
      this.ID = ID;
      this.FileName = FileName;
    }
    public override int GetHashCode() {
      return FileName.GetHashCode();
    }
    public override bool Equals(object obj) {
      var c = obj as FileWatcherEvent;
      if (c == null) {
        return false;
      }
      return string.Compare(FileName, c.FileName, true)==0;
    }
  }
  /// <summary>
  /// Pairs a delivery target with its notification and log detail. IDUSER stays null unless a user
  /// id is passed.
  /// </summary>
  class NotifyChannelContainer {
    internal readonly string Target;
    internal readonly NotifyContainer Container;
    internal readonly int? IDUSER;
    internal readonly DBMRuleLogDetail LogDetail;
    internal NotifyChannelContainer(string target, NotifyContainer container, DBMRuleLogDetail logDetail, int? iduser=null) {
      Target = target;
      Container = container;
      IDUSER = iduser;
      LogDetail = logDetail;
    }
  }
  /// <summary>
  /// The message-only constructor leaves every readonly field null. The full constructor fills them
  /// eagerly, but msg and toUsers remain writable afterwards.
  /// </summary>
  internal class NotifyContainer {
    internal readonly ItemContainer container;
    internal readonly RuleContainer rule;
    internal readonly NotifyInfo item;
    internal PreparedMessage msg;
    internal DBMRuleLogDetail[] toUsers;
    internal readonly MRuleLogPreviousData prevData;
    internal readonly byte[] contentSerialized;
    internal readonly byte[] prevDataSerialized;
    internal NotifyContainer(PreparedMessage msg) {
      this.msg = msg;
    }
    /// <summary>
    /// item and item.SwitchPoint must be non-null. Previous data is built only when an item
    /// container is given, otherwise prevData and prevDataSerialized stay null.
    /// </summary>
    internal NotifyContainer(ItemContainer _itemContainer, RuleContainer _ruleContainer,  NotifyInfo item) {
      container = _itemContainer;
      rule = _ruleContainer; ;
      this.item = item;
      if (_itemContainer!=null) {
        // Without an item container, prevData stays null, and so prevDataSerialized is null too.
        prevData = getPreviousData(_itemContainer.SlidingValues);
      }
      // This runs even when no item container is given. It serializes the switch point's current
      // value, its previous value and the current snapshot values.
      contentSerialized = new MRuleLogContent(item.SwitchPoint.Value
                                                , item.SwitchPoint.ValuePrev
                                                , item.SwitchPoint.SnapshotCurrent.Values).Serialize();
      prevDataSerialized =prevData?.Serialize();
    }

    /// <summary>
    /// Returns null when the accumulator has no parameter list. Otherwise it copies each
    /// parameter's name and addValueType, cast to int, and each value's timestamp, coordinates and
    /// values into arrays, keeping their order.
    /// </summary>
    MRuleLogPreviousData getPreviousData(ItemValueAccumulator from) {
      if (from.Parms == null) {
        return null;
      }
      return new MRuleLogPreviousData {
        Parms = (from.Parms.Select(p => new MRuleLogPrevDataParm {
          Name = p.name
        , AddValueType = (int)p.addValueType
        })).ToArray()
      , Items =
                    (from.Values.Select(p => new MRuleLogPrevDataPoint {
                      DT = p.Timestamp
                      , Lat = p.Coord.latitude
                      , Lng = p.Coord.longitude
                      , Values = p.Values
                    })).ToArray()
      };
    }
  }

  class NotifyTargetItem {
    internal readonly int? IDUSER;
    internal readonly string Name;
    internal readonly NotifyType NotifyType;
    internal readonly string Value;
    internal readonly bool IsPropertyName;

    internal NotifyTargetItem(NotifyType nType, string value) {
      NotifyType = nType;
      // Value is trimmed only when it both starts and ends with the two marker strings. Trim then
      // strips every leading and trailing brace. A null value throws here.
      IsPropertyName = value.StartsWith(A.g.bz(3615)) && value.EndsWith(A.g.bz(3618));
      Value = IsPropertyName
            ? value.Trim('{', '}')
            : value;
    }

    /// <summary>
    /// The user supplies both IDUSER and Name, so from must not be null.
    /// </summary>
    internal NotifyTargetItem(NotifyType nType, string value, DBUser from)
      : this(nType, value) {
      IDUSER = from.ID;
      Name = from.Login;
    }
    /// <summary>
    /// Name stays null with this constructor.
    /// </summary>
    internal NotifyTargetItem(NotifyType nType, string value, int? IDUSER)
      : this(nType, value) {
      this.IDUSER = IDUSER;
    }

  }

  class HandlerFinalData: HandlerPeriodicBase {
    /// <summary>
    /// Both values default to zero. A zero period makes mainHandler return at once, so the thread
    /// ends without doing any work.
    /// </summary>
    private readonly TimeSpan finalThrowPeriod = TimeSpan.Zero;
    private readonly TimeSpan finalThrowOlder = TimeSpan.Zero;

    /// <summary>
    /// The base constructor runs first, then the two periods are assigned, then the thread starts.
    /// This order lets the thread see both values.
    /// </summary>
    internal HandlerFinalData(IResolver resolver, ManualResetEvent evSTOP, ILogger logger, BrariNo.BlockingQueue<EventSource> checkQueue, TimeSpan finalThrowPeriod, TimeSpan finalThrowOlder) : base(resolver, evSTOP, logger, checkQueue) {
      this.finalThrowPeriod=finalThrowPeriod;
      this.finalThrowOlder=finalThrowOlder;
      // запуск потока записи событий
      (new Thread(mainHandler) { IsBackground = true }).Start();

    }
    protected override void mainHandler() {
      if (finalThrowPeriod==TimeSpan.Zero) {
        return;
      }
      var dbMonitor = resolver.Resolve<IDatabaseMonitor>();
      // WaitOne returns true when evSTOP is set, which ends the loop. On each timeout a sweep
      // runs, so the first sweep comes one full period after start.
      while(!evSTOP.WaitOne(finalThrowPeriod)) {
        try {
          var rules = dbMonitor.GetRules();
          var timeNow = DateTime.Now;
          // A rule qualifies when its last check is older than finalThrowOlder and at least one of
          // its final rules is active. For example, with finalThrowOlder at 10 minutes, a rule
          // last checked 12 minutes ago is taken and one checked 8 minutes ago is not.
          var rules2final = rules.Where(p => timeNow.Subtract(p.LastCheckInvoked) > finalThrowOlder
                                        && p.RulesFinal.Any(c=> c.Value.State))
                               .ToArray();
          int invoked=0;
          foreach (var rule in rules2final) {
            // LastRequested is updated only when the queue accepts the item. A refused rule is
            // simply tried again on the next sweep.
            if (checkQueue.Enqueue(new EventSource(rule, isFinalOnly:true))) {
              ++invoked;
              rule.LastRequested = DateTime.Now;
            }
          }
          GC.Collect();
        }
        catch (Exception exc) {
          // Errors are logged and the loop continues with the next period.
          logger.Error(A.g.bz(3621),exc.Message);
          logger.Fatal(A.g.bz(3621), exc.StackTrace);
        }
      }
    }
  }

  /// <summary>
  /// evSTOP and checkQueue are shared by all handlers. Setting evSTOP stops every handler loop.
  /// </summary>
  abstract class HandlerPeriodicBase {
    protected readonly IResolver resolver;
    protected readonly ManualResetEvent evSTOP;
    protected readonly NLog.ILogger logger;
    protected readonly BrariNo.BlockingQueue<EventSource> checkQueue;
    protected abstract void mainHandler();

    internal HandlerPeriodicBase(IResolver resolver, ManualResetEvent evSTOP, NLog.ILogger logger, BrariNo.BlockingQueue<EventSource> checkQueue) {
      this.resolver = resolver;
      this.evSTOP=evSTOP;
      this.logger=logger;
      this.checkQueue=checkQueue;
    }
  }


  class HandlerSchedule : HandlerPeriodicBase {
    internal HandlerSchedule(IResolver resolver, ManualResetEvent evSTOP, NLog.ILogger logger, BrariNo.BlockingQueue<EventSource> checkQueue) : base(resolver, evSTOP, logger, checkQueue) {
      // запуск потока записи событий
      (new Thread(mainHandler) { IsBackground = true }).Start();
    }

    protected override void mainHandler() {
      var dbMonitor= resolver.Resolve<IDatabaseMonitor>();
      // The do-while runs a check at once and then once a minute. Each check runs as its own Task
      // and is not awaited, so a slow check does not delay the timer, and checks may overlap.
      do {
        var timeNow = DateTime.Now;
        // truncate to minutes
        timeNow = timeNow.Date.AddHours(timeNow.Hour).AddMinutes(timeNow.Minute);
        Task.Run(()=>invoke(dbMonitor, timeNow));
      } while(!evSTOP.WaitOne(TimeSpan.FromMinutes(1)));
    }
    void invoke(IDatabaseMonitor dbMonitor, DateTime timeNow) {
      // Comparing with the minute before lets the code detect the moment a schedule restriction
      // starts or ends.
      var timeNowPrev=timeNow.AddMinutes(-1);
      try {
        logger.Info(A.g.bz(3672),timeNow.ToString(A.g.bz(3769)));
        // read new content from database

        if (WaitHandle.WaitAny(new[] { evSTOP, dbMonitor.ReadingWaiter }, 60000)==0) { return; }
        var loadedList = dbMonitor.GetRules();

        int recountCounter = 0;
        // For each rule source, only active final and tabular rules with an enabled schedule are
        // checked. They are copied to an array first.
        foreach (var item in loadedList) {
          // recalculate schedule for rules
          foreach (var rn in item.RulesFinal.Concat(item.RulesTabular)
                              .Where(p => p.Value.State
                                       && p.Value.Rule.Schedule != null
                                       && p.Value.Rule.Schedule.Enabled)
                              .Select(p => p.Value)
                              .ToArray()
          ) {
            // The default is true, so a BlockMode that matches no case below enqueues the rule
            // every minute.
            bool restrictedNow=true;
            var scheduleNow = rn.Rule.IsScheduleRestricted(timeNow);
            var scheduleOld = rn.Rule.IsScheduleRestricted(timeNowPrev);
            // Start fires on the first restricted minute, End on the first unrestricted one, and
            // Both on either. For example, with a restriction beginning at 09:00, the check at
            // 09:00 sees now=true and 08:59=false, so Start fires.
            switch (rn.Rule.Schedule.BlockMode) {
            case RuleExecuteType.Start:
              restrictedNow=scheduleNow && !scheduleOld;
              break;
            case RuleExecuteType.End:
              restrictedNow=!scheduleNow && scheduleOld;
              break;
            case RuleExecuteType.Both:
              restrictedNow=(scheduleNow && !scheduleOld)
                            || (!scheduleNow && scheduleOld);
              break;
            }
            if (restrictedNow) {
              // Only items the queue accepts are counted and logged.
              if (checkQueue.Enqueue(new EventSource(item, rn, isFinalOnly:true))) {
                ++recountCounter;
                logger.Info(A.g.bz(3780),rn.Rule.Schedule.BlockMode, timeNow.ToString(A.g.bz(3769)), rn.Rule);
              }
            }
          }
        }
        logger.Info(A.g.bz(3853),timeNow.ToString(A.g.bz(3769)), recountCounter);
      }
      catch (Exception exc) {
        // Failures are logged, and the next minute's check runs independently of this one.
        logger.Error(A.g.bz(3940),exc.Message);
      }
    }
  }
}
