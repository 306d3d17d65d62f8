/*
 * Lifecycle states of a transfer, with Idle as the zero default.
 */
namespace ServerClient
{
    internal enum TransferState
    {
        Idle = 0,
        Queued = 1,
        Running = 2,
        Paused = 3,
        Finished = 4,
        Failed = 5,
    }
}
