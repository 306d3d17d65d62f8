/*
 * Reads and writes DateTime values as ISO text in the Literal.FormatDateTimeIso pattern and turns
 * them into UTC in both directions, before writing and after parsing.
 */
using System;
using Newtonsoft.Json.Converters;

using Newtonsoft.Json;
using ServerProtocol;

namespace ServerClient
{
    internal class LocalIsoDateTimeConverter : IsoDateTimeConverter
    {
        public LocalIsoDateTimeConverter()
        {
            DateTimeFormat = Literal.FormatDateTimeIso;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var dto = (DateTime)value;
            // ToUniversalTime treats an Unspecified Kind as local time, so such a value is shifted
            // by the local offset before it is written.
            base.WriteJson(writer, dto.ToUniversalTime(), serializer);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A value parsed as UTC stays as it is; one parsed as Local or Unspecified is shifted
            // by the local offset.
            return ((DateTime)base.ReadJson(reader, objectType, existingValue, serializer)).ToUniversalTime();
        }
    }
}
