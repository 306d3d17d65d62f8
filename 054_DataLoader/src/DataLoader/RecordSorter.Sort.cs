using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BINParser;

namespace DataLoader
{
    public partial class RecordSorter
    {
        /// <summary>
        /// The records that read gives are sorted into the device directory's weekly files (named by the Monday of their
        /// week, as ResortBinariesAll names them): each week's file is rewritten with the records it held and the new ones,
        /// one of each repeated record, in time order. Records with an invalid time go to the device's ".invalid" file.
        /// A sorted file that lies in the device directory itself (no unsorted subfolder) is then deleted: its records
        /// stand in the weekly files.
        /// </summary>
        private void ResortBinaries(int serial, string deviceDirectory, string lastFileName,
            Func<string, IEnumerable<DeviceRecord>> read, Action<IEnumerable<string>> delete, Action<string, byte[], bool> write)
        {
            var records = read(lastFileName).ToList();
            if (records.Count == 0) return;
            string ext = Path.GetExtension(lastFileName).ToLower() == SBIN_EXT ? SBIN_EXT : BIN_EXT;
            var written = new List<string>();
            foreach (var week in records.Where(p => p.DT > INVALID_DT_THRESHOLD).GroupBy(p => fileNameByDateTime(p.DT)))
            {
                string fileName = Path.Combine(deviceDirectory, serial.ToString("D7") + "-" + week.Key + ext);
                var old = File.Exists(fileName) ? AbstractLoader.LoaderByFileName(fileName).Items : new List<DeviceRecord>();
                var kept = new List<DeviceRecord>();
                foreach (var r in old.Concat(week).OrderBy(p => p.DT).ThenBy(p => p.Index))
                    if (!kept.Skip(Math.Max(0, kept.Count - 64)).Any(k => k.Cloned(r))) kept.Add(r);
                write(fileName, ToBytes(kept), true);
                written.Add(Path.GetFullPath(fileName));
            }
            var invalid = records.Where(p => p.DT <= INVALID_DT_THRESHOLD).ToList();
            if (invalid.Count > 0)
                write(Path.Combine(deviceDirectory, serial.ToString("D7") + ".invalid"), ToBytes(invalid), false);
            string source = Path.GetFullPath(lastFileName);
            if (File.Exists(source) && Path.GetDirectoryName(source) == Path.GetFullPath(deviceDirectory).TrimEnd(Path.DirectorySeparatorChar) && !written.Contains(source))
                delete(new[] { source });
        }

        private static byte[] ToBytes(IEnumerable<DeviceRecord> records)
        {
            var ms = new MemoryStream();
            foreach (var record in records) record.WriteEntireRecord(ms);
            return ms.ToArray();
        }

        /// <summary>Sorts after a download: the data the file was given is on disk already.</summary>
        public void ResortBinaries(int serial, string deviceDirectory, string fileName, byte[] data, int? minRecordSize = null)
        {
            ResortBinaries(serial, deviceDirectory, fileName, stepBack: 4);
        }
    }
}

namespace BINParser
{
    /// <summary>The record sorter under the name the desktop program's loaders create it by, logging to its own logger.</summary>
    public class DataSortHandler : DataLoader.RecordSorter
    {
        public DataSortHandler(string unsortedSubdir) : base(NLog.LogManager.GetLogger(nameof(DataSortHandler)), unsortedSubdir)
        {
        }
    }
}
