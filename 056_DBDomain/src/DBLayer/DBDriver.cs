/*
 * Maps the Driver table as a self-referencing tree: the IDG key links each row to its Parent, and
 * Childs gathers the rows pointing back to it. Neither link is written to JSON or MessagePack.
 */
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Shared;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;

namespace DBLayer
{
  [Table("Driver")]
  public class DBDriver : BaseOrganizationItem
  {
    [ForeignKey("IDG"), JsonIgnore, MessagePackIgnore]
    public DBDriver Parent { get; set; }

    [InverseProperty("Parent"), JsonIgnore, MessagePackIgnore]
    public List<DBDriver> Childs { get; set; }
  }
}
