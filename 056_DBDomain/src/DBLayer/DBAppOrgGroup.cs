using System.ComponentModel.DataAnnotations.Schema;
using MsgPack.Serialization;
using Newtonsoft.Json;

namespace DBLayer
{
    /// <summary>
    /// An organisation group whose organisations see an application (table "AppOrgGroup").
    /// </summary>
    [Table("AppOrgGroup")]
    public class DBAppOrgGroup : BaseLoggableEntity
    {
        public int IDG { get; set; }
        public int IDAPP { get; set; }

        // the group (066 lists the apps its organisations get)
        [ForeignKey("IDG"), JsonIgnore, MessagePackIgnore]
        public DBOrgGroup Group { get; set; }
    }
}
