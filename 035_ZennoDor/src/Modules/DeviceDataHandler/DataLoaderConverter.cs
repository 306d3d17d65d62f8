using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

namespace DataLoader
{
    /// <summary>
    /// The .NET type of a value from the name of its return type (GarraTix.ReturnType's names: "Double",
    /// "ReturnAsDouble4", "NumberI32", "rDateTime", ...).
    /// </summary>
    internal static class Converter
    {
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { "Bool", typeof(bool) }, { "Boolean", typeof(bool) },
            { "Byte", typeof(byte) },
            { "Short", typeof(short) }, { "Int16", typeof(short) },
            { "Int", typeof(int) }, { "Integer", typeof(int) }, { "Int32", typeof(int) }, { "I32", typeof(int) },
            { "UInt", typeof(uint) }, { "U32", typeof(uint) }, { "DWord", typeof(uint) },
            { "Long", typeof(long) }, { "Int64", typeof(long) }, { "I64", typeof(long) },
            { "Single", typeof(float) }, { "Float", typeof(float) },
            { "Double", typeof(double) }, { "Dbl", typeof(double) },
            { "Decimal", typeof(decimal) },
            { "DateTime", typeof(DateTime) }, { "Date", typeof(DateTime) },
            { "TimeSpan", typeof(TimeSpan) }, { "Time", typeof(TimeSpan) },
            { "Guid", typeof(Guid) },
            { "String", typeof(string) },
            { "Image", typeof(Image) },
        };

        public static Type StringToType(string name)
        {
            if (string.IsNullOrEmpty(name))
                return typeof(object);
            if (types.TryGetValue(name, out Type type))
                return type;
            // the prefixes and the trailing precision of the return types' names: ReturnAsDouble4, NumberI32, rtFloat, rDateTime
            string bare = Regex.Replace(name, "^(ReturnAs|Number|rt|r)|[0-9]+$", string.Empty);
            if (bare != name && types.TryGetValue(bare, out type))
                return type;
            return typeof(object);
        }
    }
}
