/*
 * Role assignments: the abstract base holds role id, user id and a UTC creation time, and
 * DBOrgRole, in table OrgRole, adds a nullable organisation key and a nullable IDVTC key.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;
using MsgPack.Serialization;

namespace DBLayer
{
    public abstract class DBOrgRoleBase : BaseUIDEntity
    {
        public int IDROLE { get; set; }
        public int IDUSER { get; set; }
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime _Created { get; set; }
    }

    [Table("OrgRole")]
    public class DBOrgRole : DBOrgRoleBase
    {
        public int? IDC { get; set; }
        public int? IDVTC { get; set; }

        #region Determinants
        /// <summary>
        /// These navigations carry only MessagePackIgnore, so JSON serialisation still includes
        /// them once they are loaded.
        /// </summary>
        [ForeignKey("IDROLE"), MessagePackIgnore]
        public DBRole Role { get; set; }

        [ForeignKey("IDUSER"), MessagePackIgnore]
        public DBUser User { get; set; }

        [ForeignKey("IDC"), MessagePackIgnore]
        public DBOrg Org { get; set; }

        [ForeignKey("IDVTC"), MessagePackIgnore]
        public DBVirtualTreeCar VirtualTreeCar { get; set; }
        #endregion
    }
}
