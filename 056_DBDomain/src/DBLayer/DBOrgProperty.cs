/*
 * Loggable name–value pair in the OrgProperty table, with both parts stored as plain strings.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Shared;

namespace DBLayer
{
    [Table("OrgProperty")]
    public class DBOrgProperty : BaseLoggableEntity, INameItem
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
