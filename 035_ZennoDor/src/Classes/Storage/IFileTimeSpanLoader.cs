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
}
