using System;

namespace ZennoDor.SchemesSynchronization
{
    [Flags]
    public enum SyncType : uint
    {
        None = 0,

        OnServer = 1,
        OnSync = 2,
        OnLocal = 4,

        /// <summary>
        /// Combined names are unions of the three single bits. All sets every bit.
        /// </summary>
        OnSyncAndLocal = OnSync | OnLocal,
        OnServerAndSync = OnServer | OnSync,
        OnServerAndLocal = OnServer | OnLocal,

        All = OnServer | OnSync | OnLocal,

        // the same bits under the names 036's sync items use (the last synchronized copy is Sync, or Synchronized)
        Server = OnServer,
        Sync = OnSync,
        Local = OnLocal,
        Synchronized = OnSync
    }
}
