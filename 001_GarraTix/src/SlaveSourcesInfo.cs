using GarraTix;

// In the namespace its callers name; it sits in the core because MultiTripInfo holds the slaves' sources.
namespace ZennoDor
{
    /// <summary>
    /// The sources of a slave device (one whose data joins a master's): its number, its data sources
    /// and its route sources.
    /// </summary>
    public class SlaveSourcesInfo
    {
        public int number;
        public SourceInfo[] sourcesInfo;
        public SourceInfo[] routesInfo;

        public SlaveSourcesInfo(int number, SourceInfo[] sourcesInfo, SourceInfo[] routesInfo)
        {
            this.number = number;
            this.sourcesInfo = sourcesInfo;
            this.routesInfo = routesInfo;
        }
    }
}
