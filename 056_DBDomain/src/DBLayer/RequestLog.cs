/*
 * Maps the RequestLog table of per-request records: time, caller, route, user, duration, query and
 * error. It also groups short log rows into bursts. GroupByTime walks rows in the order given,
 * keeps those passing the filter, and starts a new RequestLogSlice whenever the gap to the
 * previous kept row exceeds maxDiff. Each slice counts its requests and spans from its first row
 * to its last.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using EntityFramework.Extensions;
using NLog;
using Newtonsoft.Json;
using Shared;

namespace DBLayer
{
  [Table("RequestLog")]
  public class DBRequestLog : BaseUIDEntity
  {
    [ConvertKind(DateTimeKind.Utc)]
    public DateTime DT { get; set; }

    public string Level { get; set; }

    public string IP { get; set; }
    public string RequestID { get; set; }

    public string Method { get; set; }
    public string Area { get; set; }
    public string Controller { get; set; }
    public string Action { get; set; }

    /// <summary>
    /// UserLogin has no column.
    /// </summary>
    [NotMapped]
    public string UserLogin;

    public int? UTCOffset { get; set; }
    public int? IDUSER { get; set; }
    public int? IDORG { get; set; }

    public int? Duration { get; set; }

    public ClientType ClientType { get; set; }

    [ConvertJson(false)]
    public Dictionary<string, string> Query { get; set; }

    public string UA { get; set; }

    public string Error { get; set; }

    public int ContentLength;
  }




  public static class RequestLogExtenders
  {
    /// <summary>
    /// Rows should be in ascending DT order, because each kept row is compared only with the kept
    /// row before it.
    /// </summary>
    public static RequestLogSlice[] GroupByTime(this DBRequestLogShort[] items, Func<DBRequestLogShort, bool> filter, TimeSpan maxDiff)
    {
      var r = new List<RequestLogSlice>();

      if (!items.Any())
        return r.ToArray();

      RequestLogSlice current = null;
      DBRequestLogShort prev = null;
      foreach (var itm in items.Where(filter))
      {
        if (current == null)
          current = new RequestLogSlice(itm.DT) { Requests = 1 };
        else
        {
          // With maxDiff of 5 minutes, kept rows at 10:00, 10:03 and 10:20 give two slices: one
          // starting 10:00 with 2 requests lasting 3 minutes, and one starting 10:20 with 1
          // request lasting zero.
          if (itm.DT.Subtract(prev.DT) <= maxDiff)
            current.Requests++;
          else
          {
            current.Duration = prev.DT.Subtract(current.Start);
            r.Add(current);
            current = new RequestLogSlice(itm.DT) { Requests = 1 };
          }
        }

        prev = itm;
      }

      if (current != null)
      {
        // Closes the open slice using the last row that passes the filter, which is the same row
        // as prev.
        var last = items.LastOrDefault(filter);
        if (last != null)
          current.Duration = last.DT.Subtract(current.Start);
        r.Add(current);
      }


      return r.ToArray();
    }
  }

  public class RequestLogSlice
  {
    public readonly DateTime Start;
    public int Requests;
    public TimeSpan Duration;

    internal RequestLogSlice(DateTime start)
    {
      Start = start;
    }
  }


  public class DBRequestLogShort
  {
    public DateTime DT { get; set; }
    public string Area { get; set; }
    public string Controller { get; set; }
    public int? IDUSER { get; set; }
  }
}
