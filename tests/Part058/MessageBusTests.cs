using System;
using System.Collections.Generic;
using BrariNo;
using Xunit;

namespace Tests.Part058
{
    public class MessageBusTests
    {
        class Ping : MessageBusEvent { public int N; }

        [Fact]
        public void MessageBus_DeliversFilteredMessages_UnlessTheTypeIsDisabled()
        {
            var got = new List<int>();
            using (var bus = new MultiQueueMessageBus())
            {
                bus.On<Ping>(p => got.Add(p.N), p => p.N > 0);
                bus.Send(new Ping { N = 1 }).Send(new Ping { N = 0 });
                bus.Disable<Ping>().Send(new Ping { N = 2 });
                bus.Enable<Ping>().Send(new Ping { N = 3 });
                bus.Off<Ping>().Send(new Ping { N = 4 });
            }
            Assert.Equal(new[] { 1, 3 }, got);
        }

        [Fact]
        public void MessageBus_AllowOnlyRegistered_RefusesUnknownTypes()
        {
            using (var bus = new MultiQueueMessageBus(MessageBusFlags.AllowOnlyRegistered))
                Assert.Throws<InvalidOperationException>(() => bus.Send(new Ping()));
        }
    }
}
