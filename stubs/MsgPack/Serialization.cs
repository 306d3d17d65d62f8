// Stand-in for MsgPack.Cli, which NuGet does not serve here: the serializer API the code calls
// (contexts, serializers per type, member attributes).
using System;
using System.Collections.Concurrent;
using System.IO;

namespace MsgPack
{
    public enum PackerCompatibilityOptions
    {
        None = 0
    }
}

namespace MsgPack.Serialization
{
    /// <summary>How an object's members are written: as an array in member order, or as a map from member name to value.</summary>
    public enum SerializationMethod
    {
        Array,
        Map
    }

    /// <summary>How DateTime is written: Native keeps ticks and kind (DateTime.ToBinary), UnixEpoc milliseconds since 1970 UTC.</summary>
    public enum DateTimeConversionMethod
    {
        UnixEpoc,
        Native
    }

    public sealed class SerializerOptions
    {
        /// <summary>Kept for the callers; this serializer works by reflection only.</summary>
        public bool DisableRuntimeCodeGeneration { get; set; }
    }

    public sealed class SerializationContext
    {
        internal static readonly SerializationContext Default = new SerializationContext();

        private readonly ConcurrentDictionary<Type, object> serializers = new ConcurrentDictionary<Type, object>();

        public SerializationContext() : this(PackerCompatibilityOptions.None)
        {
        }

        /// <summary>The packer writes the full current format (str8, bin); None is the one option the code asks for.</summary>
        public SerializationContext(PackerCompatibilityOptions packerCompatibilityOptions)
        {
        }

        public SerializationMethod SerializationMethod { get; set; }
        public DateTimeConversionMethod DefaultDateTimeConversionMethod { get; set; }
        public SerializerOptions SerializerOptions { get; } = new SerializerOptions();

        public MessagePackSerializer<T> GetSerializer<T>() =>
            (MessagePackSerializer<T>)serializers.GetOrAdd(typeof(T), t => new MessagePackSerializer<T>(this));

        // the untyped form (004's WebStorage packs an object of any type)
        public MessagePackSerializer GetSerializer(Type type) =>
            (MessagePackSerializer)serializers.GetOrAdd(type, t => Activator.CreateInstance(typeof(MessagePackSerializer<>).MakeGenericType(t),
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new object[] { this }, null));
    }

    public abstract class MessagePackSerializer
    {
        /// <summary>Packs an object of the serializer's type.</summary>
        public void Pack(Stream stream, object objectTree) => PackObject(stream, objectTree);

        internal abstract void PackObject(Stream stream, object objectTree);

        public static MessagePackSerializer<T> Get<T>() => SerializationContext.Default.GetSerializer<T>();

        public static MessagePackSerializer<T> Get<T>(SerializationContext context) => (context ?? SerializationContext.Default).GetSerializer<T>();
    }

    public class MessagePackSerializer<T> : MessagePackSerializer
    {
        internal override void PackObject(Stream stream, object objectTree) => Pack(stream, (T)objectTree);

        internal MessagePackSerializer(SerializationContext context)
        {
            Context = context;
        }

        public SerializationContext Context { get; }

        public void Pack(Stream stream, T objectTree)
        {
            new ObjectPacker(Context, new Packer(stream)).Pack(objectTree, typeof(T), MemberTraits.None);
        }

        public T Unpack(Stream stream)
        {
            return (T)new ObjectUnpacker(Context).Bind(new Unpacker(stream).Read(), typeof(T), MemberTraits.None, null);
        }

        // 063's DBExport packs on a worker task
        public System.Threading.Tasks.Task<byte[]> PackSingleObjectAsync(T objectTree)
            => System.Threading.Tasks.Task.Run(() => PackSingleObject(objectTree));

        public byte[] PackSingleObject(T objectTree)
        {
            using (var stream = new MemoryStream())
            {
                Pack(stream, objectTree);
                return stream.ToArray();
            }
        }

        public T UnpackSingleObject(byte[] buffer)
        {
            using (var stream = new MemoryStream(buffer))
                return Unpack(stream);
        }
    }

    /// <summary>The member is not packed.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class MessagePackIgnoreAttribute : Attribute
    {
    }

    /// <summary>The member's value is packed with its runtime type name, so a base-typed or interface-typed member unpacks to the concrete type.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class MessagePackRuntimeTypeAttribute : Attribute
    {
    }

    /// <summary>Each item (dictionary value) of the collection member is packed with its runtime type name.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class MessagePackRuntimeCollectionItemTypeAttribute : Attribute
    {
    }

    /// <summary>Each key of the dictionary member is packed with its runtime type name.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class MessagePackRuntimeDictionaryKeyTypeAttribute : Attribute
    {
    }
}
