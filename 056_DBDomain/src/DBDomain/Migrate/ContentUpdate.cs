namespace DBDomain.Migrate
{
    /// <summary>
    /// Parameters @ID and @Value of a migration's update statement.
    /// </summary>
    public class ContentUpdate<TID, TValue>
    {
        public TID ID { get; }
        public TValue Value { get; }

        public ContentUpdate(TID id, TValue value)
        {
            ID = id;
            Value = value;
        }
    }
}
