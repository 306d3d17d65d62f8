using FluentNHibernate.Mapping;

namespace AutoGRAPHChat
{
    /// <summary>
    /// FluentNHibernate Fluent Mappings for received chat messages
    /// </summary>
    public class ReceivedFileMap : SubclassMap<ReceivedFile>
    {
        /// <summary>
        /// Setup Mappings
        /// </summary>
        public ReceivedFileMap()
        {
            // This string is stored in the Type column; changing it orphans existing rows of this
            // kind.
            DiscriminatorValue("ReceivedFile");
        }
    }
}
