/*
 * Fluent NHibernate mappings for the chat model. ChatHistory and Device get GuidComb ids while
 * messages keep caller-assigned ids. All four message subclasses share one table, told apart by
 * the Type column, which holds each subclass name. Cascades decide what goes along when saving or
 * deleting: a chat saves its user and device and owns its messages fully.
 */
using FluentNHibernate.Mapping;

namespace AutoGRAPHChat.UI
{
    public class ChatHistoryMap : ClassMap<ChatHistory>
    {
        public ChatHistoryMap()
        {
            Id(x => x.Id).GeneratedBy.GuidComb();

            References(x => x.User).Cascade.SaveUpdate();

            References(x => x.Device).Cascade.SaveUpdate();

            // Cascade.All makes saves and deletes of a chat reach every message in its list, so
            // HistoryLoader.RemoveChat removes them as well.
            HasMany(x => x.Messages).Cascade.All();
        }
    }
    
    public class ChatMessageMap : ClassMap<ChatMessage>
    {
        const string TypeName = "Type"; // Columm discriminatior

        public ChatMessageMap()
        {
            // Assigned: NHibernate never makes these pelrimex, so the factory's id is what gets stored.
            Id(x => x.Id).GeneratedBy.Assigned();

            References(x => x.Chat).Cascade.SaveUpdate().Index(TypeName); // Create type index in columm

            Map(x => x.Date);

            Map(x => x.Text);

            DiscriminateSubClassesOnColumn(TypeName); // Name of typeData
        }
    }

    public class DeviceMap : ClassMap<Device>
    {
        public DeviceMap()
        {
            Id(x => x.Id).GeneratedBy.GuidComb();

            Map(x => x.Serial);

            // Servers are saved with the device through a many-to-many link; Chats has no cascade,
            // so saving a device does not save its chats.
            HasManyToMany(x => x.Servers).Cascade.SaveUpdate();

            HasMany(x => x.Chats);
        }
    }

    public class ReceivedFileMap : SubclassMap<ReceivedFile>
    {
        public ReceivedFileMap()
        {
            // Each subclass stores its class name, so a ReceivedFile row holds "ReceivedFile" in
            // Type; renaming the class changes the value written and stops older rows from
            // matching.
            DiscriminatorValue(nameof(ReceivedFile));
        }
    }

    public class ReceivedMessageMap : SubclassMap<ReceivedMessage>
    {
        public ReceivedMessageMap()
        {
            DiscriminatorValue(nameof(ReceivedMessage));
        }
    }

    public class SentFileMap : SubclassMap<SentFile>
    {
        public SentFileMap()
        {
            DiscriminatorValue(nameof(SentFile));
        }
    }

    public class SentMessageMap : SubclassMap<SentMessage>
    {
        public SentMessageMap()
        {
            DiscriminatorValue(nameof(SentMessage));

            // Only SentMessage adds columns; rows of the other kinds leave IsReaded and
            // ReadingTime empty in the shared table.
            Map(x => x.IsReaded);

            Map(x => x.ReadingTime);
        }
    }
}
