// Stand-in for SharpSerializer (Polenter.Serialization), which NuGet does not serve here:
// the object graph as a tree of nodes, built from objects and turned back into them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Polenter.Serialization.Advanced.Serializing;

namespace Polenter.SharpSerializer
{
    internal enum NodeKind : byte { Null, Simple, Complex, Collection, Dictionary, Array, Reference }

    /// <summary>One value: simple text, or the children (properties by name, items in order, dictionary keys and values by turns).</summary>
    internal sealed class Node
    {
        public NodeKind Kind;
        public string Name;
        public string TypeName;
        public string Value;
        public int Id;
        public readonly List<Node> Children = new List<Node>();
    }

    internal abstract class GraphBase
    {
        protected readonly ITypeNameConverter Converter;
        protected readonly IList<Type> AttributesToIgnore;
        protected readonly CultureInfo Culture;

        protected GraphBase(ITypeNameConverter converter, IList<Type> attributesToIgnore, CultureInfo culture)
        {
            Converter = converter;
            AttributesToIgnore = attributesToIgnore;
            Culture = culture ?? CultureInfo.InvariantCulture;
        }

        protected static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) ||
                type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(byte[]) || typeof(Type).IsAssignableFrom(type))
                return true;
            // Values without settable parts (Color, Font...) travel as the text of their TypeConverter.
            if (typeof(IEnumerable).IsAssignableFrom(type) || !type.IsValueType && type.GetConstructor(Type.EmptyTypes) != null)
                return false;
            return HasTextConverter(type);
        }

        private static bool HasTextConverter(Type type)
        {
            var converter = TypeDescriptor.GetConverter(type);
            return converter.GetType() != typeof(TypeConverter) && converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string));
        }

        protected static Type GetItemType(Type type)
        {
            var collection = type.GetInterfaces().Concat(new[] { type })
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ICollection<>));
            return collection?.GetGenericArguments()[0];
        }

        /// <summary>Properties of framework collections (List.Capacity...) are not part of the data.</summary>
        protected static bool IsFrameworkType(Type type) => type.Assembly == typeof(object).Assembly || type.Assembly == typeof(Uri).Assembly;

        protected static bool IsCollection(Type type) => typeof(IList).IsAssignableFrom(type) || GetItemType(type) != null;

        protected static void GetKeyValueTypes(Type type, out Type keyType, out Type valueType)
        {
            var dictionary = type.GetInterfaces().Concat(new[] { type })
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>));
            keyType = dictionary?.GetGenericArguments()[0] ?? typeof(object);
            valueType = dictionary?.GetGenericArguments()[1] ?? typeof(object);
        }

        /// <summary>Public instance properties with a getter and a setter (of any access), delegates aside; read-only ones only where they hold a list or dictionary to fill.</summary>
        protected IEnumerable<PropertyInfo> GetProperties(Type type)
        {
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0 || property.GetGetMethod() == null || typeof(Delegate).IsAssignableFrom(property.PropertyType))
                    continue;
                if (property.GetSetMethod(true) == null && (property.PropertyType.IsArray || !typeof(IDictionary).IsAssignableFrom(property.PropertyType) && !IsCollection(property.PropertyType)))
                    continue;
                if (AttributesToIgnore.Any(a => property.IsDefined(a, true)))
                    continue;
                yield return property;
            }
        }
    }

    /// <summary>Objects to nodes.</summary>
    internal sealed class GraphWriter : GraphBase
    {
        private readonly Dictionary<object, int> ids = new Dictionary<object, int>(new ReferenceComparer());

        public GraphWriter(ITypeNameConverter converter, IList<Type> attributesToIgnore, CultureInfo culture) : base(converter, attributesToIgnore, culture)
        {
        }

        public Node Write(string name, object value) => Write(name, value, typeof(object));

        private Node Write(string name, object value, Type declaredType)
        {
            var node = new Node { Name = name };
            if (value == null)
                return node;
            var type = value.GetType();
            if (type != (Nullable.GetUnderlyingType(declaredType) ?? declaredType))
                node.TypeName = Converter.ConvertToTypeName(type);
            if (IsSimple(type))
            {
                node.Kind = NodeKind.Simple;
                node.Value = ToText(value);
                return node;
            }
            if (!type.IsValueType)
            {
                if (ids.TryGetValue(value, out var id))
                {
                    node.Kind = NodeKind.Reference;
                    node.Value = id.ToString(CultureInfo.InvariantCulture);
                    return node;
                }
                node.Id = ids.Count + 1;
                ids.Add(value, node.Id);
            }
            if (type.IsArray)
            {
                if (type.GetArrayRank() != 1)
                    throw new NotSupportedException("Only one-dimensional arrays are serialized: " + type);
                node.Kind = NodeKind.Array;
                foreach (var item in (Array)value)
                    node.Children.Add(Write(null, item, type.GetElementType()));
            }
            else if (value is IDictionary dictionary)
            {
                node.Kind = NodeKind.Dictionary;
                GetKeyValueTypes(type, out var keyType, out var valueType);
                foreach (DictionaryEntry entry in dictionary)
                {
                    node.Children.Add(Write(null, entry.Key, keyType));
                    node.Children.Add(Write(null, entry.Value, valueType));
                }
            }
            else if (IsCollection(type))
            {
                node.Kind = NodeKind.Collection;
                foreach (var property in GetProperties(type).Where(p => !IsFrameworkType(p.DeclaringType)))
                    node.Children.Add(Write(property.Name, property.GetValue(value, null), property.PropertyType));
                var itemType = GetItemType(type) ?? typeof(object);
                foreach (var item in GetItems(value, itemType))
                    node.Children.Add(Write(null, item, itemType));
            }
            else
            {
                node.Kind = NodeKind.Complex;
                foreach (var property in GetProperties(type))
                    node.Children.Add(Write(property.Name, property.GetValue(value, null), property.PropertyType));
            }
            return node;
        }

        /// <summary>A list's items by index (its Count and indexer), other collections' by their enumerator.</summary>
        private static IEnumerable GetItems(object collection, Type itemType)
        {
            if (collection is IList list)
                return Enumerable.Range(0, list.Count).Select(i => list[i]);
            var genericList = typeof(IList<>).MakeGenericType(itemType);
            if (!genericList.IsInstanceOfType(collection))
                return (IEnumerable)collection;
            var count = (int)typeof(ICollection<>).MakeGenericType(itemType).GetProperty("Count").GetValue(collection, null);
            var indexer = genericList.GetProperty("Item");
            return Enumerable.Range(0, count).Select(i => indexer.GetValue(collection, new object[] { i }));
        }

        private string ToText(object value)
        {
            switch (value)
            {
                case string s: return s;
                case Enum e: return e.ToString();
                case DateTime d: return d.ToString("o", CultureInfo.InvariantCulture);
                case DateTimeOffset d: return d.ToString("o", CultureInfo.InvariantCulture);
                case TimeSpan t: return t.ToString("c", CultureInfo.InvariantCulture);
                case Guid g: return g.ToString("D");
                case byte[] b: return Convert.ToBase64String(b);
                case Type t: return Converter.ConvertToTypeName(t);
                case double d: return d.ToString("R", Culture);
                case float f: return f.ToString("R", Culture);
                case IConvertible c: return c.ToString(Culture);
                default: return TypeDescriptor.GetConverter(value.GetType()).ConvertToString(null, CultureInfo.InvariantCulture, value);
            }
        }

        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            bool IEqualityComparer<object>.Equals(object x, object y) => ReferenceEquals(x, y);
            int IEqualityComparer<object>.GetHashCode(object obj) => RuntimeHelpers.GetHashCode(obj);
        }
    }

    /// <summary>Nodes to objects.</summary>
    internal sealed class GraphReader : GraphBase
    {
        private readonly Dictionary<int, object> objects = new Dictionary<int, object>();

        public GraphReader(ITypeNameConverter converter, IList<Type> attributesToIgnore, CultureInfo culture) : base(converter, attributesToIgnore, culture)
        {
        }

        public object Read(Node node) => Read(node, typeof(object), null);

        private object Read(Node node, Type declaredType, object existing)
        {
            if (node.Kind == NodeKind.Null)
                return null;
            if (node.Kind == NodeKind.Reference)
                return objects[int.Parse(node.Value, CultureInfo.InvariantCulture)];
            var type = node.TypeName != null ? Converter.ConvertToType(node.TypeName) : declaredType;
            type = Nullable.GetUnderlyingType(type) ?? type;
            switch (node.Kind)
            {
                case NodeKind.Simple:
                    return FromText(node.Value, type);
                case NodeKind.Array:
                {
                    var elementType = type.GetElementType();
                    var array = Array.CreateInstance(elementType, node.Children.Count);
                    Register(node, array);
                    for (var i = 0; i < node.Children.Count; i++)
                        array.SetValue(Read(node.Children[i], elementType, null), i);
                    return array;
                }
                case NodeKind.Dictionary:
                {
                    var dictionary = (IDictionary)(existing ?? Create(type));
                    Register(node, dictionary);
                    dictionary.Clear();
                    GetKeyValueTypes(type, out var keyType, out var valueType);
                    for (var i = 0; i + 1 < node.Children.Count; i += 2)
                        dictionary[Read(node.Children[i], keyType, null)] = Read(node.Children[i + 1], valueType, null);
                    return dictionary;
                }
                case NodeKind.Collection:
                {
                    var collection = existing ?? Create(type);
                    Register(node, collection);
                    var itemType = GetItemType(type) ?? typeof(object);
                    var list = collection as IList;
                    var add = list == null ? typeof(ICollection<>).MakeGenericType(itemType).GetMethod("Add") : null;
                    if (list != null)
                        list.Clear();
                    else
                        typeof(ICollection<>).MakeGenericType(itemType).GetMethod("Clear").Invoke(collection, null);
                    ReadProperties(node, type, collection);
                    foreach (var child in node.Children.Where(c => c.Name == null))
                    {
                        var item = Read(child, itemType, null);
                        if (list != null)
                            list.Add(item);
                        else
                            add.Invoke(collection, new[] { item });
                    }
                    return collection;
                }
                case NodeKind.Complex:
                {
                    var result = existing ?? Create(type);
                    Register(node, result);
                    ReadProperties(node, type, result);
                    return result;
                }
                default:
                    throw new Exceptions.DeserializingException("Unknown node kind " + node.Kind);
            }
        }

        private void ReadProperties(Node node, Type type, object target)
        {
            var properties = GetProperties(type).ToDictionary(p => p.Name);
            foreach (var child in node.Children)
            {
                if (child.Name == null || !properties.TryGetValue(child.Name, out var property))
                    continue;
                if (property.GetSetMethod(true) != null)
                    property.SetValue(target, Read(child, property.PropertyType, null), null);
                else
                {
                    var current = property.GetValue(target, null);
                    if (current != null)
                        Read(child, property.PropertyType, current);
                }
            }
        }

        private void Register(Node node, object value)
        {
            if (node.Id != 0)
                objects[node.Id] = value;
        }

        private static object Create(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null) != null)
                return Activator.CreateInstance(type, true);
            return System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
        }

        private object FromText(string text, Type type)
        {
            if (type == typeof(string) || type == typeof(object))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(DateTime))
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (type == typeof(DateTimeOffset))
                return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (type == typeof(TimeSpan))
                return TimeSpan.ParseExact(text, "c", CultureInfo.InvariantCulture);
            if (type == typeof(Guid))
                return Guid.Parse(text);
            if (type == typeof(byte[]))
                return Convert.FromBase64String(text);
            if (typeof(Type).IsAssignableFrom(type))
                return Converter.ConvertToType(text);
            if (type == typeof(char))
                return text[0];
            if (typeof(IConvertible).IsAssignableFrom(type))
                return Convert.ChangeType(text, type, Culture);
            return TypeDescriptor.GetConverter(type).ConvertFromString(null, CultureInfo.InvariantCulture, text);
        }
    }
}
