using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BINParser;
using GarraTix;
using Xunit;

namespace Tests.Part012
{
    // 012's record sorter (DeviceRecordSorter, which the sorting watcher hands a device's new data): records are filed
    // into one file a week (named by its Monday), a week already sorted takes the new records in time order, and records
    // with an invalid time go to the catch-all file.
    public class RecordSorterTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sorter012_" + Guid.NewGuid().ToString("N"));

        public RecordSorterTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        private static byte[] Bin(params (DateTime dt, long value)[] records)
        {
            using (var ms = new MemoryStream())
            {
                foreach (var r in records)
                    new DeviceRecord { TypeId = RecordType.Main, DT = r.dt, DATA_1 = r.value, DATA_2 = r.value }.WriteEntireRecord(ms);
                return ms.ToArray();
            }
        }

        private long[] Week(string monday) =>
            AbstractLoader.LoaderByFileName(Directory.GetFiles(dir, "*_" + monday + ".bin").Single()).Items.Select(r => r.DATA_1).ToArray();

        [Fact]
        public void FilesRecordsByWeekMergingAnAlreadySortedWeek()
        {
            var sorter = new DeviceRecordSorter("sorted", new WindowsFileCompressor());
            var tuesday = new DateTime(2024, 10, 29, 10, 0, 0);

            sorter.ResortBinaries(28888, dir, "0028888-291024.bin", Bin((tuesday.AddDays(1), 3), (tuesday.AddDays(7), 7), (new DateTime(2001, 1, 1), 9)));
            sorter.ResortBinaries(28888, dir, "0028888-291024.bin", Bin((tuesday, 2)));

            Assert.Equal(new[] { 2L, 3L }, Week("241028"));
            Assert.Equal(new[] { 7L }, Week("241104"));
            Assert.Equal(new[] { 9L }, AbstractLoader.LoaderByFileName(Directory.GetFiles(dir, "*_Normal*").Single()).Items.Select(r => r.DATA_1));
        }
    }
}
