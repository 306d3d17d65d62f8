using System;
using System.Linq;
using System.Runtime.Serialization;
using GarraTix;
using Newtonsoft.Json.Serialization;
using Polenter.Serialization;
using ZennoDor.Classes;

namespace ZennoDor.SchemeStorage
{
    /// <summary>
    /// Reads back only the types the program's own files hold: those of the core (GarraTix) and of the assemblies built
    /// on it (the program, its parts and plug-ins), plain values (structs, enums, strings), and arrays and collections of
    /// these. Any other type that a file names (a scheme, a pasted route, an imported settings file) is refused. Names are
    /// written as before: as AgTypeNameConverter writes them for SharpSerializer, as Json.NET's default binder for JSON.
    /// </summary>
    public class OwnTypesBinder : AgTypeNameConverter, ISerializationBinder
    {
        private static readonly string CoreName = typeof(AutoGRAPHSettings).Assembly.GetName().Name;

        private readonly DefaultSerializationBinder json = new DefaultSerializationBinder();

        public OwnTypesBinder() : base(false, false, false)
        {
        }

        /// <summary>The program's XML settings (GlobalSettings.getSerializerXmlSettings) reading through this binder.</summary>
        public static SharpSerializerXmlSettings XmlSettings()
        {
            var settings = GlobalSettings.getSerializerXmlSettings();
            settings.AdvancedSettings.TypeNameConverter = new OwnTypesBinder();
            return settings;
        }

        public override Type ConvertToType(string typeName) => Admit(base.ConvertToType(typeName), typeName);

        Type ISerializationBinder.BindToType(string assemblyName, string typeName) => Admit(json.BindToType(assemblyName, typeName), typeName);

        void ISerializationBinder.BindToName(Type serializedType, out string assemblyName, out string typeName) =>
            json.BindToName(serializedType, out assemblyName, out typeName);

        private static Type Admit(Type type, string typeName)
        {
            if (type != null && !IsOwn(type))
                throw new SerializationException("The type " + typeName + " is not one the program's files hold");
            return type;
        }

        private static bool IsOwn(Type type)
        {
            if (type.HasElementType)
                return IsOwn(type.GetElementType());
            if (type.IsGenericType && !type.GetGenericArguments().All(IsOwn))
                return false;
            if (type.IsValueType || type == typeof(string) || type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections")
                return true;
            return type.Assembly.GetName().Name == CoreName || type.Assembly.GetReferencedAssemblies().Any(a => a.Name == CoreName);
        }
    }
}
