/*
 * Declares SimpleDeserializer as an IValueProvider with an empty body.
 */
namespace ServerClient
{
    internal class SimpleDeserializer : IValueProvider
    {
    }
}
