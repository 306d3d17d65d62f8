/*
 * Three content kinds, Default, Json and Bson, implicitly numbered 0, 1 and 2.
 */
namespace ServerProtocol.Universal.Version5
{
    internal enum ContentType
    {
        Default,
        Json,
        Bson
    }
}
