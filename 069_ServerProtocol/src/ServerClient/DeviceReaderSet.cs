/*
 * Keeps one SimpleDeserializer and one TextDeserializer, both typed as IValueProvider.
 */
namespace ServerClient
{
    internal class DeviceReaderSet
    {
        private readonly IValueProvider simpleDeserializer = new SimpleDeserializer();
        private readonly IValueProvider textDeserializer = new TextDeserializer();
    }
}
