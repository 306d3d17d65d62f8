using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BrariNo;
using Xunit;

namespace Tests.Part058
{
    public class MulticastBroadcasterTests
    {
        [Fact]
        public void MulticastBroadcaster_GoesOnReceivingAfterATruncatedPacket()
        {
            var group = IPAddress.Parse("239.255.58.1");
            var command = Guid.NewGuid().ToString();
            var got = new ManualResetEventSlim();
            var broadcaster = new MulticastMessageBroadcaster(group, 45858);
            broadcaster.OnReceive += (id, own, from, cmd, data) => { if (cmd == command) got.Set(); };
            broadcaster.Start();
            try
            {
                // the signature and a one-byte command, then nothing: no sender ID, no data
                using (var udp = new UdpClient())
                    udp.Send(new byte[] { (byte)'T', (byte)'K', (byte)'M', (byte)'P', 1, 0, 0, 0, (byte)'a' }, 9, new IPEndPoint(group, 45858));
                Assert.True(broadcaster.Send(command, "after"));
                Assert.True(got.Wait(5000));
            }
            finally
            {
                broadcaster.Stop();
            }
        }
    }
}
