/*
 * Serves record reads and source listings from a local folder tree where each device has a
 * subfolder named by its serial number, zero-padded to seven digits. ReadRecords maps each request
 * to a file in that subfolder and uses isInsideFolder to confirm the path stays inside it. It
 * reads through readRecords, going through the cache store when the request is small enough.
 * GetSourcesInfo and GetRoutesInfo scan the same subfolders, pass each matching file to the
 * caller's addSourceInfo delegate and group the results by serial. Most failures are logged and
 * leave the affected file or serial out of the result.
 */
namespace AutoGRAPH.Extensions.Storage
{
    using GarraTix;
    using GarraTix.Logger;
    using BINParser;
    using NLog;
    using Shared;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Чтение файла. Если файл, то BIN файлы без ограничения количества записей, RAW - не более 1.7GB (2^32 / 12)
    /// </summary>
    internal class DataReaderFile : DataReaderBase, IDataReader
    {
        public string[] SupportSchemas { get { return new string[] { "file://" }; } }

        public DataReaderFile(ILogger logger, ICacheStore cacheStore, StorageOptions options)
            : base(new ConstPrefixLogger(logger, "Storage/File"), cacheStore, options)
        { }

        Dictionary<ReadRecordRequest, RecordContainer> IDataReader.ReadRecords(IZennoDor shellProvider, string dataFolder, ReadRecordRequest[] requests)
        {
            // A single request is handled inline without the PLINQ setup used for batches; both
            // branches apply the same path checks and caching rule.
            if (requests.Length == 1)
            {
                ReadRecordRequest req = requests[0];
                // Serial 42 gives the folder "0000042" under dataFolder.
                string deviceFolder = System.IO.Path.Combine(dataFolder, req.serialNo.ToString("D7"));
                string fName = System.IO.Path.Combine(deviceFolder, req.fileName);

                // A fileName such as "..\other\x.bin" resolves outside deviceFolder and is
                // rejected, as is a file that does not exist; in both cases the result is an empty
                // dictionary.
                if (!isInsideFolder(deviceFolder, fName) || !File.Exists(fName))
                    return new Dictionary<ReadRecordRequest, RecordContainer>();

                FileInfo fi = new FileInfo(fName);

                // Caching applies only when entriesToRead is at most RecordsMaxToCache and caching
                // is not disabled. The key combines the full file name with offset and count, so
                // the same range of the same file maps to the same key.
                bool useCache = req.entriesToRead <= options.RecordsMaxToCache && options.CacheDisabled == false;

                RecordContainer c = useCache
                    ? cache.Get(
                            CacheStoreExtenders.CreateKey(fName, new object[] { req.entriesOffset, req.entriesToRead }),
                            () => readRecords(req, fName, fi),
                            options.RecordCacheTime
                        )

                    : readRecords(req, fName, fi);

                // readRecords returns null after three failed attempts, and the request is then
                // left out of the result.
                if (c == null)
                    return new Dictionary<ReadRecordRequest, RecordContainer>();

                return new Dictionary<ReadRecordRequest, RecordContainer>()
                {
                    [req] = c
                };

            }
            else
            {
                // A batch runs on exactly two workers, forced to run in parallel even where PLINQ
                // would choose sequential execution, and is fully buffered before the dictionary
                // is built. Requests whose file is missing, outside its folder or unreadable yield
                // null and are filtered out. ToDictionary throws if two requests compare equal as
                // keys.
                return requests
                    .AsParallel()
                        .WithDegreeOfParallelism(2)
                        .WithExecutionMode(ParallelExecutionMode.ForceParallelism)
                        .WithMergeOptions(ParallelMergeOptions.FullyBuffered)
                    .Select(req =>
                    {
                        string deviceFolder = System.IO.Path.Combine(dataFolder, req.serialNo.ToString("D7"));
                        string fName = System.IO.Path.Combine(deviceFolder, req.fileName);

                        if (!isInsideFolder(deviceFolder, fName) || !File.Exists(fName))
                            return null;

                        FileInfo fi = new FileInfo(fName);

                        bool useCache = req.entriesToRead <= options.RecordsMaxToCache && options.CacheDisabled == false;

                        RecordContainer c = useCache
                            ? cache.Get(
                                    CacheStoreExtenders.CreateKey(fName, new object[] { req.entriesOffset, req.entriesToRead }),
                                    () => readRecords(req, fName, fi),
                                    options.RecordCacheTime
                                )

                            : readRecords(req, fName, fi);

                        if (c == null)
                            return null;

                        return new { req, partialResult = c };
                    })
                    .Where(p => p != null)
                    .ToDictionary(p => p.req, p => p.partialResult);
            }
        }

