/*
 * Connection options whose values are powers of two, so they can be combined bitwise.
 */
namespace ServerClient
{
    internal enum ConnectionOptions
    {
        Default = 0,
        Secure = 1,
        Compressed = 2,
        Cached = 4,
        Verbose = 8,
        Trace = 16,
    }
}
