/*
 * Access rights as combinable 16-bit flags. All is 3967, the sum of every named flag, so bit 128
 * stays unset.
 */
using System;

namespace ServerClient
{
    [Flags]
    internal enum AccessFlags : ushort
    {
        None = 0,
        Nothing = 0,
        Read = 1,
        Write = 2,
        Execute = 4,
        Delete = 8,
        Create = 16,
        Modify = 32,
        Share = 64,
        Admin = 256,
        Audit = 512,
        Export = 1024,
        Import = 2048,
        All = 3967,
    }
}
