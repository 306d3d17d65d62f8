/*
 * Maps the Task table as a self-referencing tree: the IDG key links each row to its Parent, and
 * Childs collects the rows that point back.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace DBLayer
{
  [Table("Task")]
  public class DBTask : BaseOrganizationItem
  {
    [ForeignKey("IDG"), JsonIgnore, MessagePackIgnore]
    public DBTask Parent { get; set; }

    [InverseProperty("Parent"), JsonIgnore, MessagePackIgnore]
    public List<DBTask> Childs { get; set; }
  }
}
