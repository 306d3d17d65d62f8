using GarraTix;

// In the namespace its callers name; it sits in the core because MultiTripInfo holds the slaves' sources.
namespace ZennoDor
{
    /// <summary>
    /// The sources of a slave device (one whose data joins a master's): its serial number, its data sources
    /// and its route sources.
    /// </summary>
    public class SlaveSourcesInfo
    {
        public int serialNo;
        public SourceInfo[] sourcesInfo;
        public SourceInfo[] routesInfo;

        public SlaveSourcesInfo(int serialNo, SourceInfo[] sourcesInfo, SourceInfo[] routesInfo)
        {
            this.serialNo = serialNo;
            this.sourcesInfo = sourcesInfo;
            this.routesInfo = routesInfo;
        }
    }
}
