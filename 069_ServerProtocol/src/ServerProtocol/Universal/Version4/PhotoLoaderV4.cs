// Photo requests of the version 4 protocol. No file gives the request record; it takes the
// 22 bytes that PhotoRequestV4Base names (PhotoRequestSize), little-endian: int32 serial number,
// byte PhotoRequestType, byte CameraType, int32 request id, int32 first and int32 last shot time
// (seconds since 2000-01-01 UTC, 0 = open, as DateRangeRequest counts them), int32 camera number.
// The reply is the PhotoListResponse of DataTranslatorV4; the photo files are read from the
// device's Photo catalog by the file request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ServerProtocol.Universal.DataLoaders;
using ServerProtocol.Universal.Requests;

namespace ServerProtocol.Universal.Version4
{
    /// <summary>
    /// A photo request of one device: list the shots of a period, or ask the device for a shot.
    /// </summary>
    internal class PhotoRequestV4 : PhotoRequestV4Base
    {
        private static readonly DateTime Epoch = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public PhotoRequestV4(int serialNumber, PhotoRequestType requestType, CameraType cameraType)
            : base(serialNumber, requestType, cameraType)
        {
        }

        public int RequestId { get; set; }
        public DateTime? FromDateTime { get; set; }
        public DateTime? ToDateTime { get; set; }
        public int CameraNum { get; set; }

        public override byte[] ToBytes()
        {
            var stream = new MemoryStream(PhotoRequestSize);
            var writer = new BinaryWriter(stream);
            writer.Write(SerialNumber);
            writer.Write((byte)RequestType);
            writer.Write((byte)CameraType);
            writer.Write(RequestId);
            writer.Write(ToSeconds(FromDateTime));
            writer.Write(ToSeconds(ToDateTime));
            writer.Write(CameraNum);
            return stream.ToArray();
        }

        private static int ToSeconds(DateTime? date)
        {
            return date == null ? 0 : (int)(date.Value.ToUniversalTime() - Epoch).TotalSeconds;
        }
    }

    /// <summary>
    /// Photos of a version 4 server.
    /// </summary>
    internal class PhotoLoaderV4 : IPhotoLoader
    {
        private readonly DataLoaderV4 _dataLoader;

        public PhotoLoaderV4(DataLoaderV4 dataLoader)
        {
            _dataLoader = dataLoader;
        }

        public IDataLoader DataLoader => _dataLoader;

        public event EventHandler<PhotoLoadingProgressChangedEventArgs> PhotoLoadingProgressChanged;

        public IEnumerable<PhotoInfo> GetPhotoList(IEnumerable<PhotoRequest> photoRequests, ManualResetEventSlim resetEvent)
        {
            var requests = photoRequests.Select(r => (PhotoRequestV4Base)new PhotoRequestV4(r.SerialNumber, PhotoRequestType.Create,
                r.Source == PhotoSource.Local ? CameraType.Local : CameraType.Remote)
            {
                FromDateTime = r.FromDateTime,
                ToDateTime = r.ToDateTime
            }).ToList();
            if (requests.Count == 0)
                return new PhotoInfo[0];
            return _dataLoader.GetPhotoResponses(requests, resetEvent).SelectMany(response => response.Photos).ToList();
        }

        public IEnumerable<PhotoInfo> GetPhotoFiles(IEnumerable<PhotoInfo> photoInfos, ManualResetEventSlim resetEvent)
        {
            foreach (var photo in photoInfos)
            {
                resetEvent.ThrowCancelIfSet();
                var file = _dataLoader.GetCommonFiles(new[]
                {
                    new CommonFileRequestV4
                    {
                        SerialNumber = photo.DeviceSerial,
                        Username = _dataLoader.Username,
                        CatalogType = DownloadFilesV2CatalogType.Photo,
                        Filename = photo.GetFilename()
                    }
                }, resetEvent).FirstOrDefault();
                yield return file != null ? new PhotoInfo(photo.DeviceSerial, file) : photo;
            }
        }

        public void MakePhoto(int serialNumber, int cameraNum, int cameraType, ManualResetEventSlim resetEvent)
        {
            _dataLoader.GetPhotoResponses(new[]
            {
                new PhotoRequestV4(serialNumber, PhotoRequestType.MakePhoto, (CameraType)cameraType) { CameraNum = cameraNum }
            }, resetEvent);
        }
    }
}
