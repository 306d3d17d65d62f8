using FluentNHibernate.Mapping;

namespace AutoGRAPHChat
{
    /// <summary>
    /// FluentNHibernate Fluent Mappings for chat history
    /// </summary>
    public class ChatHistoryMap : ClassMap<ChatHistory>
    {
        /// <summary>
        /// Setup Mappings
        /// </summary>
        public ChatHistoryMap()
        {
            // GuidComb generates identifiers when saving, which is why the Id setter is protected.
            Id(x => x.Id).GeneratedBy.GuidComb();
            References(x => x.User).Cascade.SaveUpdate();
            References(x => x.Device).Cascade.SaveUpdate();
            // Cascade.All saves and deletes messages together with their chat.
            HasMany(x => x.Messages).Cascade.All();
        }
    }
}
