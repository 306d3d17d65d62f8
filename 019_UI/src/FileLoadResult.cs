/// <summary>
/// Settings of a loaded map; unset fields keep default values.
/// </summary>
class FileLoadResult
{
    public double Scale;
    public JallaDex.AGMapType MapType;
    public object Tag;
    public string Name;
    public bool Visible;

    // The map loader sets and the module reads the result under these names: the load time, the map's kind, the map,
    // its title (or the error), whether no map was made.
    internal double bdj { get => Scale; set => Scale = value; }
    internal JallaDex.AGMapType bdk { get => MapType; set => MapType = value; }
    internal object bdl { get => Tag; set => Tag = value; }
    internal string bdm { get => Name; set => Name = value; }
    internal bool bdn { get => Visible; set => Visible = value; }
}
