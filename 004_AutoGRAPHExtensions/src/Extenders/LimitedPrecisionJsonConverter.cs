/*
 * Newtonsoft.Json converter for doubles. It rounds each value to a fixed number of decimal places
 * on write and converts it back unchanged on read.
 */
using System;
using Newtonsoft.Json;

namespace AutoGRAPH.Extensions.Extenders
{
    public class LimitedPrecisionJsonConverter : JsonConverter<double>
    {
        private readonly int doublePrecision;

        public LimitedPrecisionJsonConverter(int doublePrecision = 7)
        {
            // A negative precision is clamped to 0, because Math.Round rejects negative digit
            // counts.
            this.doublePrecision = Math.Max(0, doublePrecision);
        }

        public override void WriteJson(JsonWriter writer, double value, JsonSerializer serializer)
        {
            // With the default 7 digits, 1.23456789 is written as 1.2345679.
            writer.WriteValue(Math.Round(value, doublePrecision));
        }

        public override double ReadJson(JsonReader reader, Type objectType, double existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // A JSON null keeps the existing value instead of failing.
            if (reader.Value == null)
                return existingValue;
            return (double)Convert.ChangeType(reader.Value, objectType);
        }
    }
}
