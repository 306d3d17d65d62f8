/*
 * Factory that ignores both arguments and always returns a new SerializationConverterStub.
 */
using DBLayer.Interfaces;

namespace Map.Extensions.SerializationConverters
{
	public class SerializationConverterFactoryStub : ISerializationConverterFactory
	{
		public ISerializationConverter Get(ConversionType to, string templatePath) => new SerializationConverterStub();
	}
}
