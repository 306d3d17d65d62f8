/*
 * One-byte flag set with a single named bit, Enabled, equal to 1.
 */
using System;

namespace ServerClient
{
    [Flags]
    internal enum BinaryFlag : byte
    {
        None = 0,
        Enabled = 1,
    }
}
