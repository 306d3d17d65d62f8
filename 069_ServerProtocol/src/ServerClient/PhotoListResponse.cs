/*
 * Parses a binary photo list reply from a BinaryReader positioned at its length field. Fields are
 * read in fixed order, and a bad length, status or camera type throws DataLoaderException with
 * MalformedPacket. Each photo entry is then read from the same reader by PhotoInfo.
 */
using System;
using System.IO;
using ServerProtocol;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal.Version4;

namespace ServerClient
{
    class PhotoListResponse
    {
        private const int HeaderLengthWithoutData = 20;
        private const int cUniversalPhotoInfoSize = 16;
        ////////////////////////////////////////////////////////////////////////
        public int SerialNumber;
        public int RequestId;
        public PhotoResponseStatus Status;
        public PhotoInfo[] Photos;
        ////////////////////////////////////////////////////////////////////////
        public PhotoListResponse(BinaryReader es)
        {
            var headerLength = es.ReadInt32();

            if (headerLength < HeaderLengthWithoutData)
                throw new DataLoaderException(ServerErrorCode.MalformedPacket, null);

            SerialNumber = es.ReadInt32();
            RequestId = es.ReadInt32();
            Status = (PhotoResponseStatus)es.ReadByte();

            if (!Enum.IsDefined(typeof (PhotoResponseStatus), Status))
                throw new DataLoaderException(ServerErrorCode.MalformedPacket, null);

            // Passed on to every PhotoInfo.
            var bytesPerSeconds = es.ReadByte();
            var cameraType = (CameraType)es.ReadInt16();

            if (!Enum.IsDefined(typeof (CameraType), cameraType))
                throw new DataLoaderException(ServerErrorCode.MalformedPacket, null);

            var photoCount = es.ReadInt32();

            // Length must equal 20 plus 16 per photo; for example, 3 photos need 68. The long cast
            // keeps a large count from overflowing.
            if (headerLength != (HeaderLengthWithoutData + (long)cUniversalPhotoInfoSize*photoCount))
                throw new DataLoaderException(ServerErrorCode.MalformedPacket, null);

            // Local maps to local; every other defined camera type counts as remote.
            var source = cameraType == CameraType.Local ? PhotoSource.Local : PhotoSource.Remote;
            Photos = new PhotoInfo[photoCount];

            for (var i = 0; i < Photos.Length; i++)
            {
                Photos[i] = new PhotoInfo(SerialNumber, source, Status, es,
                    bytesPerSeconds) {RequestId = RequestId};
            }
        }
    }
}
