// Stand-in for SharpSerializer (Polenter.Serialization), which NuGet does not serve here:
// the settings the code sets on its serializers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Polenter.Serialization.Advanced;
using Polenter.Serialization.Advanced.Serializing;
using Polenter.Serialization.Core;

namespace Polenter.Serialization
{
    /// <summary>Members carrying this attribute are not serialized.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ExcludeFromSerializationAttribute : Attribute
    {
    }

    public sealed class SharpSerializerXmlSettings : SharpSerializerSettings<AdvancedSharpSerializerXmlSettings>
    {
        public CultureInfo Culture { get; set; } = CultureInfo.InvariantCulture;
        public Encoding Encoding { get; set; } = Encoding.UTF8;
    }

    public sealed class SharpSerializerBinarySettings : SharpSerializerSettings<AdvancedSharpSerializerBinarySettings>
    {
        public Encoding Encoding { get; set; } = Encoding.UTF8;
    }
}

namespace Polenter.Serialization.Core
{
    public abstract class SharpSerializerSettings<T> where T : AdvancedSharpSerializerSettings, new()
    {
        public T AdvancedSettings { get; set; } = new T();
        public bool IncludeAssemblyVersionInTypeName { get; set; } = true;
        public bool IncludeCultureInTypeName { get; set; } = true;
        public bool IncludePublicKeyTokenInTypeName { get; set; } = true;

        internal ITypeNameConverter GetTypeNameConverter() =>
            AdvancedSettings?.TypeNameConverter ?? new TypeNameConverter(IncludeAssemblyVersionInTypeName, IncludeCultureInTypeName, IncludePublicKeyTokenInTypeName);

        internal IList<Type> GetAttributesToIgnore() =>
            AdvancedSettings?.AttributesToIgnore ?? new List<Type> { typeof(ExcludeFromSerializationAttribute) };
    }
}

namespace Polenter.Serialization.Advanced
{
    public abstract class AdvancedSharpSerializerSettings
    {
        /// <summary>Writes and reads type names; null: a <see cref="Advanced.TypeNameConverter"/> made from the Include* flags.</summary>
        public ITypeNameConverter TypeNameConverter { get; set; }

        /// <summary>Properties carrying one of these attributes are left out.</summary>
        public IList<Type> AttributesToIgnore { get; set; } = new List<Type> { typeof(ExcludeFromSerializationAttribute) };
    }

    public sealed class AdvancedSharpSerializerXmlSettings : AdvancedSharpSerializerSettings
    {
    }

    public sealed class AdvancedSharpSerializerBinarySettings : AdvancedSharpSerializerSettings
    {
    }

    /// <summary>
    /// Type names as "Namespace.Type, Assembly" with version, culture and public key token as asked;
    /// generic arguments and array elements written the same way.
    /// </summary>
    public class TypeNameConverter : ITypeNameConverter
    {
        public TypeNameConverter(bool includeAssemblyVersion, bool includeCulture, bool includePublicKeyToken)
        {
            IncludeAssemblyVersion = includeAssemblyVersion;
            IncludeCulture = includeCulture;
            IncludePublicKeyToken = includePublicKeyToken;
        }

        public bool IncludeAssemblyVersion { get; }
        public bool IncludeCulture { get; }
        public bool IncludePublicKeyToken { get; }

        public virtual string ConvertToTypeName(Type type)
        {
            if (type == null)
                return string.Empty;
            return GetName(type) + ", " + GetAssemblyName(type);
        }

        public virtual Type ConvertToType(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
                return null;
            return Type.GetType(typeName, FindAssembly, null, true);
        }

        private string GetName(Type type)
        {
            if (type.IsArray)
                return GetName(type.GetElementType()) + "[" + new string(',', type.GetArrayRank() - 1) + "]";
            if (type.IsGenericType && !type.IsGenericTypeDefinition)
            {
                var args = new List<string>();
                foreach (var arg in type.GetGenericArguments())
                    args.Add("[" + ConvertToTypeName(arg) + "]");
                return type.GetGenericTypeDefinition().FullName + "[" + string.Join(",", args) + "]";
            }
            return type.FullName;
        }

        private string GetAssemblyName(Type type)
        {
            while (type.HasElementType)
                type = type.GetElementType();
            var name = type.Assembly.GetName();
            var result = name.Name;
            if (IncludeAssemblyVersion)
                result += ", Version=" + name.Version;
            if (IncludeCulture)
                result += ", Culture=" + (string.IsNullOrEmpty(name.CultureName) ? "neutral" : name.CultureName);
            if (IncludePublicKeyToken)
            {
                var token = name.GetPublicKeyToken();
                result += ", PublicKeyToken=" + (token == null || token.Length == 0 ? "null" : BitConverter.ToString(token).Replace("-", "").ToLowerInvariant());
            }
            return result;
        }

        /// <summary>An assembly already loaded (plug-ins loaded from a folder) before the loader's search.</summary>
        private static System.Reflection.Assembly FindAssembly(System.Reflection.AssemblyName name)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (string.Equals(assembly.GetName().Name, name.Name, StringComparison.OrdinalIgnoreCase))
                    return assembly;
            return System.Reflection.Assembly.Load(name);
        }
    }
}

namespace Polenter.Serialization.Advanced.Serializing
{
    /// <summary>Turns a type into the name stored with the data, and back.</summary>
    public interface ITypeNameConverter
    {
        string ConvertToTypeName(Type type);
        Type ConvertToType(string typeName);
    }
}
