/*
 * Immutable request naming a device by serial number and password, together with the date and size
 * of the last file already held.
 */
namespace ServerProtocol.Universal.Requests
{
    public class DeviceFilesToEndRequest
    {
        public DeviceFilesToEndRequest(int deviceSerialNumber, string devicePassword, LastFileState lastFileState)
        {
            DeviceSerialNumber = deviceSerialNumber;
            DevicePassword = devicePassword;
            LastFileState = lastFileState;
        }

        public int DeviceSerialNumber { get; private set; }

        public string DevicePassword { get; private set; }

        public LastFileState LastFileState { get; private set; }
    }
}
