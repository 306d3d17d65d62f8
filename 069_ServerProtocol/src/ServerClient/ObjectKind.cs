/*
 * Object kinds stored in 16 bits, with Unspecified as the zero default.
 */
namespace ServerClient
{
    internal enum ObjectKind : ushort
    {
        Unspecified = 0,
        Person = 1,
        Unit = 2,
        Collective = 3,
    }
}
