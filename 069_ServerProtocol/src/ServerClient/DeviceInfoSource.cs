namespace ServerClient
{
    /// <summary>
    /// Holds one reader instance, created with the source and never replaced.
    /// </summary>
    internal class DeviceInfoSource
    {
        private readonly DeviceInfoReader reader = new DeviceInfoReader();
    }
}
