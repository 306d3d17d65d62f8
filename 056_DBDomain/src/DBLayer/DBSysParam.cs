/*
 * Maps the SysParam table: a string Value on a base entity, with a LastUpdated stamp read back
 * with UTC kind.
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
  [Table("SysParam")]
  public class DBSysParam : BaseEntity
  {
    public string Value { get; set; }

    [ConvertKind(DateTimeKind.Utc)]
    public DateTime LastUpdated { get; set; }
  }
}
