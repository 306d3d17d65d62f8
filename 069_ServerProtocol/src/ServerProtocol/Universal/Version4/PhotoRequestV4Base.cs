/*
 * Abstract base for version-4 photo requests. The constructor fixes the serial number and camera
 * type, leaving only the request type settable afterwards. Each subclass supplies its own byte
 * encoding.
 */
using System.Collections.Concurrent;
using ServerClient;

namespace ServerProtocol.Universal.Version4
{
    internal abstract class PhotoRequestV4Base
    {
        /// <summary>
        /// Visible to subclasses; the base class itself never reads it.
        /// </summary>
        protected const int PhotoRequestSize = 22;

        public int SerialNumber { get; private set; }

        public PhotoRequestType RequestType { get; set; }

        public CameraType CameraType { get; private set; }

        protected PhotoRequestV4Base(int serialNumber, PhotoRequestType requestType, CameraType cameraType)
        {
            this.SerialNumber = serialNumber;
            this.RequestType = requestType;
            this.CameraType = cameraType;
        }

        /// <summary>
        /// Each concrete request defines how its fields become bytes.
        /// </summary>
        public abstract byte[] ToBytes();
    }
}
