using GarraTix;

namespace DBLayer
{
    /// <summary>
    /// A status column of an organisation's vehicle list (StatusColumns.Statuses): the parameter it shows by name or
    /// alias, how its value is added (a HintItem, as 066's node builders read it), its caption, alignment, width, icon and
    /// parameter group.
    /// </summary>
    public class StatusColumnItem : HintItem, INameWidthColumn
    {
        public string Caption { get; set; }
        public HAlignment Align { get; set; }
        public int Width { get; set; }
        public string Icon { get; set; }
        public bool ShowText { get; set; }
        /// <summary>The group of parameters the column's parameter belongs to (its caption).</summary>
        public string Group { get; set; }

        public StatusColumnItem() { }

        public StatusColumnItem(string name, string alias, AddValueType addValueType, string description, HAlignment horzAlignment = HAlignment.Default)
        {
            Name = name;
            Alias = alias;
            AddValueType = addValueType;
            Caption = description;
            Align = horzAlignment;
        }
    }
}
