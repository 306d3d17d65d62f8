// The photo request record of the version 4 protocol. No file gives it; it takes the 22 bytes
// that PhotoRequestV4Base names (PhotoRequestSize), little-endian: int32 serial number,
// byte PhotoRequestType, byte CameraType, int32 request id, uint32 first and uint32 last shot time
// (seconds since 2000-01-01 UTC, DateRangeRequest's epoch), int32 camera number.
using System;
using System.IO;

namespace ServerClient
{
    partial class CameraRequest
    {
        public override byte[] ToBytes()
        {
            return PhotoRequestRecord.Build(SerialNumber, RequestType, CameraType, 0, 0, 0, CameraNum);
        }
    }

    partial class DateRangeRequest
    {
        /// <summary>
        /// An open start is the epoch itself.
        /// </summary>
        private static DateTime ConvertFromDateTime(DateTime? date)
        {
            return date?.ToUniversalTime() ?? _cUnixStartTime;
        }

        /// <summary>
        /// An open end is the last second the record can hold.
        /// </summary>
        private static DateTime ConvertToDateTime(DateTime? date)
        {
            return date?.ToUniversalTime() ?? _cUnixStartTime.AddSeconds(uint.MaxValue);
        }

        public override byte[] ToBytes()
        {
            return PhotoRequestRecord.Build(SerialNumber, RequestType, CameraType, RequestId,
                ToSeconds(FromDateTime), ToSeconds(ToDateTime), 0);
        }

        private static uint ToSeconds(DateTime date)
        {
            var seconds = (date - _cUnixStartTime).TotalSeconds;
            return seconds <= 0 ? 0 : seconds >= uint.MaxValue ? uint.MaxValue : (uint)seconds;
        }
    }

    internal static class PhotoRequestRecord
    {
        public static byte[] Build(int serialNumber, ServerProtocol.Universal.Version4.PhotoRequestType type,
            ServerProtocol.CameraType cameraType, int requestId, uint from, uint to, int cameraNum)
        {
            var stream = new MemoryStream(22);
            var writer = new BinaryWriter(stream);
            writer.Write(serialNumber);
            writer.Write((byte)type);
            writer.Write((byte)cameraType);
            writer.Write(requestId);
            writer.Write(from);
            writer.Write(to);
            writer.Write(cameraNum);
            return stream.ToArray();
        }
    }
}
