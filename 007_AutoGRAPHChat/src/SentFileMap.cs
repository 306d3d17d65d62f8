using FluentNHibernate.Mapping;

namespace AutoGRAPHChat
{
    /// <summary>
    /// FluentNHibernate Fluent Mappings for sent chat messages
    /// </summary>
    public class SentFileMap : SubclassMap<SentFile>
    {
        /// <summary>
        /// Setup Mappings
        /// </summary>
        public SentFileMap()
        {
            // This string is stored in the Type column; changing it orphans existing rows of this
            // kind.
            DiscriminatorValue("SentFile");
        }
    }
}
