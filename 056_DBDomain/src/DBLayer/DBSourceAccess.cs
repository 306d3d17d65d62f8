/*
 * Link row in SourceAccess joining one DBSource, by IDSOURCE, to one DBOrg, by IDC.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Newtonsoft.Json;

using MsgPack.Serialization;
using System.Net.Http;

namespace DBLayer
{
  [Table("SourceAccess")]
  public class DBSourceAccess : BaseUIDEntity
  {
    public int IDC { get; set; }
    public int IDSOURCE { get; set; }
    public DateTime _Updated { get; set; }

    [ForeignKey("IDSOURCE")]
    [JsonIgnore]
    [MessagePackIgnore]
    public DBSource Source { get; set; }

    /// <summary>
    /// IDC is the key that resolves Org.
    /// </summary>
    [ForeignKey("IDC")]
    [JsonIgnore]
    [MessagePackIgnore]
    public DBOrg Org { get; set; }
  }
}
