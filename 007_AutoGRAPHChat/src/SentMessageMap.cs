using FluentNHibernate.Mapping;

namespace AutoGRAPHChat
{
    /// <summary>
    /// FluentNHibernate Fluent Mappings for sent chat messages
    /// </summary>
    public class SentMessageMap : SubclassMap<SentMessage>
    {
        public SentMessageMap()
        {
            DiscriminatorValue("SentMessage");
            Map(x => x.IsReaded);
            Map(x => x.ReadingTime);
        }
    }
}
