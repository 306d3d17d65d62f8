namespace GarraTix
{
    /// <summary>
    /// Marks the module that reads and computes device data; modules name it to ask the host for it.
    /// </summary>
    public interface IDeviceDataHandler : IAutoGRAPHModule
    {
    }
}
