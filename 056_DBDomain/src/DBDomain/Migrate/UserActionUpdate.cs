namespace DBDomain.Migrate
{
    /// <summary>
    /// Parameters @ID and @Action of the user update in migration 20171129.
    /// </summary>
    public class UserActionUpdate<TID, TAction>
    {
        public TID ID { get; }
        public TAction Action { get; }

        public UserActionUpdate(TID id, TAction action)
        {
            ID = id;
            Action = action;
        }
    }
}
