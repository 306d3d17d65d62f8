// Stand-in for MsgPack.Cli, which NuGet does not serve here: writes and reads the MessagePack
// format (nil, bool, int, float, str, bin, array, map) on a stream.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace MsgPack
{
    internal sealed class Packer
    {
        private readonly Stream stream;

        public Packer(Stream stream)
        {
            this.stream = stream;
        }

        public void PackNull() => stream.WriteByte(0xc0);

        public void Pack(bool value) => stream.WriteByte(value ? (byte)0xc3 : (byte)0xc2);

        public void Pack(long value)
        {
            if (value >= 0)
                Pack((ulong)value);
            else if (value >= -32)
                stream.WriteByte((byte)(sbyte)value);
            else if (value >= sbyte.MinValue)
                Write(0xd0, (ulong)value, 1);
            else if (value >= short.MinValue)
                Write(0xd1, (ulong)value, 2);
            else if (value >= int.MinValue)
                Write(0xd2, (ulong)value, 4);
            else
                Write(0xd3, (ulong)value, 8);
        }

        public void Pack(ulong value)
        {
            if (value < 0x80)
                stream.WriteByte((byte)value);
            else if (value <= byte.MaxValue)
                Write(0xcc, value, 1);
            else if (value <= ushort.MaxValue)
                Write(0xcd, value, 2);
            else if (value <= uint.MaxValue)
                Write(0xce, value, 4);
            else
                Write(0xcf, value, 8);
        }

        public void Pack(float value) => Write(0xca, (uint)BitConverter.ToInt32(BitConverter.GetBytes(value), 0), 4);

        public void Pack(double value) => Write(0xcb, (ulong)BitConverter.DoubleToInt64Bits(value), 8);

        public void Pack(string value)
        {
            var bytes = Encoding.UTF8.GetBytes(value);
            if (bytes.Length < 32)
                stream.WriteByte((byte)(0xa0 | bytes.Length));
            else
                WriteLength(bytes.Length, 0xd9, 0xda, 0xdb);
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Pack(byte[] value)
        {
            WriteLength(value.Length, 0xc4, 0xc5, 0xc6);
            stream.Write(value, 0, value.Length);
        }

        public void PackArrayHeader(int count)
        {
            if (count < 16)
                stream.WriteByte((byte)(0x90 | count));
            else
                WriteLength(count, 0, 0xdc, 0xdd);
        }

        public void PackMapHeader(int count)
        {
            if (count < 16)
                stream.WriteByte((byte)(0x80 | count));
            else
                WriteLength(count, 0, 0xde, 0xdf);
        }

        private void WriteLength(int length, byte code8, byte code16, byte code32)
        {
            if (code8 != 0 && length <= byte.MaxValue)
                Write(code8, (ulong)length, 1);
            else if (length <= ushort.MaxValue)
                Write(code16, (ulong)length, 2);
            else
                Write(code32, (ulong)length, 4);
        }

        private void Write(byte code, ulong value, int size)
        {
            stream.WriteByte(code);
            for (var i = size - 1; i >= 0; i--)
                stream.WriteByte((byte)(value >> (8 * i)));
        }
    }

    /// <summary>
    /// Reads one value: null, bool, long, ulong (above long), float, double, string, byte[],
    /// object[] for an array and KeyValuePair&lt;object, object&gt;[] for a map.
    /// </summary>
    internal sealed class Unpacker
    {
        private readonly Stream stream;

        public Unpacker(Stream stream)
        {
            this.stream = stream;
        }

        public object Read()
        {
            var code = ReadByte();
            if (code < 0x80)
                return (long)code;
            if (code >= 0xe0)
                return (long)(sbyte)code;
            if (code < 0x90)
                return ReadMap(code & 0x0f);
            if (code < 0xa0)
                return ReadArray(code & 0x0f);
            if (code < 0xc0)
                return ReadString(code & 0x1f);
            switch (code)
            {
                case 0xc0: return null;
                case 0xc2: return false;
                case 0xc3: return true;
                case 0xc4: return ReadBytes((int)ReadUInt(1));
                case 0xc5: return ReadBytes((int)ReadUInt(2));
                case 0xc6: return ReadBytes((int)ReadUInt(4));
                case 0xca: return BitConverter.ToSingle(BitConverter.GetBytes((uint)ReadUInt(4)), 0);
                case 0xcb: return BitConverter.Int64BitsToDouble((long)ReadUInt(8));
                case 0xcc: return (long)ReadUInt(1);
                case 0xcd: return (long)ReadUInt(2);
                case 0xce: return (long)ReadUInt(4);
                case 0xcf:
                    var value = ReadUInt(8);
                    return value <= long.MaxValue ? (object)(long)value : value;
                case 0xd0: return (long)(sbyte)ReadUInt(1);
                case 0xd1: return (long)(short)ReadUInt(2);
                case 0xd2: return (long)(int)ReadUInt(4);
                case 0xd3: return (long)ReadUInt(8);
                case 0xd9: return ReadString((int)ReadUInt(1));
                case 0xda: return ReadString((int)ReadUInt(2));
                case 0xdb: return ReadString((int)ReadUInt(4));
                case 0xdc: return ReadArray((int)ReadUInt(2));
                case 0xdd: return ReadArray((int)ReadUInt(4));
                case 0xde: return ReadMap((int)ReadUInt(2));
                case 0xdf: return ReadMap((int)ReadUInt(4));
                default: throw new SerializationException("Unsupported MessagePack code 0x" + code.ToString("x2"));
            }
        }

        private object[] ReadArray(int count)
        {
            var items = new object[count];
            for (var i = 0; i < count; i++)
                items[i] = Read();
            return items;
        }

        private KeyValuePair<object, object>[] ReadMap(int count)
        {
            var entries = new KeyValuePair<object, object>[count];
            for (var i = 0; i < count; i++)
            {
                var key = Read();
                entries[i] = new KeyValuePair<object, object>(key, Read());
            }
            return entries;
        }

        private string ReadString(int length) => Encoding.UTF8.GetString(ReadBytes(length));

        private ulong ReadUInt(int size)
        {
            ulong value = 0;
            for (var i = 0; i < size; i++)
                value = (value << 8) | ReadByte();
            return value;
        }

        private byte ReadByte()
        {
            var value = stream.ReadByte();
            if (value < 0)
                throw new SerializationException("Unexpected end of MessagePack data.");
            return (byte)value;
        }

        private byte[] ReadBytes(int length)
        {
            var bytes = new byte[length];
            var read = 0;
            while (read < length)
            {
                var n = stream.Read(bytes, read, length - read);
                if (n <= 0)
                    throw new SerializationException("Unexpected end of MessagePack data.");
                read += n;
            }
            return bytes;
        }
    }
}
