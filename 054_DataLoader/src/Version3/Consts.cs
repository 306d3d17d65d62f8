/*
 * Fixed byte sizes used by the Version3 code: 26 for requests and 24 for responses.
 */
using System.Collections.Concurrent;
using System.Net.Sockets;

using BrariNo;
using NLog;

namespace Version3
{
    internal static class Consts
    {
        internal static int REQUEST_SIZE = 26;
        internal static int RESPONSE_SIZE = 24;
    }
}
