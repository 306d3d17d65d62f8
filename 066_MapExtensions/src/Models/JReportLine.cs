/*
 * Carries one line of the report tree as JSON-serializable properties.
 */
using DBLayer;
using Newtonsoft.Json;

namespace Map.Extensions.Models
{
    public sealed class JReportLine
    {
        /// <summary>
        /// JsonIgnore keeps isVirtual out of the serialized JSON, so only server code can read it.
        /// </summary>
        [JsonIgnore]
        public bool isVirtual;

        public int ID { get; set; }

        public JSTreeNodeType IDT { get; set; }

        public long UID { get; set; }

        public string Icon { get; set; }

        public string Class { get; set; }

        public string Name { get; set; }

        public string Group { get; set; }

        public int InternalID { get; set; }

        public string VRN { get; set; }

        public int Serial { get; set; }
    }
}
