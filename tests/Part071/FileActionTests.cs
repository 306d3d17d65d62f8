using System;
using System.IO;
using AutoGRAPHMonitor;
using DBLayer;
using DryIoc;
using WebMapRSNET;
using WebMapRSNET.Notify;
using Xunit;

namespace Tests.Part071
{
    /// <summary>
    /// The file action channel appends each notice to the rule's file, a relative name lying in the service's data folder.
    /// </summary>
    public class FileActionTests
    {
        [Fact]
        public void NoticesAreAppendedToTheFileInTheDataFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "fa-" + Guid.NewGuid().ToString("N"));
            try
            {
                var container = new Container();
                container.RegisterInstance<ISystemPaths>(new CustomSystemPaths(dir, dir, dir, dir));
                var channel = new NotifyChannelFileAction(container);

                Assert.Equal(SendResult.OK, channel.Send("alerts/car1.txt", new NotifyContainer(new PreparedMessage("Speed", "over 90")), 0));
                Assert.Equal(SendResult.OK, channel.Send("alerts/car1.txt", new NotifyContainer(new PreparedMessage("Zone", "left")), 0));

                var lines = File.ReadAllLines(Path.Combine(dir, "alerts", "car1.txt"));
                Assert.Equal(2, lines.Length);
                Assert.EndsWith("\tSpeed\tover 90", lines[0]);
                Assert.EndsWith("\tZone\tleft", lines[1]);
            }
            finally
            {
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            }
        }
    }
}
