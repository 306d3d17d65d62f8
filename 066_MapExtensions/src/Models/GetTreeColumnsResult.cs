/*
 * Carries the status columns, property columns and full status list used to build tree columns.
 */
using DBLayer;

namespace Map.Extensions.Models
{
    public class GetTreeColumnsResult
    {
        public JStatusColumnInfo[] Statuses { get; set; }
        public JPropColumnInfo[] Props { get; set; }
        public StatusColumnItem[] AllStatuses { get; set; }
    }
}
