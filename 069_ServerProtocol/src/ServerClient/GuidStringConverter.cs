/*
 * Writes a Guid as its string form. Because CanRead is false, Json.NET never calls ReadJson and
 * deserializes Guid values without this converter.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ServerClient
{
    internal class GuidStringConverter : JsonConverter
    {
        public override bool CanRead
        {  
            get
            {
                return false;
            }
        }

        public override bool CanWrite
        {   
            get
            {
                return true;
            }
        }
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Guid.ToString gives the hyphenated "D" format, which the JToken then writes as a
            // JSON string.
            var text = value.ToString();
            var token = JToken.FromObject(text);
            token.WriteTo(writer);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Parses existingValue, not the reader's current token; null or any text that is not a
            // valid Guid yields Guid.Empty instead of throwing.
            var value = (string)existingValue;
            Guid result;

            if (Guid.TryParse(value, out result))
            {
                return result;
            }


            return Guid.Empty;
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Guid);
        }
    }
}
