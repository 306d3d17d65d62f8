/*
 * Maps stored UI definitions and links them to organization roles. DBUInterface rows hold a name,
 * a UIType in IDT, optional IDP, IDC and IDUSER keys, and a string payload in Data. DBOrgRoleUI is
 * a join row that pairs one OrgRole (IDORGROLE) with one UInterface (IDUI).
 */
using DBLayer;
using Newtonsoft.Json;
using Shared;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using MsgPack.Serialization;

namespace DBLayer
{
    [Table("UInterface")]
    public class DBUInterface:BaseEntity, INameItem
    {
        public string Name { get; set; }
        public UIType IDT { get; set; }
        public int? IDP { get; set; }
        public int? IDC { get; set; }
        public int? IDUSER { get; set; }
        public string Data { get; set; }
        [EntityFramework.Extensions.ConvertKind(DateTimeKind.Utc)]
        public DateTime _Updated { get; set; }
    }

    [Table("OrgRoleUI")]
    public class DBOrgRoleUI : BaseEntity
    {
        public int IDORGROLE { get; set; }
        /// <summary>
        /// Navigation properties are kept out of JSON and MessagePack output, so only the key
        /// columns are serialized.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [MessagePackIgnore]
        [ForeignKey("IDORGROLE")]
        public DBOrgRole OrgRole { get; set; }
        public int IDUI { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        [MessagePackIgnore]
        [ForeignKey("IDUI")]
        public DBUInterface UInterface { get; set; }
    }
}
