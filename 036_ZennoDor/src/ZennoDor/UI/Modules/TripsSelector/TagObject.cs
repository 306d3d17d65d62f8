using GarraTix;

namespace ZennoDor.UI.Modules.TripsSelector
{
    // out of TripsSelectorPanel.Status.cs: the stages viewer, the columns editor and the Excel export
    // read it from the columns' tags
    /// <summary>
    /// Pairs a device parameter with a fixed column so both can be kept together in a single tag.
    /// </summary>
    public class TagObject
    {
        public DevPrmInfo devPrmInfo;
        public AGFixedColumnInfo agFixedColumnInfo;
        public TagObject(DevPrmInfo devPrmInfo, AGFixedColumnInfo agFixedColumnInfo)
        {
            this.devPrmInfo = devPrmInfo;
            this.agFixedColumnInfo = agFixedColumnInfo;
        }
    }
}
