namespace DBDomain.Migrate
{
    /// <summary>
    /// The MRule column ValueType (the CLR type name of a rule's value) for FluentMigrator's
    /// Update.Set/Where.
    /// </summary>
    public class ClrTypeNameValue<T>
    {
        public T ValueType { get; }

        public ClrTypeNameValue(T valueType)
        {
            ValueType = valueType;
        }
    }
}
