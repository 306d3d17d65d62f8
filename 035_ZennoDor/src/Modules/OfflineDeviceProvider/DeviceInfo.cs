namespace USB
{
    /// <summary>
    /// A device that the offline (USB) reader is connected to, as the reader reports it to the offline provider's
    /// progress view (IOfflineInfoProgress).
    /// </summary>
    public class DeviceInfo
    {
    }
}
