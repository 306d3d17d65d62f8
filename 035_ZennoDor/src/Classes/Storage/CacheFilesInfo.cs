using GarraTix;
using GarraTix.Classes;
using System.Collections.Generic;

namespace ZennoDor.Classes.Storage
{
    public sealed class CacheFilesInfo
    {
        public ITimeFiltrationSettings affectTimeSettings;

        public Dictionary<string, SearchSourceInfo> sourcesInfoDict = new Dictionary<string, SearchSourceInfo>();

        public CacheFilesInfo(ITimeFiltrationSettings affectTimeSettings) { this.affectTimeSettings = affectTimeSettings; }
    }
}