        Dictionary<int, SourceInfo[]> IDataReader.GetRoutesInfo(IZennoDor shellProvider, String dataFolder, int[] serials, AddSourceInfoDelegate addSourceInfo)
        {
            Dictionary<int, SourceInfo[]> sources = new Dictionary<int, SourceInfo[]>();
            foreach (int serial in serials)
            {
                try
                {
                    // Serials without a subfolder are skipped without logging.
                    DirectoryInfo di = new DirectoryInfo(Path.Combine(dataFolder, serial.ToString("D7")));
                    if (!di.Exists)
                        continue;

                    List<SourceInfo> lst = new List<SourceInfo>();
                    // Every .route file is reported as BIN format with SourceType.Route.
                    foreach (FileInfo fi in di.GetFiles("*.route"))
                    {
                        addSourceInfo(lst, fi.FullName, fi.Length, fi.LastWriteTimeUtc, serial, BinFormatType.BIN, SourceType.Route, shellProvider);
                    }
                    // A serial appears in the result only when the delegate actually added at
                    // least one entry to the list.
                    if (lst.Any())
                        sources.Add(serial, lst.ToArray());
                }
                catch (Exception ex)
                {
                    // A failure for one serial is logged, and the loop continues with the next
                    // serial.
                    ex = ex.InnerException ?? ex;
                    logger.Error("GetRoutesInfo[{0}]: {1}", dataFolder, ex.Message);
                }
            }

            return sources;
        }

        /// <summary>
        /// Checks that path, once resolved, lies under folder. The separator appended to the root
        /// keeps a sibling such as "00000421" from matching the folder "0000042". The comparison
        /// ignores case. Any exception from GetFullPath, such as one caused by invalid characters,
        /// counts as outside.
        /// </summary>
        private static bool isInsideFolder(string folder, string path)
        {
            try
            {
                string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the requested entry range with up to three attempts and sleeps 100 ms after each
        /// failure. It wraps the loaded items together with the length and last write time taken
        /// from fi. Returns null when all attempts fail; the elapsed time is logged in both cases.
        /// </summary>
        private RecordContainer readRecords(ReadRecordRequest r, String fName, FileInfo fi)
        {
            Stopwatch sw = Stopwatch.StartNew();
            int tryCount = 3;
            try
            {
                while (tryCount > 0)
                {
                    try
                    {
                        tryCount--;
                        // fi.Length is cast to int for the container's size value.
                        RecordContainer result = new RecordContainer(AbstractLoader
                            .LoaderByFileName(fName, r.entriesOffset, r.entriesToRead, true)
                            .Items, (int)fi.Length, fi.LastWriteTimeUtc);

                        logger.Debug("ReadRecords[{0}]: {1}/{2}, offs/entries={3}/{4} ({5} ms)", r.serialNo, Path.GetFileName(fName), fi.Length, r.entriesOffset, r.entriesToRead, sw.ElapsedMilliseconds);
                        return result;
                    }
                    catch (Exception e)
                    {
                        e = e.InnerException ?? e;
                        logger.Warn("ReadRecords[{0}], {1}: {2}", r.serialNo, fName, e.Message);
                        Thread.Sleep(100);
                    }
                }

                // Reached only after the third failure; the same debug line used on success
                // records how long the failed attempts took.
                logger.Debug("ReadRecords[{0}]: {1}/{2}, offs/entries={3}/{4} ({5} ms)", r.serialNo, Path.GetFileName(fName), fi.Length, r.entriesOffset, r.entriesToRead, sw.ElapsedMilliseconds);
            }
            finally
            {
                sw.Stop();
            }

            return null;
        }

        Dictionary<int, SourceInfo[]> IDataReader.GetSourcesInfo(IZennoDor shellProvider, String dataFolder, int[] serials, AddSourceInfoDelegate addSourceInfo)
        {
            Dictionary<int, SourceInfo[]> sources = new Dictionary<int, SourceInfo[]>();

            foreach (int serial in serials)
            {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(Path.Combine(dataFolder, serial.ToString("D7")));
                    if (!di.Exists)
                    {
                        // проверить, что там все нормально
                        DateTime ldt = di.LastAccessTime;
                        continue;
                    }

                    List<SourceInfo> lst = new List<SourceInfo>();
                    int addedFileCount = 0;
                    // Each entry of SUPPORTED_FILES pairs an extension with the format type passed
                    // to addSourceInfo.
                    foreach (KeyValuePair<string, BinFormatType> file in SUPPORTED_FILES)
                    {
                        try
                        {
                            // The Extension check is needed because, on Windows, a three-character
                            // extension in a GetFiles pattern also matches longer extensions, so
                            // "*.bin" alone would also return "x.binx".
                            foreach (FileInfo fi in di
                                .GetFiles("*" + file.Key)
                                .Where(p => string.Compare(p.Extension, file.Key, true) == 0))
                            {
                                addSourceInfo(lst, fi.FullName, fi.Length, fi.LastWriteTimeUtc, serial, file.Value, SourceType.File, shellProvider);
                                addedFileCount++;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure while scanning one extension is logged, and the remaining
                            // extensions are still scanned.
                            ex = ex.InnerException ?? ex;
                            logger.Error("GetSourcesInfo[{0}]: {1}", file.Key, ex.Message);
                        }
                    }

                    foreach (SourceInfo s in lst)
                    {
                        logger.Trace("GetSourcesInfo[{0}]: {1}", serial, s);
                    }

                    // addedFileCount counts delegate calls, so a serial is added once any file was
                    // passed on, even if the delegate left lst empty.
                    if (addedFileCount > 0)
                        sources.Add(serial, lst.ToArray());
                }
                catch (Exception e)
                {
                    // The message is logged as a warning and the stack trace at debug level, then
                    // the next serial is processed.
                    e = e.InnerException ?? e;
                    logger.Warn("GetSourcesInfo[{0}]: {1}", dataFolder, e.Message);
                    logger.Debug("GetSourcesInfo[{0}]: {1}", dataFolder, e.StackTrace);
                }
            }

            return sources;
        }
    }
}
