using FluentNHibernate.Mapping;

namespace AutoGRAPHChat.UI
{
    /// <summary>
    /// FluentNHibernate Fluent Mappings for chat server
    /// </summary>
    public class ServerMap : ClassMap<Server>
    {
        public ServerMap()
        {
            Id(x => x.Id).GeneratedBy.GuidComb();
            Map(x => x.Host);
            HasMany(x => x.Users).Inverse();
            // The device side writes the link table (DeviceMap.Servers).
            HasManyToMany(x => x.Devices).Inverse();
        }
    }
}
