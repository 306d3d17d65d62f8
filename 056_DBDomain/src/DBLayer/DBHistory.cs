/*
 * Maps the History table as an event record. It stores when (DT, read with UTC kind), from where
 * (IP and client type and value), which event, object and user, and free-form Data and Reason
 * text; the organization, object and user keys are optional.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using EntityFramework.Extensions;
using Newtonsoft.Json;
using Shared;

namespace DBLayer
{
  [Table("History")]
  public class DBHistory : BaseUIDEntity
  {
    public int? IDC { get; set; }

    [ConvertKind(DateTimeKind.Utc)]
    public DateTime DT { get; set; }
    public string IP { get; set; }
    public HEvent Event { get; set; }
    public int? IDOBJ { get; set; }
    public string Name { get; set; }
    public int? IDUSER { get; set; }
    public string Login { get; set; }
    public string Data { get; set; }
    public string Reason { get; set; }

    public ClientType UAType { get; set; }
    public string UAValue { get; set; }
  }
}
