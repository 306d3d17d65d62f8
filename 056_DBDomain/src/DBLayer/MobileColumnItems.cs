using GarraTix;

namespace DBLayer
{
    /// <summary>
    /// A parameter column as the organisation's hints and the mobile view name it: the parameter's name, alias and
    /// which of its values is shown.
    /// </summary>
    public class HintItem
    {
        public string Name { get; set; }
        public string Alias { get; set; }
        public AddValueType AddValueType { get; set; }

        public HintItem()
        {
        }

        public HintItem(string name, string alias, AddValueType addValueType)
        {
            Name = name;
            Alias = alias ?? "";
            AddValueType = addValueType;
        }
    }

    /// <summary>
    /// One visible column of a stage in the mobile view.
    /// </summary>
    public class MobileColumnItem : HintItem
    {
        public MobileColumnItem()
        {
        }

        public MobileColumnItem(string name) : this(name, AddValueType.None)
        {
        }

        public MobileColumnItem(string name, AddValueType addValueType) : base(name, "", addValueType)
        {
        }

        // the shown value, as the grid's column check names it
        [Newtonsoft.Json.JsonIgnore]
        public AddValueType ValueType => AddValueType;
    }

    /// <summary>
    /// The visible columns of one stage ("" for the trips); IsInherited when they come from a group above the element.
    /// </summary>
    public class MobileColumnItems
    {
        public string Stage { get; set; }
        public MobileColumnItem[] Items { get; set; }
        public bool IsInherited { get; set; }

        public MobileColumnItems()
        {
        }

        public MobileColumnItems(string stage, MobileColumnItem[] items)
        {
            Stage = stage;
            Items = items;
        }
    }
}
