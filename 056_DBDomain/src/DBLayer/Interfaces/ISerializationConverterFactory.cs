/*
 * Returns the converter for a target ConversionType and template path.
 */
namespace DBLayer.Interfaces
{
    public interface ISerializationConverterFactory
    {
        ISerializationConverter Get(ConversionType to, string templatePath);
    }
}
