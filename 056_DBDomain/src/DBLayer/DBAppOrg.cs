using System.ComponentModel.DataAnnotations.Schema;

namespace DBLayer
{
    /// <summary>
    /// An organisation that sees an application (table "AppOrg").
    /// </summary>
    [Table("AppOrg")]
    public class DBAppOrg : BaseLoggableEntity
    {
        public int IDC { get; set; }
        public int IDAPP { get; set; }
    }
}
