namespace DBLayer
{
    /// <summary>
    /// Kind of a tracked row in "Cars": a vehicle is the element kind, 1.
    /// </summary>
    public enum TrackerType
    {
        Vehicle = 1
    }
}
