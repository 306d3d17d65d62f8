using System;
using DataLoader;
using Xunit;

namespace Tests.Part054
{
    /// <summary>
    /// 054's DataLoaderFactory: the loader it picks for a server version (the loaders' downloads are
    /// tested against the stand-in tracking server in Part069).
    /// </summary>
    public class DataLoaderFactoryTests
    {
        [Fact]
        public void EachServerVersionGetsItsLoader_AndAnUnknownVersionThrows()
        {
            Assert.Equal("DataLoader3", DataLoaderFactory.Create(ServerVersion.V3, "127.0.0.1", 1, "ivan", "secret").GetType().Name);
            var v4 = DataLoaderFactory.Create(ServerVersion.V4, "127.0.0.1", 1, "ivan", "secret");
            Assert.Equal(("DataLoader4", ServerVersion.V4), (v4.GetType().Name, v4.CurrentVersion));
            var https = DataLoaderFactory.Create(ServerVersion.HTTPS_Basic, "127.0.0.1", 1, "ivan", "secret");
            Assert.Equal(("DataLoaderHTTP", ServerVersion.HTTPS_Basic), (https.GetType().Name, https.CurrentVersion));

            Assert.Throws<NotImplementedException>(() => DataLoaderFactory.Create(ServerVersion.SC, "127.0.0.1", 1, "ivan", "secret"));
        }
    }
}
