using DBLayer.Interfaces;
using ZennoDor;

namespace Map.Extensions.SerializationConverters
{
	public class SerializationConverterFactory : ISerializationConverterFactory
	{
		public ISerializationConverter Get(ConversionType to, string templatePath)
		{
			// Conversions without a case get the stub converter instead of an exception.
			switch(to)
			{
				case ConversionType.xml2data:
					return new Converter_ToLZ4(templatePath);

				case ConversionType.xml2msgPack:
					return new Converter_ToMsgPack(templatePath);
				
				case ConversionType.kml2kmlback:
					return new Converter_FromKML();

				case ConversionType.clearAssemblies:
					return new Converter_ClearAssemblies();

				case ConversionType.calcPrms_Geo_FlatGeofences:
					return new Converter_CalcPrms_FlatGeofences();

				default:
					return new SerializationConverterStub();
			}
		}
	}
}
