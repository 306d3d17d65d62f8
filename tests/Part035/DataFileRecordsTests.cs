using System;
using System.Collections.Generic;
using System.IO;
using GarraTix;
using Xunit;

namespace Tests.Part035
{
    /// <summary>
    /// The report engine counts a source file's records as its length over its format's value (035 ReportInfo.LoadCore,
    /// QuietLoad) and drops a file whose records read differ from that count. 036's local disk storage registers the
    /// downloaded .bin files (12-byte records) as TKSERV_1x, which counted 20 records in a file of 12, so the records list
    /// got no data from the data folder.
    /// </summary>
    public class DataFileRecordsTests
    {
        [Fact]
        public void ADownloadedDayFile_CountsItsTwelveRecords()
        {
            var folder = Path.Combine(Path.GetTempPath(), "records-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "0001001"));
            File.WriteAllBytes(Path.Combine(folder, "0001001", "0001001-261214.bin"), new byte[12 * 12]);
            try
            {
                IStorage storage = new ZennoDor.UI.Storage.LocalDiskStorage(null, null, null, null, 0, null);
                var found = new List<(long size, BinFormatType format)>();
                storage.GetSourcesInfo(null, new[] { 1001 }, folder, (sources, name, size, date, serial, format, type, shell) => found.Add((size, format)));

                var file = Assert.Single(found);
                Assert.Equal(12, file.size / (int)file.format);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
