using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ServerProtocol.Universal.Version5.Converters
{
    /// <summary>
    /// Dates in ISO form, read and written as UTC.
    /// </summary>
    internal class UtcDateTimeConverter : IsoDateTimeConverter
    {
        public UtcDateTimeConverter()
        {
            DateTimeStyles = DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value is DateTime date)
                value = date.ToUniversalTime();
            base.WriteJson(writer, value, serializer);
        }
    }

    /// <summary>
    /// A time span as a whole number of seconds.
    /// </summary>
    internal class IntTimeSpanJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(TimeSpan) || objectType == typeof(TimeSpan?);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return objectType == typeof(TimeSpan?) ? null : TimeSpan.Zero;
            return TimeSpan.FromSeconds(Convert.ToInt64(reader.Value, CultureInfo.InvariantCulture));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue((long)((TimeSpan)value).TotalSeconds);
        }
    }

    /// <summary>
    /// A list of device serial numbers as a JSON array of numbers; null reads as an empty list.
    /// </summary>
    internal class TransferDevicesConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(IEnumerable<int>).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return new List<int>(0);
            return serializer.Deserialize<List<int>>(reader) ?? new List<int>(0);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteStartArray();
            foreach (int serial in (IEnumerable<int>)value ?? Enumerable.Empty<int>())
                writer.WriteValue(serial);
            writer.WriteEndArray();
        }
    }
}
