/*
 * Maps the GeoObject table as a self-referencing tree: the IDG key links each row to its Parent,
 * and Childs gathers the rows pointing back to it. Neither link is serialized.
 */
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Shared;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DBLayer
{
  [Table("GeoObject")]
  public class DBGeoObject : BaseOrganizationItem
  {
    [ForeignKey("IDG"), JsonIgnore, MessagePackIgnore]
    public DBGeoObject Parent { get; set; }

    [InverseProperty("Parent"), JsonIgnore, MessagePackIgnore]
    public List<DBGeoObject> Childs { get; set; }
  }
}
