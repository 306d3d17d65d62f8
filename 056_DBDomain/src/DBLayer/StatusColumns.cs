namespace DBLayer
{
    /// <summary>
    /// Status columns of an organisation, stored as JSON; CarProps are the vehicle property
    /// columns.
    /// </summary>
    public class StatusColumns
    {
        public PropColumnItem[] CarProps { get; set; }

        public StatusColumnItem[] Statuses { get; set; }

        /// <summary>
        /// The set an organisation starts with: one property column (the named property) and no status columns.
        /// </summary>
        public static StatusColumns Predefined(string propName) => new StatusColumns { CarProps = PropColumnItem.Default(propName), Statuses = new StatusColumnItem[0] };
    }

    public static class StatusColumns_Extenders
    {
        /// <summary>
        /// The stored columns, or an empty set when none are stored.
        /// </summary>
        public static StatusColumns OrDefault(this StatusColumns columns) => columns ?? new StatusColumns { CarProps = new PropColumnItem[0] };
    }
}
