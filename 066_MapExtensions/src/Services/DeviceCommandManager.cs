/*
 * Sends a text command to the devices of chosen cars through a remote server, then polls that
 * server for the devices' replies, keeping each request as a database row. Send expands the given
 * ids into child entries and keeps one entry per device serial. It submits the command and stores
 * an in-progress row with the returned query id for every device that accepted it. CheckResponses
 * can be called repeatedly: it reads recent in-progress rows that still hold a query id, writes
 * replies or errors back, and marks overdue rows as timed out. Both methods do nothing when the
 * server setting is disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBLayer;
using DBLayer.Extenders;
using AutoGRAPH.Extensions;
using EntityFramework.Extensions;
using NLog;
using Shared;
using GarraTix;
using DryIoc;
using System.IO;
using DeviceCommands;

namespace Map.Extensions.Services
{
  internal class DeviceCommandManager : IDeviceCommandManager
  {
    /// <summary>
    /// Resolved on every access rather than kept in a field, so each call uses whatever the
    /// container returns at that moment.
    /// </summary>
    private DBLayer.ISystemParams sysParams => resolver.Resolve<DBLayer.ISystemParams>();

    private const string LOG_AGSERVER_EMPTY = "AutoGRAPH Server 5.x name, login or password empty";

    /// <summary>
    /// Arguments are car id, device serial, car name and the server's result code, in that order,
    /// as passed by Send.
    /// </summary>
    private const string LOG_CANT_SEND = "Can't send command to device [{0}/{1}] {2}: {3}";
    private const string LOG_CANT_CHECK = "Can't check command responses: {0}";
    private const string LOG_PROCESSING = "{0} unresponsed items, processing";
    private const string LOG_FAIL_TO_SEND = "Can't write file(s) or send commands: {0}";

    private readonly IResolver resolver;
    private readonly ILogger logger;

    public DeviceCommandManager(IResolver resolver)
    {
      this.resolver = resolver;
      // Wraps the resolved NLog logger so that every entry carries a constant prefix.
      logger = new GarraTix.Logger.ConstPrefixLogger(resolver.Resolve<NLog.ILogger>(), "DeviceCommandManager");
    }


    /// <summary>
    /// Reads and parses commands-en.json from the application data folder on each call, so edits to
    /// the file take effect without a restart; the result is keyed by command ID.
    /// </summary>
    public Dictionary<DeviceCommandType, DeviceCommand> GetAvailableCommands(ILocale locale) =>
      File.ReadAllText(Path.Combine(resolver.Resolve<DBLayer.ISystemPaths>().AppData, "commands-en.json")).
          FromJson<DeviceCommand[]>().ToSafeDictionary(p => p.ID);

    /// <summary>
    /// Returns car id mapped to server query id for each device that accepted the command. It is
    /// empty when the server is disabled or no device accepted. An exception inside the try is
    /// logged, not rethrown, and the map keeps whatever entries were added before it.
    /// </summary>
    public Dictionary<int, int> Send(int[] carPelriMex, int iduser, int timeoutMinutes, DeviceCommand cmd, string[] commandParameters, Action postSendAction = null)
    {
      var agServer = sysParams.AGServer;

      if (!agServer.Enabled)
      {
        logger.Warn(LOG_AGSERVER_EMPTY);
        return new Dictionary<int, int>();
      }

      // Parameters fill the numbered placeholders of cmd.Format; for example "X {0},{1}" with
      // ["5","7"] gives "X 5,7". A null array is replaced by an empty one.
      string cmdText = string.Format(cmd.Format, commandParameters ?? new string[] { });
      Dictionary<int, int> result = new Dictionary<int, int>();

      using (var stg = resolver.Resolve<DBStorage>())
      {
        try
        {
          // SplitByType yields two groups, and only the first is expanded through the hierarchy
          // below.
          var (cars, trs) = stg.Cars.Where(p => carPelriMex.Contains(p.ID)).Convert().SplitByType();
          var pelriMex = cars.ToPelriMex();

          if (pelriMex.Any())
          {
            // Collects the descendant keys of the pelriMex entries, filtered by Type equal to 1,
            // as one flat id list.
            var childs = stg.Cars.HierarchyKeys(pelriMex, c => (int)c.Type == 1).Flatten();

            // Children are loaded 2000 ids at a time, which keeps each query's Contains list
            // bounded; they are then appended to trs.
            trs = trs.Concat(Shared.Processors.ProcessBatch(childs, batch => stg.Cars.Where(p => batch.Contains(p.ID)).Convert(), 2000)).ToArray();
          }

          // Keeps only entries that have a device, and only the first entry per serial. A device
          // shared by several entries therefore gets the command once, and its row is stored under
          // that first entry's ID.
          var withDevices = (from p in trs where p.IDDEV > 0 group p by p.IDDEV into g select g.First()).ToArray();
          
          var cs = new ServerProtocol.Structure.Version5.ServerV5
          {
            Address = new ServerProtocol.Structure.NetServerAddress(agServer.Host, 2231),
          };

          var loader = cs.CreateDataLoader(null,  new ServerProtocol.Structure.BasicUserCredentials(agServer.Login, agServer.Password, false));

          // One request per device; every command text gets a trailing semicolon, which
          // CheckResponses strips from replies.
          var responses = loader.GetDeviceManager().SendCommand(withDevices.Select(p => new ServerProtocol.Universal.DeviceCommandRequest(p.IDDEV, new[] { cmdText + ";"})));

          var responseItems = new Dictionary<SimpleObjectItem, int>();

          foreach (var responseItem in responses)
          {
            var item = withDevices.First(p => p.IDDEV == responseItem.SerialNumber);

            if (responseItem.Result == ServerProtocol.Universal.DeviceAccessResult.Success)
            {
              // Only accepted devices get a database row and a result entry; rejected ones are
              // logged and dropped.
              responseItems.Add(item, responseItem.QueryId);
            }
            else
            {
              logger.Warn(LOG_CANT_SEND, item.ID, item.IDDEV, item.Name, responseItem.Result);
            }
          }

          // All rows are added and saved in one transaction and share one timestamp; result is
          // filled in the same loop.
          stg.InTransaction(tr =>
          {
            var now = DateTime.UtcNow;
            foreach (var pair in responseItems)
            {
              tr.Add(new DBDeviceCommand
              {
                Command = (int)cmd.ID,
                CommandText = cmdText,
                Serial = pair.Key.IDDEV,
                DT = now,
                Params = commandParameters ?? new string[] { },
                IDCAR = pair.Key.ID,
                IDUSER = iduser,
                QueryID = pair.Value,
                Timeout = timeoutMinutes,
                ResponseStatus = DCStatus.InProgress,
              });

              result.Add(pair.Key.ID, pair.Value);
            }

            tr.SaveChanges();

          });

          // Runs only after the save succeeded, because any earlier exception jumps to the catch.
          postSendAction?.Invoke();
        }
        catch (Exception ex)
        {
          logger.Warn(LOG_FAIL_TO_SEND, ex.Message);
        }
        return result;
      }
    }

    public bool IsServerAvailable()
    {
      return sysParams.AGServer.Enabled;
    }

    public void CheckResponses()
    {
      var agServer = sysParams.AGServer;

      if (!agServer.Enabled)
      {
        return;
      }

      using (var stg = resolver.Resolve<DBStorage>())
      {
        try
        {
          // Considers only rows created within the last month, and only those still in progress
          // with a query id, which Send sets and the timeout step clears.
          var unresponded = stg.GetDeviceCommands(-1, DateTime.UtcNow.AddMonths(-1), DateTime.UtcNow, true).
            Where(p => p.QueryID.HasValue && p.ResponseStatus == DCStatus.InProgress).ToList();

          if (!unresponded.Any())
          {
            return;
          }

          logger.Info(LOG_PROCESSING, unresponded.Count);

          var cs = new ServerProtocol.Structure.Version5.ServerV5
          {
            Address = new ServerProtocol.Structure.NetServerAddress(agServer.Host, 2231),
          };

          var loader = cs.CreateDataLoader(null, new ServerProtocol.Structure.BasicUserCredentials(agServer.Login, agServer.Password, false));

          // One status request per row; server items without Queries are dropped.
          var responses = loader.GetDeviceManager().CheckCommandStatus(unresponded.Select(p =>
            new ServerProtocol.Universal.DeviceCommandStatusRequest(p.Serial, new[] { p.QueryID.Value })), new System.Threading.ManualResetEventSlim(false)).Where(p => p.Queries != null);

          foreach (var statusItem in responses)
          {
            foreach (var req in statusItem.Queries)
            {
              // Rows are matched on the pair of query id and serial.
              var u = unresponded.FirstOrDefault(p => p.QueryID == req.Id && p.Serial == statusItem.SerialNumber);

              if (u == null)
              {
                logger.Warn("Can't find QueryID/Serial: {0}/{1}", req.Id, statusItem.SerialNumber);
              }
              else
              {
                if (req.Result == ServerProtocol.Universal.CommandQueryResult.NotFound)
                {
                  logger.Warn("Can't find QueryID/Serial: {0}/{1}", req.Id, statusItem.SerialNumber);
                  // The row is set to Error but stays in unresponded, so the timeout loop below
                  // can still overwrite it with TimedOut.
                  u.ResponseStatus = DCStatus.Error;
                  u.ResponseText = "QueryNotFound";

                  stg.Update(u);
                }
                else
                {
                  var csf = req.CommandStatuses?.FirstOrDefault();

                  // Only the first command status is read, and only once it is Sent; otherwise the
                  // row stays pending for a later call.
                  if (csf != null && csf.Status == ServerProtocol.Universal.DeviceCommandStatus.Sent)
                  {
                    u.Response = csf.ReplyDateTime;
                    u.ResponseText = csf.Reply.TrimEnd(';');
                    u.ResponseStatus = csf.Result == ServerProtocol.Universal.DeviceCommandResult.Success ? DBLayer.DCStatus.Success : DBLayer.DCStatus.Error;

                    stg.Update(u);

                    // Removing the row keeps the timeout loop from touching a row that already has
                    // its answer.
                    unresponded.Remove(u);
                  }
                }
              }
            }
          }

          stg.SaveChanges();

          // find timeouted
          var now = DateTime.UtcNow;
          foreach (var item in unresponded)
          {
            if (item.Timeout != 0)
            {
              // A Timeout of zero means the row never times out here. Example: a row sent at 10:00
              // with Timeout 15 is marked at the first call after 10:15. Clearing QueryID removes
              // it from future polls.
              if (now.Subtract(item.DT).TotalMinutes > item.Timeout)
              {
                item.QueryID = null;
                item.ResponseStatus = DBLayer.DCStatus.TimedOut;

                stg.Update(item);
              }
            }
          }

          stg.SaveChanges();
        }
        catch (Exception ex)
        {
          logger.Warn(LOG_CANT_CHECK, (ex.InnerException ?? ex).Message);
        }
      }

    }
  }
}
