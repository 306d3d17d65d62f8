using GarraTix;
using GarraTix.Classes;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Classes.Storage
{
    public sealed class CacheFilesInfo
    {
        public ITimeFiltrationSettings affectTimeSettings;

        public Dictionary<string, SearchSourceInfo> sourcesInfoDict = new Dictionary<string, SearchSourceInfo>();

        public CacheFilesInfo(ITimeFiltrationSettings affectTimeSettings) { this.affectTimeSettings = affectTimeSettings; }

        // The sources whose time bounds were found by reading them (their caches are to be written); null when none.
        public SearchSourceInfo[] file => sourcesInfoDict.Count == 0 ? null : sourcesInfoDict.Values.ToArray();
    }
}
