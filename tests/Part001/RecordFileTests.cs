using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BINParser;
using DataLoader;
using GarraTix;
using Xunit;

namespace Tests.Part001
{
    /// <summary>The device record files: written and read back (001's AGBINFile), and sorted into weeks by 054's RecordSorter.</summary>
    public class RecordFileTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "data2_" + Guid.NewGuid().ToString("N"));

        public RecordFileTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        private static DeviceRecord Rec(RecordType type, DateTime dt, long d1, long d2, int attr = 0, int flags = 0, bool sbin = false) =>
            new DeviceRecord { TypeId = type, DT = dt, DATA_1 = d1, DATA_2 = d2, ATTR = attr, FLAGS = flags, IsSBIN = sbin };

        private static void Write(string path, IEnumerable<DeviceRecord> records)
        {
            using (var fs = File.Create(path))
                foreach (var r in records) r.WriteEntireRecord(fs);
        }

        [Fact]
        public void WrittenRecords_ReadBackAsTheirTypes_WithTheirValues()
        {
            var t = new DateTime(2024, 3, 14, 8, 0, 0, DateTimeKind.Utc);
            var path = Path.Combine(dir, "0001001-140324.sbin");
            Write(path, new[]
            {
                Rec(RecordType.Main, t, 55750000, (1 << 29) - 37616667, attr: 0x80 | 9, flags: 5, sbin: true),
                Rec(RecordType.DeviceCANRec, t.AddSeconds(1), 1234, 2, sbin: true),
                Rec(RecordType.LLSData, t.AddSeconds(2), 700 | 800 << 14, 0x3FFF | 0x3FFF << 14, sbin: true),
                Rec(RecordType.DeviceData, t.AddSeconds(3), 17, 2, sbin: true),
            });

            var items = AbstractLoader.LoaderByFileName(path).Items;

            Assert.Equal(4, items.Count);
            var main = Assert.IsType<DeviceMainRecord>(items[0]);
            Assert.Equal(t, main.DT);
            Assert.Equal(55.75, main.Latitude, 6);
            Assert.Equal(-37.616667, main.Longitude, 6);
            Assert.Equal(9, main.HDOP);
            Assert.True(main.PossibleSpeedError);
            Assert.Equal(5u, main.Inputs);
            Assert.True(main.CRCValid && main.TimeValid);
            var can = Assert.IsType<DeviceCAN1Record>(items[1]);
            Assert.Equal(123.4, can.Fuel.Value, 6);
            Assert.True(can.DI.Outline1);
            var lls = Assert.IsType<DeviceLLSRecord>(items[2]);
            Assert.Equal(new[] { 700.0, 800.0 }, lls.Values.Take(2).Select(v => v.Value));
            Assert.Equal(new[] { true, true, false, false }, lls.Values.Select(v => v.Valid));
            var ev = Assert.IsType<DeviceEventRecord>(items[3]);
            Assert.Equal(17, ev.EventId);
            Assert.Equal(new[] { 0, 1, 2, 3 }, items.Select(r => r.Index));

            // written again, the file is the same bytes
            var ms = new MemoryStream();
            foreach (var r in items) r.WriteEntireRecord(ms);
            Assert.Equal(File.ReadAllBytes(path), ms.ToArray());
        }

        [Fact]
        public void ABinDaysMainRecord_IsAFix()
        {
            // a .bin record has no ATTR, so no HDOP of its own; the data handler drops a main record of HDOP 0 as no fix
            var path = Path.Combine(dir, "0001001-140324.bin");
            Write(path, new[] { Rec(RecordType.Main, new DateTime(2024, 3, 14, 8, 0, 0, DateTimeKind.Utc), 55750000, 37616667) });
            Assert.True(Assert.IsType<DeviceMainRecord>(AbstractLoader.LoaderByFileName(path).Items.Single()).HDOP > 0);
        }

        [Fact]
        public void BrokenRecord_IsMarked_AndLeftOutWhenAsked_DraftReadsFromTheOffset()
        {
            var t = new DateTime(2024, 3, 14, 8, 0, 0, DateTimeKind.Utc);
            var path = Path.Combine(dir, "0001001-140324.bin");
            Write(path, Enumerable.Range(0, 3).Select(i => Rec(RecordType.Main, t.AddMinutes(i), i, i, attr: 7)));
            var bytes = File.ReadAllBytes(path);
            Assert.Equal(36, bytes.Length); // BIN records are 12 bytes, without ATTR and FLAGS
            Assert.Equal(0, AbstractLoader.LoaderByFileName(path).Items[0].ATTR);
            bytes[12 + 9] ^= 0x40; // the second record's DATA_1
            File.WriteAllBytes(path, bytes.Concat(new byte[5]).ToArray()); // and a torn tail

            Assert.Equal(new[] { true, false, true }, AbstractLoader.LoaderByFileName(path).Items.Select(r => r.CRCValid));
            Assert.Equal(new[] { 0, 2 }, AbstractLoader.LoaderByFileName(path, true).Items.Select(r => r.Index));
            var draft = AbstractLoader.GetDraftItems(path, 1, 5, false);
            Assert.Equal(2, draft.itemsCount);
            Assert.Equal(new[] { t.AddMinutes(1), t.AddMinutes(2) }, draft.DT);
        }

        [Fact]
        public void Sorter_PutsRecordsIntoTheirWeeks_MergingWithoutRepeats()
        {
            var unsorted = Path.Combine(dir, "unsorted");
            Directory.CreateDirectory(unsorted);
            var sunday = new DateTime(2024, 11, 3, 10, 0, 0, DateTimeKind.Utc);
            var day1 = Path.Combine(unsorted, "0028888-031124.bin");
            var day2 = Path.Combine(unsorted, "0028888-041124.bin");
            Write(day1, new[] { Rec(RecordType.Main, sunday, 1, 1), Rec(RecordType.Main, new DateTime(2001, 1, 1), 9, 9) });
            Write(day2, new[] { Rec(RecordType.Main, sunday.AddDays(1), 2, 2) });
            var sorter = new RecordSorter(NLog.LogManager.GetLogger("test"), "unsorted");

            sorter.ResortBinaries(28888, dir, day1);
            sorter.ResortBinaries(28888, dir, day2);

            var week1 = AbstractLoader.LoaderByFileName(Path.Combine(dir, "0028888-241028.bin")).Items;
            var week2 = AbstractLoader.LoaderByFileName(Path.Combine(dir, "0028888-241104.bin")).Items;
            Assert.Equal(new[] { 1L }, week1.Select(r => r.DATA_1)); // read twice, kept once
            Assert.Equal(new[] { 2L }, week2.Select(r => r.DATA_1));
            Assert.True(File.Exists(day1) && File.Exists(day2));
            Assert.True(File.Exists(Path.Combine(dir, "0028888.invalid")));
        }

        [Fact]
        public void SortAll_RebuildsTheWeeksFromEveryUnsortedFile_AndDropsInvalidTimes()
        {
            var unsorted = Path.Combine(dir, "unsorted");
            Directory.CreateDirectory(unsorted);
            var monday = new DateTime(2024, 10, 28, 10, 0, 0, DateTimeKind.Utc);
            Write(Path.Combine(unsorted, "0028888-041124.bin"), new[] { Rec(RecordType.Main, monday.AddDays(7), 3, 3) });
            Write(Path.Combine(unsorted, "0028888-281024.bin"), new[] { Rec(RecordType.Main, monday.AddDays(1), 2, 2), Rec(RecordType.Main, monday, 1, 1), Rec(RecordType.Main, new DateTime(2001, 1, 1), 9, 9) });

            new RecordSorter(NLog.LogManager.GetLogger("test"), "unsorted").ResortBinariesAll(28888, dir, unsorted, Path.Combine(unsorted, "0028888-041124.bin"));

            Assert.Equal(new[] { 1L, 2L }, AbstractLoader.LoaderByFileName(Path.Combine(dir, "0028888-241028.bin")).Items.Select(r => r.DATA_1));
            Assert.Equal(new[] { 3L }, AbstractLoader.LoaderByFileName(Path.Combine(dir, "0028888-241104.bin")).Items.Select(r => r.DATA_1));
        }
    }
}
