/*
 * Server capabilities as 32-bit unsigned flags. Bits 128, 1024 to 32768, 8388608 and the top bit
 * are unassigned. There is no zero member.
 */
using System;

namespace ServerClient
{
    [Flags]
    internal enum ServerCapabilities : uint
    {
        Login = 1u,
        Logout = 2u,
        ReadData = 4u,
        WriteData = 8u,
        DeleteData = 16u,
        CreateData = 32u,
        Rename = 64u,
        Move = 256u,
        Copy = 512u,
        Lock = 65536u,
        Unlock = 131072u,
        Sync = 262144u,
        Search = 524288u,
        Compress = 1048576u,
        Encrypt = 2097152u,
        Decrypt = 4194304u,
        Notify = 16777216u,
        Subscribe = 33554432u,
        ExportData = 67108864u,
        ImportData = 134217728u,
        Backup = 268435456u,
        Restore = 536870912u,
        Archive = 1073741824u,
    }
}
