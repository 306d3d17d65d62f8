/*
 * JSON helpers built on Newtonsoft.Json, plus a string truncation helper. The default ToJson and
 * the generic FromJson overloads reuse one serializer or deserializer per thread. The configurable
 * ToJson and the Type-based FromJson build fresh serializers on each call. An optional converter
 * writes doubles in plain decimal form instead of exponent notation.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Globalization;

namespace DBLayer
{
    public static class Json_Extenders
    {
        /// <summary>
        /// ThreadStatic gives each thread its own instance, so a serializer is never shared across
        /// threads. The fields are filled lazily because an inline initializer would run on only
        /// one thread.
        /// </summary>
        [ThreadStatic] private static JsonSerializer serializer;
        [ThreadStatic] private static JsonSerializer deserializer;

        [DebuggerStepThrough]
        public static string ToJson(this object obj)
        {
            // The cached serializer skips reference loops, omits null members, writes ISO dates
            // and writes no $type names.
            if (serializer == null)
                serializer = JsonSerializer.Create(new JsonSerializerSettings {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    NullValueHandling = NullValueHandling.Ignore,
                    DateFormatHandling = DateFormatHandling.IsoDateFormat,
                    TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
                    TypeNameHandling = TypeNameHandling.None
                });

            var sBuilder = new StringBuilder();
            using (var sWriter = new StringWriter(sBuilder))
            {
                serializer.Serialize(sWriter, obj);
                return sBuilder.ToString();
            }
        }

        [DebuggerStepThrough]
        public static string ToJson(this object obj, bool nullInclude, bool msDateFormat, bool useTypeNames, bool customDoubleSerializer = false)
        {
            // Each flag switches one setting against the defaults above: nullInclude writes nulls,
            // msDateFormat writes "/Date(...)/" dates, and useTypeNames adds $type to every
            // object.
            var settings = new JsonSerializerSettings {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                NullValueHandling = nullInclude ? NullValueHandling.Include : NullValueHandling.Ignore,
                DateFormatHandling = msDateFormat ? DateFormatHandling.MicrosoftDateFormat : DateFormatHandling.IsoDateFormat,
                TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
                TypeNameHandling = useTypeNames ? TypeNameHandling.All : TypeNameHandling.None
            };
            if (customDoubleSerializer)
            {
                // This replaces exponent output for doubles. For example, 1E-05 is written as
                // 0.00001.
                settings.Converters.Add(new DoubleWithoutExponentConverter());
            }

            var ser = JsonSerializer.Create(settings);
            var sBuilder = new StringBuilder();
            using (var sWriter = new StringWriter(sBuilder))
            {
                ser.Serialize(sWriter, obj);
                return sBuilder.ToString();
            }
        }

        /// <summary>
        /// Сконвертировать стрим json в выбранный тип.
        /// </summary>
        /// <typeparam name="T">объект с каким типом получается на выходе.</typeparam>
        public static T FromJson<T>(this Stream jsonStream)
        {
            if (deserializer == null)
                deserializer = JsonSerializer.Create(new JsonSerializerSettings());

            var reader = new StreamReader(jsonStream);
            // The stream is read from its current position using StreamReader's default encoding
            // detection.
            return deserializer.Deserialize<T>(new JsonTextReader(reader));
        }

        /// <summary>
        /// Сконвертировать json строку в выбранный тип
        /// </summary>
        /// <typeparam name="T">объект с каким типом получается на выходе.</typeparam>
        [DebuggerStepThrough]
        public static T FromJson<T>(this string content)
        {
            if (deserializer == null)
                deserializer = JsonSerializer.Create(new JsonSerializerSettings());

            return deserializer.Deserialize<T>(new JsonTextReader(new StringReader(content)));
        }
        [DebuggerStepThrough]
        public static T FromJson<T>(this string content, Func<T> valueIfCantConvert)
        {
            if (deserializer == null)
                deserializer = JsonSerializer.Create(new JsonSerializerSettings());

            try
            {
                // Any failure, including malformed JSON, returns the fallback. The fallback
                // factory is invoked only in that case.
                return deserializer.Deserialize<T>(new JsonTextReader(new StringReader(content)));
            }
            catch
            {
                return valueIfCantConvert();
            }

        }
        [DebuggerStepThrough]
        public static object FromJson(this string content, Type objectType)
        {
            // TypeNameHandling.All makes the deserializer honour $type entries in content when
            // choosing the types it creates.
            return JsonSerializer.Create(new JsonSerializerSettings
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
                TypeNameHandling = TypeNameHandling.All
            }).Deserialize(new JsonTextReader(new StringReader(content)), objectType);
        }

        /// <summary>
        /// Укоротить строку до <paramref name="maxLength"/>
        /// </summary>
        /// <param name="s"></param>
        /// <param name="maxLength">Длина до которой будет урезана строка</param>
        /// <returns></returns>
        public static string TrimTo(this string s, int maxLength = 256)
        {
            // s must not be null. For example, "abcdef".TrimTo(3) gives "abc", and strings at or
            // below maxLength are returned unchanged.
            return s.Length > maxLength ? s.Substring(0, maxLength) : s;
        }
    }

    internal class DoubleWithoutExponentConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // WriteRawValue emits the text unquoted. The pattern keeps up to 12 fractional digits
            // and always at least one integer digit, using '.' as the separator regardless of
            // culture.
            writer.WriteRawValue(((double)value).ToString("###########0.############", CultureInfo.InvariantCulture));
        }


        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return null; //не используется
        }

        public override bool CanConvert(Type objectType)
        {
            // Only non-nullable double is matched, so other numeric types keep the default
            // formatting.
            return objectType == typeof(double);
        }
    }
}
