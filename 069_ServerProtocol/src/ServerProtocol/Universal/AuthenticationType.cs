using System;

using ServerProtocol.Structure;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Bit flags. Device = 1, Basic = 2 and Windows = 4 combine, with None = 0 meaning no method.
    /// </summary>
    [Flags]
    public enum AuthenticationType
    {
        None = 0,
        Device = 1,
        Basic = 2,
        Windows = 4,
        // the name 012's credentials dialog uses
        WinAuth = Windows,
    }
}
