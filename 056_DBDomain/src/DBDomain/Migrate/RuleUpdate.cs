namespace DBDomain.Migrate
{
    /// <summary>
    /// Parameters @ID, @Action and @UserNotify of the rule update in migration 20171129.
    /// </summary>
    public class RuleUpdate<TID, TAction, TUserNotify>
    {
        public TID ID { get; }
        public TAction Action { get; }
        public TUserNotify UserNotify { get; }

        public RuleUpdate(TID id, TAction action, TUserNotify userNotify)
        {
            ID = id;
            Action = action;
            UserNotify = userNotify;
        }
    }
}
