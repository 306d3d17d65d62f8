/// <summary>
/// Holds a label, description and integer position as public mutable fields, copied by value.
/// </summary>
internal struct ElementRecord
{
    public string Label;
    public string Description;
    public int Position;

    public ElementRecord(string label, string description, int position)
    {
        Label = label;
        Description = description;
        Position = position;
    }
}
