using System.Collections.Concurrent;
using GarraTix;

namespace ZennoDor.Classes.Storage
{
    public interface IFileTimeSpanLoader
    {
        /// <summary>
        /// Load takes search sources; Save writes the caches of search sources under the time settings they were loaded with.
        /// </summary>
        FileTimeSpanCache[] Load(SearchSourceInfo[] sourcesInfo);

        void Save(SearchSourceInfo[] sourcesInfo, ITimeFiltrationSettings affectTimeSettings);
    }

    public static class FileTimeSpanLoaderExtenders
    {
        // Writes the caches of the sources each record found the times of, under the record's time settings.
        public static void Save(this IFileTimeSpanLoader loader, CacheFilesInfo[] caches)
        {
            foreach (var cache in caches)
                if (cache.file != null)
                    loader.Save(cache.file, cache.affectTimeSettings);
        }
    }
}
