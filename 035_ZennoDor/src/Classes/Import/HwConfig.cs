/*
 * Models an imported hardware configuration: HwConfig names the hardware and carries a list of
 * Param entries, each with name, label, type, value, default, min/max limits and a read-only flag.
 * The list is read through ParamListConverter, which accepts either a JSON array or an object
 * keyed by parameter name, and is written back as an array, so the object form comes out as an
 * array after a round trip.
 */
using DataLoader;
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
        /// Deserialization of this list goes through ParamListConverter instead of the default list
        /// handling.
        /// </summary>
        [JsonConverter(typeof(ParamListConverter))]
        public List<Param> @params { get; set; }
    }

    /// <summary>
    /// Reads a hardware configuration's parameters given either as a list or as an object of parameters by name
    /// (a parameter without a name takes its key); writes them as a list.
    /// </summary>
    internal sealed class ParamListConverter : JsonConverter
    {
        public override bool CanConvert(System.Type objectType) => objectType == typeof(List<Param>);

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null gives a null list, not an empty one.
            if (reader.TokenType == JsonToken.Null)
                return null;
            var token = Newtonsoft.Json.Linq.JToken.Load(reader);
            if (token is Newtonsoft.Json.Linq.JArray array)
                return array.ToObject<List<Param>>(serializer);
            var list = new List<Param>();
            // A token that is neither array nor object, such as a string or number, yields an
            // empty list.
            if (token is Newtonsoft.Json.Linq.JObject obj)
            {
                foreach (var property in obj.Properties())
                {
                    var param = property.Value.ToObject<Param>(serializer);
                    // A property whose value is JSON null is skipped.
                    if (param == null)
                        continue;
                    // Example: {"speed":{"value":"5"}} gives one Param named "speed"; a non-empty
                    // name inside the value wins over the key.
                    if (string.IsNullOrEmpty(param.name))
                        param.name = property.Name;
                    list.Add(param);
                }
            }
            return list;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteStartArray();
            foreach (var param in (List<Param>)value)
                serializer.Serialize(writer, param);
            writer.WriteEndArray();
        }
    }
}
