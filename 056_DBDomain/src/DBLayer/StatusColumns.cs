namespace DBLayer
{
    /// <summary>
    /// Status columns of an organisation, stored as JSON; CarProps are the vehicle property
    /// columns, GeoProps, ImplementProps, DriverProps and TaskProps those of the other trees, TextWidths the width of
    /// each tree's text column (by tree name).
    /// </summary>
    public class StatusColumns
    {
        public PropColumnItem[] CarProps { get; set; }
        public PropColumnItem[] GeoProps { get; set; }
        public PropColumnItem[] ImplementProps { get; set; }
        public PropColumnItem[] DriverProps { get; set; }
        public PropColumnItem[] TaskProps { get; set; }
        public System.Collections.Generic.Dictionary<string, int> TextWidths { get; set; }

        public StatusColumnItem[] Statuses { get; set; }

        /// <summary>The final and the tabular parameters the hints show (066's organisation editor; none: all).</summary>
        public HintItem[] HintFinalItems { get; set; }
        public HintItem[] HintTabularItems { get; set; }

        /// <summary>
        /// The property columns of a tree: the vehicles', geofences', implements', drivers' or tasks' (null for another element; setting another element's keeps nothing).
        /// </summary>
        public PropColumnItem[] this[GarraTix.ElementType tree]
        {
            get => tree switch
            {
                GarraTix.ElementType.Device => CarProps,
                GarraTix.ElementType.GeoFence => GeoProps,
                GarraTix.ElementType.Implement => ImplementProps,
                GarraTix.ElementType.Driver => DriverProps,
                GarraTix.ElementType.Task => TaskProps,
                _ => null,
            };
            set
            {
                switch (tree)
                {
                    case GarraTix.ElementType.Device: CarProps = value; break;
                    case GarraTix.ElementType.GeoFence: GeoProps = value; break;
                    case GarraTix.ElementType.Implement: ImplementProps = value; break;
                    case GarraTix.ElementType.Driver: DriverProps = value; break;
                    case GarraTix.ElementType.Task: TaskProps = value; break;
                }
            }
        }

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
