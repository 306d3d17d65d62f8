namespace DBDomain.Migrate
{
    /// <summary>
    /// The MRule column ValueToType (the CLR type name of the value a rule matches up to) for
    /// FluentMigrator's Update.Set/Where.
    /// </summary>
    public class ClrTypeNameMatch<T>
    {
        public T ValueToType { get; }

        public ClrTypeNameMatch(T valueToType)
        {
            ValueToType = valueToType;
        }
    }
}
