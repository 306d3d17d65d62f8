using System;
using System.IO;
using System.Linq;
using System.Text;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Requests;
using Xunit;

namespace Tests.Part069
{
    /// <summary>
    /// 069's folder server (ServerSmb, as the program makes it): the device files are read from a data folder,
    /// <c>&lt;folder&gt;/&lt;serial, 7 digits&gt;/&lt;serial&gt;-yyMMdd.bin</c>.
    /// </summary>
    public class SmbFolderServerTests
    {
        [Fact]
        public void ToEnd_AClientWhoseLastFileIsOlderThanTheFolders_GetsTheFoldersFilesWhole()
        {
            var folder = Path.Combine(Path.GetTempPath(), "smb_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "0001001"));
            try
            {
                File.WriteAllText(Path.Combine(folder, "0001001", "0001001-240314.bin"), "first day");
                File.WriteAllText(Path.Combine(folder, "0001001", "0001001-240315.bin"), "second day");
                var loader = new ServerSmb { Address = new SmbServerAddress { Path = folder } }.CreateDataLoader(null, null);

                // the client holds 5 bytes of the 10th, a day the folder no longer keeps
                var files = loader.GetFilesToEnd(RequestType.HeaderWithData, RequestFileType.Bin,
                    new[] { new DeviceFilesToEndRequest(1001, null, new LastFileState(new DateTime(2024, 3, 10), 5)) }, null)
                    .SelectMany(f => f).ToList();

                Assert.Equal(new[] { "first day", "second day" }, files.Select(f => Encoding.ASCII.GetString(f.BinaryData)));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
