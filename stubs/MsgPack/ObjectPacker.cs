// Stand-in for MsgPack.Cli, which NuGet does not serve here: turns object graphs into
// MessagePack values and back, by reflection over public properties and fields.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace MsgPack.Serialization
{
    [Flags]
    internal enum MemberTraits
    {
        None = 0,
        /// <summary>The value goes with its type name, as the array [type name, value].</summary>
        RuntimeType = 1,
        RuntimeItemType = 2,
        RuntimeKeyType = 4
    }

    internal sealed class Member
    {
        public string Name;
        public Type Type;
        public MemberTraits Traits;
        public Func<object, object> Get;
        /// <summary>Null for a read-only list or dictionary, which is filled in place.</summary>
        public Action<object, object> Set;

        private static readonly ConcurrentDictionary<Type, Member[]> cache = new ConcurrentDictionary<Type, Member[]>();

        /// <summary>Public read/write properties and fields (and read-only lists and dictionaries) without [MessagePackIgnore], by name; delegates are not data.</summary>
        public static Member[] Of(Type type) => cache.GetOrAdd(type, t =>
        {
            var members = new List<Member>();
            foreach (var property in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0 || property.GetGetMethod() == null || property.IsDefined(typeof(MessagePackIgnoreAttribute), true) ||
                    typeof(Delegate).IsAssignableFrom(property.PropertyType))
                    continue;
                var settable = property.GetSetMethod() != null;
                if (!settable && (property.PropertyType.IsArray || !Types.IsCollection(property.PropertyType) && !typeof(IDictionary).IsAssignableFrom(property.PropertyType)))
                    continue;
                members.Add(new Member
                {
                    Name = property.Name, Type = property.PropertyType, Traits = TraitsOf(property),
                    Get = o => property.GetValue(o, null), Set = settable ? (o, v) => property.SetValue(o, v, null) : (Action<object, object>)null
                });
            }
            foreach (var field in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.IsInitOnly || field.IsNotSerialized || field.IsDefined(typeof(MessagePackIgnoreAttribute), true) || typeof(Delegate).IsAssignableFrom(field.FieldType))
                    continue;
                members.Add(new Member { Name = field.Name, Type = field.FieldType, Traits = TraitsOf(field), Get = field.GetValue, Set = field.SetValue });
            }
            return members.OrderBy(m => m.Name, StringComparer.Ordinal).ToArray();
        });

        private static MemberTraits TraitsOf(MemberInfo member) =>
            (member.IsDefined(typeof(MessagePackRuntimeTypeAttribute), true) ? MemberTraits.RuntimeType : 0) |
            (member.IsDefined(typeof(MessagePackRuntimeCollectionItemTypeAttribute), true) ? MemberTraits.RuntimeItemType : 0) |
            (member.IsDefined(typeof(MessagePackRuntimeDictionaryKeyTypeAttribute), true) ? MemberTraits.RuntimeKeyType : 0);
    }

    internal static class Types
    {
        public static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>Slots of these declared types carry the value's type name.</summary>
        public static bool IsPolymorphic(Type type) => type == typeof(object) || type.IsInterface || type.IsAbstract && !type.IsArray;

        public static bool IsCollection(Type type) => typeof(IList).IsAssignableFrom(type) || GetItemType(type) != null;

        public static Type GetItemType(Type type)
        {
            if (type.IsArray)
                return type.GetElementType();
            var collection = type.GetInterfaces().Concat(new[] { type })
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ICollection<>));
            return collection?.GetGenericArguments()[0];
        }

        public static void GetKeyValueTypes(Type type, out Type keyType, out Type valueType)
        {
            var dictionary = type.GetInterfaces().Concat(new[] { type })
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>));
            keyType = dictionary?.GetGenericArguments()[0] ?? typeof(object);
            valueType = dictionary?.GetGenericArguments()[1] ?? typeof(object);
        }

        /// <summary>Values without settable parts (Color, Font...) travel as the text of their TypeConverter.</summary>
        public static bool HasTextForm(Type type)
        {
            if (typeof(IEnumerable).IsAssignableFrom(type) || !type.IsValueType && type.GetConstructor(Type.EmptyTypes) != null)
                return false;
            var converter = TypeDescriptor.GetConverter(type);
            return converter.GetType() != typeof(TypeConverter) && converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string));
        }

        /// <summary>"Namespace.Type, Assembly", generic arguments named the same way; no version, so data outlives rebuilds.</summary>
        public static string GetName(Type type)
        {
            var root = type;
            while (root.HasElementType)
                root = root.GetElementType();
            return GetFullName(type) + ", " + root.Assembly.GetName().Name;
        }

        private static string GetFullName(Type type)
        {
            if (type.IsArray)
                return GetFullName(type.GetElementType()) + "[" + new string(',', type.GetArrayRank() - 1) + "]";
            if (type.IsGenericType && !type.IsGenericTypeDefinition)
                return type.GetGenericTypeDefinition().FullName + "[" + string.Join(",", type.GetGenericArguments().Select(a => "[" + GetName(a) + "]")) + "]";
            return type.FullName;
        }

        public static Type Resolve(string name) => Type.GetType(name, FindAssembly, null, true);

        private static Assembly FindAssembly(AssemblyName name) =>
            AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => string.Equals(a.GetName().Name, name.Name, StringComparison.OrdinalIgnoreCase)) ?? Assembly.Load(name);

        public static object Create(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return FormatterServices.GetUninitializedObject(type);
        }
    }

    internal sealed class ObjectPacker
    {
        private readonly SerializationContext context;
        private readonly Packer packer;

        public ObjectPacker(SerializationContext context, Packer packer)
        {
            this.context = context;
            this.packer = packer;
        }

        public void Pack(object value, Type declaredType, MemberTraits traits)
        {
            if (value == null)
            {
                packer.PackNull();
                return;
            }
            if ((traits & MemberTraits.RuntimeType) != 0 || Types.IsPolymorphic(declaredType))
            {
                packer.PackArrayHeader(2);
                packer.Pack(Types.GetName(value.GetType()));
                PackValue(value, value.GetType(), traits);
            }
            else
                PackValue(value, Nullable.GetUnderlyingType(declaredType) ?? declaredType, traits);
        }

        private void PackValue(object value, Type type, MemberTraits traits)
        {
            switch (value)
            {
                case string s: packer.Pack(s); return;
                case bool b: packer.Pack(b); return;
                case Enum e: packer.Pack(e.ToString()); return;
                case char c: packer.Pack((long)c); return;
                case sbyte _: case short _: case int _: case long _: packer.Pack(Convert.ToInt64(value)); return;
                case byte _: case ushort _: case uint _: case ulong _: packer.Pack(Convert.ToUInt64(value)); return;
                case float f: packer.Pack(f); return;
                case double d: packer.Pack(d); return;
                case decimal m: packer.Pack(m.ToString(CultureInfo.InvariantCulture)); return;
                case DateTime t:
                    if (context.DefaultDateTimeConversionMethod == DateTimeConversionMethod.Native)
                        packer.Pack(t.ToBinary());
                    else
                        packer.Pack((long)(t.ToUniversalTime() - Types.Epoch).TotalMilliseconds);
                    return;
                case DateTimeOffset o:
                    packer.PackArrayHeader(2);
                    packer.Pack(o.Ticks);
                    packer.Pack(o.Offset.Ticks);
                    return;
                case TimeSpan t: packer.Pack(t.Ticks); return;
                case Guid g: packer.Pack(g.ToByteArray()); return;
                case byte[] bytes: packer.Pack(bytes); return;
                case Type t: packer.Pack(Types.GetName(t)); return;
            }
            var itemTraits = (traits & MemberTraits.RuntimeItemType) != 0 ? MemberTraits.RuntimeType : MemberTraits.None;
            if (value is IDictionary dictionary)
            {
                Types.GetKeyValueTypes(type, out var keyType, out var valueType);
                var keyTraits = (traits & MemberTraits.RuntimeKeyType) != 0 ? MemberTraits.RuntimeType : MemberTraits.None;
                packer.PackMapHeader(dictionary.Count);
                foreach (DictionaryEntry entry in dictionary)
                {
                    Pack(entry.Key, keyType, keyTraits);
                    Pack(entry.Value, valueType, itemTraits);
                }
            }
            else if (type.IsArray || Types.IsCollection(type))
            {
                var itemType = Types.GetItemType(type) ?? typeof(object);
                var items = ((IEnumerable)value).Cast<object>().ToList();
                packer.PackArrayHeader(items.Count);
                foreach (var item in items)
                    Pack(item, itemType, itemTraits);
            }
            else if (Types.HasTextForm(type))
                packer.Pack(TypeDescriptor.GetConverter(type).ConvertToInvariantString(value));
            else
            {
                var members = Member.Of(type);
                if (context.SerializationMethod == SerializationMethod.Map)
                    packer.PackMapHeader(members.Length);
                else
                    packer.PackArrayHeader(members.Length);
                foreach (var member in members)
                {
                    if (context.SerializationMethod == SerializationMethod.Map)
                        packer.Pack(member.Name);
                    Pack(member.Get(value), member.Type, member.Traits);
                }
            }
        }
    }

    internal sealed class ObjectUnpacker
    {
        private readonly SerializationContext context;

        public ObjectUnpacker(SerializationContext context)
        {
            this.context = context;
        }

        public object Bind(object raw, Type declaredType, MemberTraits traits, object existing)
        {
            if (raw == null)
                return declaredType.IsValueType && Nullable.GetUnderlyingType(declaredType) == null ? Activator.CreateInstance(declaredType) : null;
            if ((traits & MemberTraits.RuntimeType) != 0 || Types.IsPolymorphic(declaredType))
            {
                var pair = raw as object[];
                if (pair == null || pair.Length != 2 || !(pair[0] is string typeName))
                    throw new SerializationException("Expected [type name, value] for a value of " + declaredType);
                return BindValue(pair[1], Types.Resolve(typeName), traits, existing);
            }
            return BindValue(raw, Nullable.GetUnderlyingType(declaredType) ?? declaredType, traits, existing);
        }

        private object BindValue(object raw, Type type, MemberTraits traits, object existing)
        {
            if (raw == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(string) || type == typeof(bool) || type == typeof(byte[]))
                return raw;
            if (type.IsEnum)
                return raw is string name ? Enum.Parse(type, name) : Enum.ToObject(type, raw);
            if (type == typeof(char))
                return (char)Convert.ToInt64(raw);
            if (type.IsPrimitive)
                return Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
            if (type == typeof(decimal))
                return decimal.Parse((string)raw, CultureInfo.InvariantCulture);
            if (type == typeof(DateTime))
                return context.DefaultDateTimeConversionMethod == DateTimeConversionMethod.Native
                    ? DateTime.FromBinary(Convert.ToInt64(raw))
                    : Types.Epoch.AddMilliseconds(Convert.ToInt64(raw));
            if (type == typeof(DateTimeOffset))
            {
                var parts = (object[])raw;
                return new DateTimeOffset(Convert.ToInt64(parts[0]), new TimeSpan(Convert.ToInt64(parts[1])));
            }
            if (type == typeof(TimeSpan))
                return new TimeSpan(Convert.ToInt64(raw));
            if (type == typeof(Guid))
                return new Guid((byte[])raw);
            if (typeof(Type).IsAssignableFrom(type))
                return Types.Resolve((string)raw);
            var itemTraits = (traits & MemberTraits.RuntimeItemType) != 0 ? MemberTraits.RuntimeType : MemberTraits.None;
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                Types.GetKeyValueTypes(type, out var keyType, out var valueType);
                var keyTraits = (traits & MemberTraits.RuntimeKeyType) != 0 ? MemberTraits.RuntimeType : MemberTraits.None;
                var dictionary = (IDictionary)(existing ?? Types.Create(type));
                dictionary.Clear();
                foreach (var entry in (KeyValuePair<object, object>[])raw)
                    dictionary[Bind(entry.Key, keyType, keyTraits, null)] = Bind(entry.Value, valueType, itemTraits, null);
                return dictionary;
            }
            if (type.IsArray)
            {
                var items = (object[])raw;
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (var i = 0; i < items.Length; i++)
                    array.SetValue(Bind(items[i], type.GetElementType(), itemTraits, null), i);
                return array;
            }
            if (Types.IsCollection(type))
            {
                var itemType = Types.GetItemType(type) ?? typeof(object);
                var collection = existing ?? Types.Create(type);
                var list = collection as IList;
                var generic = typeof(ICollection<>).MakeGenericType(itemType);
                if (list != null)
                    list.Clear();
                else
                    generic.GetMethod("Clear").Invoke(collection, null);
                foreach (var item in (object[])raw)
                {
                    var value = Bind(item, itemType, itemTraits, null);
                    if (list != null)
                        list.Add(value);
                    else
                        generic.GetMethod("Add").Invoke(collection, new[] { value });
                }
                return collection;
            }
            if (Types.HasTextForm(type))
                return TypeDescriptor.GetConverter(type).ConvertFromInvariantString((string)raw);

            var result = existing ?? Types.Create(type);
            var members = Member.Of(type);
            if (raw is KeyValuePair<object, object>[] map)
            {
                foreach (var entry in map)
                {
                    var member = members.FirstOrDefault(m => m.Name == entry.Key as string);
                    if (member != null)
                        BindMember(result, member, entry.Value);
                }
            }
            else
            {
                var values = (object[])raw;
                for (var i = 0; i < values.Length && i < members.Length; i++)
                    BindMember(result, members[i], values[i]);
            }
            return result;
        }

        private void BindMember(object target, Member member, object raw)
        {
            if (member.Set != null)
                member.Set(target, Bind(raw, member.Type, member.Traits, null));
            else
            {
                var current = member.Get(target);
                if (current != null)
                    Bind(raw, member.Type, member.Traits, current);
            }
        }
    }
}
