/// <summary>
/// Mutable state holding four flags, a Slots array left null until assigned, and CurrentIndex
/// starting at -1.
/// </summary>
class ScanState
{
    internal bool IsEnabled;
    internal bool IsVisible;
    internal bool IsLocked;
    internal bool IsDirty;
    internal int[] Slots;
    internal int CurrentIndex = -1;
}
