/*
 * Extension methods that turn objects into bytes and back with SharpSerializer, keeping one
 * serializer per thread for each of two settings sets. The XLZ pair uses the XML settings and, by
 * default, passes the serialized bytes through pack and unpack. The XmlBinary pair uses the binary
 * settings with no compression. pack writes the original length as a 4-byte header in front of the
 * LZ4 output, and unpack reads that header to size its buffer, so unpack expects either pack
 * output or uncompressed data that starts with the UTF8 signature.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using ZennoDor.Classes;
using LZ4;
using Polenter.Serialization;

namespace Map.Extensions
{
	internal static class Extenders
	{
		/// <summary>
		/// ThreadStatic gives each thread its own serializer, which starts as null on every thread;
		/// that is why both XLZ methods create it lazily.
		/// </summary>
		[ThreadStatic]
		private static SharpSerializer serializerXml;
		internal static T deserializeFromXLZ<T>(this byte[] from, bool compressed = true)
		{
			if(from == null)
				return default(T);
			if(serializerXml == null)
				serializerXml = new SharpSerializer(GlobalSettings.getSerializerXmlSettings());
			object o;
			using(var ms = new MemoryStream(compressed ? unpack(from) : from))
				o = serializerXml.Deserialize(ms);
			// A null deserialization result becomes default(T); any other object is cast, so a
			// type mismatch throws InvalidCastException.
			return o != null ? (T)o : default(T);
		}
		internal static byte[] serializeToXLZ<T>(this T o, bool compressed = true)
		{
			if(o == null)
				return null;
			if(serializerXml == null)
				serializerXml = new SharpSerializer(GlobalSettings.getSerializerXmlSettings());
			byte[] b;
			using(var ms = new MemoryStream())
			{
				serializerXml.Serialize(o, ms);
				// With compression on, the stored bytes carry the length header, so they must be
				// read back through deserializeFromXLZ with the same compressed flag.
				b = compressed ? pack(ms.ToArray()) : ms.ToArray();
			}
			return b;
		}

		[ThreadStatic]
		private static SharpSerializer serializerBinary;
		internal static T deserializeFromXmlBinary<T>(this byte[] from)
		{
			if(from == null)
				return default(T);
			if(serializerBinary == null)
				serializerBinary = new SharpSerializer(GlobalSettings.serializerBinarySettings);
			object o;
			using(var ms = new MemoryStream(from))
				o = serializerBinary.Deserialize(ms);
			return o != null ? (T)o : default(T);
		}

		internal static byte[] serializeToXmlBinary<T>(this T o)
		{
			if(o == null)
				return null;
			if(serializerBinary == null)
				serializerBinary = new SharpSerializer(GlobalSettings.serializerBinarySettings);
			byte[] b;
			using(var ms = new MemoryStream())
			{
				serializerBinary.Serialize(o, ms);
				b = ms.ToArray();
			}
			return b;
		}
		
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerStepThrough]
		private static byte[] unpack(this byte[] data)
		{
			if(data == null || data.Length == 0)
				return null;
			// UTF8 signature -> не упакованные данные
			if(data.Length >= 4 && data[0] == 239 && data[1] == 187 && data[2] == 191 && data[3] == 60)
				return data;
			// The header holds the uncompressed length written by pack; for example, 1000
			// serialized bytes give a header of 1000 and a 1000-byte decode buffer, and a value
			// outside 1..536870912 is rejected as corrupt.
			var length = BitConverter.ToInt32(data, 0); //+ извлечь первые 4 байта, 
			if(length <= 0 || length > 536870912)
				throw new InvalidDataException("ExtendersPack.Unpack: invalid source length: " + length +
				                               ", data corrupted");
			var arr = new byte[length];
			LZ4Codec.Decode(data, 4, data.Length - 4, arr, 0, length, true); //++ Разархивировать в буфер лэнгтх
			return arr;
		}
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerStepThrough]
		internal static byte[] pack(this byte[] data)
		{
			if(data == null || data.Length == 0)
				return null;

			var origLength = data.Length;
			data = LZ4Codec.Encode(data, 0, data.Length);
			var a = new byte[data.Length + 4];
			Array.Copy(data, 0, a, 4, data.Length);
			// The length goes into bytes 0-3 and the LZ4 data sits from byte 4 on, which is the
			// layout unpack reads.
			Array.Copy(BitConverter.GetBytes(origLength), 0, a, 0, 4);
			return a;
		}
	}
}
