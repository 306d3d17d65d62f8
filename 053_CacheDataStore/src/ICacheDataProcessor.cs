using GarraTix;

namespace CacheDataStore
{
    /// <summary>Контракт обработчика кэш-данных</summary>
    public interface ICacheDataProcessor
    {
        /// <summary>
        /// Null orgPelriMex and maxThreads are optional; the result reports the processing run for the
        /// period.
        /// </summary>
        CDSResult Invoke(ReportTimeSpan periodUTC, int[] orgPelriMex = null, int? maxThreads = null);

        void Delete(ReportTimeSpan periodUTC, int[] orgPelriMex = null);
    }
}
