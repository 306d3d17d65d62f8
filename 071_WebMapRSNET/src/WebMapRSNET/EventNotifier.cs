/*
 * Routes notifications produced by rule checks to the delivery channels enabled in configuration.
 * The constructor fills a dictionary with one channel per notification type and logs any channel
 * that is turned off or whose creation throws. Start starts every channel and launches a thread
 * that takes items from the rule checker, prepares each message, and places it in the queue of
 * each matching channel once per target user. Each handled item is then passed to the database
 * monitor together with a log of its targets. Send offers direct delivery to a single channel
 * outside this flow.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPHMonitor;
using Config;
using DBLayer;
using DryIoc;
using Localization;
using Microsoft.EntityFrameworkCore;
using IxdeLin;
using Newtonsoft.Json.Linq;
using NLog;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using WebMapRSNET.Notify;

namespace WebMapRSNET
{
  internal class EventNotifier : IEventNotifier, BrariNo.IStartStop
  {
    const string
      LOG_STARTED = "{0}: Started",
      LOG_STOPPED = "{0}: Stopped",
      LOG_TRANSPORT_SKIPPED = "{0}: Transport skipped: {1}",
      LOG_TRANSPORT_REGISTERED = "{0}: Transport registered: {1}",
      LOG_LIMIT = "{0}: Limit reached: {1}, User=[{2}] {3}, IDC={4}, Target={5}",
      LOG_DISABLED = "{0}: Channel disabled on organization: {1}, User=[{2}] {3}, IDC={4}, Target={5}",
      DT_FORMAT = "dd.MM.yyyy HH:mm:ss";

    /// <summary>
    /// Falls back to a logger that discards output if GetLogger returns null, so later logging
    /// calls need no null checks.
    /// </summary>
    readonly ILogger logger = LogManager.GetLogger("EventNotifier") ?? LogManager.CreateNullLogger();

    const string ID = "EN";
    readonly IContainer container;
    /// <summary>
    /// Starts unsignaled; the handler loop polls it without blocking between items, and Stop
    /// signals it.
    /// </summary>
    readonly System.Threading.ManualResetEvent evSTOP = new System.Threading.ManualResetEvent(false);
    
    /// <summary>
    /// Holds at most one channel per type, because Dictionary.Add throws on a duplicate key.
    /// Written only in the constructor, then read by the handler thread, Start and Stop.
    /// </summary>
    readonly Dictionary<NotifyType, NotifyChannelBase> Channels = new Dictionary<NotifyType, NotifyChannelBase>();

    //*************************************************************
    internal EventNotifier(IContainer container, ConfigSection settings)
    {
      this.container = container;
      // An empty token selects the direct SMTP channel, and any token selects the token-based
      // channel; Jabber and SMS below follow the same rule.
      registerChannel<NotifyChannelBase>(settings.SMTP, NotifyType.Mail, (cfg) =>
        string.IsNullOrEmpty(cfg.Token) ? new NotifyChannelSMTP(container, cfg as RemoteElement) : new NotifyChannel_MGS(container, cfg as RemoteElement, NotifyType.Mail, ChannelType.SMTP));
      registerChannel<NotifyChannelBase>(settings.JABBER, NotifyType.Jabber, (cfg) =>
        string.IsNullOrEmpty(cfg.Token) ? new NotifyChannelJabber(container, cfg as JabberElement) : new NotifyChannel_MGS(container, cfg as RemoteElement, NotifyType.Jabber, ChannelType.Jabber));
      registerChannel<NotifyChannelBase>(settings.SMS, NotifyType.SMS, (cfg) =>
        string.IsNullOrEmpty(cfg.Token) ? new NotifyChannelSMS(container, cfg as SMSElement) : new NotifyChannel_MGS(container, cfg as SMSElement, NotifyType.SMS, ChannelType.SMS));
      /// Telegram
      if (!string.IsNullOrEmpty(settings.Telegram?.Token))
        registerChannel(settings.Telegram, NotifyType.Telegram, (cfg) => new NotifyChannel_MGS(container, cfg, NotifyType.Telegram, ChannelType.Telegram));
      // VIBER
      if (settings.Viber != null)
        if (string.IsNullOrEmpty(settings.Viber.Token))
          logger.Warn(Strings.NotificationChannelSkipped.FormatWith("Viber"));
        else
          registerChannel(settings.Viber, NotifyType.Viber, (cfg) => new NotifyChannel_MGS(container, cfg, NotifyType.Viber, ChannelType.Viber));
      // WHATSAPP
      if (settings.Whatsapp != null)
        if (string.IsNullOrEmpty(settings.Whatsapp.Token))
          logger.Warn(Strings.NotificationChannelSkipped.FormatWith("WhatsApp"));
        else
          registerChannel(settings.Whatsapp, NotifyType.Whatsapp, (cfg) => new NotifyChannel_MGS(container, cfg, NotifyType.Whatsapp, ChannelType.Whatsapp));
      // SKYPE
      if (settings.Skype != null)
        if (string.IsNullOrEmpty(settings.Skype.Token))
          logger.Warn(Strings.NotificationChannelSkipped.FormatWith("Skype"));
        else
          registerChannel<NotifyChannel_MGS>(settings.Skype, NotifyType.Skype, (cfg) =>
            new NotifyChannel_MGS(container, cfg, NotifyType.Skype, ChannelType.Skype));
      // PUSH
      registerChannel(settings.Push, NotifyType.Push, (cfg) => new NotifyChannelPush(container, cfg));
      // WEB
      registerChannel<NotifyChannelWeb>(settings.Web, NotifyType.Popup, (cfg) => new NotifyChannelWeb(container, cfg as WebElement));
      // WEBSERVICE
      registerChannel(NotifyType.WebService, () => new NotifyChannelWebService(container));
      // FILEACTION
      registerChannel(NotifyType.FileAction, () => new NotifyChannelFileAction(container));
      // APPDATA
      registerChannel(NotifyType.AppData, () => new NotifyChannelAppData(container));
    }

    //*************************************************************
    void registerChannel<T>(NotifyType nType, Func<T> factory) where T : NotifyChannelBase
    {
      // The second callback gets the exception from a failed registration, logs its message at
      // Info and its stack trace at Debug, and the type is left out of Channels.
      Processors.Exec(nType, type =>
      {
        var channel = factory();
        Channels.Add(type, channel);
        logger.Info(LOG_TRANSPORT_REGISTERED, ID, type);
      }, e =>
      {
        logger.Info(LOG_TRANSPORT_SKIPPED, ID, nType.ToString() + ": " + e.Message);
        logger.Debug(LOG_TRANSPORT_SKIPPED, ID, nType.ToString() + ": " + e.StackTrace);
      });
    }

    //*************************************************************
    void registerChannel<T>(RemoteElementBase config, NotifyType nType, Func<RemoteElementBase, T> factory) where T : NotifyChannelBase
    {
      // A section with Use turned off is logged as skipped, and its factory is never called.
      if (!config.Use)
      {
        logger.Info(LOG_TRANSPORT_SKIPPED, ID, nType);
        return;
      }
      Processors.Exec(nType, type =>
      {
        var channel = factory(config);
        Channels.Add(type, channel);
        logger.Info(LOG_TRANSPORT_REGISTERED, ID, type);
      }, e =>
      {
        logger.Info(LOG_TRANSPORT_SKIPPED, ID, nType.ToString() + ": " + e.Message);
        logger.Debug(LOG_TRANSPORT_SKIPPED, ID, nType.ToString() + ": " + e.StackTrace);
      });
    }

    /// <summary>
    /// Returns false when the type has no registered channel. Otherwise it sends to each non-empty
    /// account in target and returns true if at least one send reports OK. For example, with two
    /// accounts where only the second succeeds, the result is still true.
    /// </summary>
    public bool Send(NotifyType channel, string target, string subject, string message)
    {
      NotifyChannelBase nc;
      if (!Channels.TryGetValue(channel, out nc))
        return false;
      bool r = false;
      foreach (var t in target.Split(DBMRule.ACCOUNT_SEPARATORS, StringSplitOptions.RemoveEmptyEntries))
        if (nc.Send(t, new NotifyContainer(new PreparedMessage(subject, message, string.Empty, null)), 0) == Notify.SendResult.OK)
          r = true;
      return r;
    }

    //*************************************************************
    void handler()
    {
      var ruleChecker = container.Resolve<IRuleChecker>();
      var dm = container.Resolve<IDatabaseMonitor>();
      // WaitOne(0) only checks the stop flag, so the loop ends after the current item once Stop is
      // called.
      while (!evSTOP.WaitOne(0))
      {
        var nc = ruleChecker.Dequeue();
        // A null from Dequeue ends the handler thread.
        if (nc == null)
        {
          logger.Debug(LOG_STOPPED, ID);
          return;
        }
        // Items with no rule, event item or container are dropped without logging.
        if (nc.rule == null || nc.item == null || nc.container == null)
          continue;
        using (var scope = container.OpenScope())
        {
          try
          {
            var g = container.Resolve<IGlobalSettingsContainer>().Get(nc.container.SchemaID);
            // When the schema has no device list or the element is missing, the item is dropped
            // with a warning; continue leaves the using block and moves to the next item.
            if (g.Devices == null || !g.Devices.TryGetElement(nc.container.ElementID, out var e))
            {
              logger.Warn(Strings.EventNotifierDQDeviceNotFound, ID, nc.container.Serial, nc.container.ElementID);
              continue;
            }
            nc.msg = ExtendersPrepareMessage.PrepareMessage(nc.rule, e, nc.item, nc.container, Strings.DateTimeNotificationFormat);
            // Stops here if no message could be prepared or the rule is not a RuleSettingExt. The
            // pattern variable r is reused for logging and linked rules.
            if (nc.msg == null || !(nc.rule.Rule is RuleSettingExt r))
              continue;
            logger.Info(Strings.EventNotifierReceived,
              ID,
              nc.container.Serial, nc.container.ElementID,
              nc.item.SwitchPoint.DTEvent.ToLocalTime().ToString(DT_FORMAT),
              nc.item.ParmName,
              nc.msg,
              r.IDMRULE,
              r.IDC, r.OrgName,
              (int)(nc.item.SwitchPoint.Duration?.TotalSeconds ?? 0)  // Add Duration in seconds
              );
            using (var stg = container.Resolve<DBStorage>())
            {
              var notifyUsers = ((RuleSettingExt)nc.rule.Rule).NotifyTargets;
              var log = new List<DBMRuleLogDetail>();
              // Offers the item to every registered channel; a channel with no targets of its type
              // returns null and adds nothing to the log.
              foreach (var channel in Channels)
              {
                var r1 = sendToChannel(stg, channel.Key, channel.Value, nc, notifyUsers);
                if (r1 != null)
                  log.AddRange(r1);
              }
              // linked rules process
              if(r.LinkedRules != null && r.LinkedRules.Any())
                changeStateLinkedRules(stg, r.LinkedRules);
              // Holds one entry for each resolved target, including targets that were blocked by
              // organization settings or limits.
              nc.toUsers = log.ToArray();
            }
            // Reached only when no exception occurred, so a failed item is never passed to the
            // monitor.
            dm.Enqueue(nc);
          }
          catch (Exception e)
          {
            // Unwraps one level so the logged message comes from the underlying cause.
            e = e.InnerException ?? e;
            logger.Error(Strings.ErrorWithMessage, ID, nc.container.Serial, e.Message);
            logger.Warn(Strings.ErrorWithMessage, ID, nc.container.Serial, e.StackTrace);
          }
        }
      }
    }

    //****************************************
    void changeStateLinkedRules(DBStorage stg, Dictionary<Guid, bool> rules)
    {
      // Collects the keys into an array so the Where filter checks membership against a plain list
      // of UIDs.
      var ruleUIDs = rules.Keys.ToArray();
      stg.BatchUpdate(stg.MRules.Where(rule => ruleUIDs.Contains(rule.UID)), (item) =>
      {
        // Each matched rule takes the on/off state stored under its UID and gets a UTC update
        // time.
        item.State = rules[item.UID];
        item._Updated = DateTime.UtcNow;
      }).SaveChanges();
      // The monitor is told about the new states only after SaveChanges has completed.
      container.Resolve<IDatabaseMonitor>().UpdateRulesState(rules);
    }

    //*************************************************************
    DBMRuleLogDetail[] sendToChannel(DBStorage stg, NotifyType nType, NotifyChannelBase channel, NotifyContainer ni, Dictionary<NotifyType, NotifyTargetItem[]> notifyUsers)
    {
      // Returns null, not an empty array, when this type has no targets.
      if (!notifyUsers.Any() || !notifyUsers.TryGetValue(nType, out var users) || users.Length == 0)
        return null;
      var dm = container.Resolve<IDatabaseMonitor>();
      var r = new List<DBMRuleLogDetail>();
      foreach (var user in users)
      {
        var idc = ((RuleSettingExt)ni.rule.Rule).IDC;
        var tgt = user.Value;
        // For a property target, user.Value names a key in the container's Props, and that
        // property's value becomes the address. A missing or null property logs a warning and
        // skips the user without a log entry.
        if (user.IsPropertyName)
        {
          if (ni.container?.Props != null && ni.container.Props.TryGetValue(user.Value, out var tv) && tv != null)
            tgt = tv.ToString();
          else
          {
            logger.Warn(Strings.EventNotifierCannotGetProperty, ID, user.Value, user.NotifyType, user.IDUSER, user.Name, idc);
            continue;
          }
        }
        var ld = new DBMRuleLogDetail()
        {
          DT = DateTime.UtcNow,
          IDUSER = user.IDUSER,
          NotifyType = nType,
          Target = tgt
        };
        // The log detail is added before the permission and limit checks, so blocked targets are
        // still recorded. The same object goes into the channel container.
        r.Add(ld);
        if (!dm.IsChannelAllowed(idc, user.NotifyType))
          logger.Warn(Strings.EventNotifierDisabledOnOrg, ID, user.NotifyType, user.IDUSER, user.Name, idc, tgt);
        else if (user.IDUSER == null || dm.IsLimitAllowed(idc, user.IDUSER.Value, user.NotifyType, stg))
          channel.Queue.Enqueue(new NotifyChannelContainer(tgt, ni, ld, user.IDUSER));
        else
          logger.Warn(Strings.EventNotifierReachLimit, ID, user.NotifyType, user.IDUSER, user.Name, idc, tgt);
      }
      return r.ToArray();
    }

    //*************************************************************
    public void Start()
    {
      logger.Info(LOG_STARTED, ID);
      // Resetting the event lets Start run again after Stop.
      evSTOP.Reset();
      foreach (var channel in Channels)
        channel.Value.Start();
      // Each call to Start creates a new handler thread.
      new Thread(handler).Start();
    }

    //*************************************************************
    public void Stop()
    {
      // Stop signals the event and yields once with Sleep(0), but it does not wait for the handler
      // thread to finish before stopping the channels.
      evSTOP.Set();
      Thread.Sleep(0);
      foreach (var channel in Channels)
        channel.Value.Stop();
      logger.Info(LOG_STOPPED, ID);
    }
  }
}
