/*
 * Writes an object to a stream and reads it back, either as XML through SharpSerializer or as
 * binary MessagePack. Reading must use the same isXml value and type as writing. XML type names
 * omit assembly version, culture and public key token and go through AgTypeNameConverter, and
 * members marked XmlIgnore are skipped. A new serializer is built for every call.
 */
using System.IO;
using System.Xml.Serialization;
using MsgPack;
using MsgPack.Serialization;
using Polenter.Serialization;
using Polenter.Serialization.Advanced;
using Polenter.Serialization.Advanced.Serializing;
using Polenter.Serialization.Core;

namespace GarraTix.UI.Extenders
{
	public static class StreamExtenders
	{
		private static SharpSerializerXmlSettings GetSerializerXmlSettings()
		{
			var settings =
				new SharpSerializerXmlSettings()
				{
					AdvancedSettings = new AdvancedSharpSerializerXmlSettings
					{
						TypeNameConverter = new AgTypeNameConverter(false, false, false)
					},
					IncludeAssemblyVersionInTypeName = false,
					IncludeCultureInTypeName = false,
					IncludePublicKeyTokenInTypeName = false
				};
			// Makes SharpSerializer honour XmlIgnore, which it does not read by default.
			settings.AdvancedSettings.AttributesToIgnore.Add(typeof(XmlIgnoreAttribute));
			return settings;
		}

		private static SharpSerializer GetSerializer()
		{
			return new SharpSerializer(GetSerializerXmlSettings());
		}

		public static void SerializeObject<T>(this Stream stream, T settings, bool isXml)
		{
			if (isXml)
				GetSerializer().Serialize(settings, stream);
			else
			{
				// Map mode writes members keyed by name instead of by position. These options must
				// stay identical to those in DeserializeObject, or packed data will not read back.
				var sbCookingSettings = new SerializationContext(PackerCompatibilityOptions.None)
				{
					SerializerOptions = { DisableRuntimeCodeGeneration = true },
					DefaultDateTimeConversionMethod = DateTimeConversionMethod.Native,
					SerializationMethod = SerializationMethod.Map
				};
				var serializer = MessagePackSerializer.Get<T>(sbCookingSettings);
				serializer.Pack(stream, settings);
			}
		}

		public static T DeserializeObject<T>(this Stream stream, bool isXml)
		{
			// The untyped result is cast to T, so a stream holding another type throws
			// InvalidCastException.
			if (isXml)
				return (T)GetSerializer().Deserialize(stream);
			var sbCookingSettings = new SerializationContext(PackerCompatibilityOptions.None)
			{
				SerializerOptions = { DisableRuntimeCodeGeneration = true },
				DefaultDateTimeConversionMethod = DateTimeConversionMethod.Native,
				SerializationMethod = SerializationMethod.Map
			};
			return MessagePackSerializer.Get<T>(sbCookingSettings).Unpack(stream);
		}
	}
}
