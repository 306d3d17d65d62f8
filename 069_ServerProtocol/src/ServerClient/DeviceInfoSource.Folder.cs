using System.Collections.Generic;
using System.IO;
using System.Linq;
using ServerProtocol.AtgParsing;

namespace ServerClient
{
    /// <summary>
    /// The rest of DeviceInfoSource: the devices of every file in a folder, each file read by
    /// DeviceInfoReader. A missing folder throws DirectoryNotFoundException, which
    /// AtgDevicePasswordProvider turns into an empty list.
    /// </summary>
    internal partial class DeviceInfoSource
    {
        public IEnumerable<DeviceInfo> GetDevices(string path)
        {
            return Directory.GetFiles(path).OrderBy(file => file)
                .SelectMany(file => reader.Read(File.OpenRead(file))).ToList();
        }
    }
}
