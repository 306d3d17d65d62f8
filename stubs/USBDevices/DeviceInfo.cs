// Stand-in for the USB device reader's library (the device can't be had): what the reader reports of the device it is
// connected to.
namespace USB
{
    /// <summary>
    /// A device that the offline (USB) reader is connected to, as the reader reports it to the offline provider's
    /// progress view (IOfflineInfoProgress): its serial number, version, how many memory pages hold data and whether its
    /// records are in the SBIN form.
    /// </summary>
    public class DeviceInfo
    {
        public class DeviceItem
        {
            public string Serial;
        }

        public readonly DeviceItem Item = new DeviceItem();
        public string Version;
        public int PagesFilled;
        public bool IsSBIN;
    }
}
