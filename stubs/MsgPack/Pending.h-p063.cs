// Stand-in (MsgPack.Cli): the asynchronous packing that 063's DBExport calls, over the serializer's PackSingleObject.
using System.Threading.Tasks;
using MsgPack.Serialization;

namespace MsgPack
{
    public static class MessagePackSerializerAsyncExtensions
    {
        public static Task<byte[]> PackSingleObjectAsync<T>(this MessagePackSerializer<T> serializer, T objectTree)
            => Task.Run(() => serializer.PackSingleObject(objectTree));
    }
}
