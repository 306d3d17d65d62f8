/// <summary>
/// Which objects a statistics row is filled from: the trip's moves (the default), its way back, its parks or its idles.
/// </summary>
internal enum Select
{
    Move,
    Back,
    Park,
    Idle
}
