/*
 * Regroups parsed binary records of a device into one file per week, named after that week's
 * Monday. ResortBinaries passes three callbacks to another overload of the same name: one reads
 * records from the latest files, one deletes files with retries and one writes bytes.
 * ResortBinariesAll reads every file of the device in the unsorted folder and keeps records dated
 * after 2005. It then sorts them by time and index and rewrites each week's file in the device
 * folder. Both Fix methods create the unsorted folder if needed and return a path inside it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BINParser;
using NLog;

namespace DataLoader
{
    public partial class RecordSorter : IDataSortHandler
    {
        /// <summary>
        /// Records dated on or before this instant count as invalid and are left out of the weekly
        /// files.
        /// </summary>
        private static readonly DateTime INVALID_DT_THRESHOLD = new DateTime(2005, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Days to add to reach the Monday of the same week, with Sunday as the last day. Example:
        /// Sunday 2017-11-05 plus -6 is Monday 2017-10-30, which becomes "171030".
        /// </summary>
        private static readonly Dictionary<DayOfWeek, int> WeekStartOffset = new Dictionary<DayOfWeek, int>()
        {
            {DayOfWeek.Monday, 0},
            {DayOfWeek.Tuesday, -1},
            {DayOfWeek.Wednesday, -2},
            {DayOfWeek.Thursday, -3},
            {DayOfWeek.Friday, -4},
            {DayOfWeek.Saturday, -5},
            {DayOfWeek.Sunday, -6},
        };

        private readonly NLog.ILogger logger;
        const string SBIN_EXT = ".sbin";
        const string BIN_EXT = ".bin";
        /// <summary>
        /// After the seven-digit serial this matches both .bin and .sbin files.
        /// </summary>
        const string FILE_MASK = "-*.*bin";
        public string unsortedSubdir { get; }

        public RecordSorter(ILogger logger, string unsortedSubdir)
        {
            this.logger = logger;
            this.unsortedSubdir = unsortedSubdir;
        }

        /// <summary>
        /// Returns the same file name inside the unsorted subfolder next to it, creating that
        /// folder; the file itself is not moved.
        /// </summary>
        public string FixFilePath(string fullPath)
        {
            string _unsortedDir = Path.Combine(Path.GetDirectoryName(fullPath), unsortedSubdir);
            string _filename = Path.GetFileName(fullPath);
            if (!Directory.Exists(_unsortedDir)) Directory.CreateDirectory(_unsortedDir);

            return Path.Combine(_unsortedDir, _filename);
        }

        public string FixDirectoryPath(string directoryName)
        {
            string _unsortedDir = Path.Combine(directoryName, unsortedSubdir);
            if (!Directory.Exists(_unsortedDir)) Directory.CreateDirectory(_unsortedDir);

            return _unsortedDir;
        }

        private static string fileNameByDateTime(DateTime dt)
        {
            return dt.AddDays(WeekStartOffset[dt.DayOfWeek]).ToString("yyMMdd");
        }

        /// <summary>
        /// The reading callback takes up to stepBack files of this serial in lastFileName's folder
        /// whose names sort at or before the last file's name, newest first, and flattens their
        /// records. The deleting callback tries each file up to five times, 100 ms apart. The
        /// writing callback appends when isValid is false and replaces the file otherwise.
        /// </summary>
        public void ResortBinaries(int serial, string deviceDirectory, string lastFileName, int stepBack = 4)
        {
            ResortBinaries(serial, deviceDirectory, lastFileName,
                files =>
                {
                    var fileMask = serial.ToString("D7") + FILE_MASK;
                    var fileNameOnly = Path.GetFileName(lastFileName);
                    return Directory.EnumerateFiles(Path.GetDirectoryName(lastFileName), fileMask)
                        .Where(p => string.Compare(Path.GetFileNameWithoutExtension(p), fileNameOnly) <= 0)
                        .OrderByDescending(p => p)
                        .Take(stepBack)
                        .SelectMany(p => BINParser.AbstractLoader.LoaderByFileName(p).Items);
                },
                files => { foreach (string d in files) { int attempt = 5; while (attempt-- > 0) { try { System.Diagnostics.Trace.WriteLine("Delete file: " + d, "OnlineDeviceProvider"); logger.Debug("Delete file: {0}", d); File.Delete(d); } catch (Exception e) { Thread.Sleep(100); logger.Warn("Delete file error [{0}]", d, e); continue; } break; } } },
                (fileName, data, isValid) =>
                    {
                        if (!isValid)
                        {
                            // OpenOrCreate plus a seek to the end appends to an existing file or
                            // starts a new one.
                            using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read))
                            {
                                fs.Seek(fs.Length, SeekOrigin.Begin);
                                fs.Write(data, 0, data.Length);
                                fs.Close();
                            }
                        }
                        else File.WriteAllBytes(fileName, data);
                    }
            );
        }

        public void ResortBinariesAll(int serial, string deviceDirectory, string unsortedDirectory, string lastFileFullName)
        {
            var files = Directory.EnumerateFiles(unsortedDirectory, serial.ToString("D7") + FILE_MASK).SelectMany(p => BINParser.AbstractLoader.LoaderByFileName(p).Items);

            var valid_data = files.Where(p => p.DT > INVALID_DT_THRESHOLD).OrderBy(p => p.DT).ThenBy(p => p.Index).ToArray();
            var invalid_data = files.Where(p => p.DT <= INVALID_DT_THRESHOLD).OrderBy(p => p.DT).ThenBy(p => p.Index).ToArray();


            if (!valid_data.Any()) return;

            // The record format follows the last file's extension: .sbin means 16-byte records and
            // anything else 12. The size only presizes the stream, and the extension carries over
            // to the output.
            bool isSerial = Path.GetExtension(lastFileFullName).ToLower() == SBIN_EXT;
            int recordSize = isSerial ? 16 : 12;

            // Grouping uses the same Monday key as fileNameByDateTime, so each group becomes one
            // weekly file.
            foreach (var dr in valid_data.GroupBy(p => p.DT.AddDays(WeekStartOffset[p.DT.DayOfWeek]).ToString("yyMMdd")))
            {
                var ms = new MemoryStream((dr.Count()) * recordSize);
                foreach (var record in dr) record.WriteEntireRecord(ms);

                // Existing weekly files are overwritten whole. Example: serial 28888, week key
                // 171030 and .bin give 0028888-171030.bin.
                string fileName = Path.Combine(deviceDirectory, serial.ToString("D7") + "-" + dr.Key + (isSerial ? SBIN_EXT : BIN_EXT));
                try
                {
                    File.WriteAllBytes(fileName, ms.ToArray());
                    System.Diagnostics.Trace.WriteLine("Write file [" + fileName + "]: " + ms.Length, "OnlineDeviceProvider");
                    logger.Debug("Write file [{0}]: {1} records, {2} bytes", fileName, dr.Count(), ms.Length);
                }
                catch (Exception e)
                {
                    logger.Error("Write file [{0}] error: {1}", fileName, e.Message, e);
                    // The error is rethrown, so the weeks after the failed one are not written.
                    throw;
                }
            }
        }
    }
}
