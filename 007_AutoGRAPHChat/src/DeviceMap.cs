using FluentNHibernate.Mapping;

namespace AutoGRAPHChat
{
    /// <summary>
    /// FluentNHibernate Fluent Mappings for chat device
    /// </summary>
    public class DeviceMap : ClassMap<Device>
    {
        /// <summary>
        /// Setup Mappings
        /// </summary>
        public DeviceMap()
        {
            Id(x => x.Id).GeneratedBy.GuidComb();
            Map(x => x.Serial);
            // Servers and devices are many-to-many; saving a device saves new servers with it.
            HasManyToMany(x => x.Servers).Cascade.SaveUpdate();
            // No cascade is set, so chats are saved through ChatHistory rather than through the
            // device.
            HasMany(x => x.Chats);
        }
    }
}
