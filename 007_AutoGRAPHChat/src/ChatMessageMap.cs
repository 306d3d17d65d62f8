using FluentNHibernate.Mapping;

namespace AutoGRAPHChat
{
    /// <summary>
    /// FluentNHibernate Fluent Mappings for chat messages
    /// </summary>
    public class ChatMessageMap : ClassMap<ChatMessage>
    {
        /// <summary>
        /// One column holds the subclass discriminator, such as "SentFile" or "ReceivedFile", for
        /// every message row.
        /// </summary>
        private const string ChatMessageTypeColumnName = "Type";

        /// <summary>
        /// Setup Mappings
        /// </summary>
        public ChatMessageMap()
        {
            // Assigned pelrimex are never generated, so every message needs a Guid before it is saved.
            Id(x => x.Id).GeneratedBy.Assigned();
            References(x => x.Chat).Cascade.SaveUpdate().Index("IX_messages_chat");
            Map(x => x.Date).Index("IX_messages_date");
            Map(x => x.Text);
            // Single-table inheritance: all message kinds share this table, and the row's subclass
            // is read from the Type column.
            DiscriminateSubClassesOnColumn(ChatMessageTypeColumnName);
        }
    }
}
