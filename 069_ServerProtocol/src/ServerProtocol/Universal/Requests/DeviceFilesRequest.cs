/*
 * Request payload asking for a device's data files. It carries the serial number inherited from
 * DeviceId, a device password and a list of per-file requests. The shorter constructors all pass
 * through to the full one. Attributes keep the password out of both JSON and the Polenter
 * serializer's output, while the list is written to JSON as "datafiles".
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Polenter.Serialization;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version5;

namespace ServerProtocol.Universal.Requests
{
    public class DeviceFilesRequest : DeviceId
    {
        #region Fields

        private string _devicePassword;
        private List<FileRequest> _fileRequests; 
        #endregion

        #region Constructors
        public DeviceFilesRequest()
        {
        }

        public DeviceFilesRequest(Device device, IEnumerable<FileRequest> fileRequests)
            : this(device.SerialNumber, device.Password, fileRequests) { }

        /// <summary>
        /// Without a password, the request's password becomes the empty string.
        /// </summary>
        public DeviceFilesRequest(int serialNumber, IEnumerable<FileRequest> fileRequests)
            : this(serialNumber, string.Empty, fileRequests) { }

        public DeviceFilesRequest(int serialNumber, string devicePassword, IEnumerable<FileRequest> fileRequests)
        {
            SerialNumber = serialNumber;
            DevicePassword = devicePassword;
            // The given sequence is copied into a new list, and a null sequence yields an empty
            // list. After this constructor FileRequests is never null, and later changes to the
            // caller's collection do not reach the request.
            FileRequests = fileRequests == null ? new List<FileRequest>() : new List<FileRequest>(fileRequests);
        }
        #endregion

        #region Properties
        [JsonIgnore]
        [ExcludeFromSerialization]
        public string DevicePassword
        {
            get { return _devicePassword; }
            set { _devicePassword = value; }
        }

        [JsonProperty("datafiles")]
        public List<FileRequest> FileRequests
        {
            get { return _fileRequests; }
            protected set { _fileRequests = value; }
        }
        #endregion

    }
}
