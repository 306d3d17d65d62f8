/*
 * Holds a report line's ID and its node type as a plain integer.
 */
namespace Map.Extensions.Models
{
    public sealed class JReportLineShort
    {
        public int ID { get; set; }
        public int IDT { get; set; }
    }
}
