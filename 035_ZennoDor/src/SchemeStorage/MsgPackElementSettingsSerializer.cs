/*
 * Adapts an injected MessagePack serializer for settings arrays to the element settings serializer
 * interface. Writing packs the whole array into a byte buffer and copies it to the stream, while
 * reading unpacks directly from the stream.
 */
using System;
using System.IO;
using GarraTix;
using MsgPack.Serialization;
using Polenter.Serialization.Advanced;

namespace ZennoDor.SchemeStorage
{
    public class MsgPackElementSettingsSerializer : IElementSettingsSerializer
    {
        private readonly MessagePackSerializer<AutoGRAPHSettings[]> MessageSerializer;

        public MsgPackElementSettingsSerializer(MsgPack.Serialization.MessagePackSerializer<AutoGRAPHSettings[]> serializer)
        {
            if (serializer == null)
            {
                throw new ArgumentNullException("MessagePackSerializer<AutoGRAPHSettings[]> cannot be null.");
            }

            MessageSerializer = serializer;
        }

        public void Serialize(Stream stream, AutoGRAPHSettings[] settings)
        {
            // The array is packed fully in memory before anything is written, and the data goes at
            // the stream's current position; the stream is left open and unflushed.
            var bytes = MessageSerializer.PackSingleObject(settings);
            stream.Write(bytes, 0, bytes.Length);
        }

        public AutoGRAPHSettings[] Deserialize(Stream stream)
        {
            // Reading starts at the stream's current position, so the caller must position it
            // where Serialize wrote.
            return MessageSerializer.Unpack(stream);
        }
    }
}
