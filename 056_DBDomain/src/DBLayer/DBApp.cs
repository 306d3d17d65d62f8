using System.ComponentModel.DataAnnotations.Schema;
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
        public string Settings { get; set; }
        public bool State { get; set; }
        public string Icon { get; set; }
        public AppShowMode ShowMode { get; set; }
    }
}
