/*
 * Fixed byte sizes used by the Version4 code: 18 for request data and 24 for response header data.
 */
using System.Collections.Concurrent;
using System.Net.Sockets;

// Proxy
using NLog;
using BrariNo;

namespace Version4
{
    internal static class Consts
    {
        internal static int REQUEST_DATA_SIZE = 18;
        internal static int RESPONSE_HEADER_DATA_SIZE = 24;
    }
}
