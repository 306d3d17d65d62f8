/*
 * Declares a cache store contract with adjustable batch-size and thread limits. It covers setup
 * for one organization over a UTC period, clearing of data, and asynchronous storing of trip and
 * tabular parameter batches.
 */
using AutoGRAPH.Extensions;
using GarraTix;

namespace CacheDataStore
{
    /// <summary>Кэш-хранилище</summary>
    public interface ICacheDataStore
    {
        int MaxBatchItems { get; set; }

        int MaxThreads { get; set; }

        void Start(CDSOrgItem org, IGlobalSettings settings, ReportTimeSpan periodUTC);

        void ClearData(int[] idcars,  ReportTimeSpan periodUTC);

        System.Threading.Tasks.Task StoreTrips(System.Collections.Generic.IEnumerable<CacheStoreParams> items);

        System.Threading.Tasks.Task StoreTabular(System.Collections.Generic.IEnumerable<CacheStoreParams> items);
    }
}
