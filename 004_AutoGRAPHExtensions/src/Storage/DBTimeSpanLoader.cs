/*
 * Keeps per-file time-span summaries (FileTimeSpanCache) in a short-lived cache store backed by a
 * database table. Save writes each entry to the cache at once and pushes it onto a Rx subject; a
 * background subscription gathers these into batches and upserts them into BinaryFileCaches in one
 * serializable transaction. Load serves cache hits first, then queries the database for the
 * misses, re-caching what it finds. Cache keys are lower-cased file names and database matching
 * ignores case, so both layers treat paths case-insensitively. Storage and load failures are
 * logged as warnings rather than thrown.
 */
using GarraTix;
using GarraTix.Logger;
using ZennoDor;
using ZennoDor.Classes.Storage;
using DBLayer;
using EntityFramework.Extensions;
using MsgPack.Serialization;
using NLog;
using Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;

namespace AutoGRAPH.Extensions.Storage
{
    internal sealed class DBTimeSpanLoader : IFileTimeSpanLoader
    {
        private const string CACHE_PREFIX = "FTS";
        private readonly ILogger logger;
        /// <summary>
        /// Every cache entry, whether written by Save or refilled from the database, expires after
        /// this time.
        /// </summary>
        private readonly TimeSpan MAX_CACHE_TIME = TimeSpan.FromMinutes(15);
        private readonly Func<DBStorage> dbFactory;
        /// <summary>
        /// One open database connection per calling thread, reused by getFromDatabase across Load
        /// calls; the batch writer opens its own instead.
        /// </summary>
        [ThreadStatic]
        private static DBStorage db;
        private readonly Subject<DBTimeSpanItem> queue = new Subject<DBTimeSpanItem>();
        private readonly MessagePackSerializer<FileTimeSpanCache> serializer;
        private readonly ICacheStore cacheStore;
        /// <summary>
        /// Counts database loads across all threads; it triggers reconnecting the current thread's
        /// connection.
        /// </summary>
        private int counter;

        public DBTimeSpanLoader(Func<DBStorage> dbFactory, SerializationContext serializationContext, ICacheStore cacheStore, ILogger logger)
        {
            this.cacheStore = cacheStore;
            this.logger = new ConstPrefixLogger(logger, "DBTimeSpanLoader");
            this.dbFactory = dbFactory;
            serializer = serializationContext.GetSerializer<FileTimeSpanCache>();

            this.logger.Info("Using DB");
            // A batch is emitted every 5 seconds or once 30 items arrive, whichever comes first,
            // so a burst of 70 saves is written as 30, 30, then 10.
            queue
              .SubscribeOn(NewThreadScheduler.Default)
              .Buffer(TimeSpan.FromSeconds(5), 30)
              .Subscribe(handler);
        }

        /// <summary>
        /// Runs on the background subscription for each buffered batch, including the empty batches
        /// the timer emits when nothing was saved.
        /// </summary>
        private void handler(IList<DBTimeSpanItem> items)
        {
            if (!items.Any())
                return;
            using (var db = dbFactory.Invoke())
                try
                {
                    logger.Trace("Save: {0} item(s)", items.Count);
                    db.InTransaction(tr =>
                    {
                        // Existing rows for all distinct names are loaded in one query, so each
                        // file is updated in place if present and inserted otherwise.
                        var fileNames = items.Select(p => p.ssi.fullFileName).Distinct(StringComparer.InvariantCultureIgnoreCase).ToArray();
                        var existsFiles = tr.BinaryFileCaches.Where(p => fileNames.Contains(p.FileName)).ToArray().ToDictionary(p => p.FileName, StringComparer.InvariantCultureIgnoreCase);
                        var existsSet = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                        foreach (var item in items)
                        {
                            // When a batch holds the same file more than once (ignoring case),
                            // only its first item is written; later ones are skipped.
                            if (existsSet.Contains(item.ssi.fullFileName))
                                continue;
                            DBBinaryFileCache bfc;
                            if (!existsFiles.TryGetValue(item.ssi.fullFileName, out bfc))
                                bfc = new DBBinaryFileCache
                                {
                                    FileName = item.ssi.fullFileName
                                };
                            bfc.LastUpdated = DateTime.UtcNow;
                            bfc.Data = serializer.PackSingleObject(new FileTimeSpanCache(item.ssi, item.settings));
                            tr.Save(bfc, false);
                            existsSet.Add(item.ssi.fullFileName);
                        }
                        tr.SaveChanges();
                    }, IsolationLevel.Serializable);
                }
                catch (Exception ex)
                {
                    // The innermost cause is logged, and the whole batch is dropped; nothing is
                    // retried or re-queued.
                    ex = ex.InnerException ?? ex;
                    logger.Warn("Save: {0}", ex.Message);
                }
        }

