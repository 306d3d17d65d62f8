/*
 * Row of the OrgMessage table holding a message body with a UTC creation time and validity window,
 * importance and modal flags, the author's user id and an optional organisation id.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace DBLayer
{
    [Table("OrgMessage")]
    public class DBOrgMessage : BaseEntity
    {
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime Created { get; set; }
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime ValidFrom { get; set; }
        [ConvertKind(DateTimeKind.Utc)]
        public DateTime ValidTo { get; set; }
        public string Body { get; set; }
        public bool IsImportant { get; set; }
        public bool IsModal { get; set; }
        public int IDUSER { get; set; }
        public int? IDC { get; set; }

        #region Determinants
        /// <summary>
        /// These navigations are only MessagePackIgnore, so Newtonsoft JSON still serialises them
        /// whenever they are loaded.
        /// </summary>
        [ForeignKey("IDC"), MessagePackIgnore]
        public DBOrg Org { get; set; }
        [ForeignKey("IDUSER"), MessagePackIgnore]
        public DBUser User { get; set; }
        #endregion
    }
}
