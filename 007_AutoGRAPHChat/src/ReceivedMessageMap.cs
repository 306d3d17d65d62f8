using FluentNHibernate.Mapping;

namespace AutoGRAPHChat
{
    /// <summary>
    /// FluentNHibernate Fluent Mappings for received chat messages
    /// </summary>
    public class ReceivedMessageMap : SubclassMap<ReceivedMessage>
    {
        public ReceivedMessageMap()
        {
            DiscriminatorValue("ReceivedMessage");
        }
    }
}
