/// <summary>
/// What a hit test on the map looks for and what it found (None in a query means any kind).
/// </summary>
internal enum HitKind
{
    None,
    Default,
    Car,
    Track,
    Stages,
    Status,
    Point,
    Photo,
    GeoFence,
}
