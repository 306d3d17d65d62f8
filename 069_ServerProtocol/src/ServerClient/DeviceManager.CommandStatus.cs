using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Universal;

namespace ServerClient
{
    /// <summary>
    /// The rest of DeviceManagerV4: the status of sent commands. A command is a file named after
    /// its query id in the device's configuration catalog (SendCommand); the server hands that file
    /// to the device and removes it, so a command whose file is still listed waits for the device,
    /// and one whose file is gone has been completed.
    /// </summary>
    internal partial class DeviceManagerV4
    {
        private DeviceCommandStatusResponse CheckCommandStatus(int serialNumber, IEnumerable<int> queryIds)
        {
            var pending = new HashSet<string>(m_fileManager.GetDeviceFileList(serialNumber, CommonFileType.DeviceConf)
                .Select(file => file.Name));
            return new DeviceCommandStatusResponse
            {
                SerialNumber = serialNumber,
                Result = DeviceAccessResult.Ok,
                Queries = queryIds.Select(id => new DeviceCommandQueryStatus
                {
                    Id = id,
                    Status = pending.Contains(id.ToString()) ? ServerProtocol.Universal.DeviceCommandStatus.Waiting : ServerProtocol.Universal.DeviceCommandStatus.Completed
                }).ToList()
            };
        }
    }
}
