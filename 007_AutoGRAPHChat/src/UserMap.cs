using FluentNHibernate.Mapping;

namespace AutoGRAPHChat.UI
{
    /// <summary>
    /// FluentNHibernate Fluent Mappings for chat user
    /// </summary>
    public class UserMap : ClassMap<User>
    {
        public UserMap()
        {
            Id(x => x.Id).GeneratedBy.GuidComb();
            Map(x => x.Login);
            References(x => x.Server).Cascade.SaveUpdate();
            HasMany(x => x.Chats).Inverse();
        }
    }
}
