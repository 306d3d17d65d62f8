namespace DBLayer
{
    /// <summary>
    /// Status columns of an organisation, stored as JSON; CarProps are the vehicle property
    /// columns.
    /// </summary>
    public class StatusColumns
    {
        public PropColumnItem[] CarProps { get; set; }
    }

    public static class StatusColumns_Extenders
    {
        /// <summary>
        /// The stored columns, or an empty set when none are stored.
        /// </summary>
        public static StatusColumns OrDefault(this StatusColumns columns) => columns ?? new StatusColumns { CarProps = new PropColumnItem[0] };
    }
}
