using System;
using System.IO;
using JallaDex;
using Xunit;

namespace Tests.Part018
{
    public class MapServiceKeysTests
    {
        /// <summary>018: the keys of the online map services are saved to the ini file and read back by service.</summary>
        [Fact]
        public void Saved_service_keys_are_read_back_by_service_and_a_missing_one_is_empty()
        {
            string path = Path.Combine(Path.GetTempPath(), "maps-" + Guid.NewGuid().ToString("N") + ".ini");
            try
            {
                var google = new InternetServiceMapParam(InternetServiceMapType.GOOGLE, "Google", null) { Key = "g-key" };
                var yandex = new InternetServiceMapParam(InternetServiceMapType.YANDEX, "Yandex", null) { Key = "y-key" };
                Assert.True(InternetServiceMapParam.SaveToFile(path, new[] { google, yandex }, null));

                var readGoogle = new InternetServiceMapParam(InternetServiceMapType.GOOGLE, "Google", null);
                var readYandex = new InternetServiceMapParam(InternetServiceMapType.YANDEX, "Yandex", null);
                var readRouting = new InternetServiceMapParam(InternetServiceMapType.Routing, "Routing", null) { Key = "old" };
                Assert.True(InternetServiceMapParam.ReadFromFile(path, new[] { readYandex, readRouting, readGoogle }, null));

                Assert.Equal("g-key", readGoogle.Key);
                Assert.Equal("y-key", readYandex.Key);
                Assert.Equal(string.Empty, readRouting.Key);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
