/*
 * Role assignment at organisation-group level: adds the group key IDG to DBOrgRoleBase's role and
 * user keys, and binds Group, User and Role navigations to them, all kept out of JSON and
 * MessagePack output.
 */
using System.ComponentModel.DataAnnotations.Schema;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace DBLayer
{
    [Table("OrgGroupRole")]
    public class DBOrgGroupRole : DBOrgRoleBase
    {
        public int IDG { get; set; }

        #region Determinants
        [ForeignKey("IDG"), JsonIgnore, MessagePackIgnore]
        public DBOrgGroup Group { get; set; }
        [ForeignKey("IDUSER"), JsonIgnore, MessagePackIgnore]
        public DBUser User { get; set; }
        [ForeignKey("IDROLE"), JsonIgnore, MessagePackIgnore]
        public DBRole Role { get; set; }
        #endregion
    }
}
