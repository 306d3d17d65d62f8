using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using EntityFramework.Extensions;
using MsgPack.Serialization;
using Newtonsoft.Json;
using Shared;

namespace DBLayer
{
    /// <summary>
    /// An application published to organisations (table "App"); the organisations and groups that
    /// see it are in AppOrg and AppOrgGroup.
    /// </summary>
    [Table("App")]
    public class DBApp : BaseLoggableEntity, INameItem
    {
        public string Name { get; set; }
        public int? IDUSER { get; set; }
        public string Template { get; set; }
        [ConvertJson(false)]
        public AppSettings Settings { get; set; }
        public bool State { get; set; }
        public string Icon { get; set; }
        public AppShowMode ShowMode { get; set; }

        // the owner, and the organisations and groups that see the app (066's app list and editor)
        [ForeignKey("IDUSER"), JsonIgnore, MessagePackIgnore]
        public DBUser User { get; set; }

        [ForeignKey("IDAPP"), JsonIgnore, MessagePackIgnore]
        public List<DBAppOrg> Orgs { get; set; }

        [ForeignKey("IDAPP"), JsonIgnore, MessagePackIgnore]
        public List<DBAppOrgGroup> OrgGroups { get; set; }
    }
}
