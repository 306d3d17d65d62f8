/*
 * Holds an id and a display value for JSON; the parameterless constructor is a compile-time error
 * to call, so only a deserializer using reflection can use it.
 */
using System;
using Newtonsoft.Json;

namespace Map.Extensions.Models
{
    public sealed class MobileMapName
    {
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public MobileMapName() { }

        public MobileMapName(string id, string value)
        {
            this.id = id;
            this.value = value;
        }

        public string id { get; set; }

        public string value { get; set; }
    }
}
