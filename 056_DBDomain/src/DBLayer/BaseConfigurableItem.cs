namespace DBLayer
{
    /// <summary>
    /// A named row with flags and a binary ConfigStore (Org, Cars, GeoObject, Driver, Implement,
    /// Task, MapLayer); DBStorageReadonly leaves ConfigStore unmapped.
    /// </summary>
    public class BaseConfigurableItem : BaseLoggableEntity
    {
        public string Name { get; set; }

        public BCFlags Flags { get; set; }

        public byte[] ConfigStore { get; set; }
    }
}
