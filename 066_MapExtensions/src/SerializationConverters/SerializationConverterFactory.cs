/*
 * Maps a ConversionType to a new converter instance. Only the LZ4 and MsgPack converters receive
 * the template path, and any type not listed yields a SerializationConverterStub. Each call
 * returns a fresh object, so converter state is not shared between calls.
 */
using DBLayer.Interfaces;
using ZennoDor;

namespace Map.Extensions.SerializationConverters
{
	public class SerializationConverterFactory : ISerializationConverterFactory
	{
		public ISerializationConverter Get(ConversionType to, string templatePath)
		{
			switch(to)
			{
				case ConversionType.SharpSerializerLZ4:
					return new Converter_ToLZ4(templatePath);

				case ConversionType.MsgPack:
					return new Converter_ToMsgPack(templatePath);
				
				case ConversionType.FromKML:
					return new Converter_FromKML();

				case ConversionType.ClearAssemblies:
					return new Converter_ClearAssemblies();

				case ConversionType.FlatGeofences:
					return new Converter_CalcPrms_FlatGeofences();

				default:
					return new SerializationConverterStub();
			}
		}
	}
}
