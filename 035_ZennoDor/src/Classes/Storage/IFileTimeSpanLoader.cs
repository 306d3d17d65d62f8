using System.Collections.Concurrent;

namespace ZennoDor.Classes.Storage
{
    public interface IFileTimeSpanLoader
    {
        /// <summary>
        /// Load takes search sources, while Save takes cache file info.
        /// </summary>
        FileTimeSpanCache[] Load(SearchSourceInfo[] sourcesInfo);

        void Save(CacheFilesInfo[] sourcesInfo);
    }
}
