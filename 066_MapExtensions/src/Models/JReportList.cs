/*
 * Bundles report file items, server names and the owner's name and mail into one JSON-ready
 * object.
 */
using DBLayer;
using Map.Extensions.Builders;

namespace Map.Extensions.Models
{
    public class JReportList
    {
        public JReportFileItem[] Items { get; set; }
        public string[] ServerNames { get; set; }
        public string OwnerName { get; set; }
        public string OwnerMail { get; set; }
    }
}
