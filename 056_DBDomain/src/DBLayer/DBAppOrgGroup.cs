using System.ComponentModel.DataAnnotations.Schema;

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
    }
}
