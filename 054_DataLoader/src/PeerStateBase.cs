/*
 * Base class for per-connection state: the accepted socket, its remote endpoint text captured once
 * at construction, the creation time, sent and received counters, and a receive buffer that is
 * allocated only when buffSize is positive.
 */
using System;
using System.Net.Sockets;

public abstract class PeerStateBase
{
    internal readonly Socket RemoteSocket;
    internal byte[] Buffer;
    internal readonly string RemoteEndpoint;
    internal readonly DateTime Created = DateTime.Now;
    internal int Sent = 0;
    internal int Recv = 0;

    internal PeerStateBase(Socket sck, int buffSize)
    {
        RemoteSocket = sck;
        RemoteEndpoint = sck.RemoteEndPoint.ToString();
        if (buffSize > 0) Buffer = new byte[buffSize];
    }

    public override string ToString() => RemoteEndpoint;
}
