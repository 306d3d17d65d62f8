using System;
using System.Linq;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Newtonsoft.Json;

namespace EntityFramework.Extensions
{
    /// <summary>
    /// Dates read from this column are given this kind; they are written as they are.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ConvertKindAttribute : Attribute
    {
        public readonly DateTimeKind Kind;

        public ConvertKindAttribute(DateTimeKind kind)
        {
            Kind = kind;
        }
    }

    /// <summary>
    /// The property is stored as JSON text. With the wrapper the value is kept in an outer object
    /// ({"Value":...}); without it the column holds the value's own JSON.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ConvertJsonAttribute : Attribute
    {
        public readonly bool WithWrapper;

        public ConvertJsonAttribute(bool withWrapper = true)
        {
            WithWrapper = withWrapper;
        }
    }

    /// <summary>
    /// A double property stored in a decimal (numeric) column.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ConvertFromDecimalAttribute : Attribute
    {
    }

    public static class Convert_Extensions
    {
        private class JsonWrapper<T>
        {
            public T Value { get; set; }
        }

        /// <summary>
        /// Gives every mapped property that carries ConvertKind, ConvertJson or ConvertFromDecimal
        /// its value converter. Call it at the end of OnModelCreating.
        /// </summary>
        public static ModelBuilder ApplyAttributeConversions(this ModelBuilder b)
        {
            foreach (var entityType in b.Model.GetEntityTypes().ToArray())
            {
                var clrType = entityType.ClrType;
                if (clrType == null)
                    continue;
                foreach (var prop in clrType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    // A property of a mapped base class is configured on that class.
                    if (entityType.BaseType?.ClrType?.GetProperty(prop.Name) != null)
                        continue;
                    var converter = converterFor(prop);
                    if (converter != null)
                        b.Entity(clrType).Property(prop.PropertyType, prop.Name).HasConversion(converter);
                }
            }
            return b;
        }

        private static ValueConverter converterFor(PropertyInfo prop)
        {
            var type = prop.PropertyType;
            if (prop.GetCustomAttribute<ConvertKindAttribute>() is ConvertKindAttribute kind)
            {
                var k = kind.Kind;
                if (type == typeof(DateTime))
                    return new ValueConverter<DateTime, DateTime>(v => v, v => DateTime.SpecifyKind(v, k));
                if (type == typeof(DateTime?))
                    return new ValueConverter<DateTime?, DateTime?>(v => v, v => v.HasValue ? DateTime.SpecifyKind(v.Value, k) : v);
            }
            if (prop.GetCustomAttribute<ConvertFromDecimalAttribute>() != null)
            {
                if (type == typeof(double))
                    return new ValueConverter<double, decimal>(v => (decimal)v, v => (double)v);
                if (type == typeof(double?))
                    return new ValueConverter<double?, decimal?>(v => (decimal?)v, v => (double?)v);
            }
            if (prop.GetCustomAttribute<ConvertJsonAttribute>() is ConvertJsonAttribute json)
            {
                var method = typeof(Convert_Extensions).GetMethod(json.WithWrapper ? nameof(jsonWrapped) : nameof(jsonPlain), BindingFlags.NonPublic | BindingFlags.Static);
                return (ValueConverter)method.MakeGenericMethod(type).Invoke(null, null);
            }
            return null;
        }

        private static ValueConverter jsonPlain<T>()
        {
            return new ValueConverter<T, string>(
                v => JsonConvert.SerializeObject(v),
                v => JsonConvert.DeserializeObject<T>(v));
        }

        private static ValueConverter jsonWrapped<T>()
        {
            return new ValueConverter<T, string>(
                v => JsonConvert.SerializeObject(new JsonWrapper<T> { Value = v }),
                v => v == null ? default(T) : JsonConvert.DeserializeObject<JsonWrapper<T>>(v).Value);
        }
    }
}
