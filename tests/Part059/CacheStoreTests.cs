using System;
using System.Threading;
using Shared;
using Xunit;

namespace Tests.Part059
{
    public class CacheStoreTests
    {
        [Fact]
        public void CacheStore_CachesFactoryResults_RemovesByPrefix_AndExpires()
        {
            var cache = new CacheStoreManager(NLog.LogManager.CreateNullLogger());
            int calls = 0;
            Func<string> factory = () => { calls++; return "v"; };
            Assert.Equal("v", cache.Get("org1.k", factory, TimeSpan.FromMinutes(1)));
            Assert.Equal("v", cache.Get("org1.k", factory, TimeSpan.FromMinutes(1)));
            Assert.Equal(1, calls);

            cache.Set("org2.k", "w", TimeSpan.FromMinutes(1));
            cache.Remove("org1.");
            Assert.Null(cache["org1.k"]);
            Assert.Equal("w", cache["org2.k"]);

            cache.Set("short", "x", TimeSpan.FromMilliseconds(1));
            Thread.Sleep(30);
            Assert.Null(cache["short"]);
        }
    }
}
