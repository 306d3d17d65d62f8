/*
 * Three exclusive synchronization modes, with Off as the zero default.
 */
namespace ServerClient
{
    internal enum SyncMode
    {
        Off = 0,
        Manual = 1,
        Automatic = 2,
    }
}
