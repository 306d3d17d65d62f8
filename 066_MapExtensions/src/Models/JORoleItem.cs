/*
 * Role list entry: a NameItem that also carries a Color, built with base(0, "").
 */
using GarraTix.Classes;

namespace Map.Extensions.Models
{
    public class JORoleItem : NameItem
    {
        public string Color { get; set; }

        public JORoleItem() : base(0, "") { }
    }
}