        /// <summary>
        /// The result is not in input order: cache hits come first, then database hits, and files
        /// found in neither place are simply absent.
        /// </summary>
        FileTimeSpanCache[] IFileTimeSpanLoader.Load(SearchSourceInfo[] sourcesInfo)
        {
            var sourcesUnique = sourcesInfo.GroupBy(p => p.fullFileName, StringComparer.InvariantCultureIgnoreCase).ToDictionary(p => p.Key, p => p.First(), StringComparer.InvariantCultureIgnoreCase);

            var result = new List<FileTimeSpanCache>();
            var notExistsFileNames = new List<string>();
            foreach (var ssi in sourcesInfo)
            {
                var item = cacheStore.Get<FileTimeSpanCache>(CACHE_PREFIX.CreateKey(ssi.fullFileName.ToLower()));
                if (item != null)
                    result.Add(item);
                else
                    notExistsFileNames.Add(ssi.fullFileName);
            }
            if (notExistsFileNames.Any())
                result.AddRange(getFromDatabase(notExistsFileNames.ToArray()));
            foreach (FileTimeSpanCache item in result)
            {
                // Ticks are kept and the kind is forced to Utc, so every returned time is treated
                // as UTC whichever layer it came from.
                item.fileWriteDateTime = new DateTime(item.fileWriteDateTime.Ticks, DateTimeKind.Utc);
                if (item.firstDateTime.HasValue)
                    item.firstDateTime = new DateTime(item.firstDateTime.Value.Ticks, DateTimeKind.Utc);
                if (item.lastDateTime.HasValue)
                    item.lastDateTime = new DateTime(item.lastDateTime.Value.Ticks, DateTimeKind.Utc);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Returns whatever rows match; on an exception it logs and returns the items read so far,
        /// possibly none.
        /// </summary>
        private List<FileTimeSpanCache> getFromDatabase(string[] fileNames)
        {
            var result = new List<FileTimeSpanCache>(fileNames.Length);
            try
            {
                logger.Trace("Load: Take {0} item(s)", fileNames.Length);
                // The connection is (re)created when this thread has none or when the shared
                // counter reaches 500; the 500th load disposes the old context, opens a new one
                // and resets the counter to 0.
                if (Interlocked.Increment(ref counter) >= 500 || db is null)
                {
                    db?.Dispose();
                    db = dbFactory.Invoke();
                    counter = 0;
                }
                foreach (var dbItem in db.BinaryFileCaches.Where(p => fileNames.Contains(p.FileName)).ToArray())
                {
                    var item = serializer.UnpackSingleObject(dbItem.Data);
                    // Filling the cache here means the next Load for the same file skips the
                    // database for 15 minutes.
                    cacheStore.Set(CACHE_PREFIX.CreateKey(dbItem.FileName.ToLower()), item, MAX_CACHE_TIME);
                    result.Add(item);
                }
            }
            catch (Exception ex)
            {
                ex = ex.Flatten();
                logger.Warn("Load: {0}", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// The cache write makes the new value visible to Load immediately, while the database copy
        /// arrives only after the next batch flush.
        /// </summary>
        void IFileTimeSpanLoader.Save(SearchSourceInfo[] sourcesInfo, ITimeFiltrationSettings affectTimeSettings)
        {
            foreach (var ssi in sourcesInfo)
            {
                cacheStore.Set(CACHE_PREFIX.CreateKey(ssi.fullFileName.ToLower()), new FileTimeSpanCache(ssi, affectTimeSettings), MAX_CACHE_TIME);
                queue.OnNext(new DBTimeSpanItem(ssi, affectTimeSettings));
            }
        }
    }

    /// <summary>
    /// Queued payload pairing a source with the time settings it was saved under, consumed by the
    /// batch handler.
    /// </summary>
    internal class DBTimeSpanItem
    {
        internal readonly ITimeFiltrationSettings settings;
        internal readonly SearchSourceInfo ssi;

        internal DBTimeSpanItem(SearchSourceInfo ssi, ITimeFiltrationSettings settings)
        {
            this.ssi = ssi;
            this.settings = settings;
        }
    }
}
