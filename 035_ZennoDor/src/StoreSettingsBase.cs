/*
 * Writes and reads a store as an int settings type, an int key byte length, the key in UTF-16,
 * then the serializer's settings payload. Reading sets the subclass's own fields through its Key
 * setter.
 */
using System;
using System.IO;
using System.Text;
using ZennoDor.Extenders;
using ZennoDor.SchemeStorage;
using GarraTix;

namespace ZennoDor
{
    public abstract class StoreSettingsBase
    {
        public abstract String Key { get; set; }


        public AutoGRAPHSettings[] NewSettings { get; set; }

        protected StoreSettingsBase() { }

        protected StoreSettingsBase(IElementSettingsSerializer serializer, byte[] data)
        {
            // The memory stream is disposed once the settings are read.
            using(MemoryStream stream = new MemoryStream(data))
                InitializeFrom(serializer, stream);
        }

        protected StoreSettingsBase(IElementSettingsSerializer serializer, Stream stream)
        {
            InitializeFrom(serializer, stream);
        }

        private void InitializeFrom(IElementSettingsSerializer serializer, Stream stream)
        {
            // Skips the type marker that ToStream writes first, so the stream must sit at a
            // record's start.
            stream.Seek(sizeof(int), SeekOrigin.Current); // Найденный тип стора
            byte[] buf = new byte[sizeof(int)];
            if (stream.Read(buf, 0, buf.Length) < buf.Length)
                throw new Exception("Invalid format");

            // For key "ab", UTF-16 gives 4 bytes, so 4 is read here.
            int len = buf.GetIntsFromBytes()[0];
            buf = new byte[len];
            if (stream.Read(buf, 0, buf.Length) < buf.Length)
                throw new Exception("Invalid format");
            this.Key = Encoding.Unicode.GetString(buf);

            this.NewSettings = serializer.Deserialize(stream);
        }

        public MemoryStream ToStream(IElementSettingsSerializer serializer, SettingsType setType)
        {
            MemoryStream stream = new MemoryStream();

            byte[] temp = BitConverter.GetBytes((int)setType);
            stream.Write(temp, 0, temp.Length);

            var data = Encoding.Unicode.GetBytes(this.Key);
            temp = BitConverter.GetBytes(data.Length);
            stream.Write(temp, 0, temp.Length);
            stream.Write(data, 0, data.Length);

            serializer.Serialize(stream, this.NewSettings);

            // Returned positioned at its end, so callers must rewind before reading it back.
            return stream;
        }
    }
}
