/*
 * Holds a property's name, value, type and caption. The two-argument constructor leaves value and
 * caption null, and the empty constructor serves deserialization.
 */
using GarraTix;

using Newtonsoft.Json;

namespace Map.Extensions.Models
{
    public class JPropertyValue
    {
        public string name { get; set; }
        public string value { get; set; }
        public PropType propertyType { get; set; }
        public string caption { get; set; }

        public JPropertyValue() { }

        public JPropertyValue(string name, PropType propertyType)
        {
            this.propertyType = propertyType;
            this.name = name;
        }
    }
}
