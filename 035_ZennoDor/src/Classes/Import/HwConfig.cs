using DataLoader;
using DataLoader.Configs;
using DryIoc;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;

namespace ZennoDor.Classes.Import
{
    public class Param
    {
        public string @default { get; set; }
        public string description { get; set; }
        public string label { get; set; }
        public double maxval { get; set; } = 0;
        public double minval { get; set; } = 0;
        public string name { get; set; }
        public int @readonly { get; set; } = 0;
        public string type { get; set; }
        public string value { get; set; }
    }

    public class HwConfig
    {
        public int fullData { get; set; } = 0;
        public string hw { get; set; }

        /// <summary>
        /// Deserialization of this list goes through the xq converter instead of the default list
        /// handling.
        /// </summary>
        [JsonConverter(typeof(xq))]
        public List<Param> @params { get; set; }
    }
}
