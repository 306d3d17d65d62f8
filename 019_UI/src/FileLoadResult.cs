/// <summary>
/// Holds a scale, map type, tag, name and visibility flag, without behaviour.
/// </summary>
class FileLoadResult
{
    public double Scale;
    public JallaDex.AGMapType MapType;
    public object Tag;
    public string Name;
    public bool Visible;
}
